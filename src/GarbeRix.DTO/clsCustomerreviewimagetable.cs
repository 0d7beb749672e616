/*
 * Holds one image path for a customer review, keyed by CustomerReviewImageID and tied to
 * CustomerReviewID, with a StatusID.
 */
namespace GarbeRix.DTO
{
    public class clsCustomerreviewimagetable : clsEntityBase
    {
        public string CustomerReviewID { get; set; }
        public string CustomerReviewImageID { get; set; }
        public string ImagePath { get; set; }
        public string StatusID { get; set; }
    }
}
