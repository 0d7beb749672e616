namespace GarbeRix.BOJ
{
    public class clsOrderpaymenttable
    {
        public string ID_TYPESCHEMACOMPTABLE { get; set; }
        public string OrderHeaderID { get; set; }
        public string OrderPaymentCredit { get; set; }
        public string OrderPaymentDebit { get; set; }
        public string OrderPaymentID { get; set; }
        public string OrderPaymentLabel { get; set; }
        public string PaymentGateway { get; set; }
        public string PaymentStatusID { get; set; }
        public string PaymentTypeID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
