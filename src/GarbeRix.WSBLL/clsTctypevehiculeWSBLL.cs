/*
 * Serves the vehicle-type table that carriers link to. On operation "0" with no code, the next
 * two-digit code is generated before the generic save keyed on CODE_TYPEVEHICULE. Reads return
 * code and label.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctypevehiculeWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctypevehicule clsTctypevehicule, clsObjetEnvoi clsObjetEnvoi)
        {
            // The new code is the maximum existing code as an integer plus one, padded to two
            // digits. With "05" as the highest it yields "06"; on an empty table it yields "01".
            if (clsTctypevehicule.TYPEOPERATION == "0" && string.IsNullOrEmpty(clsTctypevehicule.CODE_TYPEVEHICULE))
                clsTctypevehicule.CODE_TYPEVEHICULE = clsDonnee.pvgValeur("SELECT printf('%02d', COALESCE(MAX(CAST(CODE_TYPEVEHICULE AS INTEGER)), 0) + 1) FROM Tctypevehicule");
            return clsDonnee.pvgMiseajour("Tctypevehicule", "CODE_TYPEVEHICULE", clsTctypevehicule);
        }

        // OE_PARAM: [0] CODE_TYPEVEHICULE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 returns all types in code order.
            return clsDonnee.pvgChargerDansDataSet("SELECT CODE_TYPEVEHICULE, LIBELLE_TYPEVEHICULE FROM Tctypevehicule WHERE (@0 = '' OR CODE_TYPEVEHICULE = @0) ORDER BY CODE_TYPEVEHICULE",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // This lists every type, sorted by label.
            return clsDonnee.pvgChargerDansDataSet("SELECT CODE_TYPEVEHICULE, LIBELLE_TYPEVEHICULE FROM Tctypevehicule ORDER BY LIBELLE_TYPEVEHICULE");
        }
    }
}
