/*
 * Carries one unit as a text UnitID and its UnitTitle.
 */
namespace GarbeRix.DTO
{
    public class clsUnittable : clsEntityBase
    {
        public string UnitID { get; set; }
        public string UnitTitle { get; set; }
    }
}
