/*
 * Carries one zone by code and label, as clsTctransporteurzones repeats them.
 */
namespace GarbeRix.DTO
{
    public class clsTczones : clsEntityBase
    {
        public string CODE_ZONE { get; set; }
        public string LIBELLE_ZONE { get; set; }
    }
}
