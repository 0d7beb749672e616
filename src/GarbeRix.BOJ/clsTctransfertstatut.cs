/*
 * Pairs a transfer status code with its label; GarbeRix.DTO has a class of the same name.
 */
namespace GarbeRix.BOJ
{
    public class clsTctransfertstatut
    {
        public string ST_CODESTATUTTRANSFERT { get; set; }
        public string ST_LIBELLESTATUTTRANSFERT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
