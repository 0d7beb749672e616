/*
 * Stores the images attached to customer reviews. Saves go through the generic update keyed on
 * CustomerReviewImageID, and both readers return the images of one review, or of every review when
 * OE_PARAM[0] is empty.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCustomerreviewimagetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCustomerreviewimagetable clsCustomerreviewimagetable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Customerreviewimagetable", "CustomerReviewImageID", clsCustomerreviewimagetable);
        }

        // OE_PARAM: [0] CustomerReviewID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT CustomerReviewImageID, CustomerReviewID, ImagePath, StatusID FROM Customerreviewimagetable WHERE (@0 = '' OR CustomerReviewID = @0) ORDER BY CustomerReviewImageID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] CustomerReviewID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Pairs each image id with its ImagePath; StatusID is not selected, so this list does
            // not tell active images from inactive ones.
            return clsDonnee.pvgChargerDansDataSet("SELECT CustomerReviewImageID, ImagePath FROM Customerreviewimagetable WHERE (@0 = '' OR CustomerReviewID = @0) ORDER BY CustomerReviewImageID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
