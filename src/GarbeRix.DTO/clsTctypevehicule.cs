/*
 * Carries one vehicle type by code and label, the pair clsTctransporteurtypevehicule repeats.
 */
namespace GarbeRix.DTO
{
    public class clsTctypevehicule : clsEntityBase
    {
        public string CODE_TYPEVEHICULE { get; set; }
        public string LIBELLE_TYPEVEHICULE { get; set; }
    }
}
