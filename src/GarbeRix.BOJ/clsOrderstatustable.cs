/*
 * Plain data class of four string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsOrderstatustable
    {
        public string OrderStatusID { get; set; }
        public string OrderStatusTitle { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
