/*
 * Pairs ID_MODELIVRAISON with its label and a STATUT_MODELIVRAISON string.
 */
namespace GarbeRix.DTO
{
    public class clsTcmodelivraison : clsEntityBase
    {
        public string ID_MODELIVRAISON { get; set; }
        public string LIBELLE_MODELIVRAISON { get; set; }
        public string STATUT_MODELIVRAISON { get; set; }
    }
}
