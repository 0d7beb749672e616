/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsPaymenttypetable
    {
        public string PaymentType { get; set; }
        public string PaymentTypeID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
