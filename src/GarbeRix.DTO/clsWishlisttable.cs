/*
 * Ties one product header to one user's wish list, with the date added kept as text.
 */
namespace GarbeRix.DTO
{
    public class clsWishlisttable : clsEntityBase
    {
        public string AddDate { get; set; }
        public string ProductHeaderID { get; set; }
        public string WishListID { get; set; }
        public string WishList_UserID { get; set; }
    }
}
