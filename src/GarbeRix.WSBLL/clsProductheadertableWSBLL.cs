/*
 * Builds the product lists for several screens from one shared column-and-join text, adding a
 * different filter and sort to each. Category and brand titles and the creator's name come from
 * left joins, so a product still appears when any of those rows is missing. The trending list adds
 * an inner join on summed order quantities, which drops products never ordered.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsProductheadertableWSBLL
    {
        /// <summary>
        /// Ends with a space and no WHERE, so every caller can append either a WHERE clause or a
        /// further JOIN directly; the category title is reached through the subcategory's
        /// Cat_CategoryID, not through P.Main_CategoryID.
        /// </summary>
        private const string vlSelectProduit = "SELECT P.ProductHeaderID, P.Main_CategoryID, C.Cat_CategoryTitle, P.Sub_CategoryID, S.Sub_CategoryTitle, P.ProductTitle, " +
            "P.BrandID, B.BrandTitle, P.CreatadBy_UserID, U.FirstName, U.LastName, P.UpdatedBy_UserID, P.ProductInformation, P.SKUCode, P.QuantityMin, P.ProductHeaderUrlImage " +
            "FROM Productheadertable P LEFT JOIN Subcategorytable S ON S.Sub_CategoryID = P.Sub_CategoryID " +
            "LEFT JOIN CategoryTable C ON C.Cat_CategoryID = S.Cat_CategoryID LEFT JOIN Brandtable B ON B.BrandID = P.BrandID " +
            "LEFT JOIN Usertable U ON U.UserID = P.CreatadBy_UserID ";

        public string pvgMiseajour(clsDonnee clsDonnee, clsProductheadertable clsProductheadertable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and its key column; the shared select text is not used for saving.
            return clsDonnee.pvgMiseajour("Productheadertable", "ProductHeaderID", clsProductheadertable);
        }

        // OE_PARAM: [0] Sub_CategoryID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Filters on P.Sub_CategoryID; an empty @0 lists every product, oldest id first.
            return clsDonnee.pvgChargerDansDataSet(vlSelectProduit + "WHERE (@0 = '' OR P.Sub_CategoryID = @0) ORDER BY P.ProductHeaderID", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Main_CategoryID, empty for all; the newest products first.
        public DataSet pvgChargerDansDataSetDashboard(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Filters on P.Main_CategoryID while the C columns still come from the subcategory
            // join, so the shown category title follows Sub_CategoryID.
            return clsDonnee.pvgChargerDansDataSet(vlSelectProduit + "WHERE (@0 = '' OR P.Main_CategoryID = @0) ORDER BY P.ProductHeaderID DESC", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Main_CategoryID, empty for all; the products ordered, the most ordered quantity first.
        public DataSet pvgChargerDansDataSetTendances(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // V sums Quantity per ProductHeaderID across order lines via Productdetailtable; for
            // example lines of 3 and 2 give 5, which ranks above a product at 4, and equal sums
            // fall back to the higher ProductHeaderID first.
            return clsDonnee.pvgChargerDansDataSet(vlSelectProduit +
                "INNER JOIN (SELECT D.ProductHeaderID, SUM(O.Quantity) AS QuantiteCommandee FROM Orderdetailtable O " +
                "INNER JOIN Productdetailtable D ON D.ProductDetailID = O.ProductDetailID GROUP BY D.ProductHeaderID) V ON V.ProductHeaderID = P.ProductHeaderID " +
                "WHERE (@0 = '' OR P.Main_CategoryID = @0) ORDER BY V.QuantiteCommandee DESC, P.ProductHeaderID DESC", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Cat_CategoryID, empty for all; by title.
        public DataSet pvgChargerDansDataSetProductList(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Filters on S.Cat_CategoryID from the left join, so with a non-empty @0 a product
            // whose subcategory row is missing has NULL there and is left out.
            return clsDonnee.pvgChargerDansDataSet(vlSelectProduit + "WHERE (@0 = '' OR S.Cat_CategoryID = @0) ORDER BY P.ProductTitle", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Sub_CategoryID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Queries Productheadertable alone, without the shared joins, returning id and title
            // sorted by title.
            return clsDonnee.pvgChargerDansDataSet("SELECT ProductHeaderID, ProductTitle FROM Productheadertable " +
                "WHERE (@0 = '' OR Sub_CategoryID = @0) ORDER BY ProductTitle", clsObjetEnvoi.OE_PARAM);
        }
    }
}
