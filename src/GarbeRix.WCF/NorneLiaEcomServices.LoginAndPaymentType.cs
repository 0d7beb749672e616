/*
 * Exposes three service operations: signing a user in and loading that user's addresses, writing
 * payment types, and listing payment types. Each answers with DTOs whose clsResultat carries a
 * code, a "TRUE"/"FALSE" flag and a message, and validation failures and caught exceptions are
 * reported through clsResultat rather than thrown. Every operation follows the same sequence: copy
 * the OE_D and OE_X settings onto the shared clsDonnee, switch the thread culture to fr-FR, and
 * validate every input before doing any work. It then opens a transaction on clsDonnee, calls the
 * matching WSBLL class for each input and maps the returned DataSet rows. The transaction is
 * closed in finally with a flag taken from the call results, so new data steps belong inside the
 * try.
 */
#region Namespace

using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Collections.Generic;
using GarbeRix.WSTOOLS;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using System.Data;
using System.Globalization;
using System.Threading;
using clsUsertable = GarbeRix.DTO.clsUsertable;
using clsPaymenttypetable = GarbeRix.DTO.clsPaymenttypetable;
using clsUseraddresstable = GarbeRix.DTO.clsUseraddresstable;

#endregion

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices
    {


        #region Properties


        #endregion

        #region Login

        /// <summary>
        /// Signs in with each input's OE_PARAM through clsUsertableWSBLL.pvgLogin and returns one
        /// clsUsertable per matching user row, each with its addresses attached. For example, one
        /// input matching two users, the first with three addresses and the second with none,
        /// yields two SUCCESS users: the first holds three address entries and the second holds a
        /// single GNE0280 placeholder.
        /// </summary>
        public List<clsUsertable> pvgLogin(List<clsObjetEnvoiListe> Objets)
        {

            clsObjetRetour OR = new clsObjetRetour();
            clsObjetEnvoi wOE = new clsObjetEnvoi();

            // The settings are read into wOE only to be copied onto clsDonnee. The wOE objects
            // built later in the loop carry just OE_PARAM, so the key and user for the data layer
            // travel on clsDonnee.
            wOE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            wOE.OE_X = ConfigurationManager.AppSettings["OE_X"];

            this.clsDonnee.vogCleCryptage = wOE.OE_D;
            this.clsDonnee.vogUtilisateur = wOE.OE_X;

            List<clsUsertable> list_entityM = new List<clsUsertable>();

            // Sets the culture on the current thread and leaves it there after the method returns,
            // so the DataRow ToString calls below format numbers and dates the French way; for
            // example, a decimal 12.5 becomes "12,5".
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Validates all inputs before the transaction opens. The first input lacking
            // clsObjetEnvoi or TYPEOPERATION ends the call with a single GNE0001 entry, and no
            // input is processed. An empty list passes, opens and closes the transaction, and
            // returns an empty result.
            foreach (clsObjetEnvoiListe Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsUsertable entitym = new clsUsertable();
                    entitym.clsResultat = new clsResultat();

                    entitym.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entitym.clsResultat.SL_RESULTAT = "FALSE";
                    entitym.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    list_entityM.Add(entitym);
                    return list_entityM;
                }

                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUsertable entitym = new clsUsertable();
                    entitym.clsResultat = new clsResultat();

                    entitym.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entitym.clsResultat.SL_RESULTAT = "FALSE";
                    entitym.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    list_entityM.Add(entitym);
                    return list_entityM;
                }
            }

            try
            {
                // Every login and address query below runs on this one clsDonnee transaction,
                // which finally closes whatever happens inside the try.
                this.clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    wOE = new clsObjetEnvoi();

                    clsUsertableWSBLL UWS = new clsUsertableWSBLL();

                    wOE.OE_PARAM = Objet.OE_PARAM;
                    // OR is shared across all inputs, so after the loop OR_BOOLEEN reflects only
                    // the last login call, and that is the value finally passes on.
                    OR.SetValue(true, UWS.pvgLogin(this.clsDonnee, wOE), "Operation successfully completed !!!");

                    if (OR.OR_BOOLEEN)
                    {
                        // A successful call with no rows is reported as a wrong login or password,
                        // while a call whose result is false is reported as "No items found".
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in OR.OR_DATASET.Tables[0].Rows)
                            {


                                clsUsertable entitym = new clsUsertable();
                                entitym.clsResultat = new clsResultat();

                                // A DBNull column becomes an empty string through ToString. A
                                // column missing from the result throws ArgumentException, which
                                // the general catch turns into a FALSE entry.
                                entitym.UserID = dr["UserID"].ToString();
                                entitym.UserName = dr["UserName"].ToString();

                                entitym.FirstName = dr["FirstName"].ToString();
                                entitym.LastName = dr["LastName"].ToString();
                                entitym.EmailAddress = dr["EmailAddress"].ToString();
                                entitym.ContactNo = dr["ContactNo"].ToString();
                                entitym.GenderID = dr["GenderID"].ToString();
                                entitym.UserUrlImage = dr["UserUrlImage"].ToString();

                                clsObjetRetour OR2 = new clsObjetRetour();
                                entitym.clsUseraddresstables = new List<clsUseraddresstable>();
                                entitym.clsUseraddresstable = new clsUseraddresstable();
                                List<clsUseraddresstable> list_entityM2 = new List<clsUseraddresstable>();

                                clsUseraddresstable entitym2 = new clsUseraddresstable();

                                wOE = new clsObjetEnvoi();

                                clsUseraddresstableWSBLL UAW = new clsUseraddresstableWSBLL();

                                // Loads this user's addresses by UserID on the same clsDonnee, so
                                // they are read inside the login transaction.
                                wOE.OE_PARAM = new string[] { entitym.UserID };
                                OR2.SetValue(true, UAW.pvgChargerDansDataSet(this.clsDonnee, wOE), "Operation successfully completed !!!");

                                // When the address call's result is false, list_entityM2 stays
                                // empty, and the user still gets an empty address list and a
                                // SUCCESS result.
                                if (OR2.OR_BOOLEEN)
                                {

                                    if (OR2.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr2 in OR2.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsUseraddresstable entitym3 = new clsUseraddresstable();
                                            entitym3.clsResultat = new clsResultat();

                                            entitym3.UserAddressID = dr2["UserAddressID"].ToString();
                                            entitym3.UserID = dr2["UserID"].ToString();
                                            entitym3.AddressTypeID = dr2["AddressTypeID"].ToString();
                                            entitym3.FullAddress = dr2["FullAddress"].ToString();
                                            entitym3.CityID = dr2["CityID"].ToString();
                                            entitym3.CityName = dr2["CityName"].ToString();
                                            entitym3.CountryID = dr2["CountryID"].ToString();
                                            entitym3.CountryTitle = dr2["CountryTitle"].ToString();
                                            entitym3.PostalCode = dr2["PostalCode"].ToString();
                                            entitym3.ContactNo = dr2["ContactNo"].ToString();
                                            entitym3.StatusID = dr2["StatusID"].ToString();

                                            entitym3.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            entitym3.clsResultat.SL_RESULTAT = "TRUE";
                                            entitym3.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                            entitym2 = entitym3;
                                            list_entityM2.Add(entitym3);
                                        }
                                    }
                                    else
                                    {
                                        // Placeholder that gives a user without addresses one
                                        // entry; callers must check its SL_RESULTAT "FALSE" rather
                                        // than treat it as an address.
                                        clsUseraddresstable entitym3 = new clsUseraddresstable();
                                        entitym3.clsResultat = new clsResultat();

                                        entitym3.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        entitym3.clsResultat.SL_RESULTAT = "FALSE";
                                        entitym3.clsResultat.SL_MESSAGE = "No items found !!!";
                                        list_entityM2.Add(entitym3);
                                    }
                                }

                                // Replaces the empty list set above, while clsUseraddresstable
                                // keeps the blank object created earlier.
                                entitym.clsUseraddresstables = list_entityM2;

                                entitym.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                entitym.clsResultat.SL_RESULTAT = "TRUE";
                                entitym.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                list_entityM.Add(entitym);
                            }
                        }
                        else
                        {
                            clsUsertable entitym = new clsUsertable();
                            entitym.clsResultat = new clsResultat();

                            entitym.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            entitym.clsResultat.SL_RESULTAT = "FALSE";
                            entitym.clsResultat.SL_MESSAGE = "Invalid login or password !!!";
                            list_entityM.Add(entitym);
                        }
                    }
                    else
                    {
                        clsUsertable entitym = new clsUsertable();
                        entitym.clsResultat = new clsResultat();

                        entitym.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        entitym.clsResultat.SL_RESULTAT = "FALSE";
                        entitym.clsResultat.SL_MESSAGE = "No items found !!!";
                        list_entityM.Add(entitym);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Database errors add an entry with SL_RESULTAT "FALSE" and the exception text but
                // no SL_CODEMESSAGE, placed after any users already added for earlier rows or
                // inputs.
                clsUsertable entitym = new clsUsertable();
                entitym.clsResultat = new clsResultat();

                entitym.clsResultat.SL_RESULTAT = "FALSE";
                entitym.clsResultat.SL_MESSAGE = ex.Message;
                list_entityM.Add(entitym);
            }
            catch (Exception ex)
            {
                clsUsertable entitym = new clsUsertable();
                entitym.clsResultat = new clsResultat();

                entitym.clsResultat.SL_RESULTAT = "FALSE";
                entitym.clsResultat.SL_MESSAGE = ex.Message;
                list_entityM.Add(entitym);
            }
            finally
            {
                // Passes true whenever the last OR_BOOLEEN is false. The catch blocks do not
                // change OR, so the flag comes from the last completed call only.
                this.clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }

            return list_entityM;
        }

        #endregion

        #region MajPaymentType

        /// <summary>
        /// Applies each payment-type record through clsPaymenttypetableWSBLL.pvgMiseajour using its
        /// clsObjetEnvoi.TYPEOPERATION. It returns a single result, the last entry gathered, so
        /// with several inputs the caller does not see earlier successes.
        /// </summary>
        public clsPaymenttypetable pvgMajPaymentType(List<clsPaymenttypetable> Objets)
        {
            clsObjetRetour oR = new clsObjetRetour();
            clsObjetEnvoi wOE = new clsObjetEnvoi();

            wOE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            wOE.OE_X = ConfigurationManager.AppSettings["OE_X"];

            this.clsDonnee.vogCleCryptage = wOE.OE_D;
            this.clsDonnee.vogUtilisateur = wOE.OE_X;



            List<clsPaymenttypetable> list_entityM = new List<clsPaymenttypetable>();

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            foreach (clsPaymenttypetable Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsPaymenttypetable entitym = new clsPaymenttypetable();
                    entitym.clsResultat = new clsResultat();

                    entitym.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entitym.clsResultat.SL_RESULTAT = "FALSE";
                    entitym.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    list_entityM.Add(entitym);
                    return list_entityM[0];
                }

                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsPaymenttypetable entitym = new clsPaymenttypetable();
                    entitym.clsResultat = new clsResultat();

                    entitym.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entitym.clsResultat.SL_RESULTAT = "FALSE";
                    entitym.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    list_entityM.Add(entitym);
                    return list_entityM[0];
                }

                // TYPEOPERATION "1" or "2" needs PaymentTypeID, and "0" or "1" needs PaymentType,
                // so "1" needs both. For example, "2" with PaymentTypeID "5" and no PaymentType
                // passes, while "0" with an empty PaymentType fails. Other values only need
                // TYPEOPERATION to be non-empty.
                if (string.IsNullOrEmpty(Objet.PaymentTypeID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "1" || Objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsPaymenttypetable entitym = new clsPaymenttypetable();
                    entitym.clsResultat = new clsResultat();

                    entitym.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entitym.clsResultat.SL_RESULTAT = "FALSE";
                    entitym.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentTypeID";
                    list_entityM.Add(entitym);
                    return list_entityM[0];
                }

                if (string.IsNullOrEmpty(Objet.PaymentType) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsPaymenttypetable entitym = new clsPaymenttypetable();
                    entitym.clsResultat = new clsResultat();

                    entitym.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entitym.clsResultat.SL_RESULTAT = "FALSE";
                    entitym.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentType";
                    list_entityM.Add(entitym);
                    return list_entityM[0];
                }
            }

            // Set by either catch, so an exception forces the finally flag to true even when the
            // last oR result was successful.
            bool vlbErreur = false;

            try
            {
                this.clsDonnee.pvgDemarrerTransaction();

                foreach (clsPaymenttypetable Objet in Objets)
                {
                    wOE = new clsObjetEnvoi();

                    clsPaymenttypetableWSBLL PWS = new clsPaymenttypetableWSBLL();
                    // The DTO's fields are copied onto the BOJ type that pvgMiseajour takes, and
                    // wOE is passed fresh with no OE_PARAM.
                    GarbeRix.BOJ.clsPaymenttypetable paymenttypetable = new GarbeRix.BOJ.clsPaymenttypetable();

                    paymenttypetable.PaymentTypeID = Objet.PaymentTypeID;
                    paymenttypetable.PaymentType = Objet.PaymentType;
                    paymenttypetable.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;

                    oR.SetValue(true, PWS.pvgMiseajour(this.clsDonnee, paymenttypetable, wOE), "Operation successfully completed !!!");

                    // A false result adds no entry, so that input leaves no trace in the output
                    // and only the finally flag records it.
                    if (oR.OR_BOOLEEN)
                    {
                        clsPaymenttypetable entitym = new clsPaymenttypetable();
                        entitym.clsResultat = new clsResultat();

                        entitym.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        entitym.clsResultat.SL_RESULTAT = "TRUE";
                        entitym.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        list_entityM.Add(entitym);
                    }
                }
            }
            catch (SqlException ex)
            {
                vlbErreur = true;
                clsPaymenttypetable entitym = new clsPaymenttypetable();
                entitym.clsResultat = new clsResultat();

                entitym.clsResultat.SL_RESULTAT = "FALSE";
                entitym.clsResultat.SL_MESSAGE = ex.Message;
                list_entityM.Add(entitym);
            }
            catch (Exception ex)
            {
                vlbErreur = true;
                clsPaymenttypetable entitym = new clsPaymenttypetable();
                entitym.clsResultat = new clsResultat();

                entitym.clsResultat.SL_RESULTAT = "FALSE";
                entitym.clsResultat.SL_MESSAGE = ex.Message;
                list_entityM.Add(entitym);
            }
            finally
            {
                // True when the last call reported false or any exception was caught.
                this.clsDonnee.pvgTerminerTransaction(!oR.OR_BOOLEEN || vlbErreur);
            }

            // Returns the last entry. With inputs A, B and C where C throws, the list is SUCCESS,
            // SUCCESS, FALSE, and the caller gets the FALSE one. An empty input list, or calls
            // that all returned false, produce a freshly built SUCCESS result.
            return list_entityM.Count > 0 ? list_entityM[list_entityM.Count - 1] : new clsPaymenttypetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        #endregion

        #region ListePaymentType

        /// <summary>
        /// Runs each input's OE_PARAM through clsPaymenttypetableWSBLL.pvgChargerDansDataSet and
        /// flattens every returned row of every input into one list of payment types, each marked
        /// SUCCESS.
        /// </summary>
        public List<clsPaymenttypetable> pvgListePaymentType(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour OR = new clsObjetRetour();
            clsObjetEnvoi wOE = new clsObjetEnvoi();

            wOE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            wOE.OE_X = ConfigurationManager.AppSettings["OE_X"];

            this.clsDonnee.vogCleCryptage = wOE.OE_D;
            this.clsDonnee.vogUtilisateur = wOE.OE_X;

            List<clsPaymenttypetable> list_entityM = new List<clsPaymenttypetable>();

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Same validation as the login: all inputs are checked first, and the first missing
            // clsObjetEnvoi or TYPEOPERATION returns a single GNE0001 entry before any query.
            foreach (clsObjetEnvoiListe Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsPaymenttypetable entitym = new clsPaymenttypetable();
                    entitym.clsResultat = new clsResultat();

                    entitym.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entitym.clsResultat.SL_RESULTAT = "FALSE";
                    entitym.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    list_entityM.Add(entitym);
                    return list_entityM;
                }

                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsPaymenttypetable entitym = new clsPaymenttypetable();
                    entitym.clsResultat = new clsResultat();

                    entitym.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entitym.clsResultat.SL_RESULTAT = "FALSE";
                    entitym.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    list_entityM.Add(entitym);
                    return list_entityM;
                }
            }

            try
            {
                this.clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    wOE = new clsObjetEnvoi();

                    clsPaymenttypetableWSBLL PWS = new clsPaymenttypetableWSBLL();

                    wOE.OE_PARAM = Objet.OE_PARAM;
                    // OR is reused for every input, so the finally flag reflects the last query
                    // only.
                    OR.SetValue(true, PWS.pvgChargerDansDataSet(this.clsDonnee, wOE), "Operation successfully completed !!!");

                    if (OR.OR_BOOLEEN)
                    {
                        // An input whose query returns no rows adds one GNE0280 entry among the
                        // real rows. For example, two inputs giving three rows and zero rows yield
                        // four entries, the last with SL_RESULTAT "FALSE".
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsPaymenttypetable entitym = new clsPaymenttypetable();
                                entitym.clsResultat = new clsResultat();

                                entitym.PaymentTypeID = dr["PaymentTypeID"].ToString();
                                entitym.PaymentType = dr["PaymentType"].ToString();

                                entitym.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                entitym.clsResultat.SL_RESULTAT = "TRUE";
                                entitym.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                list_entityM.Add(entitym);
                            }
                        }
                        else
                        {
                            clsPaymenttypetable entitym = new clsPaymenttypetable();
                            entitym.clsResultat = new clsResultat();

                            entitym.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            entitym.clsResultat.SL_RESULTAT = "FALSE";
                            entitym.clsResultat.SL_MESSAGE = "No items found !!!";
                            list_entityM.Add(entitym);
                        }
                    }
                    else
                    {
                        clsPaymenttypetable entitym = new clsPaymenttypetable();
                        entitym.clsResultat = new clsResultat();

                        entitym.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        entitym.clsResultat.SL_RESULTAT = "FALSE";
                        entitym.clsResultat.SL_MESSAGE = "No items found !!!";
                        list_entityM.Add(entitym);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Entries already added for earlier rows stay in the list ahead of this error
                // entry, which has no SL_CODEMESSAGE.
                clsPaymenttypetable entitym = new clsPaymenttypetable();
                entitym.clsResultat = new clsResultat();

                entitym.clsResultat.SL_RESULTAT = "FALSE";
                entitym.clsResultat.SL_MESSAGE = ex.Message;
                list_entityM.Add(entitym);
            }
            catch (Exception ex)
            {
                clsPaymenttypetable entitym = new clsPaymenttypetable();
                entitym.clsResultat = new clsResultat();

                entitym.clsResultat.SL_RESULTAT = "FALSE";
                entitym.clsResultat.SL_MESSAGE = ex.Message;
                list_entityM.Add(entitym);
            }
            finally
            {
                // Passes true only when the last OR_BOOLEEN was false; a caught exception does not
                // change it.
                this.clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }

            return list_entityM;
        }

        #endregion

    }
}
