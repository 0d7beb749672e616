/*
 * Plain data class: three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsAddresstypetable
    {
        public string AddressType { get; set; }
        public string AddressTypeID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
