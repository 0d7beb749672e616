/*
 * Pairs St_IdShippingType with its label; clsShippingpricingtable carries the same id.
 */
namespace GarbeRix.DTO
{
    public class clsShippingtypetable : clsEntityBase
    {
        public string St_IdShippingType { get; set; }
        public string St_LabelShippingType { get; set; }
    }
}
