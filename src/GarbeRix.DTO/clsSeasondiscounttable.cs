/*
 * Applies a Discount_Percent, held as text, to one ProductHeaderID within a SeasonID, with its own
 * StatusID.
 */
namespace GarbeRix.DTO
{
    public class clsSeasondiscounttable : clsEntityBase
    {
        public string Discount_Percent { get; set; }
        public string ProductHeaderID { get; set; }
        public string SeasonDiscountID { get; set; }
        public string SeasonID { get; set; }
        public string StatusID { get; set; }
    }
}
