/*
 * Plain data class for an order payment entry: string keys and label, and separate double debit
 * and credit amounts.
 */
namespace GarbeRix.BOJ
{
    public class clsOrderpaymenttable
    {
        public string OrderPaymentID { get; set; }
        public string OrderHeaderID { get; set; }
        /// <summary>
        /// Debit and credit are separate non-nullable doubles, and both read 0 when unset.
        /// </summary>
        public double OrderPaymentDebit { get; set; }
        public double OrderPaymentCredit { get; set; }
        public string PaymentStatusID { get; set; }
        public string PaymentTypeID { get; set; }
        public string OrderPaymentLabel { get; set; }
        public string PaymentGateway { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
