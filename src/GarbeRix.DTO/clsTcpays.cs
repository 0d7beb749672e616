/*
 * Pairs ID_PAYS with its label and STATUT_PAYS; the BOJ clsTcville carries ID_PAYS.
 */
namespace GarbeRix.DTO
{
    public class clsTcpays : clsEntityBase
    {
        public string ID_PAYS { get; set; }
        public string LIBELLE_PAYS { get; set; }
        public string STATUT_PAYS { get; set; }
    }
}
