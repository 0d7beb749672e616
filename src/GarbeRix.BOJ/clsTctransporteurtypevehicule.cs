/*
 * Links one ID_TRANSPORTEUR to one CODE_TYPEVEHICULE per instance; no logic.
 */
namespace GarbeRix.BOJ
{
    public class clsTctransporteurtypevehicule
    {
        public string CODE_TYPEVEHICULE { get; set; }
        public string ID_TRANSPORTEUR { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
