/*
 * Payments of orders: saves go through the generic update keyed on PaymentID, and both readers
 * take the order in OE_PARAM[0], returning every payment when it is empty.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsPaymentWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsPayment clsPayment, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Payment", "PaymentID", clsPayment);
        }

        // OE_PARAM: [0] OrderHeaderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted by order and then by PaymentDate, so each order's payments come out in date
            // order.
            return clsDonnee.pvgChargerDansDataSet("SELECT PaymentID, OrderHeaderID, PaymentTypeID, PaymentAmount, PaymentDate FROM Payment WHERE (@0 = '' OR OrderHeaderID = @0) ORDER BY OrderHeaderID, PaymentDate",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] OrderHeaderID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Ordered by date alone, so with no filter the payments of different orders are
            // interleaved.
            return clsDonnee.pvgChargerDansDataSet("SELECT PaymentID, PaymentAmount FROM Payment WHERE (@0 = '' OR OrderHeaderID = @0) ORDER BY PaymentDate",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
