/*
 * Plain data class of four string properties for a tracking device.
 */
namespace GarbeRix.BOJ
{
    public class clsTcgpstracker
    {
        public string ID_DEVICE { get; set; }
        public string LIBELLEDEVICE { get; set; }
        public string NUMSERIE { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
