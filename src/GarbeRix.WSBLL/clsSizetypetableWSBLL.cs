/*
 * Reads and saves size types, optionally narrowed to one SizeTypeID in the full read.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsSizetypetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsSizetypetable clsSizetypetable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and SizeTypeID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Sizetypetable", "SizeTypeID", clsSizetypetable);
        }

        // OE_PARAM: [0] SizeTypeID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 lists all size types by id; a value keeps rows with that SizeTypeID.
            return clsDonnee.pvgChargerDansDataSet("SELECT SizeTypeID, SizeType FROM Sizetypetable WHERE (@0 = '' OR SizeTypeID = @0) ORDER BY SizeTypeID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no parameters and lists every size type sorted by name.
            return clsDonnee.pvgChargerDansDataSet("SELECT SizeTypeID, SizeType FROM Sizetypetable ORDER BY SizeType");
        }
    }
}
