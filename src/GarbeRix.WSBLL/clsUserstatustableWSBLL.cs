/*
 * Maintains user statuses, the labels that Usertable rows point to through UserStatusID. It offers
 * a generic add, change or delete, a listing by id and a label-sorted list for choosers.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsUserstatustableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsUserstatustable clsUserstatustable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Userstatustable", "UserStatusID", clsUserstatustable);
        }

        // OE_PARAM: [0] UserStatusID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // With an empty [0] every status is listed; otherwise only the one with that id.
            return clsDonnee.pvgChargerDansDataSet("SELECT UserStatusID, UserStatus FROM Userstatustable WHERE (@0 = '' OR UserStatusID = @0) ORDER BY UserStatusID",
                clsObjetEnvoi.OE_PARAM);
        }

        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT UserStatusID, UserStatus FROM Userstatustable ORDER BY UserStatus");
        }
    }
}
