/*
 * Lists users for a batch of request objects, either in full with their addresses or reduced to
 * name fields for a picker list, and returns one flat list of clsUsertable results. Both methods
 * copy two app settings onto the shared clsDonnee, switch the thread to French culture, then check
 * every request before touching the database. They then open one transaction on clsDonnee, run a
 * BLL query per request with its OE_PARAM, map each DataRow to a DTO stamped with a clsResultat
 * status, and close the transaction in a finally block. Empty results and caught failures come
 * back as entries in the list rather than as exceptions.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using clsUsertable = GarbeRix.DTO.clsUsertable;
using clsUseraddresstable = GarbeRix.DTO.clsUseraddresstable;


namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        /// <summary>
        /// Returns full user records, each with its address list, for every request in Objets.
        /// Entries are appended in request order. A request matching two users adds two SUCCESS
        /// entries, and a request matching none adds one GNE0280 entry, so those two requests yield
        /// three entries. Entries do not record which request produced them, so callers must rely
        /// on order and clsResultat codes.
        /// </summary>
        public List<clsUsertable> pvgListeUser(List<clsObjetEnvoiListe> Objets)
        {
            // objRetour is reused across every request, and its last stored flag also decides the
            // argument given to pvgTerminerTransaction in the finally block.
            clsObjetRetour objRetour = new clsObjetRetour();
            clsObjetEnvoi objEnvoi = new clsObjetEnvoi();

            objEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            objEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // clsDonnee is shared with pvgListeUserCombo and with the BLL calls, so these values
            // must be in place before pvgDemarrerTransaction and any query runs.
            clsDonnee.vogCleCryptage = objEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objEnvoi.OE_X;

            List<clsUsertable> lstRetour = new List<clsUsertable>();

            // French culture applies for the rest of the call on this thread, including every
            // ToString below, so the DateAdd text handed to pvgFormaterDate is in French day-first
            // format. The culture is not restored before returning.
            System.Globalization.CultureInfo newCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = newCulture;


            // Every request is validated before the transaction starts. One bad element therefore
            // rejects the whole batch with a single GNE0001 entry, and no query runs. A null
            // Objets list or a null element throws here, outside the try block, and reaches the
            // caller.
            foreach (clsObjetEnvoiListe objEnvoiL in Objets)
            {
                if (objEnvoiL.clsObjetEnvoi == null)
                {
                    clsUsertable objUsertable = new clsUsertable();
                    objUsertable.clsResultat = new clsResultat();
                    objUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    objUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstRetour.Add(objUsertable);
                    return lstRetour;
                }
                // TYPEOPERATION must be non-empty to pass, though only OE_PARAM is forwarded to
                // the query below.
                if (String.IsNullOrEmpty(objEnvoiL.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUsertable objUsertable = new clsUsertable();
                    objUsertable.clsResultat = new clsResultat();
                    objUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    objUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstRetour.Add(objUsertable);
                    return lstRetour;
                }
            }
            try
            {
                // A single transaction spans all requests and the nested address queries, since
                // they all go through the same clsDonnee.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe objEnvoiL in Objets)
                {
                    // A fresh clsObjetEnvoi carries only this request's OE_PARAM. The OE_D and
                    // OE_X values set earlier were already copied onto clsDonnee.
                    objEnvoi = new clsObjetEnvoi();
                    clsUsertableWSBLL clsUsertableWSBLL = new clsUsertableWSBLL();
                    objEnvoi.OE_PARAM = objEnvoiL.OE_PARAM;
                    objRetour.SetValue(true, clsUsertableWSBLL.pvgChargerDansDataSet(clsDonnee, objEnvoi), "Operation successfully completed !!!");
                    if (objRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read.
                        if (objRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow objRowResult in objRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUsertable objUsertable = new clsUsertable();
                                objUsertable.clsResultat = new clsResultat();
                                // Each column is turned into text with ToString, so a DBNull value
                                // becomes an empty string. A missing column throws and lands in
                                // the generic catch below, which leaves the entries already built
                                // in the list.
                                objUsertable.UserID = objRowResult["UserID"].ToString();
                                objUsertable.UserNumber = objRowResult["UserNumber"].ToString();
                                objUsertable.UserTypeID = objRowResult["UserTypeID"].ToString();
                                objUsertable.UserName = objRowResult["UserName"].ToString();
                                objUsertable.EmailAddress = objRowResult["EmailAddress"].ToString();
                                objUsertable.FirstName = objRowResult["FirstName"].ToString();
                                objUsertable.LastName = objRowResult["LastName"].ToString();
                                objUsertable.ContactNo = objRowResult["ContactNo"].ToString();
                                objUsertable.GenderID = objRowResult["GenderID"].ToString();
                                objUsertable.UserStatusID = objRowResult["UserStatusID"].ToString();
                                objUsertable.UserProfilID = objRowResult["UserProfilID"].ToString();
                                objUsertable.UserUrlImage = objRowResult["UserUrlImage"].ToString();
                                objUsertable.UserStatus = objRowResult["UserStatus"].ToString();
                                objUsertable.UserProfilLabel = objRowResult["UserProfilLabel"].ToString();
                                objUsertable.UserDescription = objRowResult["UserDescription"].ToString();
                                objUsertable.DateAdd = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(objRowResult["DateAdd"].ToString());

                                objUsertable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objUsertable.clsResultat.SL_RESULTAT = "TRUE";
                                objUsertable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                // objRetourAd is created per user, so the address lookup's result
                                // never overwrites objRetour and does not affect the transaction
                                // flag.
                                clsObjetRetour objRetourAd = new clsObjetRetour();
                                objUsertable.clsUseraddresstables = new List<clsUseraddresstable>();
                                objUsertable.clsUseraddresstable = new clsUseraddresstable();

                                List<clsUseraddresstable> lstRetourUserAdd = new List<clsUseraddresstable>();
                                // objUserAddTmp ends up holding the last address row read. If the
                                // user has no addresses, it stays this empty instance rather than
                                // becoming the GNE0280 entry.
                                clsUseraddresstable objUserAddTmp = new clsUseraddresstable();

                                objEnvoi = new clsObjetEnvoi();
                                clsUseraddresstableWSBLL clsUSERADDTABLEBLL = new clsUseraddresstableWSBLL();
                                // The user's own UserID is the sole parameter, so one address
                                // query runs per user row.
                                objEnvoi.OE_PARAM = new string[] { objUsertable.UserID };
                                objRetourAd.SetValue(true, clsUSERADDTABLEBLL.pvgChargerDansDataSet(clsDonnee, objEnvoi), "Operation successfully completed !!!");

                                if (objRetourAd.OR_BOOLEEN)
                                {


                                    if (objRetourAd.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow objRow in objRetourAd.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsUseraddresstable clsUseraddresstable = new clsUseraddresstable();
                                            clsUseraddresstable.clsResultat = new clsResultat();
                                            clsUseraddresstable.UserAddressID = objRow["UserAddressID"].ToString();
                                            clsUseraddresstable.UserID = objRow["UserID"].ToString();
                                            clsUseraddresstable.AddressTypeID = objRow["AddressTypeID"].ToString();
                                            clsUseraddresstable.FullAddress = objRow["FullAddress"].ToString();
                                            clsUseraddresstable.CityID = objRow["CityID"].ToString();
                                            clsUseraddresstable.CityName = objRow["CityName"].ToString();
                                            clsUseraddresstable.CountryID = objRow["CountryID"].ToString();
                                            clsUseraddresstable.CountryTitle = objRow["CountryTitle"].ToString();
                                            clsUseraddresstable.PostalCode = objRow["PostalCode"].ToString();
                                            clsUseraddresstable.ContactNo = objRow["ContactNo"].ToString();
                                            clsUseraddresstable.StatusID = objRow["StatusID"].ToString();

                                            clsUseraddresstable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsUseraddresstable.clsResultat.SL_RESULTAT = "TRUE";
                                            clsUseraddresstable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                            // With three address rows, the loop leaves the third
                                            // one here, and it becomes the user's single
                                            // clsUseraddresstable.
                                            objUserAddTmp = clsUseraddresstable;

                                            lstRetourUserAdd.Add(clsUseraddresstable);
                                        }
                                    }
                                    else
                                    {
                                        // A user without addresses still keeps its SUCCESS result.
                                        // Only the address list holds this GNE0280 marker.
                                        clsUseraddresstable objUseraddresstable = new clsUseraddresstable();
                                        objUseraddresstable.clsResultat = new clsResultat();
                                        objUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        objUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                                        objUseraddresstable.clsResultat.SL_MESSAGE = "No items found !!!";
                                        lstRetourUserAdd.Add(objUseraddresstable);
                                    }
                                }
                                else
                                {
                                    clsUseraddresstable objUseraddresstable = new clsUseraddresstable();
                                    objUseraddresstable.clsResultat = new clsResultat();
                                    objUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    objUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                                    objUseraddresstable.clsResultat.SL_MESSAGE = "No items found !!!";
                                    lstRetourUserAdd.Add(objUseraddresstable);
                                }
                                // These replace the empty placeholders assigned above. Both
                                // branches reach here, so the list and the single address are
                                // always set before the user is added.
                                objUsertable.clsUseraddresstables = lstRetourUserAdd;
                                objUsertable.clsUseraddresstable = objUserAddTmp;
                                lstRetour.Add(objUsertable);
                            }
                        }
                        else
                        {
                            // When a request matches no users, one GNE0280 entry is added and
                            // processing moves on to the next request.
                            clsUsertable objUsertable = new clsUsertable();
                            objUsertable.clsResultat = new clsResultat();
                            objUsertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                            objUsertable.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstRetour.Add(objUsertable);
                        }
                    }
                    else
                    {
                        clsUsertable objUsertable = new clsUsertable();
                        objUsertable.clsResultat = new clsResultat();
                        objUsertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                        objUsertable.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstRetour.Add(objUsertable);
                    }
                }
            }
            catch (SqlException Se)
            {
                // The loop stops at the first exception. Entries from earlier requests stay in the
                // list ahead of this error entry, which carries no SL_CODEMESSAGE.
                clsUsertable objUsertable = new clsUsertable();
                objUsertable.clsResultat = new clsResultat();
                objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                objUsertable.clsResultat.SL_MESSAGE = Se.Message;
                lstRetour.Add(objUsertable);
            }

            catch (Exception ex)
            {
                // This handles any other failure, including a missing column, the same way as the
                // SqlException case, so callers cannot tell the two apart by code.
                clsUsertable objUsertable = new clsUsertable();
                objUsertable.clsResultat = new clsResultat();
                objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                objUsertable.clsResultat.SL_MESSAGE = ex.Message;
                lstRetour.Add(objUsertable);
            }
            finally
            {
                
                // The flag is the negation of the last OR_BOOLEEN stored in objRetour. The catch
                // blocks do not change objRetour, so after an exception the value comes from the
                // last completed request, or from objRetour's initial state if none completed.
                clsDonnee.pvgTerminerTransaction(!objRetour.OR_BOOLEEN);
            }

            return lstRetour;
        }

        /// <summary>
        /// Works like pvgListeUser for validation, the transaction and error entries. It calls
        /// pvgChargerDansDataSetPourCombo instead and keeps only UserID, FirstName and LastName,
        /// with no address lookup.
        /// </summary>
        public List<clsUsertable> pvgListeUserCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour objRetour = new clsObjetRetour();
            clsObjetEnvoi objEnvoi = new clsObjetEnvoi();

            objEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            objEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = objEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objEnvoi.OE_X;

            List<clsUsertable> lstRetour = new List<clsUsertable>();

            // This is the same culture switch as pvgListeUser, and it stays on this thread after
            // return.
            System.Globalization.CultureInfo newCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = newCulture;


            // As in pvgListeUser, validation rejects the whole batch before any database work, and
            // a null list or element throws to the caller.
            foreach (clsObjetEnvoiListe objEnvoiL in Objets)
            {
                if (objEnvoiL.clsObjetEnvoi == null)
                {
                    clsUsertable objUsertable = new clsUsertable();
                    objUsertable.clsResultat = new clsResultat();
                    objUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    objUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstRetour.Add(objUsertable);
                    return lstRetour;
                }
                if (String.IsNullOrEmpty(objEnvoiL.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUsertable objUsertable = new clsUsertable();
                    objUsertable.clsResultat = new clsResultat();
                    objUsertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                    objUsertable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstRetour.Add(objUsertable);
                    return lstRetour;
                }
            }
            try
            {
                // One transaction spans every request in the batch.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe objEnvoiL in Objets)
                {
                    objEnvoi = new clsObjetEnvoi();
                    clsUsertableWSBLL clsUsertableWSBLL = new clsUsertableWSBLL();
                    objEnvoi.OE_PARAM = objEnvoiL.OE_PARAM;
                    // The combo query takes the same OE_PARAM from each request, and the result is
                    // stored in the shared objRetour.
                    objRetour.SetValue(true, clsUsertableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, objEnvoi), "Operation successfully completed !!!");
                    if (objRetour.OR_BOOLEEN)
                    {
                        if (objRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow objRowResult in objRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUsertable objUsertable = new clsUsertable();
                                objUsertable.clsResultat = new clsResultat();
                                // Only three columns are read. The other clsUsertable fields,
                                // including the address list, are not set here.
                                objUsertable.UserID = objRowResult["UserID"].ToString();
                                objUsertable.FirstName = objRowResult["FirstName"].ToString();
                                objUsertable.LastName = objRowResult["LastName"].ToString();

                                objUsertable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objUsertable.clsResultat.SL_RESULTAT = "TRUE";
                                objUsertable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                lstRetour.Add(objUsertable);
                            }
                        }
                        else
                        {
                            // One GNE0280 entry is added per request with no match, so two empty
                            // requests give two such entries.
                            clsUsertable objUsertable = new clsUsertable();
                            objUsertable.clsResultat = new clsResultat();
                            objUsertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                            objUsertable.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstRetour.Add(objUsertable);
                        }
                    }
                    else
                    {
                        clsUsertable objUsertable = new clsUsertable();
                        objUsertable.clsResultat = new clsResultat();
                        objUsertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                        objUsertable.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstRetour.Add(objUsertable);
                    }
                }
            }
            catch (SqlException Se)
            {
                // Earlier entries remain ahead of this one, and this entry has no SL_CODEMESSAGE.
                clsUsertable objUsertable = new clsUsertable();
                objUsertable.clsResultat = new clsResultat();
                objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                objUsertable.clsResultat.SL_MESSAGE = Se.Message;
                lstRetour.Add(objUsertable);
            }

            catch (Exception ex)
            {
                clsUsertable objUsertable = new clsUsertable();
                objUsertable.clsResultat = new clsResultat();
                objUsertable.clsResultat.SL_RESULTAT = "FALSE";
                objUsertable.clsResultat.SL_MESSAGE = ex.Message;
                lstRetour.Add(objUsertable);
            }
            finally
            {

                // The flag follows the same rule as in pvgListeUser: it is the negation of the
                // last OR_BOOLEEN stored in objRetour.
                clsDonnee.pvgTerminerTransaction(!objRetour.OR_BOOLEEN);
            }

            return lstRetour;
        }
    }
}
