/*
 * Holds Sh_AmountShippingPricing for a CityID and shipping type; clsOrderheadertable carries
 * Sh_IdShippingPricing.
 */
namespace GarbeRix.DTO
{
    public class clsShippingpricingtable : clsEntityBase
    {
        public string CityID { get; set; }
        public string Sh_AmountShippingPricing { get; set; }
        public string Sh_IdShippingPricing { get; set; }
        public string St_IdShippingType { get; set; }
    }
}
