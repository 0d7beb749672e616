/*
 * Plain data class of four string properties; the status is free text.
 */
namespace GarbeRix.BOJ
{
    public class clsTcmoyenpaiement
    {
        public string ID_MOYENPAIEMENT { get; set; }
        public string LIBELLE_MOYENPAIEMENT { get; set; }
        public string STATUT_MOYENPAIEMENT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
