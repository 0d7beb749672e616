namespace GarbeRix.BOJ
{
    public class clsShippingfeetable
    {
        public string CityID { get; set; }
        public string DeliveryTimeinDays { get; set; }
        public string ShippingFee { get; set; }
        public string ShippingFeeID { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
