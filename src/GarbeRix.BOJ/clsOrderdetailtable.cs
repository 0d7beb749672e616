/*
 * Plain data class for an order line: string keys, an int quantity and a double unit price.
 */
namespace GarbeRix.BOJ
{
    public class clsOrderdetailtable
    {
        public string OrderDetailID { get; set; }
        public string OrderHeaderID { get; set; }
        public string ProductDetailID { get; set; }
        public string ProductHeaderID { get; set; }
        public string DiscountID { get; set; }
        /// <summary>
        /// Value types: an unset line reads quantity 0 and price 0.0.
        /// </summary>
        public int Quantity { get; set; }
        public double UnitPrice { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
