/*
 * Reads and saves tracking devices, and builds the two tracking views of a transfer found by its
 * CODETRACKING: a status checklist and a time-ordered history of follow-up points. The checklist
 * compares status codes against the transfer's current one; the history joins each point to its
 * transfer, status label and commune.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcgpstrackerWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcgpstracker clsTcgpstracker, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and ID_DEVICE as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Tcgpstracker", "ID_DEVICE", clsTcgpstracker);
        }

        // OE_PARAM: [0] ID_DEVICE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty @0 lists all devices by id; a value keeps rows with that ID_DEVICE.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_DEVICE, LIBELLEDEVICE, NUMSERIE FROM Tcgpstracker WHERE (@0 = '' OR ID_DEVICE = @0) ORDER BY ID_DEVICE",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no parameters and lists every device sorted by label.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_DEVICE, LIBELLEDEVICE FROM Tcgpstracker ORDER BY LIBELLEDEVICE");
        }

        // OE_PARAM: [0] CODETRACKING of the transfer. Every transfer status in code order, ST_STATUT "TRUE"
        // for those the transfer has reached (code up to its current status), else "FALSE".
        public DataSet pvgChargerDansDataSetTracking(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The comma join pairs the matching transfer with every status row; for a transfer at
            // code 3 with codes 1 to 5, rows 1 to 3 get TRUE and 4 and 5 FALSE. No matching code
            // gives no rows, two matching transfers repeat the list, and a NULL current code makes
            // every row FALSE.
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT S.ST_CODESTATUTTRANSFERT, S.ST_LIBELLESTATUTTRANSFERT, " +
                "CASE WHEN S.ST_CODESTATUTTRANSFERT <= T.ST_CODESTATUTTRANSFERT THEN 'TRUE' ELSE 'FALSE' END AS ST_STATUT " +
                "FROM Tctransferts T, Tctransfertstatut S WHERE T.CODETRACKING = @0 ORDER BY S.ST_CODESTATUTTRANSFERT",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] CODETRACKING of the transfer, empty for all. The follow-up points in time order.
        public DataSet pvgChargerDansDataSetTrackingHistorique(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // ' - ' || NULL is NULL, so a point without a commune gets only the status label and
            // no trailing dash; for labels A and B the text is 'A - B'. The inner join drops
            // points whose transfer is missing, and NUMESEQUENCE orders points sharing a
            // DATESAISIE.
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT T.REFERENCE_TRANSFERT, H.DATESAISIE, S.ST_LIBELLESTATUTTRANSFERT AS ST_LIBELLESTATUTSUIVIETRANSFERT, " +
                "COALESCE(S.ST_LIBELLESTATUTTRANSFERT, '') || COALESCE(' - ' || C.LIBELLE_COMMUNE, '') AS DESCRIPTION_SUIVIE, C.LIBELLE_COMMUNE, " +
                "T.ID_TRANSFERTS, T.ADRESSE_DEPART, T.ADRESSE_LIVRAISON, T.DATE_DEPARTTRANSFERT, T.DATE_ARRIVEETRANSFERT AS DATE_LIVRAISON_PREVUE_TRANSFERT, " +
                "H.LONGITUDE, H.LATITUDE " +
                "FROM Tcsuivietransfert H JOIN Tctransferts T ON T.ID_TRANSFERTS = H.ID_TRANSFERTS " +
                "LEFT JOIN Tctransfertstatut S ON S.ST_CODESTATUTTRANSFERT = H.ST_CODESTATUTSUIVIETRANSFERT " +
                "LEFT JOIN Tccommune C ON C.ID_COMMUNE = H.ID_COMMUNE " +
                "WHERE (@0 = '' OR T.CODETRACKING = @0) ORDER BY T.ID_TRANSFERTS, H.DATESAISIE, H.NUMESEQUENCE",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
