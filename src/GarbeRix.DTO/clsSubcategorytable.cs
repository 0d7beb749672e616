/*
 * Holds one subcategory: its parent Cat_CategoryID, number and title, its own number, title and
 * description, creation date and time as strings, and the creator's name fields. It is the second
 * level of the tree, listed by clsCategoryTable and holding clsProductheadertable children.
 */
using System.Collections.Generic;

namespace GarbeRix.DTO
{
    public class clsSubcategorytable : clsEntityBase
    {
        public string Cat_CategoryID { get; set; }
        public string Cat_CategoryNumber { get; set; }
        public string Cat_CategoryTitle { get; set; }
        public string CreatedBy_UserID { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string StatusID { get; set; }
        public string Sub_CategoryDescription { get; set; }
        public string Sub_CategoryID { get; set; }
        public string Sub_CategoryNumber { get; set; }
        public string Sub_CategoryTitle { get; set; }
        public string UserNumber { get; set; }
        /// <summary>
        /// Null until assigned, so a caller must create the list before adding products.
        /// </summary>
        public List<clsProductheadertable> clsProductheadertables { get; set; }
    }
}
