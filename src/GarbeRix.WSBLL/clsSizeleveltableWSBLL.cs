/*
 * Reads and saves size levels, optionally narrowed to one SizeLevelID in the full read.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsSizeleveltableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsSizeleveltable clsSizeleveltable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and SizeLevelID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Sizeleveltable", "SizeLevelID", clsSizeleveltable);
        }

        // OE_PARAM: [0] SizeLevelID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 lists all levels by id; a value keeps rows with that SizeLevelID.
            return clsDonnee.pvgChargerDansDataSet("SELECT SizeLevelID, SizeLevel FROM Sizeleveltable WHERE (@0 = '' OR SizeLevelID = @0) ORDER BY SizeLevelID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no parameters and lists every level sorted by its SizeLevel text.
            return clsDonnee.pvgChargerDansDataSet("SELECT SizeLevelID, SizeLevel FROM Sizeleveltable ORDER BY SizeLevel");
        }
    }
}
