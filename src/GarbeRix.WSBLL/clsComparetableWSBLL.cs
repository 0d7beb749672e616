/*
 * Handles comparison entries that link a user to a product detail. Saves go to the generic
 * clsDonnee.pvgMiseajour keyed on CompareID, and both readers take the user id in OE_PARAM[0],
 * where an empty value matches every row.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsComparetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsComparetable clsComparetable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Comparetable", "CompareID", clsComparetable);
        }

        // OE_PARAM: [0] Compare_UserID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted by user first, so each user's entries come out together in CompareID order.
            return clsDonnee.pvgChargerDansDataSet("SELECT CompareID, Compare_UserID, ProductDetailID FROM Comparetable WHERE (@0 = '' OR Compare_UserID = @0) ORDER BY Compare_UserID, CompareID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Compare_UserID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT CompareID, Compare_UserID FROM Comparetable WHERE (@0 = '' OR Compare_UserID = @0) ORDER BY CompareID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
