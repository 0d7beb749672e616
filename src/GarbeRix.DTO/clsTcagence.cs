/*
 * Holds one ID_AGENCE record under an ID_SOCIETE, with a label, email and phone.
 */
namespace GarbeRix.DTO
{
    public class clsTcagence : clsEntityBase
    {
        public string EMAIL_AGENCE { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_SOCIETE { get; set; }
        public string LIBELLE_AGENCE { get; set; }
        public string TELEPHONE_AGENCE { get; set; }
    }
}
