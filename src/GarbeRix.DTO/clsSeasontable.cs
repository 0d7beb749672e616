/*
 * Holds one season with its title and creator. SeasonStartDate and SeasonEndDate are strings, so
 * ordering seasons by date needs parsing first.
 */
namespace GarbeRix.DTO
{
    public class clsSeasontable : clsEntityBase
    {
        public string CreatedBy_UserID { get; set; }
        public string SeasonEndDate { get; set; }
        public string SeasonID { get; set; }
        public string SeasonStartDate { get; set; }
        public string SeasonTitle { get; set; }
    }
}
