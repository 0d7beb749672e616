/*
 * Gives the user profiles as id and label pairs, sorted by label, for choosers; there is no filter
 * and nothing is written.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsUserProfilWSBLL
    {
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT UserProfilID, UserProfilLabel FROM UserProfil ORDER BY UserProfilLabel");
        }
    }
}
