/*
 * Carries one client type as a text code and its label.
 */
namespace GarbeRix.DTO
{
    public class clsTctypeclients : clsEntityBase
    {
        public string TY_CODETYPECLIENT { get; set; }
        public string TY_LIBELLETYPECLIENT { get; set; }
    }
}
