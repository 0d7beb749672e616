/*
 * Reads and saves delivery modes; the full read can be narrowed to one ID_MODELIVRAISON, the
 * selection list always returns all.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcmodelivraisonWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcmodelivraison clsTcmodelivraison, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and ID_MODELIVRAISON as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Tcmodelivraison", "ID_MODELIVRAISON", clsTcmodelivraison);
        }

        // OE_PARAM: [0] ID_MODELIVRAISON, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Filters on the key: '' returns every mode with its STATUT_MODELIVRAISON, a value
            // only that mode.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_MODELIVRAISON, LIBELLE_MODELIVRAISON, STATUT_MODELIVRAISON FROM Tcmodelivraison WHERE (@0 = '' OR ID_MODELIVRAISON = @0) ORDER BY ID_MODELIVRAISON",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no parameters and lists every mode sorted by label, whatever its status.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_MODELIVRAISON, LIBELLE_MODELIVRAISON FROM Tcmodelivraison ORDER BY LIBELLE_MODELIVRAISON");
        }
    }
}
