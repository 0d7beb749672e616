/*
 * Plain data class for a main category: string keys and title, and two DateTime fields.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsMaincategorytable
    {
        public string CreatedBy_UserID { get; set; }
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// Date and time are kept in two separate DateTime values, and each reads DateTime.MinValue
        /// when unset.
        /// </summary>
        public DateTime CreatedTime { get; set; }
        public string Main_CategoryID { get; set; }
        public string Main_CategoryTitle { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
