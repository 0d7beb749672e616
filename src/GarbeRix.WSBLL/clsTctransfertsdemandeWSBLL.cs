/*
 * Serves transfer requests. Ordinary operations go through clsDonnee.pvgMiseajour keyed on
 * ID_TRANSFERTSDEMANDE. Operation "3" instead links a request to an existing transfer by direct
 * SQL, or records a minimal request row, and returns the request's ID in either case. Reads return
 * the request details by agency and ID, or a sender-name pick list.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctransfertsdemandeWSBLL
    {
        // TYPEOPERATION "3": the transfer whose ID comes in NOMPRENOMSDESTINATAIRE was made for online payment;
        // the request ID_TRANSFERTSDEMANDE is linked to it, or a row is recorded for it when there is no such request.
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctransfertsdemande clsTctransfertsdemande, clsObjetEnvoi clsObjetEnvoi)
        {
            // Every operation other than "3" takes the generic path unchanged.
            if (clsTctransfertsdemande.TYPEOPERATION != "3")
                return clsDonnee.pvgMiseajour("Tctransfertsdemande", "ID_TRANSFERTSDEMANDE", clsTctransfertsdemande);
            // pvgExecuter's result is compared with 0, as an affected-row count. An empty or
            // unknown ID_TRANSFERTSDEMANDE matches no row and falls through to the insert.
            if (clsDonnee.pvgExecuter("UPDATE Tctransfertsdemande SET ID_TRANSFERTS = @1 WHERE ID_TRANSFERTSDEMANDE = @0",
                    clsTctransfertsdemande.ID_TRANSFERTSDEMANDE, clsTctransfertsdemande.NOMPRENOMSDESTINATAIRE) > 0)
                return clsTctransfertsdemande.ID_TRANSFERTSDEMANDE;
            // Only agency, entry date and the transfer ID are stored. The other request columns
            // are left to the table's defaults.
            clsDonnee.pvgExecuter("INSERT INTO Tctransfertsdemande (ID_AGENCE, DATE_SAISIETRANSFERTSDEMANDE, ID_TRANSFERTS) VALUES (@0, @1, @2)",
                clsTctransfertsdemande.ID_AGENCE, clsTctransfertsdemande.DATE_SAISIETRANSFERTSDEMANDE, clsTctransfertsdemande.NOMPRENOMSDESTINATAIRE);
            // last_insert_rowid is the SQLite row ID of the latest insert. That is the key of the
            // request row just added, and the caller receives it as the result.
            return clsDonnee.pvgValeur("SELECT last_insert_rowid()");
        }

        // OE_PARAM: [0] ID_AGENCE, [1] ID_TRANSFERTSDEMANDE, each empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT ID_TRANSFERTSDEMANDE, ID_AGENCE, NOMPRENOMSEXPEDITEUR, TELEPHONEEXPEDITEUR, EMAILEXPEDITEUR, NOMPRENOMSDESTINATAIRE, " +
                "TELEPHONEDESTINATAIRE, TYPEDECOLIS, NBRECOLOIS, DATE_SAISIETRANSFERTSDEMANDE, ADRESSE_LIVRAISON, LONGUEUR, LARGEUR, HAUTEUR, " +
                "VOLUMECOLIS, POIDSCOLIS, ADRESSE_DEPART, COMMENTAIRE_SPECIAL FROM Tctransfertsdemande " +
                "WHERE (@0 = '' OR ID_AGENCE = @0) AND (@1 = '' OR ID_TRANSFERTSDEMANDE = @1) ORDER BY ID_TRANSFERTSDEMANDE",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT ID_TRANSFERTSDEMANDE, NOMPRENOMSEXPEDITEUR FROM Tctransfertsdemande WHERE (@0 = '' OR ID_AGENCE = @0) ORDER BY NOMPRENOMSEXPEDITEUR",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
