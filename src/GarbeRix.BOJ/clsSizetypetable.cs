/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsSizetypetable
    {
        public string SizeType { get; set; }
        public string SizeTypeID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
