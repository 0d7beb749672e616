/*
 * Plain data class of four strings linking a user to a product detail.
 */
namespace GarbeRix.BOJ
{
    public class clsComparetable
    {
        public string CompareID { get; set; }
        public string Compare_UserID { get; set; }
        public string ProductDetailID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
