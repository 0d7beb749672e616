/*
 * Serves payment transactions. Each row links a transfer to an accounting entry with debit and
 * credit amounts, an account, a payment method and a user. Saves are keyed on ID_TRANSACTION.
 * Reads return one transfer's transactions, or all of them.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTctransactionpaiementWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTctransactionpaiement clsTctransactionpaiement, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tctransactionpaiement", "ID_TRANSACTION", clsTctransactionpaiement);
        }

        // OE_PARAM: [0] ID_TRANSFERTS, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // These are the same rows whose MONTANTCREDITTRANSACTION sum
            // clsTctransfertsWSBLL.pvgChargerDansDataSetFactureAPayer compares with a transfer's
            // cost.
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT ID_TRANSACTION, ID_TRANSFERTS, NUMEROPIECETRANSACTION, NUMEROSEQUENCETRANSACTION, REFTRANSACTION, DATESAISIETRANSACTION, " +
                "ID_TYPESCHEMACOMPTABLE, LIBELLE_TRANSACTION, MONTANTDEBITTRANSACTION, MONTANTCREDITTRANSACTION, STATUTTRANSACTION, ID_PLANCOMPTABLE, " +
                "ID_MOYENPAIEMENT, ID_UTILISATEUR FROM Tctransactionpaiement WHERE (@0 = '' OR ID_TRANSFERTS = @0) ORDER BY ID_TRANSACTION",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_TRANSFERTS, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // This uses the same transfer filter as the full list. It sorts by label, so
            // transactions are not in entry order here.
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT ID_TRANSACTION, LIBELLE_TRANSACTION FROM Tctransactionpaiement WHERE (@0 = '' OR ID_TRANSFERTS = @0) ORDER BY LIBELLE_TRANSACTION",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
