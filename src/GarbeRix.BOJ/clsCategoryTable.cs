/*
 * Plain category data class. System is imported only for Cat_CreatedDate, the one property that is
 * not a string.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsCategoryTable
    {
        public string Cat_CategoryDescription { get; set; }
        public string Cat_CategoryID { get; set; }
        public string Cat_CategoryNumber { get; set; }
        public string Cat_CategoryTitle { get; set; }
        public string Cat_CategoryUrlImage { get; set; }
        /// <summary>
        /// A value type, so when never set it reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime Cat_CreatedDate { get; set; }
        public string CreatedBy_UserID { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
