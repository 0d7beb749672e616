/*
 * Holds one order header as string fields covering the customer, the beneficiary's contact and
 * address, the delivery person, payment, shipping and totals, plus a list of clsOrderdetailtable
 * lines. Each line also inherits clsEntityBase, so it carries its own clsObjetEnvoi and
 * clsResultat beside the header's. Nothing here computes a value; totals, fees and dates hold
 * whatever text a caller stores.
 */
using System.Collections.Generic;

namespace GarbeRix.DTO
{
    public class clsOrderheadertable : clsEntityBase
    {
        public string CityIDbeneficiary { get; set; }
        public string ContactNo { get; set; }
        public string Customer_UserID { get; set; }
        public string DeliverypersonContactNo { get; set; }
        public string DeliverypersonFirstName { get; set; }
        public string DeliverypersonLastName { get; set; }
        public string DeliverypersonUserNumber { get; set; }
        public string Deliveryperson_UserID { get; set; }
        /// <summary>
        /// DiscountAmount, ShippingFee, TotalCost and TotalPayment are all strings. Any check that
        /// they add up must parse them, and this class enforces no relation between them.
        /// </summary>
        public string DiscountAmount { get; set; }
        public string FirstName { get; set; }
        public string FullAddress { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Date and time are split into OrderDate and OrderTime. The transection fields are split
        /// the same way, and all of them are strings.
        /// </summary>
        public string OrderDate { get; set; }
        public string OrderHeadeAmountShippingPricing { get; set; }
        public string OrderHeaderContactNolbeneficiary { get; set; }
        public string OrderHeaderEmailbeneficiary { get; set; }
        public string OrderHeaderFullAddressbeneficiary { get; set; }
        public string OrderHeaderID { get; set; }
        public string OrderHeaderPostaladdressbeneficiary { get; set; }
        public string OrderHeaderbeneficiary { get; set; }
        public string OrderStatusID { get; set; }
        public string OrderStatusTitle { get; set; }
        public string OrderTime { get; set; }
        public string PaymentReceiptSnapshot { get; set; }
        public string PaymentType { get; set; }
        public string PaymentTypeID { get; set; }
        public string Sh_IdShippingPricing { get; set; }
        public string ShippingDate { get; set; }
        public string ShippingFee { get; set; }
        public string ShippingFeeID { get; set; }
        public string TotalCost { get; set; }
        public string TotalPayment { get; set; }
        public string TransectionDate { get; set; }
        public string TransectionNo { get; set; }
        public string TransectionTime { get; set; }
        public string UserAddressID { get; set; }
        public string UserNumber { get; set; }
        /// <summary>
        /// Null until assigned; transaction_id is a separate string that nothing here ties to this
        /// object.
        /// </summary>
        public clsCinetpay_transactions clsCinetpay_transactions { get; set; }
        /// <summary>
        /// Null until assigned, so a caller must create the list before adding lines.
        /// </summary>
        public List<clsOrderdetailtable> clsOrderdetailtables { get; set; }
        public string transaction_id { get; set; }
    }
}
