/*
 * Reads and saves communes, with both reads optionally limited to the communes of one ID_VILLE.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTccommuneWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTccommune clsTccommune, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and ID_COMMUNE as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Tccommune", "ID_COMMUNE", clsTccommune);
        }

        // OE_PARAM: [0] ID_VILLE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted by commune id; an empty @0 returns the communes of every city.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_COMMUNE, LIBELLE_COMMUNE, ID_VILLE FROM Tccommune WHERE (@0 = '' OR ID_VILLE = @0) ORDER BY ID_COMMUNE",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_VILLE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns id and label sorted by label under the same optional city filter.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_COMMUNE, LIBELLE_COMMUNE FROM Tccommune WHERE (@0 = '' OR ID_VILLE = @0) ORDER BY LIBELLE_COMMUNE",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
