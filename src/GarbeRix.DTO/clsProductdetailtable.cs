/*
 * Holds one product detail row under a ProductHeaderID. It carries color, size-by-level and unit
 * keys, a barcode, Quantity and prices as strings, and the ids of the creating and updating users.
 */
namespace GarbeRix.DTO
{
    public class clsProductdetailtable : clsEntityBase
    {
        public string Barcode { get; set; }
        public string ColorTypeID { get; set; }
        public string CreatedBy_UserID { get; set; }
        public string ProductDetailID { get; set; }
        public string ProductHeaderID { get; set; }
        public string Quantity { get; set; }
        public string SizeTypeByLevelID { get; set; }
        public string StatusID { get; set; }
        public string UnitID { get; set; }
        public string UnitPrice { get; set; }
        /// <summary>
        /// A second text price beside UnitPrice; nothing in this class relates the two values.
        /// </summary>
        public string UnitPriceFake { get; set; }
        public string UpdatedBy_UserID { get; set; }
    }
}
