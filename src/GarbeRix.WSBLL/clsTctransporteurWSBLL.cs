/*
 * Serves carriers. A save goes through clsDonnee.pvgMiseajour and, for operations "0" and "1",
 * then stamps the row's last-update time. The full read adds computed columns: a satisfaction
 * value as a real, a count of delivered transfers, and a punctuality percentage. The last two are
 * built from the shared SQL fragments of clsTcutilisateursWSBLL.
 */
using System;
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctransporteurWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctransporteur clsTctransporteur, clsObjetEnvoi clsObjetEnvoi)
        {
            string vlIdTransporteur = clsDonnee.pvgMiseajour("Tctransporteur", "ID_TRANSPORTEUR", clsTctransporteur);
            // This must follow the save and use the returned ID, since it updates the row by that
            // ID. Run before an add, it would match no stored row. Other operations are saved
            // without the stamp.
            if (clsTctransporteur.TYPEOPERATION == "0" || clsTctransporteur.TYPEOPERATION == "1")
                clsDonnee.pvgExecuter("UPDATE Tctransporteur SET DATEDERNIEREMAJ_TRANSPORTEUR = @1 WHERE ID_TRANSPORTEUR = @0", vlIdTransporteur, DateTime.Now);
            return vlIdTransporteur;
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all. MISSIONCOMPLETEES: its delivered transfers; PONCTUALITE: % of them not late
        // (statuses and lateness as in clsTcutilisateursWSBLL).
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Punctuality is 100.0 × not-late ÷ delivered, rounded to 2 places. For example, 4
            // delivered with 1 late gives 75.0. The 100.0 forces real division. With no delivered
            // transfers, NULLIF turns the divisor into null and IFNULL returns 0.0. A transfer
            // with no tracking entry has a null lateness test, which counts as on time.
            return clsDonnee.pvgChargerDansDataSet("SELECT r.ID_TRANSPORTEUR, r.NOMPRENOMS_TRANSPORTEUR, r.ID_AGENCE, r.ID_COMPAGNIETRANSPORT, r.TELEPHONE_TRANSPORTEUR, " +
                "r.MATRICULEVEHICULE_TRANSPORTEUR, r.DATESAISIE_TRANSPORTEUR, r.ID_TYPEPIECE, r.NUMEROPIECE_TRANSPORTEUR, r.ID_UTILISATEUR, r.SIRET_TRANSPORTEUR, " +
                "r.ADRESSE_TRANSPORTEUR, r.EMAIL_TRANSPORTEUR, r.CONTACTNOM_TRANSPORTEUR, r.CONTACTTELEPHONE_TRANSPORTEUR, r.VOLUMEMAX_TRANSPORTEUR, " +
                "r.POIDSMAX_TRANSPORTEUR, r.ST_CODESTATUTCLIENT, r.DATEDERNIEREMAJ_TRANSPORTEUR, CAST(IFNULL(r.SATISFACTION_TRANSPORTEUR, 0) AS REAL) AS SATISFACTION_TRANSPORTEUR, " +
                "(SELECT COUNT(*) FROM Tctransferts t WHERE t.ID_TRANSPORTEUR = r.ID_TRANSPORTEUR AND t.ST_CODESTATUTTRANSFERT = '03') AS MISSIONCOMPLETEES_TRANSPORTEUR, " +
                "(SELECT IFNULL(ROUND(100.0 * SUM(CASE WHEN IFNULL(" + clsTcutilisateursWSBLL.vgEnRetard + ", 0) THEN 0 ELSE 1 END) / NULLIF(COUNT(*), 0), 2), 0.0) " +
                "FROM (" + clsTcutilisateursWSBLL.vgTransfertsLivraison + " WHERE t.ID_TRANSPORTEUR = r.ID_TRANSPORTEUR AND t.ST_CODESTATUTTRANSFERT = '03')) AS PONCTUALITE_TRANSPORTEUR " +
                "FROM Tctransporteur r WHERE (@0 = '' OR r.ID_AGENCE = @0) ORDER BY r.ID_TRANSPORTEUR", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The agency filter is the same as in the full list. Carriers are sorted by name.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_TRANSPORTEUR, NOMPRENOMS_TRANSPORTEUR FROM Tctransporteur WHERE (@0 = '' OR ID_AGENCE = @0) " +
                "ORDER BY NOMPRENOMS_TRANSPORTEUR", clsObjetEnvoi.OE_PARAM);
        }
    }
}
