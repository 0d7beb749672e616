/*
 * Reads and saves seasons; the full read can be narrowed to one SeasonID, the list for selection
 * cannot.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsSeasontableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsSeasontable clsSeasontable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and SeasonID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Seasontable", "SeasonID", clsSeasontable);
        }

        // OE_PARAM: [0] SeasonID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Filters on the key itself: '' returns all seasons, a value returns rows with that
            // SeasonID.
            return clsDonnee.pvgChargerDansDataSet("SELECT SeasonID, SeasonTitle, SeasonStartDate, SeasonEndDate, CreatedBy_UserID FROM Seasontable WHERE (@0 = '' OR SeasonID = @0) ORDER BY SeasonID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Called without parameters, so every season is listed, sorted by title.
            return clsDonnee.pvgChargerDansDataSet("SELECT SeasonID, SeasonTitle FROM Seasontable ORDER BY SeasonTitle");
        }
    }
}
