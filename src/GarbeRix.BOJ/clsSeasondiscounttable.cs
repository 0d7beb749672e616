/*
 * Plain data class for a season discount: string keys and an int percent.
 */
namespace GarbeRix.BOJ
{
    public class clsSeasondiscounttable
    {
        public string SeasonDiscountID { get; set; }
        public string ProductHeaderID { get; set; }
        /// <summary>
        /// An int, so only whole percents such as 15 fit.
        /// </summary>
        public int Discount_Percent { get; set; }
        public string SeasonID { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
