/*
 * Plain data class of seven strings for a product feature text and its keys.
 */
namespace GarbeRix.BOJ
{
    public class clsProductfeaturetable
    {
        public string CreatedBy_UserID { get; set; }
        public string ProductFeature { get; set; }
        public string ProductFeatureID { get; set; }
        public string ProductHeaderID { get; set; }
        public string StatusID { get; set; }
        public string UpdatedBy_UserID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
