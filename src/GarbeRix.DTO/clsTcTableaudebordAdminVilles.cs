/*
 * Holds NOMVILLE with its LATITUDE and LONGITUDE, both kept as strings rather than numbers.
 */
namespace GarbeRix.DTO
{
    public class clsTcTableaudebordAdminVilles : clsEntityBase
    {
        public string LATITUDE { get; set; }
        public string LONGITUDE { get; set; }
        public string NOMVILLE { get; set; }
    }
}
