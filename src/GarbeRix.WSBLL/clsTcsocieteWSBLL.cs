/*
 * Serves the company table. Saves are keyed on ID_SOCIETE through clsDonnee.pvgMiseajour. Both
 * reads return only ID and label: one can be filtered by ID and is in ID order, the other lists
 * every company sorted by label.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcsocieteWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcsociete clsTcsociete, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tcsociete", "ID_SOCIETE", clsTcsociete);
        }

        // OE_PARAM: [0] ID_SOCIETE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 makes the OR true on every row, so all companies are returned.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_SOCIETE, LIBELLE_SOCIETE FROM Tcsociete WHERE (@0 = '' OR ID_SOCIETE = @0) ORDER BY ID_SOCIETE",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // No parameter is bound, so OE_PARAM has no effect here.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_SOCIETE, LIBELLE_SOCIETE FROM Tcsociete ORDER BY LIBELLE_SOCIETE");
        }
    }
}
