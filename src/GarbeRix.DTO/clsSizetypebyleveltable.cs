/*
 * Joins a SizeTypeID, SizeLevelID and GenderID to a SizeLevelValue. clsProductdetailtable carries
 * SizeTypeByLevelID.
 */
namespace GarbeRix.DTO
{
    public class clsSizetypebyleveltable : clsEntityBase
    {
        public string GenderID { get; set; }
        public string SizeLevelID { get; set; }
        public string SizeLevelValue { get; set; }
        public string SizeTypeByLevelID { get; set; }
        public string SizeTypeID { get; set; }
        public string StatusID { get; set; }
    }
}
