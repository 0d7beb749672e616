/*
 * Pairs CityID with its name and links it to clsCountrytable through CountryID.
 */
namespace GarbeRix.DTO
{
    public class clsCitytable : clsEntityBase
    {
        public string CityID { get; set; }
        public string CityName { get; set; }
        public string CountryID { get; set; }
    }
}
