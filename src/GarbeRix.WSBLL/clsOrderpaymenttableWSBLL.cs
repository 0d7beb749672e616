using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsOrderpaymenttableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsOrderpaymenttable clsOrderpaymenttable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Orderpaymenttable", "OrderPaymentID", clsOrderpaymenttable);
        }
    }
}
