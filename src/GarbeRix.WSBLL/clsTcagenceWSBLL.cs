/*
 * Reads and saves agencies, with both reads optionally limited to the agencies of one ID_SOCIETE.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcagenceWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcagence clsTcagence, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and ID_AGENCE as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Tcagence", "ID_AGENCE", clsTcagence);
        }

        // OE_PARAM: [0] ID_SOCIETE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorted by agency id; an empty @0 returns the agencies of every ID_SOCIETE.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_AGENCE, ID_SOCIETE, LIBELLE_AGENCE, TELEPHONE_AGENCE, EMAIL_AGENCE FROM Tcagence WHERE (@0 = '' OR ID_SOCIETE = @0) ORDER BY ID_AGENCE",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_SOCIETE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns id and label sorted by label under the same optional ID_SOCIETE filter.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_AGENCE, LIBELLE_AGENCE FROM Tcagence WHERE (@0 = '' OR ID_SOCIETE = @0) ORDER BY LIBELLE_AGENCE",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
