/*
 * Reads and saves shipping prices per city and shipping type, with both reads optionally limited
 * to one CityID.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsShippingpricingtableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsShippingpricingtable clsShippingpricingtable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and Sh_IdShippingPricing as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Shippingpricingtable", "Sh_IdShippingPricing", clsShippingpricingtable);
        }

        // OE_PARAM: [0] CityID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns St_IdShippingType as a raw id without a join to its label; sorted by city,
            // then pricing id.
            return clsDonnee.pvgChargerDansDataSet("SELECT Sh_IdShippingPricing, CityID, Sh_AmountShippingPricing, St_IdShippingType FROM Shippingpricingtable WHERE (@0 = '' OR CityID = @0) ORDER BY CityID, Sh_IdShippingPricing",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] CityID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns id and amount sorted by amount ascending under the same optional city
            // filter.
            return clsDonnee.pvgChargerDansDataSet("SELECT Sh_IdShippingPricing, Sh_AmountShippingPricing FROM Shippingpricingtable WHERE (@0 = '' OR CityID = @0) ORDER BY Sh_AmountShippingPricing",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
