namespace GarbeRix.BOJ
{
    public class clsWishlisttable
    {
        public string AddDate { get; set; }
        public string ProductHeaderID { get; set; }
        public string WishListID { get; set; }
        public string WishList_UserID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
