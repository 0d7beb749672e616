/*
 * Maintains wish-list entries keyed by WishListID, each linking a user through WishList_UserID to
 * a ProductHeaderID. Both loaders narrow to one user when [0] is given, and both sort by AddDate.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsWishlisttableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsWishlisttable clsWishlisttable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Wishlisttable", "WishListID", clsWishlisttable);
        }

        // OE_PARAM: [0] WishList_UserID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT WishListID, WishList_UserID, ProductHeaderID, AddDate FROM Wishlisttable WHERE (@0 = '' OR WishList_UserID = @0) ORDER BY WishList_UserID, AddDate",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] WishList_UserID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The entry's AddDate is its only label in choosers, sorted ascending.
            return clsDonnee.pvgChargerDansDataSet("SELECT WishListID, AddDate FROM Wishlisttable WHERE (@0 = '' OR WishList_UserID = @0) ORDER BY AddDate",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
