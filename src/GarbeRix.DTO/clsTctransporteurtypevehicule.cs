/*
 * Links one vehicle type, by code and label, to a transporteur through ID_TRANSPORTEUR.
 */
namespace GarbeRix.DTO
{
    public class clsTctransporteurtypevehicule : clsEntityBase
    {
        public string CODE_TYPEVEHICULE { get; set; }
        public string ID_TRANSPORTEUR { get; set; }
        public string LIBELLE_TYPEVEHICULE { get; set; }
    }
}
