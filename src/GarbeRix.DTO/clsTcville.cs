/*
 * Carries one town by ID_VILLE and label, tied to a country by ID_PAYS.
 */
namespace GarbeRix.DTO
{
    public class clsTcville : clsEntityBase
    {
        public string ID_PAYS { get; set; }
        public string ID_VILLE { get; set; }
        public string LIBELLE_VILLE { get; set; }
    }
}
