/*
 * Reads and saves per-product discount rows attached to seasons, with both reads optionally
 * limited to one season.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsSeasondiscounttableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsSeasondiscounttable clsSeasondiscounttable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and SeasonDiscountID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Seasondiscounttable", "SeasonDiscountID", clsSeasondiscounttable);
        }

        // OE_PARAM: [0] SeasonID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorting by SeasonID then SeasonDiscountID keeps each season's discounts together
            // when @0 is empty.
            return clsDonnee.pvgChargerDansDataSet("SELECT SeasonDiscountID, ProductHeaderID, Discount_Percent, SeasonID, StatusID FROM Seasondiscounttable WHERE (@0 = '' OR SeasonID = @0) ORDER BY SeasonID, SeasonDiscountID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] SeasonID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted by Discount_Percent ascending, so the smallest discount of the season comes
            // first.
            return clsDonnee.pvgChargerDansDataSet("SELECT SeasonDiscountID, Discount_Percent FROM Seasondiscounttable WHERE (@0 = '' OR SeasonID = @0) ORDER BY Discount_Percent",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
