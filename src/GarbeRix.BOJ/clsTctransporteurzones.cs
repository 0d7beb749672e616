/*
 * Links one ID_TRANSPORTEUR to one CODE_ZONE per instance.
 */
namespace GarbeRix.BOJ
{
    public class clsTctransporteurzones
    {
        public string CODE_ZONE { get; set; }
        public string ID_TRANSPORTEUR { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
