/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsTagtable
    {
        public string TagID { get; set; }
        public string TagTitle { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
