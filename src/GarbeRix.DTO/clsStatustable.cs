/*
 * Pairs StatusID with its StatusTitle; several DTOs here carry a StatusID property.
 */
namespace GarbeRix.DTO
{
    public class clsStatustable : clsEntityBase
    {
        public string StatusID { get; set; }
        public string StatusTitle { get; set; }
    }
}
