/*
 * Plain data class of four strings: a city, its name and its country key.
 */
namespace GarbeRix.BOJ
{
    public class clsCitytable
    {
        public string CityID { get; set; }
        public string CityName { get; set; }
        public string CountryID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
