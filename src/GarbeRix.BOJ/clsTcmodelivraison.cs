/*
 * Plain data class of four string properties; the status is free text.
 */
namespace GarbeRix.BOJ
{
    public class clsTcmodelivraison
    {
        public string ID_MODELIVRAISON { get; set; }
        public string LIBELLE_MODELIVRAISON { get; set; }
        public string STATUT_MODELIVRAISON { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
