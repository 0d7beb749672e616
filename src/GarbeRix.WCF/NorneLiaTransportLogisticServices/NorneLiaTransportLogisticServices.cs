using GarbeRix.WSTOOLS;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        public clsDonnee clsDonnee { get; set; }
    }
}
