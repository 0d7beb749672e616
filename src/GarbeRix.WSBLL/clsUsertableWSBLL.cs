/*
 * Maintains user accounts and checks logins. Writes go through the generic clsDonnee.pvgMiseajour,
 * except operation "3", which rewrites a fixed set of fields itself. An add then derives a
 * six-digit UserNumber from the new UserID. The listing and the login share one query that brings
 * in the status and profile labels.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsUsertableWSBLL
    {
        /// <summary>
        /// The LEFT JOINs keep users with no matching status or profile, whose labels then come
        /// back null. Callers append their WHERE clause after the trailing space.
        /// </summary>
        private const string vapSelection = "SELECT U.UserID, U.UserNumber, U.UserTypeID, U.UserName, U.EmailAddress, U.FirstName, U.LastName, U.ContactNo, U.GenderID, " +
            "U.UserStatusID, S.UserStatus, U.UserProfilID, P.UserProfilLabel, U.UserUrlImage, U.UserDescription, U.DateAdd " +
            "FROM Usertable U LEFT JOIN Userstatustable S ON S.UserStatusID = U.UserStatusID LEFT JOIN UserProfil P ON P.UserProfilID = U.UserProfilID ";

        // "3": the user's own change of login, password, e-mail, names and contact.
        public string pvgMiseajour(clsDonnee clsDonnee, clsUsertable clsUsertable, clsObjetEnvoi clsObjetEnvoi)
        {
            if (clsUsertable.TYPEOPERATION == "3")
            {
                // Unlike the generic change, every listed column is written, so a null field is
                // bound as "" and overwrites the stored value.
                clsDonnee.pvgExecuter("UPDATE Usertable SET UserName = @1, Password = @2, EmailAddress = @3, FirstName = @4, LastName = @5, ContactNo = @6 WHERE UserID = @0",
                    clsUsertable.UserID, clsUsertable.UserName, clsUsertable.Password, clsUsertable.EmailAddress, clsUsertable.FirstName, clsUsertable.LastName, clsUsertable.ContactNo);
                return clsUsertable.UserID;
            }
            string vlUserID = clsDonnee.pvgMiseajour("Usertable", "UserID", clsUsertable);
            if (clsUsertable.TYPEOPERATION == "0")
                clsDonnee.pvgExecuter("UPDATE Usertable SET UserNumber = printf('%06d', UserID) WHERE UserID = @0", vlUserID);
            return vlUserID;
        }

        // OE_PARAM: [0] UserTypeID, [1] UserID, each empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The two filters are independent: [0] alone lists one user type, and [1] alone gives
            // one user.
            return clsDonnee.pvgChargerDansDataSet(vapSelection + "WHERE (@0 = '' OR U.UserTypeID = @0) AND (@1 = '' OR U.UserID = @1) ORDER BY U.LastName, U.FirstName",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] UserTypeID, [1] UserID, each empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT UserID, FirstName, LastName FROM Usertable WHERE (@0 = '' OR UserTypeID = @0) AND (@1 = '' OR UserID = @1) ORDER BY LastName, FirstName",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] UserName, [1] Password; no row unless both match.
        public DataSet pvgLogin(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The @0 <> '' test stops an empty user name from matching accounts whose UserName is
            // empty. A wrong name or password gives an empty table.
            return clsDonnee.pvgChargerDansDataSet(vapSelection + "WHERE @0 <> '' AND U.UserName = @0 AND U.Password = @1",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
