/*
 * Pairs UserTypeID with its UserType text, plus TYPEOPERATION; no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsUsertypetable
    {
        public string UserType { get; set; }
        public string UserTypeID { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
