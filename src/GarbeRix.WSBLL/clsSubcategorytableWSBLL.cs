/*
 * Reads and saves subcategories; the full read adds the parent category's number and title and the
 * creator's details through left joins, and both reads can be limited to one parent category.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsSubcategorytableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsSubcategorytable clsSubcategorytable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and Sub_CategoryID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Subcategorytable", "Sub_CategoryID", clsSubcategorytable);
        }

        // OE_PARAM: [0] Cat_CategoryID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Left joins keep a subcategory whose category or creating user row is missing, with
            // NULL in those columns; the filter tests S.Cat_CategoryID, so it does not depend on
            // the category row existing.
            return clsDonnee.pvgChargerDansDataSet("SELECT S.Sub_CategoryID, S.Sub_CategoryNumber, S.Sub_CategoryTitle, S.Cat_CategoryID, C.Cat_CategoryNumber, C.Cat_CategoryTitle, " +
                "S.CreatedBy_UserID, U.UserNumber, U.FirstName, U.LastName, S.CreatedDate, S.CreatedTime, S.StatusID, S.Sub_CategoryDescription " +
                "FROM Subcategorytable S LEFT JOIN CategoryTable C ON C.Cat_CategoryID = S.Cat_CategoryID LEFT JOIN Usertable U ON U.UserID = S.CreatedBy_UserID " +
                "WHERE (@0 = '' OR S.Cat_CategoryID = @0) ORDER BY S.Sub_CategoryID", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] Cat_CategoryID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns id and title sorted by title under the same optional parent-category filter.
            return clsDonnee.pvgChargerDansDataSet("SELECT Sub_CategoryID, Sub_CategoryTitle FROM Subcategorytable " +
                "WHERE (@0 = '' OR Cat_CategoryID = @0) ORDER BY Sub_CategoryTitle", clsObjetEnvoi.OE_PARAM);
        }
    }
}
