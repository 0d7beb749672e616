/*
 * Plain data class for a shipping fee: string keys, a float fee and delivery days as text.
 */
namespace GarbeRix.BOJ
{
    public class clsShippingfeetable
    {
        public string ShippingFeeID { get; set; }
        public string CityID { get; set; }
        /// <summary>
        /// A single-precision float that reads 0 when unset.
        /// </summary>
        public float ShippingFee { get; set; }
        public string DeliveryTimeinDays { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
