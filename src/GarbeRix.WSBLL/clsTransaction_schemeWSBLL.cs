/*
 * Maintains the ordered lines of accounting transaction schemes, each under a scheme type. After
 * the generic write, an add gets the next order number within its type. Except on delete, the
 * method returns that order number instead of the key. The loaders list lines by type, then by
 * order.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTransaction_schemeWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTransaction_scheme clsTransaction_scheme, clsObjetEnvoi clsObjetEnvoi)
        {
            string vlID = clsDonnee.pvgMiseajour("Transaction_scheme", "ts_Id_transaction_scheme", clsTransaction_scheme);
            // A delete returns the key at once, because the row is gone and there is no order
            // number to read.
            if (clsTransaction_scheme.TYPEOPERATION == "2") return vlID;
            // The new row gets the highest ts_numero_ordre among the other rows of its type, plus
            // one. Orders 1, 2 and 4 give 5, and the first line of a type gets 1. Excluding the
            // new row keeps any value it was inserted with out of the count.
            if (clsTransaction_scheme.TYPEOPERATION == "0")
                clsDonnee.pvgExecuter("UPDATE Transaction_scheme SET ts_numero_ordre = (SELECT IFNULL(MAX(ts_numero_ordre), 0) + 1 FROM Transaction_scheme " +
                    "WHERE ID_TYPESCHEMACOMPTABLE = @1 AND ts_Id_transaction_scheme <> @0) WHERE ts_Id_transaction_scheme = @0", vlID, clsTransaction_scheme.ID_TYPESCHEMACOMPTABLE);
            // A change returns the order number as it is stored after the update.
            return clsDonnee.pvgValeur("SELECT ts_numero_ordre FROM Transaction_scheme WHERE ts_Id_transaction_scheme = @0", vlID);
        }

        // OE_PARAM: [0] ID_TYPESCHEMACOMPTABLE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT ts_Id_transaction_scheme, ts_label_transaction_scheme, ts_sens, UserID, ts_numero_ordre, ts_type_compte, ID_TYPESCHEMACOMPTABLE FROM Transaction_scheme WHERE (@0 = '' OR ID_TYPESCHEMACOMPTABLE = @0) ORDER BY ID_TYPESCHEMACOMPTABLE, ts_numero_ordre",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_TYPESCHEMACOMPTABLE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT ts_Id_transaction_scheme, ts_label_transaction_scheme FROM Transaction_scheme WHERE (@0 = '' OR ID_TYPESCHEMACOMPTABLE = @0) ORDER BY ts_numero_ordre",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
