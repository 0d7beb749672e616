/*
 * Serves transfers. All full reads share one SELECT that adds the client, delivery-mode, status
 * and carrier labels to each transfer row. Each reader appends its own WHERE and ORDER BY. Saves
 * go through clsDonnee.pvgMiseajour keyed on ID_TRANSFERTS. A separate reader lists transfers that
 * are not yet fully paid.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctransfertsWSBLL
    {
        /// <summary>
        /// The LEFT JOINs keep a transfer even when its client, mode, status or carrier row is
        /// absent, and those columns then come back null. The string ends with a space so a WHERE
        /// clause can be appended directly. Both full readers share it, so adding or removing a
        /// column here changes both result shapes.
        /// </summary>
        private const string vapSelection =
            "SELECT T.ID_TRANSFERTS, T.ID_DEVICE, T.ID_AGENCE, T.NOMPRENOMSEXPEDITEUR, T.TELEPHONEEXPEDITEUR, CL.CL_EMAILCLIENT, " +
            "T.ID_TYPEPIECEEXPEDITEUR, T.NOMPRENOMSDESTINATAIRE, T.TELEPHONEDESTINATAIRE, T.ID_TYPEPIECEDESTINATAIRE, T.CODETRACKING, " +
            "T.ID_MODELIVRAISON, T.DATE_SAISIETRANSFERT, T.DATE_DEPARTTRANSFERT, T.DATE_ARRIVEETRANSFERT, T.DATE_RETRAITTRANSFERT, " +
            "T.STATUT_TRANSFERT, T.ID_COMMUNEDEPART, T.ID_COMMUNEARRIVEE, T.ADRESSE_DEPART, T.ADRESSE_LIVRAISON, T.ID_TRANSPORTEUR, " +
            "T.POIDSCOLIS, T.LONGUEUR, T.LARGEUR, T.HAUTEUR, T.VOLUMECOLIS, T.COUT_TRANSFERT, T.ID_UTILISATEUR, T.COMMENTAIRE_LIVRAISON, " +
            "T.REFERENCE_TRANSFERT, M.LIBELLE_MODELIVRAISON, T.ST_CODESTATUTTRANSFERT, S.ST_LIBELLESTATUTTRANSFERT, " +
            "TR.NOMPRENOMS_TRANSPORTEUR, T.CL_IDCLIENT, CL.CL_CODECLIENT, CL.CL_NOMPRENOMSCLIENT " +
            "FROM Tctransferts T " +
            "LEFT JOIN Tcclients CL ON CL.CL_IDCLIENT = T.CL_IDCLIENT " +
            "LEFT JOIN Tcmodelivraison M ON M.ID_MODELIVRAISON = T.ID_MODELIVRAISON " +
            "LEFT JOIN Tctransfertstatut S ON S.ST_CODESTATUTTRANSFERT = T.ST_CODESTATUTTRANSFERT " +
            "LEFT JOIN Tctransporteur TR ON TR.ID_TRANSPORTEUR = T.ID_TRANSPORTEUR ";

        // An added transfer gets a new number, whatever ID_TRANSFERTS carries (on a request's validation, the request's number).
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctransferts clsTctransferts, clsObjetEnvoi clsObjetEnvoi)
        {
            // The ID is blanked before the save rather than after it, so the value the caller sent
            // is never the key passed to clsDonnee.pvgMiseajour for an add.
            if (clsTctransferts.TYPEOPERATION == "0") clsTctransferts.ID_TRANSFERTS = "";
            return clsDonnee.pvgMiseajour("Tctransferts", "ID_TRANSFERTS", clsTctransferts);
        }

        // OE_PARAM: [0] ID_AGENCE, [1] ID_TRANSFERTS, each empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet(vapSelection +
                "WHERE (@0 = '' OR T.ID_AGENCE = @0) AND (@1 = '' OR T.ID_TRANSFERTS = @1) ORDER BY T.ID_TRANSFERTS",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] REFERENCE_TRANSFERT (the one in the payment link), empty for all. The transfers whose
        // cost is not yet covered by the credits of their payment transactions.
        public DataSet pvgChargerDansDataSetFactureAPayer(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Example: a transfer costing 5000 with credits of 2000 and 1000 has 5000 > 3000, so
            // it is listed. Once the credits reach 5000 it drops out. A transfer with no cost
            // counts as 0 and is never listed. A transfer with no transactions is compared against
            // 0.
            return clsDonnee.pvgChargerDansDataSet(vapSelection +
                "WHERE (@0 = '' OR T.REFERENCE_TRANSFERT = @0) AND COALESCE(T.COUT_TRANSFERT, 0) > " +
                "(SELECT COALESCE(SUM(P.MONTANTCREDITTRANSACTION), 0) FROM Tctransactionpaiement P WHERE P.ID_TRANSFERTS = T.ID_TRANSFERTS) " +
                "ORDER BY T.ID_TRANSFERTS",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The agency filter is the same as in the full list. Only the ID and the sender's name
            // are returned, in ID order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_TRANSFERTS, NOMPRENOMSEXPEDITEUR FROM Tctransferts WHERE (@0 = '' OR ID_AGENCE = @0) ORDER BY ID_TRANSFERTS",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
