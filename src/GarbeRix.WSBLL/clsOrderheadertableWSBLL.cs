/*
 * Reads and writes orders. vapSelection joins each order to its customer, delivery person,
 * shipping fee, address, status and payment type, and it feeds both the customer listing and the
 * delivery tracking listing. pvgMiseajour handles assignment to a delivery person with its own
 * UPDATE and leaves every other operation to the generic clsDonnee.pvgMiseajour keyed on
 * OrderHeaderID. A separate method returns one row of dashboard totals.
 */
using System;
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsOrderheadertableWSBLL
    {
        /// <summary>
        /// Usertable is joined twice, as C for the customer and L for the delivery person, and the
        /// L columns are aliased so the two sets of user fields do not collide. Every join is LEFT,
        /// so an order with missing references still appears.
        /// </summary>
        private const string vapSelection = "SELECT O.OrderHeaderID, O.Customer_UserID, C.UserNumber, C.FirstName, C.LastName, C.ContactNo, O.ShippingFeeID, F.ShippingFee, " +
            "O.UserAddressID, A.FullAddress, O.TotalCost, O.DiscountAmount, O.TotalPayment, O.OrderDate, O.OrderTime, O.ShippingDate, O.OrderStatusID, S.OrderStatusTitle, " +
            "O.PaymentTypeID, T.PaymentType, O.TransectionNo, O.TransectionDate, O.TransectionTime, O.PaymentReceiptSnapshot, O.OrderHeaderbeneficiary, O.CityIDbeneficiary, " +
            "O.Sh_IdShippingPricing, O.OrderHeaderEmailbeneficiary, O.OrderHeaderContactNolbeneficiary, O.OrderHeaderFullAddressbeneficiary, O.OrderHeaderPostaladdressbeneficiary, " +
            "O.OrderHeadeAmountShippingPricing, O.Deliveryperson_UserID, L.UserNumber AS DeliverypersonUserNumber, L.FirstName AS DeliverypersonFirstName, " +
            "L.LastName AS DeliverypersonLastName, L.ContactNo AS DeliverypersonContactNo " +
            "FROM Orderheadertable O LEFT JOIN Usertable C ON C.UserID = O.Customer_UserID LEFT JOIN Usertable L ON L.UserID = O.Deliveryperson_UserID " +
            "LEFT JOIN Shippingfeetable F ON F.ShippingFeeID = O.ShippingFeeID LEFT JOIN Useraddresstable A ON A.UserAddressID = O.UserAddressID " +
            "LEFT JOIN Orderstatustable S ON S.OrderStatusID = O.OrderStatusID LEFT JOIN Paymenttypetable T ON T.PaymentTypeID = O.PaymentTypeID ";

        // "3": hands the order to a delivery person (Deliveryperson_UserID) with a new OrderStatusID.
        public string pvgMiseajour(clsDonnee clsDonnee, clsOrderheadertable clsOrderheadertable, clsObjetEnvoi clsObjetEnvoi)
        {
            if (clsOrderheadertable.TYPEOPERATION == "3")
            {
                // Only OrderStatusID and Deliveryperson_UserID change; the other columns of the
                // order are left as they are.
                clsDonnee.pvgExecuter("UPDATE Orderheadertable SET OrderStatusID = @1, Deliveryperson_UserID = @2 WHERE OrderHeaderID = @0",
                    clsOrderheadertable.OrderHeaderID, clsOrderheadertable.OrderStatusID, clsOrderheadertable.Deliveryperson_UserID);
                return clsOrderheadertable.OrderHeaderID;
            }
            return clsDonnee.pvgMiseajour("Orderheadertable", "OrderHeaderID", clsOrderheadertable);
        }

        // OE_PARAM: [0] Customer_UserID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Newest orders come first, with OrderHeaderID breaking ties within the same date.
            return clsDonnee.pvgChargerDansDataSet(vapSelection + "WHERE (@0 = '' OR O.Customer_UserID = @0) ORDER BY O.OrderDate DESC, O.OrderHeaderID DESC",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Deliveryperson_UserID, [1] OrderStatusID, each empty for all.
        public DataSet pvgChargerDansDataSetSuivi(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted so the earliest shipping dates come first. The two filters can be combined or
            // each left empty.
            return clsDonnee.pvgChargerDansDataSet(vapSelection + "WHERE (@0 = '' OR O.Deliveryperson_UserID = @0) AND (@1 = '' OR O.OrderStatusID = @1) ORDER BY O.ShippingDate, O.OrderHeaderID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Customer_UserID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT OrderHeaderID, TotalCost FROM Orderheadertable WHERE (@0 = '' OR Customer_UserID = @0) ORDER BY OrderHeaderID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] the day the daily, monthly and annual sales are counted for, empty for today.
        // Customers are the users who placed an order; delivered orders are those whose status title says delivered.
        public DataSet pvgChargerDansDataSetTableauDeBordAdmin(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            DateTime vlJour;
            // The day falls back to today when OE_PARAM is null or empty, or when its first value
            // does not parse in the current culture.
            if (clsObjetEnvoi.OE_PARAM == null || clsObjetEnvoi.OE_PARAM.Length == 0 || !DateTime.TryParse(clsObjetEnvoi.OE_PARAM[0], out vlJour))
                vlJour = DateTime.Today;
            // Returns one row of subqueries. TOTAL gives 0.0 rather than NULL when no order
            // matches, so a day without sales reads as zero. Daily, monthly and annual sales
            // compare the date, year-month and year of OrderDate with the chosen day, while global
            // sales and the order count ignore it.
            return clsDonnee.pvgChargerDansDataSet("SELECT " +
                "(SELECT COUNT(DISTINCT Customer_UserID) FROM Orderheadertable WHERE Customer_UserID <> '') AS TOTALCUSTOMER, " +
                "(SELECT COUNT(*) FROM Brandtable) AS TOTALBRAND, " +
                "(SELECT TOTAL(TotalPayment) FROM Orderheadertable WHERE date(OrderDate) = date(@0)) AS TOTALDAILYSALES, " +
                "(SELECT TOTAL(TotalPayment) FROM Orderheadertable WHERE strftime('%Y-%m', OrderDate) = strftime('%Y-%m', @0)) AS TOTALMONTHLYSALES, " +
                "(SELECT TOTAL(TotalPayment) FROM Orderheadertable WHERE strftime('%Y', OrderDate) = strftime('%Y', @0)) AS TOTALANNUALSALES, " +
                "(SELECT TOTAL(TotalPayment) FROM Orderheadertable) AS TOTALGLOBALSALES, " +
                "(SELECT COUNT(*) FROM Orderheadertable) AS TOTALORDERSRECEIVED, " +
                "(SELECT COUNT(*) FROM Orderheadertable O JOIN Orderstatustable S ON S.OrderStatusID = O.OrderStatusID " +
                "WHERE S.OrderStatusTitle LIKE '%deliver%' OR S.OrderStatusTitle LIKE '%livr%') AS TOTALDELIVEREDORDERS",
                vlJour);
        }
    }
}
