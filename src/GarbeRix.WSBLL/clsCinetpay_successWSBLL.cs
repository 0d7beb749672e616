/*
 * Writes Cinetpay_success rows keyed by id_cinsuc, and reads them per id_cinetrans through
 * clsDonnee, so one transaction's success records can be listed together.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCinetpay_successWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCinetpay_success clsCinetpay_success, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Cinetpay_success", "id_cinsuc", clsCinetpay_success);
        }

        // OE_PARAM: [0] id_cinetrans, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Rows come in id_cinsuc order within one id_cinetrans. created_at and date_paiement
            // are read as stored.
            return clsDonnee.pvgChargerDansDataSet("SELECT id_cinsuc, id_cinetrans, id_utilisateur, montant, id_transaction, moyen_paiement, id_operateur, date_paiement, created_at FROM Cinetpay_success " +
                "WHERE (@0 = '' OR id_cinetrans = @0) ORDER BY id_cinsuc",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] id_cinetrans, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns only the two ids, under the same id_cinetrans filter.
            return clsDonnee.pvgChargerDansDataSet("SELECT id_cinsuc, id_cinetrans FROM Cinetpay_success WHERE (@0 = '' OR id_cinetrans = @0) ORDER BY id_cinsuc",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
