/*
 * Plain data class for a season: strings and start and end DateTime values.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsSeasontable
    {
        public string SeasonID { get; set; }
        public string SeasonTitle { get; set; }
        /// <summary>
        /// Nothing here checks that the start date comes before the end date.
        /// </summary>
        public DateTime SeasonStartDate { get; set; }
        public DateTime SeasonEndDate { get; set; }
        public string CreatedBy_UserID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
