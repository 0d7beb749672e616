/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsGendertable
    {
        public string GenderID { get; set; }
        public string GenderTitle { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
