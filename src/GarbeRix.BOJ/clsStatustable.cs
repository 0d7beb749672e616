/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsStatustable
    {
        public string StatusID { get; set; }
        public string StatusTitle { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
