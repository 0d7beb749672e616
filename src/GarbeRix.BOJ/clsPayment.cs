/*
 * Plain data class for a payment: string keys and date, and a nullable amount.
 */
namespace GarbeRix.BOJ
{
    public class clsPayment
    {
        public string PaymentID { get; set; }
        public string OrderHeaderID { get; set; }
        public string PaymentTypeID { get; set; }
        /// <summary>
        /// A nullable double, so a missing amount stays null.
        /// </summary>
        public double? PaymentAmount { get; set; }
        public string PaymentDate { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
