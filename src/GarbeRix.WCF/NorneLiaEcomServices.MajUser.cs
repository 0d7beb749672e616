/*
 * Validates a batch of user records and then writes each user, with its addresses, through the
 * business layer inside one data transaction. pvgMajUser first checks every item against the
 * fields required by its TYPEOPERATION code and returns at the first failure, before any write
 * starts. It then maps each request object to its business object and calls pvgMiseajour on
 * clsUsertableWSBLL, then on clsUseraddresstableWSBLL for that user's addresses. The shared
 * lvgObjetRetour holds the latest result, and its flag together with the exception flag decides
 * the argument used to end the transaction. The caller gets one clsUsertable whose clsResultat
 * carries the outcome.
 */
using System;
using System.Collections.Generic;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using System.Configuration;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO.Common;
using System.Globalization;
using System.Threading;
using System.Data.SqlClient;
using clsUsertable = GarbeRix.DTO.clsUsertable;
using clsUseraddresstable = GarbeRix.DTO.clsUseraddresstable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /*** PROPRIETES ***/

        #region PROPRIETES
        #endregion

        public clsUsertable pvgMajUser(List<clsUsertable> Objets)
        {
            // Shared by every business call in this method, and overwritten by each one. Only its
            // state after the last call reaches the finally block.
            clsObjetRetour lvgObjetRetour = new clsObjetRetour();
            clsObjetEnvoi lvgObjetEnvoi = new clsObjetEnvoi();

            // The two settings reach the business layer only through clsDonnee, set just below.
            // The clsObjetEnvoi objects passed to pvgMiseajour are created fresh later and never
            // carry them.
            lvgObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            lvgObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];


            clsDonnee.vogCleCryptage = lvgObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = lvgObjetEnvoi.OE_X;

            // Collects result entries. Only index 0 is ever returned, so the order of insertion
            // decides which outcome the caller sees.
            List<clsUsertable> lvgUsertables = new List<clsUsertable>();

            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            // The culture stays on the current thread after the method returns. Any later
            // culture-sensitive formatting or parsing there uses French conventions, e.g.
            // decimal.Parse("1,5") gives 1.5.
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // The whole batch is checked before the transaction opens, so one bad item rejects
            // every item and nothing is written. The returned entry names only the first missing
            // field of the first failing item.
            foreach (clsUsertable li_i in Objets)
            {

                if (li_i.clsObjetEnvoi == null)
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }



                // A null or empty TYPEOPERATION is rejected here. Codes other than "0" to "3" pass
                // every check below, because each field check applies only to listed codes.
                if (String.IsNullOrEmpty(li_i.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }

                // Required fields by code: "0" needs every field except UserID, "1" needs all of
                // them, "2" needs only UserID, and "3" needs UserID plus UserName, Password,
                // EmailAddress, FirstName, LastName and ContactNo. For example, a "2" item with
                // only UserID set passes validation.
                if (String.IsNullOrEmpty(li_i.UserID) && (li_i.clsObjetEnvoi.TYPEOPERATION == "1" || li_i.clsObjetEnvoi.TYPEOPERATION == "2" || li_i.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! UserID";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];

                }
                if (String.IsNullOrEmpty(li_i.UserTypeID) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! UserTypeID";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.UserName) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1" || li_i.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! UserName";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.Password) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1" || li_i.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! Password";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.EmailAddress) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1" || li_i.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! EmailAddress";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.FirstName) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1" || li_i.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! FirstName";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.LastName) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1" || li_i.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! LastName";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.ContactNo) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1" || li_i.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! ContactNo";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.GenderID) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! GenderID";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.UserStatusID) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! UserStatusID";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
                if (String.IsNullOrEmpty(li_i.UserProfilID) && (li_i.clsObjetEnvoi.TYPEOPERATION == "0" || li_i.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsUsertable lvgUsertable = new clsUsertable();
                    lvgUsertable.clsResultat = new clsResultat();
                    lvgUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    lvgUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! UserProfilID";
                    lvgUsertables.Add(lvgUsertable);
                    return lvgUsertables[0];
                }
            }
            // Set only by the catch blocks. It tells the finally block that an exception occurred
            // even when lvgObjetRetour's flag is still true.
            bool lvgErreur = false;
            try
            {
                // Every user and address write for the batch runs after this call and before the
                // single pvgTerminerTransaction call in the finally block.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsUsertable li_i in Objets)
                {
                    // A new, empty envelope is made for each item. The request's own clsObjetEnvoi
                    // is not passed on; only its TYPEOPERATION is copied into the business object
                    // below.
                    lvgObjetEnvoi = new clsObjetEnvoi();
                    clsUsertableWSBLL lvgUsertableWSBLL = new clsUsertableWSBLL();
                    // UserUrlImage and UserDescription are copied here although validation never
                    // requires them, so null values pass through unchanged.
                    BOJ.clsUsertable lvgUsertable = new BOJ.clsUsertable();
                    lvgUsertable.UserID = li_i.UserID;
                    lvgUsertable.UserTypeID = li_i.UserTypeID;
                    lvgUsertable.UserName = li_i.UserName;
                    lvgUsertable.Password = li_i.Password;
                    lvgUsertable.EmailAddress = li_i.EmailAddress;
                    lvgUsertable.FirstName = li_i.FirstName;
                    lvgUsertable.LastName = li_i.LastName;
                    lvgUsertable.ContactNo = li_i.ContactNo;
                    lvgUsertable.GenderID = li_i.GenderID;
                    lvgUsertable.UserStatusID = li_i.UserStatusID;
                    lvgUsertable.UserProfilID = li_i.UserProfilID;
                    lvgUsertable.UserUrlImage = li_i.UserUrlImage;
                    lvgUsertable.UserDescription = li_i.UserDescription;
                
                    lvgUsertable.TYPEOPERATION = li_i.clsObjetEnvoi.TYPEOPERATION;
                    // The value returned by the user update is stored into lvgObjetRetour, and the
                    // flag and OR_STRING read next come from this call.
                    lvgObjetRetour.SetValue(true, lvgUsertableWSBLL.pvgMiseajour(clsDonnee, lvgUsertable, lvgObjetEnvoi), "Operation successfully completed !!!");
                    // Addresses are written and a success entry is added only when the flag read
                    // back after the user update is true.
                    if (lvgObjetRetour.OR_BOOLEEN)
                    {
                        clsUsertable lvgUsertable2 = new clsUsertable();
                        lvgUsertable2.clsResultat = new clsResultat();
                        lvgUsertable2.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        lvgUsertable2.clsResultat.SL_RESULTAT = "TRUE";
                        lvgUsertable2.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        // Taken from the update result, not from li_i.UserID. This lets address
                        // rows link to the ID the user write produced, which matters for code "0",
                        // where UserID is not required.
                        string lvgUserID = lvgObjetRetour.OR_STRING;
                        // A null address list is skipped. An empty one simply runs no iterations.
                        if (li_i.clsUseraddresstables != null)
                        {
                            foreach (clsUseraddresstable li_u in li_i.clsUseraddresstables)
                            {
                                lvgObjetEnvoi = new clsObjetEnvoi();
                                clsUseraddresstableWSBLL lvgUseraddresstableWSBLL = new clsUseraddresstableWSBLL();
                                BOJ.clsUseraddresstable lvgUseraddresstable = new BOJ.clsUseraddresstable();
                                lvgUseraddresstable.UserAddressID = li_u.UserAddressID;
                                // Every address of this user gets the ID from the user update,
                                // whatever UserID the request put on the address.
                                lvgUseraddresstable.UserID = lvgUserID;
                                lvgUseraddresstable.AddressTypeID = li_u.AddressTypeID;
                                lvgUseraddresstable.FullAddress = li_u.FullAddress;
                                lvgUseraddresstable.CityID = li_u.CityID;
                                lvgUseraddresstable.PostalCode = li_u.PostalCode;
                                lvgUseraddresstable.ContactNo = li_u.ContactNo;
                                lvgUseraddresstable.StatusID = li_u.StatusID;
                                // Address entries were not checked in the validation pass. A null
                                // clsObjetEnvoi here throws, and the general catch below records
                                // the failure.
                                lvgUseraddresstable.TYPEOPERATION = li_u.clsObjetEnvoi.TYPEOPERATION;
                                // Each address result overwrites lvgObjetRetour, so the flag
                                // checked in the finally block reflects the last address written,
                                // or the user update when there were no addresses.
                                lvgObjetRetour.SetValue(true, lvgUseraddresstableWSBLL.pvgMiseajour(clsDonnee, lvgUseraddresstable, lvgObjetEnvoi), "Operation successfully completed !!!");
                            }
                        }
                        // Added after the address loop, so a success entry appears only once the
                        // user and all of its addresses have been processed without an exception.
                        lvgUsertables.Add(lvgUsertable2);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Inserted at index 0 so the error is returned in place of any success entries
                // already collected. No SL_CODEMESSAGE is set on this path.
                lvgErreur = true;
                clsUsertable lvgUsertable = new clsUsertable();
                lvgUsertable.clsResultat = new clsResultat();
                lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                lvgUsertable.clsResultat.SL_MESSAGE = ex.Message;
                lvgUsertables.Insert(0, lvgUsertable);
            }
            catch (Exception ex)
            {
                // Catches everything other than SqlException, including exceptions from the
                // mapping code and the business calls. Handling is the same as for SQL errors.
                lvgErreur = true;
                clsUsertable lvgUsertable = new clsUsertable();
                lvgUsertable.clsResultat = new clsResultat();
                lvgUsertable.clsResultat.SL_RESULTAT = "FALSE";
                lvgUsertable.clsResultat.SL_MESSAGE = ex.Message;
                lvgUsertables.Insert(0, lvgUsertable);
            }
            finally
            {
                // Runs on both the success and the exception path. The argument is true when the
                // last recorded flag is false or an exception was caught, and false only when both
                // show success.
                clsDonnee.pvgTerminerTransaction(!lvgObjetRetour.OR_BOOLEEN || lvgErreur);
            }

            // With no entry collected, for example when Objets is empty, a success result is built
            // here instead of indexing an empty list.
            return lvgUsertables.Count > 0 ? lvgUsertables[0] : new clsUsertable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };

        }
    }
}
