/*
 * Maintains zones keyed by CODE_ZONE and lists them. On an add without a code, a new two-digit
 * code is derived from the highest existing one before the generic insert runs.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTczonesWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTczones clsTczones, clsObjetEnvoi clsObjetEnvoi)
        {
            // The new code is the largest numeric CODE_ZONE plus one, padded to two digits. With
            // "01" and "07" stored it is "08", with no rows it is "01", and after "99" it is
            // "100".
            if (clsTczones.TYPEOPERATION == "0" && string.IsNullOrEmpty(clsTczones.CODE_ZONE))
                clsTczones.CODE_ZONE = clsDonnee.pvgValeur("SELECT printf('%02d', COALESCE(MAX(CAST(CODE_ZONE AS INTEGER)), 0) + 1) FROM Tczones");
            return clsDonnee.pvgMiseajour("Tczones", "CODE_ZONE", clsTczones);
        }

        // OE_PARAM: [0] CODE_ZONE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT CODE_ZONE, LIBELLE_ZONE FROM Tczones WHERE (@0 = '' OR CODE_ZONE = @0) ORDER BY CODE_ZONE",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT CODE_ZONE, LIBELLE_ZONE FROM Tczones ORDER BY LIBELLE_ZONE");
        }
    }
}
