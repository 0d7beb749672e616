/*
 * Links one user, Compare_UserID, to one ProductDetailID per CompareID row.
 */
namespace GarbeRix.DTO
{
    public class clsComparetable : clsEntityBase
    {
        public string CompareID { get; set; }
        public string Compare_UserID { get; set; }
        public string ProductDetailID { get; set; }
    }
}
