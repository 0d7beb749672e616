/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsCountrytable
    {
        public string CountryID { get; set; }
        public string CountryTitle { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
