/*
 * Serves the link table between carriers and zones, on the same pattern as vehicle types.
 * Operation "2" deletes one or all of a carrier's zones and returns the carrier ID. Other
 * operations are saved keyed on CODE_ZONE. Reads list zones with labels.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctransporteurzonesWSBLL
    {
        // TYPEOPERATION "2" with CODE_ZONE "0" deletes all the zones of ID_TRANSPORTEUR.
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctransporteurzones clsTctransporteurzones, clsObjetEnvoi clsObjetEnvoi)
        {
            if (clsTctransporteurzones.TYPEOPERATION != "2")
                return clsDonnee.pvgMiseajour("Tctransporteurzones", "CODE_ZONE", clsTctransporteurzones);
            // CODE_ZONE "0" makes the OR true, so every zone of that carrier goes. Any other value
            // removes only the matching pair.
            clsDonnee.pvgExecuter("DELETE FROM Tctransporteurzones WHERE ID_TRANSPORTEUR = @0 AND (@1 = '0' OR CODE_ZONE = @1)",
                clsTctransporteurzones.ID_TRANSPORTEUR, clsTctransporteurzones.CODE_ZONE);
            return clsTctransporteurzones.ID_TRANSPORTEUR;
        }

        // OE_PARAM: [0] ID_TRANSPORTEUR, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Zones missing from Tczones still appear, with LIBELLE_ZONE set to ''.
            return clsDonnee.pvgChargerDansDataSet("SELECT tz.ID_TRANSPORTEUR, tz.CODE_ZONE, IFNULL(z.LIBELLE_ZONE, '') AS LIBELLE_ZONE FROM Tctransporteurzones tz " +
                "LEFT JOIN Tczones z ON z.CODE_ZONE = tz.CODE_ZONE WHERE (@0 = '' OR tz.ID_TRANSPORTEUR = @0) ORDER BY tz.ID_TRANSPORTEUR, tz.CODE_ZONE",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
