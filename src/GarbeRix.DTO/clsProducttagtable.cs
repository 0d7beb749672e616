/*
 * Links one ProductHeaderID to one TagID through a ProductTagID row with a StatusID.
 */
namespace GarbeRix.DTO
{
    public class clsProducttagtable : clsEntityBase
    {
        public string ProductHeaderID { get; set; }
        public string ProductTagID { get; set; }
        public string StatusID { get; set; }
        public string TagID { get; set; }
    }
}
