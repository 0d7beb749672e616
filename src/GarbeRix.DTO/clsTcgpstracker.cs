/*
 * Pairs ID_DEVICE with a label and NUMSERIE; clsTctransferts carries ID_DEVICE.
 */
namespace GarbeRix.DTO
{
    public class clsTcgpstracker : clsEntityBase
    {
        public string ID_DEVICE { get; set; }
        public string LIBELLEDEVICE { get; set; }
        public string NUMSERIE { get; set; }
    }
}
