/*
 * Plain data class of four string properties; the status is free text.
 */
namespace GarbeRix.BOJ
{
    public class clsTcpays
    {
        public string ID_PAYS { get; set; }
        public string LIBELLE_PAYS { get; set; }
        public string STATUT_PAYS { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
