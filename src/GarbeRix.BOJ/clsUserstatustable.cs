/*
 * Pairs UserStatusID with its UserStatus text, plus TYPEOPERATION; no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsUserstatustable
    {
        public string UserStatus { get; set; }
        public string UserStatusID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
