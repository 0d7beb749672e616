/*
 * Serves the payment-method reference table. pvgMiseajour passes a record to
 * clsDonnee.pvgMiseajour with the table name and ID_MOYENPAIEMENT as key, and returns what that
 * call returns. The two readers return DataSets: a full list that can be filtered by ID, and an
 * id/label list for pick lists.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcmoyenpaiementWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsTcmoyenpaiement clsTcmoyenpaiement, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Tcmoyenpaiement", "ID_MOYENPAIEMENT", clsTcmoyenpaiement);
        }

        // OE_PARAM: [0] ID_MOYENPAIEMENT, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // When OE_PARAM[0] is '', the left side of the OR is true for every row, so the ID
            // test never filters. Rows come back in ID order.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_MOYENPAIEMENT, LIBELLE_MOYENPAIEMENT, STATUT_MOYENPAIEMENT FROM Tcmoyenpaiement WHERE (@0 = '' OR ID_MOYENPAIEMENT = @0) ORDER BY ID_MOYENPAIEMENT",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // This query has no parameters, so clsObjetEnvoi is not used and every method is
            // listed, sorted by label.
            return clsDonnee.pvgChargerDansDataSet("SELECT ID_MOYENPAIEMENT, LIBELLE_MOYENPAIEMENT FROM Tcmoyenpaiement ORDER BY LIBELLE_MOYENPAIEMENT");
        }
    }
}
