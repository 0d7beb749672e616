/*
 * Gender lookup table: saves pass through the generic update keyed on GenderID, the full list
 * returns one gender or all when OE_PARAM[0] is empty, and the combo list returns every gender
 * sorted by title.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsGendertableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsGendertable clsGendertable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Gendertable", "GenderID", clsGendertable);
        }

        // OE_PARAM: [0] GenderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT GenderID, GenderTitle FROM Gendertable WHERE (@0 = '' OR GenderID = @0) ORDER BY GenderID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Unfiltered; OE_PARAM is not passed.
            return clsDonnee.pvgChargerDansDataSet("SELECT GenderID, GenderTitle FROM Gendertable ORDER BY GenderTitle");
        }
    }
}
