/*
 * Plain data class of five string properties; the color code is kept as free text.
 */
namespace GarbeRix.BOJ
{
    public class clsColortypetable
    {
        public string ColorCode { get; set; }
        public string ColorTitle { get; set; }
        public string ColorTypeID { get; set; }
        public string StatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
