/*
 * Reads and saves tags, optionally narrowed to one TagID in the full read.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTagtableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTagtable clsTagtable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and TagID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Tagtable", "TagID", clsTagtable);
        }

        // OE_PARAM: [0] TagID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 lists all tags by id; a value keeps rows with that TagID.
            return clsDonnee.pvgChargerDansDataSet("SELECT TagID, TagTitle FROM Tagtable WHERE (@0 = '' OR TagID = @0) ORDER BY TagID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no parameters and lists every tag sorted by title.
            return clsDonnee.pvgChargerDansDataSet("SELECT TagID, TagTitle FROM Tagtable ORDER BY TagTitle");
        }
    }
}
