/*
 * Plain data class for an order header: string keys and texts, double amounts, several DateTime
 * fields and one nullable shipping amount. It has no logic.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsOrderheadertable
    {
        public string OrderHeaderID { get; set; }
        public string Customer_UserID { get; set; }
        public string Deliveryperson_UserID { get; set; }
        public string ShippingFeeID { get; set; }
        public string UserAddressID { get; set; }
        /// <summary>
        /// TotalCost, DiscountAmount and TotalPayment are set independently. Nothing here keeps
        /// TotalPayment equal to TotalCost minus DiscountAmount, e.g. 100 - 10 = 90.
        /// </summary>
        public double TotalCost { get; set; }
        public double DiscountAmount { get; set; }
        public double TotalPayment { get; set; }
        /// <summary>
        /// Each DateTime, order date and time included, reads DateTime.MinValue when unset.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public DateTime OrderTime { get; set; }
        public DateTime ShippingDate { get; set; }
        public string OrderStatusID { get; set; }
        public string PaymentTypeID { get; set; }
        public string TransectionNo { get; set; }
        public DateTime TransectionDate { get; set; }
        public DateTime TransectionTime { get; set; }
        /// <summary>
        /// A string, so the snapshot is held as text such as a path, not as bytes.
        /// </summary>
        public string PaymentReceiptSnapshot { get; set; }
        public string OrderHeaderbeneficiary { get; set; }
        public string CityIDbeneficiary { get; set; }
        public string Sh_IdShippingPricing { get; set; }
        public string OrderHeaderEmailbeneficiary { get; set; }
        public string OrderHeaderContactNolbeneficiary { get; set; }
        public string OrderHeaderFullAddressbeneficiary { get; set; }
        public string OrderHeaderPostaladdressbeneficiary { get; set; }
        /// <summary>
        /// The only nullable number here: null means no shipping amount, while the doubles above
        /// read 0 when unset.
        /// </summary>
        public double? OrderHeadeAmountShippingPricing { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
