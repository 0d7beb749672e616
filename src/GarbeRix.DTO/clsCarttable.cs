/*
 * Holds one cart line. Quantity and UnitPrice are strings, so any arithmetic on them needs parsing
 * first, for example with decimal.Parse.
 */
namespace GarbeRix.DTO
{
    public class clsCarttable : clsEntityBase
    {
        public string CartID { get; set; }
        public string DiscountID { get; set; }
        public string ProductDetailID { get; set; }
        public string Quantity { get; set; }
        public string UniqueNo { get; set; }
        public string UnitPrice { get; set; }
    }
}
