/*
 * Maintains cities, each tied to a country by ID_PAYS. Changes use the generic add, change or
 * delete keyed on ID_VILLE, and both loaders share the same optional country filter.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcvilleWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcville clsTcville, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tcville", "ID_VILLE", clsTcville);
        }

        // OE_PARAM: [0] ID_PAYS, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // With [0] "5", only cities whose ID_PAYS is "5" come back; an empty value gives all
            // of them, ordered by ID_VILLE.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_VILLE, LIBELLE_VILLE, ID_PAYS FROM Tcville WHERE (@0 = '' OR ID_PAYS = @0) ORDER BY ID_VILLE",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_PAYS, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted by label for display in choosers.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_VILLE, LIBELLE_VILLE FROM Tcville WHERE (@0 = '' OR ID_PAYS = @0) ORDER BY LIBELLE_VILLE",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
