/*
 * Carries one user type, the UserTypeID that clsUsertable also holds.
 */
namespace GarbeRix.DTO
{
    public class clsUsertypetable : clsEntityBase
    {
        public string UserType { get; set; }
        public string UserTypeID { get; set; }
    }
}
