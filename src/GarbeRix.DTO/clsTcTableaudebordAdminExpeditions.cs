/*
 * Holds one row with TRACKINGNUMBER, ORIGIN, DESTINATION and TABSTATUS as strings;
 * clsTcTableaudebordAdmin lists these rows.
 */
namespace GarbeRix.DTO
{
    public class clsTcTableaudebordAdminExpeditions : clsEntityBase
    {
        public string DESTINATION { get; set; }
        public string ORIGIN { get; set; }
        public string TABSTATUS { get; set; }
        public string TRACKINGNUMBER { get; set; }
    }
}
