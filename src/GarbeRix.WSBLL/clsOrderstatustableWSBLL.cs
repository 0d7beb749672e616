/*
 * Order status lookup: updates go through the generic update keyed on OrderStatusID, the full list
 * returns one status or all, and the combo list returns every status by title.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsOrderstatustableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsOrderstatustable clsOrderstatustable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Orderstatustable", "OrderStatusID", clsOrderstatustable);
        }

        // OE_PARAM: [0] OrderStatusID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT OrderStatusID, OrderStatusTitle, StatusID FROM Orderstatustable WHERE (@0 = '' OR OrderStatusID = @0) ORDER BY OrderStatusID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // OrderStatusTitle values also drive the dashboard's delivered count, which matches
            // titles containing deliver or livr.
            return clsDonnee.pvgChargerDansDataSet("SELECT OrderStatusID, OrderStatusTitle FROM Orderstatustable ORDER BY OrderStatusTitle");
        }
    }
}
