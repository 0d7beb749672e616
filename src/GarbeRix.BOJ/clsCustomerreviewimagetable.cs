/*
 * Plain data class of five strings tying an image path to a customer review.
 */
namespace GarbeRix.BOJ
{
    public class clsCustomerreviewimagetable
    {
        public string CustomerReviewID { get; set; }
        public string CustomerReviewImageID { get; set; }
        public string ImagePath { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
