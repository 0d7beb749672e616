/*
 * Reads and saves status rows, optionally narrowed to one StatusID in the full read.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsStatustableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsStatustable clsStatustable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and StatusID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Statustable", "StatusID", clsStatustable);
        }

        // OE_PARAM: [0] StatusID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 lists all statuses by id; a value keeps rows with that StatusID.
            return clsDonnee.pvgChargerDansDataSet("SELECT StatusID, StatusTitle FROM Statustable WHERE (@0 = '' OR StatusID = @0) ORDER BY StatusID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no parameters and lists every status sorted by title.
            return clsDonnee.pvgChargerDansDataSet("SELECT StatusID, StatusTitle FROM Statustable ORDER BY StatusTitle");
        }
    }
}
