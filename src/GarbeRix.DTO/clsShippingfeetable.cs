/*
 * Holds one shipping fee per CityID, with DeliveryTimeinDays and ShippingFee both kept as text,
 * plus a StatusID.
 */
namespace GarbeRix.DTO
{
    public class clsShippingfeetable : clsEntityBase
    {
        public string CityID { get; set; }
        public string DeliveryTimeinDays { get; set; }
        public string ShippingFee { get; set; }
        public string ShippingFeeID { get; set; }
        public string StatusID { get; set; }
    }
}
