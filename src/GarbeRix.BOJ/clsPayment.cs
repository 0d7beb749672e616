namespace GarbeRix.BOJ
{
    public class clsPayment
    {
        public string PaymentID { get; set; }
        public string OrderHeaderID { get; set; }
        public string PaymentTypeID { get; set; }
        public string PaymentAmount { get; set; }
        public string PaymentDate { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
