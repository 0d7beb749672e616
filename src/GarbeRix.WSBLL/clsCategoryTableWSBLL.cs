/*
 * Writes CategoryTable rows keyed by Cat_CategoryID, and reads categories together with their
 * creator's first and last names from Usertable. A second full loader adds a product count per
 * category and sorts by title. The combo returns the ids and titles of all categories, ignoring
 * OE_PARAM.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCategoryTableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCategoryTable clsCategoryTable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("CategoryTable", "Cat_CategoryID", clsCategoryTable);
        }

        // OE_PARAM: [0] Cat_CategoryID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The LEFT JOIN keeps a category whose CreatedBy_UserID has no Usertable row. Its
            // FirstName and LastName are then null, which pvgListe turns into empty strings.
            return clsDonnee.pvgChargerDansDataSet("SELECT C.Cat_CategoryID, C.Cat_CategoryNumber, C.Cat_CategoryTitle, C.CreatedBy_UserID, U.FirstName, U.LastName, " +
                "C.Cat_CreatedDate, C.StatusID, C.Cat_CategoryDescription, C.Cat_CategoryUrlImage " +
                "FROM CategoryTable C LEFT JOIN Usertable U ON U.UserID = C.CreatedBy_UserID " +
                "WHERE (@0 = '' OR C.Cat_CategoryID = @0) ORDER BY C.Cat_CategoryID", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Cat_CategoryID, empty for all; with the number of products of each category.
        public DataSet pvgChargerDansDataSetCategoryList(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Counts products through their subcategory: a product counts for the category its
            // Sub_CategoryID belongs to, and a category with no products gets 0.
            return clsDonnee.pvgChargerDansDataSet("SELECT C.Cat_CategoryID, C.Cat_CategoryNumber, C.Cat_CategoryTitle, C.CreatedBy_UserID, U.FirstName, U.LastName, " +
                "(SELECT COUNT(*) FROM Productheadertable P INNER JOIN Subcategorytable S ON S.Sub_CategoryID = P.Sub_CategoryID " +
                "WHERE S.Cat_CategoryID = C.Cat_CategoryID) AS Cat_CategoryNombreProduit, " +
                "C.Cat_CreatedDate, C.StatusID, C.Cat_CategoryDescription, C.Cat_CategoryUrlImage " +
                "FROM CategoryTable C LEFT JOIN Usertable U ON U.UserID = C.CreatedBy_UserID " +
                "WHERE (@0 = '' OR C.Cat_CategoryID = @0) ORDER BY C.Cat_CategoryTitle", clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT Cat_CategoryID, Cat_CategoryTitle FROM CategoryTable ORDER BY Cat_CategoryTitle");
        }
    }
}
