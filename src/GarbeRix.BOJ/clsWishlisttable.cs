/*
 * Records one ProductHeaderID for a user's wishlist. AddDate stays at DateTime.MinValue until it
 * is assigned.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsWishlisttable
    {
        public string WishListID { get; set; }
        public string WishList_UserID { get; set; }
        public string ProductHeaderID { get; set; }
        public DateTime AddDate { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
