/*
 * Pairs GenderID with its title; clsSizetypebyleveltable also carries GenderID.
 */
namespace GarbeRix.DTO
{
    public class clsGendertable : clsEntityBase
    {
        public string GenderID { get; set; }
        public string GenderTitle { get; set; }
    }
}
