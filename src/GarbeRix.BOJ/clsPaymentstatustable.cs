/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsPaymentstatustable
    {
        public string PaymentStatus { get; set; }
        public string PaymentStatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
