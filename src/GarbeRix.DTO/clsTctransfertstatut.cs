/*
 * Holds a status code and label without TYPEOPERATION; GarbeRix.BOJ has a class of the same name.
 */
namespace GarbeRix.DTO
{
    public class clsTctransfertstatut : clsEntityBase
    {
        public string ST_CODESTATUTTRANSFERT { get; set; }
        public string ST_LIBELLESTATUTTRANSFERT { get; set; }
    }
}
