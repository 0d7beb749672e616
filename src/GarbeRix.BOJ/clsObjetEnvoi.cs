/*
 * Plain data class: three strings and the string array OE_PARAM, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsObjetEnvoi
    {
        public string OE_D { get; set; }
        public string OE_X { get; set; }
        public string[] OE_PARAM { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
