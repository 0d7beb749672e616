/*
 * Product variants: the generic update keyed on ProductDetailID saves them, and both readers
 * return the variants of the product header in OE_PARAM[0], or all variants when it is empty.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsProductdetailtableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsProductdetailtable clsProductdetailtable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Productdetailtable", "ProductDetailID", clsProductdetailtable);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Each variant carries its color, size level, unit, stock quantity, price,
            // UnitPriceFake and barcode as stored, with no joins to their lookup tables.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductDetailID, ProductHeaderID, ColorTypeID, SizeTypeByLevelID, UnitID, Quantity, UnitPrice, UnitPriceFake, Barcode, StatusID, " +
                "CreatedBy_UserID, UpdatedBy_UserID FROM Productdetailtable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY ProductDetailID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Pairs each variant id with its Quantity, in id order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductDetailID, Quantity FROM Productdetailtable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY ProductDetailID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
