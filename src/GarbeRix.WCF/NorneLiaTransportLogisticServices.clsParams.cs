/*
 * Declares the e-mail answer type inside the transport service, with the same SL_ fields as
 * clsResultat plus SM_RAISONNONENVOISMS.
 */
namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices
    {
        // The answer of the e-mail operations.
        public class clsParams
        {
            public string SL_MESSAGE { get; set; }
            public string SM_RAISONNONENVOISMS { get; set; }
            public string SL_RESULTAT { get; set; }
            public string SL_CODEMESSAGE { get; set; }
        }
    }
}
