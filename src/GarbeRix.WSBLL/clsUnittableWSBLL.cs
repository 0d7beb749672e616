/*
 * Maintains units: a generic add, change or delete keyed on UnitID, a listing by id that can
 * narrow to one unit, and a title-sorted list for choosers.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsUnittableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsUnittable clsUnittable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Unittable", "UnitID", clsUnittable);
        }

        // OE_PARAM: [0] UnitID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty or missing [0] binds "", so every unit is listed.
            return clsDonnee.pvgChargerDansDataSet("SELECT UnitID, UnitTitle FROM Unittable WHERE (@0 = '' OR UnitID = @0) ORDER BY UnitID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT UnitID, UnitTitle FROM Unittable ORDER BY UnitTitle");
        }
    }
}
