/*
 * Pairs CountryID with its title; clsCitytable carries the same CountryID property.
 */
namespace GarbeRix.DTO
{
    public class clsCountrytable : clsEntityBase
    {
        public string CountryID { get; set; }
        public string CountryTitle { get; set; }
    }
}
