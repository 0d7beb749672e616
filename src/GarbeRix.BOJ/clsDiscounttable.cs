/*
 * Plain data class for a discount: string texts and keys, plus one float percent.
 */
namespace GarbeRix.BOJ
{
    public class clsDiscounttable
    {
        public string DiscountID { get; set; }
        public string DiscountTitle { get; set; }
        public string CouponCode { get; set; }
        public string DiscountDescription { get; set; }
        /// <summary>
        /// A single-precision float, not a double; it reads 0 when unset.
        /// </summary>
        public float Discount_Percent { get; set; }
        public string StatusID { get; set; }
        public string CreatedBy_UserID { get; set; }
        public string UpdatedBy_UserID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
