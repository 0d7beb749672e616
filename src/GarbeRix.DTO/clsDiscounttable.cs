/*
 * Holds one discount: coupon code, title, description, StatusID, and the ids of the user who
 * created it and the user who last updated it.
 */
namespace GarbeRix.DTO
{
    public class clsDiscounttable : clsEntityBase
    {
        public string CouponCode { get; set; }
        public string CreatedBy_UserID { get; set; }
        public string DiscountDescription { get; set; }
        public string DiscountID { get; set; }
        public string DiscountTitle { get; set; }
        /// <summary>
        /// Stored as text; nothing in this class checks its format or range.
        /// </summary>
        public string Discount_Percent { get; set; }
        public string StatusID { get; set; }
        public string UpdatedBy_UserID { get; set; }
    }
}
