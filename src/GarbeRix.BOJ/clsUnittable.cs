/*
 * Pairs UnitID with its title, plus TYPEOPERATION; all strings, with no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsUnittable
    {
        public string UnitID { get; set; }
        public string UnitTitle { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
