/*
 * Plain data class for a product variant: string keys, barcode and status, an int quantity and two
 * double prices.
 */
namespace GarbeRix.BOJ
{
    public class clsProductdetailtable
    {
        public string Barcode { get; set; }
        public string ColorTypeID { get; set; }
        public string CreatedBy_UserID { get; set; }
        public string ProductDetailID { get; set; }
        public string ProductHeaderID { get; set; }
        /// <summary>
        /// Value type, so an unset quantity reads 0.
        /// </summary>
        public int Quantity { get; set; }
        public string SizeTypeByLevelID { get; set; }
        public string StatusID { get; set; }
        public string UnitID { get; set; }
        public double UnitPrice { get; set; }
        /// <summary>
        /// A second double price. Nothing here relates it to UnitPrice or requires either to be
        /// positive.
        /// </summary>
        public double UnitPriceFake { get; set; }
        public string UpdatedBy_UserID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
