/*
 * Reads and saves shipping fees per city, with both reads optionally limited to one CityID.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsShippingfeetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsShippingfeetable clsShippingfeetable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and ShippingFeeID as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Shippingfeetable", "ShippingFeeID", clsShippingfeetable);
        }

        // OE_PARAM: [0] CityID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Sorting by CityID then ShippingFeeID keeps each city's fee rows together when @0 is
            // empty.
            return clsDonnee.pvgChargerDansDataSet("SELECT ShippingFeeID, CityID, ShippingFee, DeliveryTimeinDays, StatusID FROM Shippingfeetable WHERE (@0 = '' OR CityID = @0) ORDER BY CityID, ShippingFeeID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] CityID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns id and fee sorted by fee ascending, so the cheapest row for the city comes
            // first.
            return clsDonnee.pvgChargerDansDataSet("SELECT ShippingFeeID, ShippingFee FROM Shippingfeetable WHERE (@0 = '' OR CityID = @0) ORDER BY ShippingFee",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
