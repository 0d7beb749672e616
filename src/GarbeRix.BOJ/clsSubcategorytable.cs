/*
 * Plain data class for a sub-category: string keys and texts, and two DateTime fields.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsSubcategorytable
    {
        public string Cat_CategoryID { get; set; }
        public string CreatedBy_UserID { get; set; }
        /// <summary>
        /// Date and time are separate DateTime values, and each reads DateTime.MinValue when unset.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public DateTime CreatedTime { get; set; }
        public string StatusID { get; set; }
        public string Sub_CategoryDescription { get; set; }
        public string Sub_CategoryID { get; set; }
        public string Sub_CategoryNumber { get; set; }
        public string Sub_CategoryTitle { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
