/*
 * Writes Cinetpay rows keyed by id_cinetpay, and reads them through clsDonnee, filtered by
 * country.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCinetpayWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCinetpay clsCinetpay, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Cinetpay", "id_cinetpay", clsCinetpay);
        }

        // OE_PARAM: [0] CountryID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorting by CountryID, then id_cinetpay, keeps each country's rows together when all
            // countries are listed.
            return clsDonnee.pvgChargerDansDataSet("SELECT id_cinetpay, CountryID, apikey, site_id, currency, customer_country, customer_state, customer_zip_code FROM Cinetpay WHERE (@0 = '' OR CountryID = @0) ORDER BY CountryID, id_cinetpay",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] CountryID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The combo keeps the same country filter and returns only id_cinetpay and site_id,
            // ordered by id.
            return clsDonnee.pvgChargerDansDataSet("SELECT id_cinetpay, site_id FROM Cinetpay WHERE (@0 = '' OR CountryID = @0) ORDER BY id_cinetpay",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
