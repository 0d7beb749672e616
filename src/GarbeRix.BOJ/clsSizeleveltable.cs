/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsSizeleveltable
    {
        public string SizeLevel { get; set; }
        public string SizeLevelID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
