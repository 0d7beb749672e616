/*
 * Turns a list of request items into one flat list of main category entries, each carrying its own
 * result status. Both operations first copy two app settings into the shared clsDonnee object and
 * switch the thread culture to fr-FR. They then check every item before touching data, and return
 * a single error entry for the first item that fails. Valid requests run inside one transaction on
 * clsDonnee: each item's OE_PARAM goes to a clsMaincategorytableWSBLL load, and the rows of the
 * first table become entries, or one "no items" entry is added when that table is empty. An
 * exception ends the call with the entries gathered so far plus one error entry, and a finally
 * block ends the transaction with a flag taken from clsObjetRetour.OR_BOOLEEN.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Configuration;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.BOJ;
using System.Threading;
using System.Globalization;
using WEB.WSTOOLS.clsDate;
using clsMaincategorytable = GarbeRix.DTO.clsMaincategorytable;
namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        //Main category list
        public List<clsMaincategorytable> pvgListeMainCategory(List<clsObjetEnvoiListe> Objets)
        {
            // Builds the full list: each loaded row becomes one entry with ID, title, creator,
            // creation date and time, and status. Every entry, success or error, carries its own
            // clsResultat, so callers must check each entry rather than one return code.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // clsDonnee is not a local, so each call overwrites these values for any other
            // operation that uses the same object; they are set before the transaction starts.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsMaincategorytable> clsMaincategorytableList = new List<clsMaincategorytable>();
            // The thread culture is not restored afterwards, so it stays fr-FR for later work on
            // this thread.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            // A separate first pass checks all items before any data work, so one bad item
            // anywhere yields no data at all. Only the first failure is reported: items [ok, null,
            // empty TYPEOPERATION] give one GNE0001 entry naming clsObjetEnvoi. These returns come
            // before the try, so no transaction is started or ended.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                    clsMaincategorytable.clsResultat = new clsResultat();
                    clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                    clsMaincategorytable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsMaincategorytableList.Add(clsMaincategorytable);
                    return clsMaincategorytableList;
                }
                // TYPEOPERATION is required here, but the loading loop below reads only OE_PARAM.
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                    clsMaincategorytable.clsResultat = new clsResultat();
                    clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                    clsMaincategorytable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsMaincategorytableList.Add(clsMaincategorytable);
                    return clsMaincategorytableList;
                }
            }

            try
            {
                // One transaction covers the loads for all items.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    // A fresh request object per item keeps parameters from carrying over between
                    // items; OE_D and OE_X reach the data layer through clsDonnee, not through
                    // this object.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsMaincategorytableWSBLL clsMaincategorytableWSBLL = new clsMaincategorytableWSBLL();
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // SetValue receives true and the loaded DataSet; both the OR_BOOLEEN check
                    // below and the flag passed in finally read this state.
                    clsObjetRetour.SetValue(true, clsMaincategorytableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Entries from all items go into one list. Example: two items whose loads
                        // return 3 rows and 0 rows give 4 entries, three SUCCESS rows followed by
                        // one GNE0280 entry.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow DtRow in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                                clsMaincategorytable.clsResultat = new clsResultat();
                                // A DBNull column becomes an empty string through ToString, so
                                // missing values reach callers as empty strings, not nulls.
                                clsMaincategorytable.Main_CategoryID = DtRow["Main_CategoryID"].ToString();
                                clsMaincategorytable.Main_CategoryTitle = DtRow["Main_CategoryTitle"].ToString();
                                clsMaincategorytable.CreatedBy_UserID = DtRow["CreatedBy_UserID"].ToString();
                                // The column is turned into text under the fr-FR culture set
                                // above, and pvgFormaterDate then reformats that text.
                                clsMaincategorytable.CreatedDate = ClasseDate.pvgFormaterDate(DtRow["CreatedDate"].ToString());
                                clsMaincategorytable.CreatedTime = DtRow["CreatedTime"].ToString();
                                clsMaincategorytable.StatusID = DtRow["StatusID"].ToString();

                                clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsMaincategorytable.clsResultat.SL_RESULTAT = "TRUE";
                                clsMaincategorytable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsMaincategorytableList.Add(clsMaincategorytable);
                            }
                        }
                        else
                        {
                            // An empty table still adds exactly one entry, so a valid item never
                            // contributes nothing.
                            clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                            clsMaincategorytable.clsResultat = new clsResultat();
                            clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                            clsMaincategorytable.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsMaincategorytableList.Add(clsMaincategorytable);
                        }
                    }
                    else
                    {
                        clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                        clsMaincategorytable.clsResultat = new clsResultat();
                        clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                        clsMaincategorytable.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsMaincategorytableList.Add(clsMaincategorytable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // Entries already added for earlier items stay in the list, so the caller sees
                // partial results followed by this FALSE entry, which has no SL_CODEMESSAGE.
                clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                clsMaincategorytable.clsResultat = new clsResultat();
                clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                clsMaincategorytable.clsResultat.SL_MESSAGE = e.Message;
                clsMaincategorytableList.Add(clsMaincategorytable);
                return clsMaincategorytableList;
            }
            catch (Exception e)
            {
                // Any other exception is reported the same way as a SQL error.
                clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                clsMaincategorytable.clsResultat = new clsResultat();
                clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                clsMaincategorytable.clsResultat.SL_MESSAGE = e.Message;
                clsMaincategorytableList.Add(clsMaincategorytable);
                return clsMaincategorytableList;
            }
            finally
            {
                // Runs whether the loop finishes or a catch returns. The argument is the negation
                // of the last recorded OR_BOOLEEN, so after a successful load of the final item
                // the data layer receives false.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            // With an empty Objets list both loops do nothing, and an empty list comes back after
            // the transaction is started and ended.
            return clsMaincategorytableList;
        }

        //Main category combo list
        public List<clsMaincategorytable> pvgListeMainCategoryCombo(List<clsObjetEnvoiListe> Objets)
        {
            // Same flow as pvgListeMainCategory, but it loads through
            // pvgChargerDansDataSetPourCombo and assigns only the ID and title of each entry.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsMaincategorytable> clsMaincategorytableList = new List<clsMaincategorytable>();
            // Same thread-wide fr-FR switch as the full list, still in effect after the call
            // returns.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            // Same check as the full list: the first failing item returns a single GNE0001 entry
            // before any transaction begins.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                    clsMaincategorytable.clsResultat = new clsResultat();
                    clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                    clsMaincategorytable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsMaincategorytableList.Add(clsMaincategorytable);
                    return clsMaincategorytableList;
                }
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                    clsMaincategorytable.clsResultat = new clsResultat();
                    clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                    clsMaincategorytable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsMaincategorytableList.Add(clsMaincategorytable);
                    return clsMaincategorytableList;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    // Only OE_PARAM is forwarded to the combo load.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsMaincategorytableWSBLL clsMaincategorytableWSBLL = new clsMaincategorytableWSBLL();
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    clsObjetRetour.SetValue(true, clsMaincategorytableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // One entry per row across all items, or one GNE0280 entry for an item
                        // whose first table has no rows.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow DtRow in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                                clsMaincategorytable.clsResultat = new clsResultat();
                                // Only these two columns are read, so the combo table needs just
                                // Main_CategoryID and Main_CategoryTitle.
                                clsMaincategorytable.Main_CategoryID = DtRow["Main_CategoryID"].ToString();
                                clsMaincategorytable.Main_CategoryTitle = DtRow["Main_CategoryTitle"].ToString();

                                clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsMaincategorytable.clsResultat.SL_RESULTAT = "TRUE";
                                clsMaincategorytable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsMaincategorytableList.Add(clsMaincategorytable);
                            }
                        }
                        else
                        {
                            clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                            clsMaincategorytable.clsResultat = new clsResultat();
                            clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                            clsMaincategorytable.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsMaincategorytableList.Add(clsMaincategorytable);
                        }
                    }
                    else
                    {
                        clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                        clsMaincategorytable.clsResultat = new clsResultat();
                        clsMaincategorytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                        clsMaincategorytable.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsMaincategorytableList.Add(clsMaincategorytable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // Same behaviour as the full list's SQL handler: partial results plus one error
                // entry.
                clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                clsMaincategorytable.clsResultat = new clsResultat();
                clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                clsMaincategorytable.clsResultat.SL_MESSAGE = e.Message;
                clsMaincategorytableList.Add(clsMaincategorytable);
                return clsMaincategorytableList;
            }
            catch (Exception e)
            {
                clsMaincategorytable clsMaincategorytable = new clsMaincategorytable();
                clsMaincategorytable.clsResultat = new clsResultat();
                clsMaincategorytable.clsResultat.SL_RESULTAT = "FALSE";
                clsMaincategorytable.clsResultat.SL_MESSAGE = e.Message;
                clsMaincategorytableList.Add(clsMaincategorytable);
                return clsMaincategorytableList;
            }
            finally
            {
                // Ends the transaction with the same negated OR_BOOLEEN flag as the full list.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            // After a normal loop the list holds row entries and any GNE0280 entries in item
            // order.
            return clsMaincategorytableList;
        }
    }
}
