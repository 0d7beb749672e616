/*
 * Writes Cinetpay_transactions rows and reads them by transaction_id through clsDonnee.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCinetpay_transactionsWSBLL
    {
        // "1" changes the transaction named by its transaction_id; "0" and "1" return the transaction_id.
        public string pvgMiseajour(clsDonnee clsDonnee, clsCinetpay_transactions clsCinetpay_transactions, clsObjetEnvoi clsObjetEnvoi)
        {
            // A change passes transaction_id as the key column, and any other type passes
            // id_cinetrans, so a change must carry transaction_id to reach its row.
            string vlCle = clsDonnee.pvgMiseajour("Cinetpay_transactions", clsCinetpay_transactions.TYPEOPERATION == "1" ? "transaction_id" : "id_cinetrans", clsCinetpay_transactions);
            // A delete answers whatever clsDonnee.pvgMiseajour returned. An add carrying "T1"
            // answers "T1", read back from the object after the write.
            return clsCinetpay_transactions.TYPEOPERATION == "2" ? vlCle : clsCinetpay_transactions.transaction_id;
        }

        // OE_PARAM: [0] transaction_id, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Reads one transaction by its transaction_id, with its token, URL, status and
            // operator fields as stored.
            return clsDonnee.pvgChargerDansDataSet("SELECT id_cinetrans, id_cinetpay, id_utilisateur, ID_TRANSFERTS, montant, transaction_id, payment_token, payment_url, statuss, code, messagess, " +
                "payment_method, operator_id, cel_phone_num, api_response_id, ID_TYPESCHEMACOMPTABLE, created_at FROM Cinetpay_transactions " +
                "WHERE (@0 = '' OR transaction_id = @0) ORDER BY id_cinetrans",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] transaction_id, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT id_cinetrans, transaction_id FROM Cinetpay_transactions WHERE (@0 = '' OR transaction_id = @0) ORDER BY id_cinetrans",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
