/*
 * Plain data class for a shipping price: string keys and one double amount.
 */
namespace GarbeRix.BOJ
{
    public class clsShippingpricingtable
    {
        public string Sh_IdShippingPricing { get; set; }
        public string CityID { get; set; }
        public double Sh_AmountShippingPricing { get; set; }
        public string St_IdShippingType { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
