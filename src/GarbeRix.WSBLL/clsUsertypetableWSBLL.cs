/*
 * Maintains user types: a generic add, change or delete keyed on UserTypeID, a listing by id that
 * can narrow to one type, and a name-sorted list for choosers.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsUsertypetableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsUsertypetable clsUsertypetable, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns the key that was given, or the new row id when an add came without one.
            return clsDonnee.pvgMiseajour("Usertypetable", "UserTypeID", clsUsertypetable);
        }

        // OE_PARAM: [0] UserTypeID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // An empty [0] lists all types.
            return clsDonnee.pvgChargerDansDataSet("SELECT UserTypeID, UserType FROM Usertypetable WHERE (@0 = '' OR UserTypeID = @0) ORDER BY UserTypeID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT UserTypeID, UserType FROM Usertypetable ORDER BY UserType");
        }
    }
}
