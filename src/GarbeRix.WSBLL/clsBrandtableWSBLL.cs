/*
 * Writes Brandtable rows keyed by BrandID, and reads them through clsDonnee for full lists and
 * combos.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsBrandtableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsBrandtable clsBrandtable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Brandtable", "BrandID", clsBrandtable);
        }

        // OE_PARAM: [0] BrandID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // StatusID is returned as stored, and no filter is applied on it, so brands of every
            // status are listed.
            return clsDonnee.pvgChargerDansDataSet("SELECT BrandID, BrandTitle, BrandDescription, BrandUrlImage, StatusID FROM Brandtable WHERE (@0 = '' OR BrandID = @0) ORDER BY BrandID",
                clsObjetEnvoi.OE_PARAM);
        }

        /// <summary>
        /// Ignores OE_PARAM: every brand comes back, sorted by title.
        /// </summary>
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT BrandID, BrandTitle FROM Brandtable ORDER BY BrandTitle");
        }
    }
}
