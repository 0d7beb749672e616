/*
 * Serves the user table and the admin dashboard by building SQL text and handing it, with the
 * request's OE_PARAM values, to clsDonnee, which returns DataSets. pvgMiseajour instead passes a
 * user object to clsDonnee's generic update with the table and key column names. Every query
 * except the login filters with the pattern (@0 = '' OR column = @0), so an empty first parameter
 * lifts the filter and returns rows for all agencies. The two constants are spliced into the
 * dashboard totals: vgTransfertsLivraison adds each transfer's latest tracking date, and
 * vgEnRetard compares that date with the planned arrival. The SQL uses SQLite forms such as
 * IFNULL, date() and LIMIT.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcutilisateursWSBLL
    {
        // Transfer statuses (ST_CODESTATUTTRANSFERT): 01 waiting, 02 in transit, 03 delivered.
        // A delivered transfer is late when its last tracking entry is dated after its DATE_ARRIVEETRANSFERT.
        internal const string vgTransfertsLivraison = "SELECT t.*, (SELECT MAX(s.DATESAISIE) FROM Tcsuivietransfert s WHERE s.ID_TRANSFERTS = t.ID_TRANSFERTS) AS DATELIVRAISON FROM Tctransferts t";
        /// <summary>
        /// Reads the DATELIVRAISON alias, so it only works inside a query built on
        /// vgTransfertsLivraison, whose text ends at its FROM clause so callers append their own
        /// WHERE. When either date is null, for example a transfer with no tracking entry, the
        /// comparison is null rather than true.
        /// </summary>
        internal const string vgEnRetard = "date(DATELIVRAISON) > date(DATE_ARRIVEETRANSFERT)";

        public string pvgMiseajour(clsDonnee clsDonnee, clsTcutilisateurs clsTcutilisateurs, clsObjetEnvoi clsObjetEnvoi)
        {
            // The table name and ID_UTILISATEUR as key column are all clsDonnee gets to locate and
            // write the row.
            return clsDonnee.pvgMiseajour("Tcutilisateurs", "ID_UTILISATEUR", clsTcutilisateurs);
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all. The listing gives no password: MOTDEPASSE_UTILISATEUR1 comes back empty.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Selecting '' under the password column keeps the field in every row without exposing
            // the stored value; rows come back in ID order, limited to one agency when @0 is set.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_UTILISATEUR, ID_AGENCE, NOMPRENOMS_UTILISATEUR, TELEPHONE_UTILISATEUR, EMAIL_UTILISATEUR, " +
                "LOGIN_UTILISATEUR, '' AS MOTDEPASSE_UTILISATEUR1 FROM Tcutilisateurs WHERE (@0 = '' OR ID_AGENCE = @0) ORDER BY ID_UTILISATEUR",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Only the key and the display name are returned, sorted by name for a drop-down.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_UTILISATEUR, NOMPRENOMS_UTILISATEUR FROM Tcutilisateurs WHERE (@0 = '' OR ID_AGENCE = @0) " +
                "ORDER BY NOMPRENOMS_UTILISATEUR", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] LOGIN_UTILISATEUR, [1] MOTDEPASSE_UTILISATEUR1.
        public DataSet pvgLogin(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The @0 <> '' and @1 <> '' guards mean an empty login or password never matches, even
            // against a row whose stored value is empty. Otherwise a row needs exact equality on
            // both. QR_URLQRCODE is the user's code with the highest ID_QRCODE, or null when the
            // user has none.
            return clsDonnee.pvgChargerDansDataSet("SELECT u.ID_UTILISATEUR, u.ID_AGENCE, u.NOMPRENOMS_UTILISATEUR, u.TELEPHONE_UTILISATEUR, u.EMAIL_UTILISATEUR, " +
                "u.LOGIN_UTILISATEUR, u.MOTDEPASSE_UTILISATEUR1, u.UP_CODETCUTILISATEURSPRIFILE, " +
                "(SELECT q.QR_URLQRCODE FROM Tcutilisateursqrcode q WHERE q.ID_UTILISATEUR = u.ID_UTILISATEUR ORDER BY q.ID_QRCODE DESC LIMIT 1) AS QR_URLQRCODE " +
                "FROM Tcutilisateurs u WHERE @0 <> '' AND @1 <> '' AND u.LOGIN_UTILISATEUR = @0 AND u.MOTDEPASSE_UTILISATEUR1 = @1",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE of the transfers, empty for all.
        public DataSet pvgTableaudeBordAdmin(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Counts and sums run over the agency's transfers in the derived table t, which adds
            // DATELIVRAISON. NULLIF turns a zero delivered count into null, so the division gives
            // null and IFNULL answers 0.0 instead of failing. IFNULL around vgEnRetard counts a
            // delivered transfer with no dates as on time. Example: costs 1000, 2000, 3000.5 and
            // 4000 at statuses 01, 02, 03 and 03 give 1 waiting, 1 in transit, 2 delivered and
            // 10000.5 turnover. If one delivery is tracked on its planned day and one later, the
            // rate is ROUND(100.0*1/2, 2) = 50. Satisfaction averages carriers of the agency, not
            // transfers.
            return clsDonnee.pvgChargerDansDataSet("SELECT " +
                "COUNT(CASE WHEN t.ST_CODESTATUTTRANSFERT = '02' THEN 1 END) AS COLISENTRANSIT, " +
                "COUNT(CASE WHEN t.ST_CODESTATUTTRANSFERT = '03' THEN 1 END) AS COLISLIVRES, " +
                "COUNT(CASE WHEN t.ST_CODESTATUTTRANSFERT = '01' THEN 1 END) AS COLISENATTENTE, " +
                "IFNULL(SUM(t.COUT_TRANSFERT), 0.0) AS CHIFFREAFFAIRES, " +
                "IFNULL(ROUND(100.0 * SUM(CASE WHEN t.ST_CODESTATUTTRANSFERT = '03' AND NOT IFNULL(" + vgEnRetard + ", 0) THEN 1 ELSE 0 END) / " +
                "NULLIF(COUNT(CASE WHEN t.ST_CODESTATUTTRANSFERT = '03' THEN 1 END), 0), 2), 0.0) AS TAUX_DE_LIVRAISON_A_TEMPS, " +
                "(SELECT IFNULL(ROUND(AVG(r.SATISFACTION_TRANSPORTEUR), 2), 0.0) FROM Tctransporteur r WHERE (@0 = '' OR r.ID_AGENCE = @0)) AS SATISFACTION_CLIENT, " +
                "0.0 AS TAUX_DE_RECLAMATION " +
                "FROM (" + vgTransfertsLivraison + " WHERE (@0 = '' OR t.ID_AGENCE = @0)) t", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE of the transfers, empty for all. The ten latest transfers.
        public DataSet pvgTableaudeBordAdminExpedition(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // LEFT JOINs keep a transfer whose communes or status have no matching row, with empty
            // place names and the raw status code as fallback. Ties on entry date are broken by
            // the higher ID.
            return clsDonnee.pvgChargerDansDataSet("SELECT t.CODETRACKING AS TRACKINGNUMBER, IFNULL(cd.LIBELLE_COMMUNE, '') AS ORIGIN, " +
                "IFNULL(ca.LIBELLE_COMMUNE, '') AS DESTINATION, IFNULL(s.ST_LIBELLESTATUTTRANSFERT, t.ST_CODESTATUTTRANSFERT) AS TABSTATUS " +
                "FROM Tctransferts t LEFT JOIN Tccommune cd ON cd.ID_COMMUNE = t.ID_COMMUNEDEPART LEFT JOIN Tccommune ca ON ca.ID_COMMUNE = t.ID_COMMUNEARRIVEE " +
                "LEFT JOIN Tctransfertstatut s ON s.ST_CODESTATUTTRANSFERT = t.ST_CODESTATUTTRANSFERT " +
                "WHERE (@0 = '' OR t.ID_AGENCE = @0) ORDER BY t.DATE_SAISIETRANSFERT DESC, t.ID_TRANSFERTS DESC LIMIT 10", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE of the transfers, empty for all. The cities of the tracking entries, at their mean position.
        public DataSet pvgTableaudeBordAdminVille(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Inner joins drop tracking entries without a commune or city. Grouping on ID_VILLE as
            // well as the label keeps two cities with the same name apart. Each coordinate is
            // averaged, rounded to six decimals and cast to text.
            return clsDonnee.pvgChargerDansDataSet("SELECT v.LIBELLE_VILLE AS NOMVILLE, CAST(ROUND(AVG(s.LATITUDE), 6) AS TEXT) AS LATITUDE, " +
                "CAST(ROUND(AVG(s.LONGITUDE), 6) AS TEXT) AS LONGITUDE FROM Tcsuivietransfert s JOIN Tctransferts t ON t.ID_TRANSFERTS = s.ID_TRANSFERTS " +
                "JOIN Tccommune c ON c.ID_COMMUNE = s.ID_COMMUNE JOIN Tcville v ON v.ID_VILLE = c.ID_VILLE " +
                "WHERE (@0 = '' OR t.ID_AGENCE = @0) GROUP BY v.ID_VILLE, v.LIBELLE_VILLE ORDER BY v.LIBELLE_VILLE", clsObjetEnvoi.OE_PARAM);
        }
    }
}
