/*
 * Serves the chart-of-accounts table. Both readers here take the company filter, unlike most of
 * the other reference tables. Saves are keyed on ID_PLANCOMPTABLE through clsDonnee.pvgMiseajour.
 * The full list returns each account's number and company, and the pick list returns only id and
 * label.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcplancomptableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcplancomptable clsTcplancomptable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tcplancomptable", "ID_PLANCOMPTABLE", clsTcplancomptable);
        }

        // OE_PARAM: [0] ID_SOCIETE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The filter is on the owning company, not on the account's own ID. A company's
            // accounts come back in ID order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_PLANCOMPTABLE, LIBELLE_PLANCOMPTABLE, ID_SOCIETE, NUMCOMPTE_PLANCOMPTABLE FROM Tcplancomptable WHERE (@0 = '' OR ID_SOCIETE = @0) ORDER BY ID_PLANCOMPTABLE",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_SOCIETE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // This uses the same company filter as the full list. It orders by label, so a pick
            // list for one company reads alphabetically.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_PLANCOMPTABLE, LIBELLE_PLANCOMPTABLE FROM Tcplancomptable WHERE (@0 = '' OR ID_SOCIETE = @0) ORDER BY LIBELLE_PLANCOMPTABLE",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
