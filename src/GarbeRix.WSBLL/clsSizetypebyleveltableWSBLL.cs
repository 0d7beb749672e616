/*
 * Reads and saves size values per size type and level, with both reads optionally limited to one
 * SizeTypeID.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsSizetypebyleveltableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsSizetypebyleveltable clsSizetypebyleveltable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and SizeTypeByLevelID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Sizetypebyleveltable", "SizeTypeByLevelID", clsSizetypebyleveltable);
        }

        // OE_PARAM: [0] SizeTypeID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns raw SizeLevelID and GenderID ids with no joins; sorting by SizeTypeID first
            // keeps each type's rows together.
            return clsDonnee.pvgChargerDansDataSet("SELECT SizeTypeByLevelID, SizeTypeID, SizeLevelID, SizeLevelValue, StatusID, GenderID FROM Sizetypebyleveltable WHERE (@0 = '' OR SizeTypeID = @0) ORDER BY SizeTypeID, SizeTypeByLevelID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] SizeTypeID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted by SizeLevelValue as stored, so text values sort by character, not by numeric
            // size.
            return clsDonnee.pvgChargerDansDataSet("SELECT SizeTypeByLevelID, SizeLevelValue FROM Sizetypebyleveltable WHERE (@0 = '' OR SizeTypeID = @0) ORDER BY SizeLevelValue",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
