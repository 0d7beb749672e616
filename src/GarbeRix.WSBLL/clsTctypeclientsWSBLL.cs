/*
 * Serves the client-type table. On operation "0" with no code, a three-digit code is generated
 * before the generic save keyed on TY_CODETYPECLIENT. Reads return code and label.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctypeclientsWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctypeclients clsTctypeclients, clsObjetEnvoi clsObjetEnvoi)
        {
            // This pads to three digits, unlike the two used for statuses and vehicle types. A
            // highest code of "009" yields "010"; an empty table yields "001".
            if (clsTctypeclients.TYPEOPERATION == "0" && string.IsNullOrEmpty(clsTctypeclients.TY_CODETYPECLIENT))
                clsTctypeclients.TY_CODETYPECLIENT = clsDonnee.pvgValeur("SELECT printf('%03d', COALESCE(MAX(CAST(TY_CODETYPECLIENT AS INTEGER)), 0) + 1) FROM Tctypeclients");
            return clsDonnee.pvgMiseajour("Tctypeclients", "TY_CODETYPECLIENT", clsTctypeclients);
        }

        // OE_PARAM: [0] TY_CODETYPECLIENT, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 returns all types in code order.
            return clsDonnee.pvgChargerDansDataSet("SELECT TY_CODETYPECLIENT, TY_LIBELLETYPECLIENT FROM Tctypeclients WHERE (@0 = '' OR TY_CODETYPECLIENT = @0) ORDER BY TY_CODETYPECLIENT",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // No parameter is used, so this lists all types sorted by label.
            return clsDonnee.pvgChargerDansDataSet("SELECT TY_CODETYPECLIENT, TY_LIBELLETYPECLIENT FROM Tctypeclients ORDER BY TY_LIBELLETYPECLIENT");
        }
    }
}
