/*
 * Plain data class for a product header: every member is a string, keys, title, text and image
 * address included.
 */
namespace GarbeRix.BOJ
{
    public class clsProductheadertable
    {
        public string BrandID { get; set; }
        public string CreatadBy_UserID { get; set; }
        public string Main_CategoryID { get; set; }
        public string ProductHeaderID { get; set; }
        public string ProductHeaderUrlImage { get; set; }
        public string ProductInformation { get; set; }
        public string ProductTitle { get; set; }
        /// <summary>
        /// QuantityMin is text here, while Quantity in clsProductdetailtable is an int.
        /// </summary>
        public string QuantityMin { get; set; }
        public string SKUCode { get; set; }
        public string Sub_CategoryID { get; set; }
        public string UpdatedBy_UserID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
