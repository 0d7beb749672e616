/*
 * Holds one category with its creator's names and a list of clsSubcategorytable children. It is
 * the top of a four-level tree built from nested lists: category, subcategory, product header,
 * product detail.
 */
using System.Collections.Generic;

namespace GarbeRix.DTO
{
    public class clsCategoryTable : clsEntityBase
    {
        public string Cat_CategoryDescription { get; set; }
        public string Cat_CategoryID { get; set; }
        public string Cat_CategoryNombreProduit { get; set; }
        public string Cat_CategoryNumber { get; set; }
        public string Cat_CategoryTitle { get; set; }
        public string Cat_CategoryUrlImage { get; set; }
        public string Cat_CreatedDate { get; set; }
        public string CreatedBy_UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string StatusID { get; set; }
        /// <summary>
        /// Null until assigned, so a caller must create the list before adding subcategories.
        /// </summary>
        public List<clsSubcategorytable> clsSubcategorytables { get; set; }
    }
}
