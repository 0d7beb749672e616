/*
 * Plain data class of five strings. The start and end dates are text and are not parsed here.
 */
namespace GarbeRix.BOJ
{
    public class clsExercice
    {
        public string EX_EXERCICE { get; set; }
        public string EX_DATEDEBUT { get; set; }
        public string EX_DATEFIN { get; set; }
        public string EX_STATUT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
