/*
 * Discount definitions with coupon codes: updates go to the generic clsDonnee.pvgMiseajour keyed
 * on DiscountID, the full list returns one discount or all, and the combo list returns every
 * discount sorted by title.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsDiscounttableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsDiscounttable clsDiscounttable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Discounttable", "DiscountID", clsDiscounttable);
        }

        // OE_PARAM: [0] DiscountID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Discount_Percent is returned as stored, with no computation in this query.
            return clsDonnee.pvgChargerDansDataSet("SELECT DiscountID, DiscountTitle, CouponCode, DiscountDescription, Discount_Percent, StatusID, CreatedBy_UserID, UpdatedBy_UserID FROM Discounttable WHERE (@0 = '' OR DiscountID = @0) ORDER BY DiscountID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT DiscountID, DiscountTitle FROM Discounttable ORDER BY DiscountTitle");
        }
    }
}
