/*
 * Pairs ID_MOYENPAIEMENT with its label and a STATUT_MOYENPAIEMENT string; no logic.
 */
namespace GarbeRix.DTO
{
    public class clsTcmoyenpaiement : clsEntityBase
    {
        public string ID_MOYENPAIEMENT { get; set; }
        public string LIBELLE_MOYENPAIEMENT { get; set; }
        public string STATUT_MOYENPAIEMENT { get; set; }
    }
}
