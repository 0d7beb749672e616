/*
 * Password recovery records: saves use the generic update keyed on PasswordRecoveryID, and both
 * readers return one record by id, or all records when OE_PARAM[0] is empty.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsPasswordrecoverytableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsPasswordrecoverytable clsPasswordrecoverytable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Passwordrecoverytable", "PasswordRecoveryID", clsPasswordrecoverytable);
        }

        // OE_PARAM: [0] PasswordRecoveryID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Returns the recovery code, its expiry, its status and OldPassword as stored. This
            // query makes no expiry check, so expired codes are listed too.
            return clsDonnee.pvgChargerDansDataSet("SELECT PasswordRecoveryID, UserID, RecoveryCode, RecoveryCodeExpiryDateTime, RecoveryStatus, OldPassword FROM Passwordrecoverytable WHERE (@0 = '' OR PasswordRecoveryID = @0) ORDER BY PasswordRecoveryID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] PasswordRecoveryID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT PasswordRecoveryID, RecoveryCode FROM Passwordrecoverytable WHERE (@0 = '' OR PasswordRecoveryID = @0) ORDER BY PasswordRecoveryID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
