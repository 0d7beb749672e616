/*
 * Customer reviews of products: pvgMiseajour uses the generic update keyed on CustomerReviewID,
 * and both readers select the reviews of the product header in OE_PARAM[0], or every review when
 * it is empty.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCustomerreviewtableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCustomerreviewtable clsCustomerreviewtable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Customerreviewtable", "CustomerReviewID", clsCustomerreviewtable);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Besides the text, each row carries the reviewer's user id and the order the review
            // came from, both returned as stored without joins.
            return clsDonnee.pvgChargerDansDataSet("SELECT CustomerReviewID, ProductHeaderID, CustomerReview, StatusID, CustomerReview_UserID, OrderHeaderID FROM Customerreviewtable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY CustomerReviewID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ProductHeaderID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The review text itself serves as the display column.
            return clsDonnee.pvgChargerDansDataSet("SELECT CustomerReviewID, CustomerReview FROM Customerreviewtable WHERE (@0 = '' OR ProductHeaderID = @0) ORDER BY CustomerReviewID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
