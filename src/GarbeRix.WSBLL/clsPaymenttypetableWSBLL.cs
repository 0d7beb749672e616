/*
 * Payment type lookup: saves pass to the generic update keyed on PaymentTypeID, the full list
 * returns one type or all when OE_PARAM[0] is empty, and the combo list returns all types by name.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsPaymenttypetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsPaymenttypetable clsPaymenttypetable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Paymenttypetable", "PaymentTypeID", clsPaymenttypetable);
        }

        // OE_PARAM: [0] PaymentTypeID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT PaymentTypeID, PaymentType FROM Paymenttypetable WHERE (@0 = '' OR PaymentTypeID = @0) ORDER BY PaymentTypeID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Unfiltered, and sorted by the PaymentType text rather than by id.
            return clsDonnee.pvgChargerDansDataSet("SELECT PaymentTypeID, PaymentType FROM Paymenttypetable ORDER BY PaymentType");
        }
    }
}
