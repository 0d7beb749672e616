/*
 * Plain data class of three string properties, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsTcstatutclient
    {
        public string ST_CODESTATUTCLIENT { get; set; }
        public string ST_LIBELLESTATUTCLIENT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
