/*
 * Pairs SizeLevelID with its SizeLevel text; no logic.
 */
namespace GarbeRix.DTO
{
    public class clsSizeleveltable : clsEntityBase
    {
        public string SizeLevel { get; set; }
        public string SizeLevelID { get; set; }
    }
}
