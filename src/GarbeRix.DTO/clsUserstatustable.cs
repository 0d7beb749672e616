/*
 * Carries one user status, the pair that clsUsertable also holds.
 */
namespace GarbeRix.DTO
{
    public class clsUserstatustable : clsEntityBase
    {
        public string UserStatus { get; set; }
        public string UserStatusID { get; set; }
    }
}
