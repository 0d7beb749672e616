/*
 * Carries one profile, the UserProfilID and label that clsUsertable also holds.
 */
namespace GarbeRix.DTO
{
    public class clsUserProfil : clsEntityBase
    {
        public string UserProfilID { get; set; }
        public string UserProfilLabel { get; set; }
    }
}
