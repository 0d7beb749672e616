/*
 * Exposes service operations that write and read user status records through a business layer,
 * each taking a list of request items. All three methods follow the same order. They load two app
 * settings into the shared clsDonnee, force the thread culture to fr-FR and validate every item
 * before touching data. Then they start a transaction, hand each item to clsUserstatustableWSBLL
 * and end the transaction in a finally block. Validation failures return at once with a GNE0001
 * result, while exceptions during processing are caught and turned into a FALSE result entry
 * rather than thrown. The write method returns one result; the two read methods return the rows
 * collected across all request items.
 */
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Validates all items, then passes each one to pvgMiseajour inside one transaction and
        /// reports a single result. The TYPEOPERATION codes "0", "1" and "2" decide which fields
        /// are required here. Any other non-empty code passes validation with no field check and
        /// goes to pvgMiseajour unchanged.
        /// </summary>
        public clsUserstatustable pvgMajUserStatus(List<clsUserstatustable> Objets)
        {
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            // The two settings end up on clsDonnee, the shared instance state that
            // pvgDemarrerTransaction, pvgMiseajour and pvgTerminerTransaction all receive. They
            // are set before any of those calls run.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsUserstatustable> clsUserstatustableReponse = new List<clsUserstatustable>();
            // Setting the current thread culture to fr-FR changes culture-sensitive parsing and
            // formatting for the rest of this call, for example a decimal written as 1,5 rather
            // than 1.5. The setting stays on the thread after the method returns.
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // The whole list is checked before the transaction starts, so one bad item stops the
            // call with nothing sent to the business layer. Only the first failing rule is
            // reported: the response list holds that single entry and index 0 is returned.
            foreach (var Item in Objets)
            {
                if (Item.clsObjetEnvoi == null)
                {
                    clsUserstatustable clsUserstatustable = new clsUserstatustable();
                    clsUserstatustable.clsResultat = new clsResultat();
                    clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsUserstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsUserstatustableReponse.Add(clsUserstatustable);
                    return clsUserstatustableReponse[0];
                }
                if (string.IsNullOrEmpty(Item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUserstatustable clsUserstatustable = new clsUserstatustable();
                    clsUserstatustable.clsResultat = new clsResultat();
                    clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsUserstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsUserstatustableReponse.Add(clsUserstatustable);
                    return clsUserstatustableReponse[0];
                }
                // UserStatusID is required for codes "1" and "2", and UserStatus for "0" and "1",
                // so code "1" needs both. For example, an item with code "2", UserStatusID "5" and
                // an empty UserStatus passes, while code "0" with an empty UserStatus fails at the
                // next check.
                if (string.IsNullOrEmpty(Item.UserStatusID) && (Item.clsObjetEnvoi.TYPEOPERATION == "1" || Item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsUserstatustable clsUserstatustable = new clsUserstatustable();
                    clsUserstatustable.clsResultat = new clsResultat();
                    clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsUserstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! UserStatusID";
                    clsUserstatustableReponse.Add(clsUserstatustable);
                    return clsUserstatustableReponse[0];
                }
                if (string.IsNullOrEmpty(Item.UserStatus) && (Item.clsObjetEnvoi.TYPEOPERATION == "0" || Item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsUserstatustable clsUserstatustable = new clsUserstatustable();
                    clsUserstatustable.clsResultat = new clsResultat();
                    clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsUserstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! UserStatus";
                    clsUserstatustableReponse.Add(clsUserstatustable);
                    return clsUserstatustableReponse[0];
                }
            }
            try
            {
                // Every item is processed inside this one transaction, which the finally block
                // closes with a single pvgTerminerTransaction call for the whole batch.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Item in Objets)
                {
                    // A fresh clsObjetEnvoi, with none of the settings copied into it, is passed
                    // to pvgMiseajour. The key and user reach the business layer only through
                    // clsDonnee.
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    clsUserstatustableWSBLL clsUserstatustableWSBLL = new clsUserstatustableWSBLL();
                    BOJ.clsUserstatustable clsUserstatustableBOJ = new BOJ.clsUserstatustable();

                    // Only the two status fields and the operation code are copied from the
                    // request DTO onto the business object handed to pvgMiseajour.
                    clsUserstatustableBOJ.UserStatusID = Item.UserStatusID;
                    clsUserstatustableBOJ.UserStatus = Item.UserStatus;
                    clsUserstatustableBOJ.TYPEOPERATION = Item.clsObjetEnvoi.TYPEOPERATION;

                    // clsObjetRetour is replaced for each item, so the finally block sees the
                    // object from the last item reached, including one whose pvgMiseajour call
                    // threw.
                    clsObjetRetour = new BOJ.clsObjetRetour();
                    clsObjetRetour.SetValue(true, clsUserstatustableWSBLL.pvgMiseajour(clsDonnee, clsUserstatustableBOJ, clsObjetEnvoi), "Operation successfully completed !!!");
                    // A success entry is added only for an item whose return object reports
                    // OR_BOOLEEN. An item that does not adds nothing, and the loop moves on to the
                    // next.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsUserstatustable clsUserstatustable = new clsUserstatustable();
                        clsUserstatustable.clsResultat = new clsResultat();
                        clsUserstatustable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsUserstatustable.clsResultat.SL_RESULTAT = "TRUE";
                        clsUserstatustable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        clsUserstatustableReponse.Add(clsUserstatustable);
                    }
                }
            }
            catch (SqlException exp)
            {
                // A SQL failure ends the loop. The entry holds only the exception message with no
                // SL_CODEMESSAGE, and it is appended after any success entries already added.
                clsUserstatustable clsUserstatustable = new clsUserstatustable();
                clsUserstatustable.clsResultat = new clsResultat();
                clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsUserstatustable.clsResultat.SL_MESSAGE = exp.Message;
                clsUserstatustableReponse.Add(clsUserstatustable);
            }
            catch (Exception ex)
            {
                // Any other exception is reported the same way, with its message and without a
                // code.
                clsUserstatustable clsUserstatustable = new clsUserstatustable();
                clsUserstatustable.clsResultat = new clsResultat();
                clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsUserstatustable.clsResultat.SL_MESSAGE = ex.Message;
                clsUserstatustableReponse.Add(clsUserstatustable);
            }
            finally
            {
                // The argument is the negation of OR_BOOLEEN on the last clsObjetRetour assigned,
                // so how the transaction ends follows the last item processed, not the earlier
                // ones.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // The last entry wins. Two successful items give two entries, and the second is
            // returned; one success followed by an exception gives a SUCCESS then a FALSE entry,
            // and the FALSE one is returned. An empty list, such as from an empty Objets, yields a
            // newly built success result.
            return clsUserstatustableReponse.Count > 0 ? clsUserstatustableReponse[clsUserstatustableReponse.Count - 1] : new clsUserstatustable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        /// <summary>
        /// Returns the status rows matched by each item's OE_PARAM, loading them through
        /// pvgChargerDansDataSet. TYPEOPERATION is checked for presence but not otherwise used in
        /// this method.
        /// </summary>
        public List<clsUserstatustable> pvgListeUserStatus(List<clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsUserstatustable> clsUserstatustableReponse = new List<clsUserstatustable>();
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Only clsObjetEnvoi and TYPEOPERATION are required. On the first failure the returned
            // list holds just that error entry.
            foreach (var Item in Objets)
            {
                if (Item.clsObjetEnvoi == null)
                {
                    clsUserstatustable clsUserstatustable = new clsUserstatustable();
                    clsUserstatustable.clsResultat = new clsResultat();
                    clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsUserstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsUserstatustableReponse.Add(clsUserstatustable);
                    return clsUserstatustableReponse;
                }
                if (string.IsNullOrEmpty(Item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUserstatustable clsUserstatustable = new clsUserstatustable();
                    clsUserstatustable.clsResultat = new clsResultat();
                    clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsUserstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsUserstatustableReponse.Add(clsUserstatustable);
                    return clsUserstatustableReponse;
                }
            }

            try
            {
                // A transaction is opened around the reads as well, and the finally block ends it
                // with the same OR_BOOLEEN rule as the update method.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Item in Objets)
                {
                    // Only OE_PARAM is carried over from the request item; the business layer gets
                    // the settings through clsDonnee.
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    clsUserstatustableWSBLL clsUserstatustableWSBLL = new clsUserstatustableWSBLL();

                    clsObjetEnvoi.OE_PARAM = Item.OE_PARAM;

                    // Unlike the update method, clsObjetRetour is reused across items rather than
                    // replaced. Only table 0 of its OR_DATASET is read.
                    clsObjetRetour.SetValue(true, clsUserstatustableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow Data in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUserstatustable clsUserstatustable = new clsUserstatustable();
                                clsUserstatustable.clsResultat = new clsResultat();
                                
                                // Each row becomes one entry. ToString turns a DBNull column into
                                // an empty string, while a missing column makes the DataRow
                                // indexer throw, which the general catch below handles, ending the
                                // loop.
                                clsUserstatustable.UserStatusID = Data["UserStatusID"].ToString();
                                clsUserstatustable.UserStatus = Data["UserStatus"].ToString();

                                clsUserstatustable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsUserstatustable.clsResultat.SL_RESULTAT = "TRUE";
                                clsUserstatustable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsUserstatustableReponse.Add(clsUserstatustable);
                            }
                        }
                        else
                        {
                            // An empty table adds one GNE0280 entry for this item. With two items
                            // where only the first matches, the list holds the first item's rows
                            // followed by a GNE0280 entry.
                            clsUserstatustable clsUserstatustable = new clsUserstatustable();
                            clsUserstatustable.clsResultat = new clsResultat();
                            clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                            clsUserstatustable.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsUserstatustableReponse.Add(clsUserstatustable);
                        }
                    }
                    else
                    {
                        // When OR_BOOLEEN is not set, the same GNE0280 entry is added, so by code
                        // alone this case looks the same as an empty table.
                        clsUserstatustable clsUserstatustable = new clsUserstatustable();
                        clsUserstatustable.clsResultat = new clsResultat();
                        clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                        clsUserstatustable.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsUserstatustableReponse.Add(clsUserstatustable);
                    }
                }
            }
            catch (SqlException exp)
            {
                // An exception appends a FALSE entry after any rows already gathered, so a caller
                // reading only the first entry can see SUCCESS even though the call failed.
                clsUserstatustable clsUserstatustable = new clsUserstatustable();
                clsUserstatustable.clsResultat = new clsResultat();
                clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsUserstatustable.clsResultat.SL_MESSAGE = exp.Message;
                clsUserstatustableReponse.Add(clsUserstatustable);
            }
            catch (Exception ex)
            {
                clsUserstatustable clsUserstatustable = new clsUserstatustable();
                clsUserstatustable.clsResultat = new clsResultat();
                clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsUserstatustable.clsResultat.SL_MESSAGE = ex.Message;
                clsUserstatustableReponse.Add(clsUserstatustable);
            }
            finally
            {
                // The flag comes from the reused clsObjetRetour, so it reflects the outcome of the
                // last item that reached SetValue.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // Rows from all request items are returned in one flat list, in request order, with
            // any GNE0280 or error entries placed where they occurred.
            return clsUserstatustableReponse;
        }
        /// <summary>
        /// Follows the same flow as pvgListeUserStatus but loads through
        /// pvgChargerDansDataSetPourCombo, mapping rows the same way to UserStatusID and UserStatus
        /// only.
        /// </summary>
        public List<clsUserstatustable> pvgListeUserStatusCombo(List<clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsUserstatustable> clsUserstatustableReponse = new List<clsUserstatustable>();
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            foreach (var Item in Objets)
            {
                if (Item.clsObjetEnvoi == null)
                {
                    clsUserstatustable clsUserstatustable = new clsUserstatustable();
                    clsUserstatustable.clsResultat = new clsResultat();
                    clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsUserstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsUserstatustableReponse.Add(clsUserstatustable);
                    return clsUserstatustableReponse;
                }
                if (string.IsNullOrEmpty(Item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUserstatustable clsUserstatustable = new clsUserstatustable();
                    clsUserstatustable.clsResultat = new clsResultat();
                    clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsUserstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsUserstatustableReponse.Add(clsUserstatustable);
                    return clsUserstatustableReponse;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Item in Objets)
                {
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    clsUserstatustableWSBLL clsUserstatustableWSBLL = new clsUserstatustableWSBLL();

                    clsObjetEnvoi.OE_PARAM = Item.OE_PARAM;

                    // As in the list method, OR_DATASET table 0 must contain UserStatusID and
                    // UserStatus columns for the row mapping below to succeed.
                    clsObjetRetour.SetValue(true, clsUserstatustableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow Data in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUserstatustable clsUserstatustable = new clsUserstatustable();
                                clsUserstatustable.clsResultat = new clsResultat();
                                
                                clsUserstatustable.UserStatusID = Data["UserStatusID"].ToString();
                                clsUserstatustable.UserStatus = Data["UserStatus"].ToString();

                                clsUserstatustable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsUserstatustable.clsResultat.SL_RESULTAT = "TRUE";
                                clsUserstatustable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsUserstatustableReponse.Add(clsUserstatustable);
                            }
                        }
                        else
                        {
                            clsUserstatustable clsUserstatustable = new clsUserstatustable();
                            clsUserstatustable.clsResultat = new clsResultat();
                            clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                            clsUserstatustable.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsUserstatustableReponse.Add(clsUserstatustable);
                        }
                    }
                    else
                    {
                        clsUserstatustable clsUserstatustable = new clsUserstatustable();
                        clsUserstatustable.clsResultat = new clsResultat();
                        clsUserstatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                        clsUserstatustable.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsUserstatustableReponse.Add(clsUserstatustable);
                    }
                }
            }
            catch (SqlException exp)
            {
                clsUserstatustable clsUserstatustable = new clsUserstatustable();
                clsUserstatustable.clsResultat = new clsResultat();
                clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsUserstatustable.clsResultat.SL_MESSAGE = exp.Message;
                clsUserstatustableReponse.Add(clsUserstatustable);
            }
            catch (Exception ex)
            {
                clsUserstatustable clsUserstatustable = new clsUserstatustable();
                clsUserstatustable.clsResultat = new clsResultat();
                clsUserstatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsUserstatustable.clsResultat.SL_MESSAGE = ex.Message;
                clsUserstatustableReponse.Add(clsUserstatustable);
            }
            finally
            {
                // The transaction is closed here, whether the loop finished or an exception was
                // caught, before the collected list is returned.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return clsUserstatustableReponse;
        }
    }
}
