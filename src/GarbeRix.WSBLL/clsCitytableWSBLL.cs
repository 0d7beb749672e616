/*
 * Reads and writes city rows through clsDonnee. pvgMiseajour hands the object to the generic
 * update keyed on CityID, and both readers filter by country, where an empty OE_PARAM[0] makes the
 * condition true for every row.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCitytableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCitytable clsCitytable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Citytable", "CityID", clsCitytable);
        }

        // OE_PARAM: [0] CountryID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT CityID, CityName, CountryID FROM Citytable WHERE (@0 = '' OR CountryID = @0) ORDER BY CountryID, CityID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] CountryID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns only id and name, sorted by name, whereas the full list is sorted by
            // country.
            return clsDonnee.pvgChargerDansDataSet("SELECT CityID, CityName FROM Citytable WHERE (@0 = '' OR CountryID = @0) ORDER BY CityName",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
