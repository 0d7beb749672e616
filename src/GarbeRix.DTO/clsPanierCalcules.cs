/*
 * Carries one cart row as strings. TotalArticle, TotalFacture and Livraison are stored values, not
 * computed here, and sit beside Quantity, UnitPrice and UnitPriceFake.
 */
namespace GarbeRix.DTO
{
    public class clsPanierCalcules : clsEntityBase
    {
        public string Livraison { get; set; }
        public string ProductHeaderID { get; set; }
        public string ProductTitle { get; set; }
        public string Quantity { get; set; }
        public string TotalArticle { get; set; }
        public string TotalFacture { get; set; }
        public string UnitPrice { get; set; }
        public string UnitPriceFake { get; set; }
    }
}
