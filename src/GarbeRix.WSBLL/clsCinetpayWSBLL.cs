using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCinetpayWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCinetpay clsCinetpay, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Cinetpay", "id_cinetpay", clsCinetpay);
        }
    }
}
