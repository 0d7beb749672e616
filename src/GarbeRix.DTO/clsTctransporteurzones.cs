/*
 * Links one zone, by code and label, to a transporteur through ID_TRANSPORTEUR.
 */
namespace GarbeRix.DTO
{
    public class clsTctransporteurzones : clsEntityBase
    {
        public string CODE_ZONE { get; set; }
        public string ID_TRANSPORTEUR { get; set; }
        public string LIBELLE_ZONE { get; set; }
    }
}
