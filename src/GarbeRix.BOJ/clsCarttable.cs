/*
 * Cart line holder: every member is a string except UnitPrice.
 */
namespace GarbeRix.BOJ
{
    public class clsCarttable
    {
        public string CartID { get; set; }
        public string ProductDetailID { get; set; }
        /// <summary>
        /// Quantity is text here, so it is not a number to compute with.
        /// </summary>
        public string Quantity { get; set; }
        public string DiscountID { get; set; }
        public string UniqueNo { get; set; }
        public double UnitPrice { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
