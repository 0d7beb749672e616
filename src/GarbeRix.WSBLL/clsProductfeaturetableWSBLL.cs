/*
 * Reads and saves the feature rows of product headers, passing table and key names to clsDonnee
 * for the save and handing OE_PARAM through to both reads.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsProductfeaturetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsProductfeaturetable clsProductfeaturetable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table name and its key column, so which row is written is decided by
            // clsDonnee from the object's ProductFeatureID.
            return clsDonnee.pvgMiseajour("Productfeaturetable", "ProductFeatureID", clsProductfeaturetable);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The same @0 appears twice: '' makes the left test true for every row, while a value
            // such as 7 keeps only rows whose ProductHeaderID equals 7.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductFeatureID, ProductHeaderID, ProductFeature, CreatedBy_UserID, UpdatedBy_UserID, StatusID FROM Productfeaturetable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY ProductFeatureID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns just id and label, sorted by label, under the same optional product-header
            // filter.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductFeatureID, ProductFeature FROM Productfeaturetable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY ProductFeature",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
