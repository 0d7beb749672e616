/*
 * Payment status lookup: the generic update keyed on PaymentStatusID saves it, the full list
 * returns one status or all when OE_PARAM[0] is empty, and the combo list returns every status
 * sorted by name.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsPaymentstatustableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsPaymentstatustable clsPaymentstatustable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Paymentstatustable", "PaymentStatusID", clsPaymentstatustable);
        }

        // OE_PARAM: [0] PaymentStatusID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT PaymentStatusID, PaymentStatus FROM Paymentstatustable WHERE (@0 = '' OR PaymentStatusID = @0) ORDER BY PaymentStatusID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // No filter is bound, and OE_PARAM is not read.
            return clsDonnee.pvgChargerDansDataSet("SELECT PaymentStatusID, PaymentStatus FROM Paymentstatustable ORDER BY PaymentStatus");
        }
    }
}
