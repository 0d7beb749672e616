/*
 * Reads and saves shipping types; the full read can be narrowed to one id, the selection list
 * always returns all.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsShippingtypetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsShippingtypetable clsShippingtypetable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and St_IdShippingType as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Shippingtypetable", "St_IdShippingType", clsShippingtypetable);
        }

        // OE_PARAM: [0] St_IdShippingType, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Filters on the key: '' returns all types, a value only rows with that
            // St_IdShippingType.
            return clsDonnee.pvgChargerDansDataSet("SELECT St_IdShippingType, St_LabelShippingType FROM Shippingtypetable WHERE (@0 = '' OR St_IdShippingType = @0) ORDER BY St_IdShippingType",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Takes no parameters and returns every type sorted by label.
            return clsDonnee.pvgChargerDansDataSet("SELECT St_IdShippingType, St_LabelShippingType FROM Shippingtypetable ORDER BY St_LabelShippingType");
        }
    }
}
