/*
 * Pairs TY_CODETYPECLIENT with TY_LIBELLETYPECLIENT, plus TYPEOPERATION; no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsTctypeclients
    {
        public string TY_CODETYPECLIENT { get; set; }
        public string TY_LIBELLETYPECLIENT { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
