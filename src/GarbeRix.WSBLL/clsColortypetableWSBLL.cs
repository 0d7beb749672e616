/*
 * Maintains color types: updates go through the generic clsDonnee.pvgMiseajour keyed on
 * ColorTypeID, the full list can be narrowed to one id, and the combo list always returns every
 * color type.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsColortypetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsColortypetable clsColortypetable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Colortypetable", "ColorTypeID", clsColortypetable);
        }

        // OE_PARAM: [0] ColorTypeID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT ColorTypeID, ColorTitle, ColorCode, StatusID FROM Colortypetable WHERE (@0 = '' OR ColorTypeID = @0) ORDER BY ColorTypeID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // No parameters are bound here, so OE_PARAM is ignored and all rows come back sorted
            // by title.
            return clsDonnee.pvgChargerDansDataSet("SELECT ColorTypeID, ColorTitle FROM Colortypetable ORDER BY ColorTitle");
        }
    }
}
