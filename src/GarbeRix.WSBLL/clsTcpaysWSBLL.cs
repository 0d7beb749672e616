/*
 * Serves the country reference table. Saves go through clsDonnee.pvgMiseajour keyed on ID_PAYS.
 * Reads return either the ID, label and status of one or all countries, or an id/label list sorted
 * by label.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcpaysWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcpays clsTcpays, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tcpays", "ID_PAYS", clsTcpays);
        }

        // OE_PARAM: [0] ID_PAYS, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passing '' as @0 makes the OR true for each row, so all countries are returned in ID
            // order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_PAYS, LIBELLE_PAYS, STATUT_PAYS FROM Tcpays WHERE (@0 = '' OR ID_PAYS = @0) ORDER BY ID_PAYS",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // No parameter is bound, so every country is listed whatever OE_PARAM holds.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_PAYS, LIBELLE_PAYS FROM Tcpays ORDER BY LIBELLE_PAYS");
        }
    }
}
