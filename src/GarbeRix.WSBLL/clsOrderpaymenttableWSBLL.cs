/*
 * Payment entries of orders: saves go to the generic update keyed on OrderPaymentID, and both
 * readers return the entries of the order in OE_PARAM[0], or of every order when it is empty.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsOrderpaymenttableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsOrderpaymenttable clsOrderpaymenttable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Orderpaymenttable", "OrderPaymentID", clsOrderpaymenttable);
        }

        // OE_PARAM: [0] OrderHeaderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Debit and credit are separate columns, returned as stored; sorting by OrderHeaderID
            // keeps each order's entries together in id order.
            return clsDonnee.pvgChargerDansDataSet("SELECT OrderPaymentID, OrderHeaderID, OrderPaymentDebit, OrderPaymentCredit, PaymentStatusID, PaymentTypeID, OrderPaymentLabel, PaymentGateway FROM Orderpaymenttable " +
                "WHERE (@0 = '' OR OrderHeaderID = @0) ORDER BY OrderHeaderID, OrderPaymentID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] OrderHeaderID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT OrderPaymentID, OrderPaymentLabel FROM Orderpaymenttable WHERE (@0 = '' OR OrderHeaderID = @0) ORDER BY OrderPaymentID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
