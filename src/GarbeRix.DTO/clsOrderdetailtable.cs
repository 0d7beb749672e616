/*
 * Holds one order line as strings. It names the OrderHeaderID it belongs to and gives the product
 * by both ProductDetailID and ProductHeaderID. It also carries copies of the product's title,
 * image and information.
 */
namespace GarbeRix.DTO
{
    public class clsOrderdetailtable : clsEntityBase
    {
        public string DiscountID { get; set; }
        public string OrderDetailID { get; set; }
        public string OrderHeaderID { get; set; }
        public string ProductDetailID { get; set; }
        public string ProductHeaderID { get; set; }
        public string ProductHeaderUrlImage { get; set; }
        public string ProductInformation { get; set; }
        public string ProductTitle { get; set; }
        /// <summary>
        /// Stored as text, as is UnitPrice, so a line total such as 2 × 1500 = 3000 needs both
        /// values parsed first.
        /// </summary>
        public string Quantity { get; set; }
        public string SKUCode { get; set; }
        public string UnitPrice { get; set; }
    }
}
