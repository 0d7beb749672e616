/*
 * Reads and saves the images of product headers, keeping the order set by
 * ProductHeaderImageSequence in both reads.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsProductheaderimagetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsProductheaderimagetable clsProductheaderimagetable, clsObjetEnvoi clsObjetEnvoi)
        {
            // The key column is spelled ProductHeaderImageId here, and the name passed must match
            // the table's column as written.
            return clsDonnee.pvgMiseajour("Productheaderimagetable", "ProductHeaderImageId", clsProductheaderimagetable);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorting by header first and then sequence groups each product's images together in
            // display order, for example header 3 images 1, 2, 3 before header 4 image 1.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductHeaderImageId, ProductHeaderID, ProductHeaderImageUrlImage, ProductHeaderImageSequence FROM Productheaderimagetable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY ProductHeaderID, ProductHeaderImageSequence",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted by sequence alone, so with an empty filter the images of different products
            // interleave by sequence number.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductHeaderImageId, ProductHeaderImageUrlImage FROM Productheaderimagetable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY ProductHeaderImageSequence",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
