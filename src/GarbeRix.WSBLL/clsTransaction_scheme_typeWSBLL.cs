/*
 * Maintains the types that group Transaction_scheme lines. It offers a generic add, change or
 * delete keyed on ID_TYPESCHEMACOMPTABLE, a listing with abbreviation and label, and a
 * label-sorted list for choosers.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTransaction_scheme_typeWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTransaction_scheme_type clsTransaction_scheme_type, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Transaction_scheme_type", "ID_TYPESCHEMACOMPTABLE", clsTransaction_scheme_type);
        }

        // OE_PARAM: [0] ID_TYPESCHEMACOMPTABLE, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty [0] lists every type; any other value returns only the rows with that key.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_TYPESCHEMACOMPTABLE, tt_abbreviation, tt_label_transaction_scheme_type FROM Transaction_scheme_type WHERE (@0 = '' OR ID_TYPESCHEMACOMPTABLE = @0) ORDER BY ID_TYPESCHEMACOMPTABLE",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_TYPESCHEMACOMPTABLE, tt_label_transaction_scheme_type FROM Transaction_scheme_type ORDER BY tt_label_transaction_scheme_type");
        }
    }
}
