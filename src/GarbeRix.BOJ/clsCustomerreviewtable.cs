/*
 * Plain data class for a review: the review text and string keys to user, order, product and
 * status.
 */
namespace GarbeRix.BOJ
{
    public class clsCustomerreviewtable
    {
        public string CustomerReview { get; set; }
        public string CustomerReviewID { get; set; }
        public string CustomerReview_UserID { get; set; }
        public string OrderHeaderID { get; set; }
        public string ProductHeaderID { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
