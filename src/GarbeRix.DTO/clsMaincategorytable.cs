/*
 * Holds one main category with its title, StatusID and creator. CreatedDate and CreatedTime are
 * two separate strings rather than one DateTime.
 */
namespace GarbeRix.DTO
{
    public class clsMaincategorytable : clsEntityBase
    {
        public string CreatedBy_UserID { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public string Main_CategoryID { get; set; }
        public string Main_CategoryTitle { get; set; }
        public string StatusID { get; set; }
    }
}
