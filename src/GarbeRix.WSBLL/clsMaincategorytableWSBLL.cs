/*
 * Main product categories: the generic update keyed on Main_CategoryID saves them, the full list
 * returns one category or all with its creator, creation date and time and status, and the combo
 * list returns every category by title.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsMaincategorytableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsMaincategorytable clsMaincategorytable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Maincategorytable", "Main_CategoryID", clsMaincategorytable);
        }

        // OE_PARAM: [0] Main_CategoryID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT Main_CategoryID, Main_CategoryTitle, CreatedBy_UserID, CreatedDate, CreatedTime, StatusID " +
                "FROM Maincategorytable WHERE (@0 = '' OR Main_CategoryID = @0) ORDER BY Main_CategoryID", clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // No filter or status check is applied, so every category is returned whatever its
            // StatusID.
            return clsDonnee.pvgChargerDansDataSet("SELECT Main_CategoryID, Main_CategoryTitle FROM Maincategorytable ORDER BY Main_CategoryTitle");
        }
    }
}
