/*
 * Serves the client-status table. When TYPEOPERATION is "0" and no code is supplied, the next
 * two-digit code is computed before the record goes to clsDonnee.pvgMiseajour keyed on
 * ST_CODESTATUTCLIENT. Reads return code and label, for one status or for all.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcstatutclientWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcstatutclient clsTcstatutclient, clsObjetEnvoi clsObjetEnvoi)
        {
            // The new code is one more than the highest existing code read as an integer, padded
            // to two digits. With codes up to "07" it yields "08"; on an empty table COALESCE
            // gives 0, so it yields "01". Past 99 the width grows to three digits.
            if (clsTcstatutclient.TYPEOPERATION == "0" && string.IsNullOrEmpty(clsTcstatutclient.ST_CODESTATUTCLIENT))
                clsTcstatutclient.ST_CODESTATUTCLIENT = clsDonnee.pvgValeur("SELECT printf('%02d', COALESCE(MAX(CAST(ST_CODESTATUTCLIENT AS INTEGER)), 0) + 1) FROM Tcstatutclient");
            return clsDonnee.pvgMiseajour("Tcstatutclient", "ST_CODESTATUTCLIENT", clsTcstatutclient);
        }

        // OE_PARAM: [0] ST_CODESTATUTCLIENT, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 returns every status in code order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ST_CODESTATUTCLIENT, ST_LIBELLESTATUTCLIENT FROM Tcstatutclient WHERE (@0 = '' OR ST_CODESTATUTCLIENT = @0) ORDER BY ST_CODESTATUTCLIENT",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT ST_CODESTATUTCLIENT, ST_LIBELLESTATUTCLIENT FROM Tcstatutclient ORDER BY ST_LIBELLESTATUTCLIENT");
        }
    }
}
