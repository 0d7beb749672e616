/*
 * Reads and saves the links between product headers and tags, with both reads optionally narrowed
 * to one product header through OE_PARAM.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsProducttagtableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsProducttagtable clsProducttagtable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and ProductTagID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Producttagtable", "ProductTagID", clsProducttagtable);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns the full link rows sorted by link id; an empty @0 returns the links of all
            // products.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductTagID, ProductHeaderID, TagID, StatusID FROM Producttagtable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY ProductTagID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns ProductTagID with StatusID, not a title, sorted by id under the same
            // optional product filter.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductTagID, StatusID FROM Producttagtable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY ProductTagID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
