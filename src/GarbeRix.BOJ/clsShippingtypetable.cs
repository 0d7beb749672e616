/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsShippingtypetable
    {
        public string St_IdShippingType { get; set; }
        public string St_LabelShippingType { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
