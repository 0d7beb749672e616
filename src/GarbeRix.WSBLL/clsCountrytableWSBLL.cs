/*
 * Country table access: pvgMiseajour passes the object to the generic update keyed on CountryID,
 * pvgChargerDansDataSet lists one country or all of them when OE_PARAM[0] is empty, and the combo
 * list returns all countries by title.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsCountrytableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsCountrytable clsCountrytable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Countrytable", "CountryID", clsCountrytable);
        }

        // OE_PARAM: [0] CountryID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT CountryID, CountryTitle FROM Countrytable WHERE (@0 = '' OR CountryID = @0) ORDER BY CountryID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no filter, and OE_PARAM is not read.
            return clsDonnee.pvgChargerDansDataSet("SELECT CountryID, CountryTitle FROM Countrytable ORDER BY CountryTitle");
        }
    }
}
