/*
 * Holds one product header with brand, category and subcategory ids and titles, the creator's
 * names, and a list of clsProductdetailtable rows. It is the third level of the nested category
 * tree. QuantityMin is a string, and nothing here compares it with the detail quantities.
 */
using System.Collections.Generic;

namespace GarbeRix.DTO
{
    public class clsProductheadertable : clsEntityBase
    {
        public string BrandID { get; set; }
        public string BrandTitle { get; set; }
        public string Cat_CategoryTitle { get; set; }
        public string CreatadBy_UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Main_CategoryID { get; set; }
        public string ProductHeaderID { get; set; }
        public string ProductHeaderUrlImage { get; set; }
        public string ProductInformation { get; set; }
        public string ProductTitle { get; set; }
        public string QuantityMin { get; set; }
        public string SKUCode { get; set; }
        public string Sub_CategoryID { get; set; }
        public string Sub_CategoryTitle { get; set; }
        public string UpdatedBy_UserID { get; set; }
        /// <summary>
        /// Null until assigned. Each detail's own ProductHeaderID is a separate field, and nothing
        /// here keeps it consistent with this header.
        /// </summary>
        public List<clsProductdetailtable> clsProductdetailtables { get; set; }
    }
}
