/*
 * Exposes tag listing and category maintenance operations of the service. Each method reads two
 * app settings into the shared clsDonnee member, switches the current thread to the fr-FR culture
 * and validates every input item before any data access. It then opens one transaction with
 * clsDonnee.pvgDemarrerTransaction and processes the items in order, each through a new WSBLL
 * object. Results become DTO responses whose clsResultat carries a code, a "TRUE" or "FALSE"
 * string and a message, and once the transaction has started, pvgTerminerTransaction runs in
 * finally with a flag derived from the last clsObjetRetour state.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Web;
using System.Configuration;
using GarbeRix.DTO;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsCategoryTable = GarbeRix.DTO.clsCategoryTable;
using clsTagtable = GarbeRix.DTO.clsTagtable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Returns one clsTagtable per data row loaded for each input item, so the list mixes the
        /// rows of all items in input order, with at most one "No items found" entry per item whose
        /// load gave nothing.
        /// </summary>
        public List<clsTagtable> pvgListeTag(List<clsObjetEnvoiListe> Objets)// charger dans dataSet
        {
            clsObjetRetour vlpObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlpObjetEnvoi = new clsObjetEnvoi();
            // OE_D and OE_X are read from the application settings on every call; these values are
            // only copied into clsDonnee, not sent to the BLL call.
            vlpObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            vlpObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            // clsDonnee is a member of the service instance rather than a local, so these
            // assignments and the transaction started below act on state shared with the other
            // methods of this partial class.
            clsDonnee.vogCleCryptage = vlpObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlpObjetEnvoi.OE_X;
            List<clsTagtable> allResponses = new List<clsTagtable>();
            // The culture stays set on the thread after the method returns, so later formatting
            // and parsing on this thread also use fr-FR rules.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            // Every item is checked before the transaction opens, so a bad item anywhere in the
            // list stops the whole call and no item is processed. A null list throws here, outside
            // the try.
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var response = new clsTagtable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    allResponses.Add(response);
                    // This return happens before pvgDemarrerTransaction, so pvgTerminerTransaction
                    // is not called on validation failures. The list holds only this one error
                    // entry.
                    return allResponses;
                }
                // TYPEOPERATION must be present, but the tag listing does not otherwise read it.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var response = new clsTagtable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    allResponses.Add(response);
                    return allResponses;
                }
            }
            try
            {
                // One transaction covers all items; an empty input list still opens and then ends
                // it, returning an empty list.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    // A fresh clsObjetEnvoi per item carries only that item's OE_PARAM, so
                    // parameters from one item do not leak into the next.
                    vlpObjetEnvoi = new clsObjetEnvoi();
                    clsTagtableWSBLL clpWS = new clsTagtableWSBLL();
                    vlpObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // The loaded DataSet and the outcome flag are stored in the single
                    // vlpObjetRetour, which is reused across items, so its state after the loop
                    // reflects only the last item.
                    vlpObjetRetour.SetValue(true, clpWS.pvgChargerDansDataSet(clsDonnee, vlpObjetEnvoi), "Operation successfully completed !!!");
                    if (vlpObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the DataSet is read; any further tables are
                        // ignored.
                        if (vlpObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow rowMarque in vlpObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var response = new clsTagtable();
                                response.clsResultat = new clsResultat();
                                // The row indexer throws if the result lacks a TagID or TagTitle
                                // column, and that exception is reported by the generic catch
                                // below.
                                response.TagID = rowMarque["TagID"].ToString();
                                response.TagTitle = rowMarque["TagTitle"].ToString();
                                response.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                response.clsResultat.SL_RESULTAT = "TRUE";
                                response.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                allResponses.Add(response);
                            }
                        }
                        else
                        {
                            // An empty first table yields exactly one GNE0280 entry for this item,
                            // and the loop moves on to the next item.
                            var response = new clsTagtable();
                            response.clsResultat = new clsResultat();
                            response.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            response.clsResultat.SL_RESULTAT = "FALSE";
                            response.clsResultat.SL_MESSAGE = "No items found !!!";
                            allResponses.Add(response);
                        }
                    }
                    else
                    {
                        var response = new clsTagtable();
                        response.clsResultat = new clsResultat();
                        response.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        response.clsResultat.SL_RESULTAT = "FALSE";
                        response.clsResultat.SL_MESSAGE = "No items found !!!";
                        allResponses.Add(response);
                    }
                }
            }
            catch (SqlException ex)
            {
                // An exception ends the loop, so responses already collected for earlier items are
                // returned together with this entry, which carries no SL_CODEMESSAGE.
                var response = new clsTagtable();
                response.clsResultat = new clsResultat();
                response.clsResultat.SL_RESULTAT = "FALSE";
                response.clsResultat.SL_MESSAGE = ex.Message;
                allResponses.Add(response);
            }
            catch (Exception ex)
            {
                var response = new clsTagtable();
                response.clsResultat = new clsResultat();
                response.clsResultat.SL_RESULTAT = "FALSE";
                response.clsResultat.SL_MESSAGE = ex.Message;
                allResponses.Add(response);
            }
            finally
            {
                // The flag is the negation of OR_BOOLEEN as last set; the catch blocks do not
                // change it, so an exception after a successful load passes the same flag as a
                // normal finish.
                clsDonnee.pvgTerminerTransaction(!(vlpObjetRetour.OR_BOOLEEN));
            }
            return allResponses;
        }
        //===========================================================================
        public List<clsTagtable> pvgListeTagCombo(List<clsObjetEnvoiListe> Objets)// charger dans dataSet
        {
            clsObjetRetour vlpObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlpObjetEnvoi = new clsObjetEnvoi();
            vlpObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            vlpObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlpObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlpObjetEnvoi.OE_X;
            List<clsTagtable> allResponses = new List<clsTagtable>();
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var response = new clsTagtable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    allResponses.Add(response);
                    return allResponses;
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var response = new clsTagtable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    allResponses.Add(response);
                    return allResponses;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    vlpObjetEnvoi = new clsObjetEnvoi();
                    clsTagtableWSBLL clpWS = new clsTagtableWSBLL();
                    vlpObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // The combo load is expected to return the same TagID and TagTitle columns
                    // that are read below.
                    vlpObjetRetour.SetValue(true, clpWS.pvgChargerDansDataSetPourCombo(clsDonnee, vlpObjetEnvoi), "Operation successfully completed !!!");
                    if (vlpObjetRetour.OR_BOOLEEN)
                    {
                        if (vlpObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow rowMarque in vlpObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var response = new clsTagtable();
                                response.clsResultat = new clsResultat();
                                response.TagID = rowMarque["TagID"].ToString();
                                response.TagTitle = rowMarque["TagTitle"].ToString();
                                response.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                response.clsResultat.SL_RESULTAT = "TRUE";
                                response.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                allResponses.Add(response);
                            }
                        }
                        else
                        {
                            var response = new clsTagtable();
                            response.clsResultat = new clsResultat();
                            response.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            response.clsResultat.SL_RESULTAT = "FALSE";
                            response.clsResultat.SL_MESSAGE = "No items found !!!";
                            allResponses.Add(response);
                        }
                    }
                    else
                    {
                        var response = new clsTagtable();
                        response.clsResultat = new clsResultat();
                        response.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        response.clsResultat.SL_RESULTAT = "FALSE";
                        response.clsResultat.SL_MESSAGE = "No items found !!!";
                        allResponses.Add(response);
                    }
                }
            }
            catch (SqlException ex)
            {
                var response = new clsTagtable();
                response.clsResultat = new clsResultat();
                response.clsResultat.SL_RESULTAT = "FALSE";
                response.clsResultat.SL_MESSAGE = ex.Message;
                allResponses.Add(response);
            }
            catch (Exception ex)
            {
                var response = new clsTagtable();
                response.clsResultat = new clsResultat();
                response.clsResultat.SL_RESULTAT = "FALSE";
                response.clsResultat.SL_MESSAGE = ex.Message;
                allResponses.Add(response);
            }
            finally
            {
                // Same flag rule as in pvgListeTag: only the last OR_BOOLEEN value decides what is
                // passed.
                clsDonnee.pvgTerminerTransaction(!(vlpObjetRetour.OR_BOOLEEN));
            }
            return allResponses;
        }
        //===========================================================================
        public clsCategoryTable pvgMajCategory(List<clsCategoryTable> Objets)
        {
            clsObjetRetour vlpObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlpObjetEnvoi = new clsObjetEnvoi();
            vlpObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            vlpObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlpObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlpObjetEnvoi.OE_X;
            List<clsCategoryTable> allResponses = new List<clsCategoryTable>();
            // Set only by the catch blocks so that a failure is reflected in the flag passed to
            // pvgTerminerTransaction even when OR_BOOLEEN was last true.
            bool vlpEchec = false;
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var response = new clsCategoryTable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    allResponses.Add(response);
                    // allResponses is empty before this Add, so index 0 is the error just built;
                    // each check below follows the same pattern.
                    return allResponses[0];
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var response = new clsCategoryTable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    allResponses.Add(response);
                    return allResponses[0];
                }
                // Cat_CategoryID is required only when TYPEOPERATION is "1" or "2"; for example,
                // TYPEOPERATION "0" with no ID passes this check.
                if (string.IsNullOrEmpty(item.Cat_CategoryID) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var response = new clsCategoryTable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! Cat_CategoryID";
                    allResponses.Add(response);
                    return allResponses[0];
                }
                // Title, creator, created date and status are required only for TYPEOPERATION "0"
                // or "1", so an item with TYPEOPERATION "2" needs only Cat_CategoryID. Any other
                // TYPEOPERATION value passes with just clsObjetEnvoi and TYPEOPERATION present.
                if (string.IsNullOrEmpty(item.Cat_CategoryTitle) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var response = new clsCategoryTable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! Cat_CategoryTitle";
                    allResponses.Add(response);
                    return allResponses[0];
                }
                if (string.IsNullOrEmpty(item.CreatedBy_UserID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var response = new clsCategoryTable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID";
                    allResponses.Add(response);
                    return allResponses[0];
                }
                if (string.IsNullOrEmpty(item.Cat_CreatedDate) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var response = new clsCategoryTable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! Cat_CreatedDate";
                    allResponses.Add(response);
                    return allResponses[0];
                }
                if (string.IsNullOrEmpty(item.StatusID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var response = new clsCategoryTable();
                    response.clsResultat = new clsResultat();
                    response.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    response.clsResultat.SL_RESULTAT = "FALSE";
                    response.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    allResponses.Add(response);
                    return allResponses[0];
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    vlpObjetEnvoi = new clsObjetEnvoi();
                    clsCategoryTableWSBLL clpWS = new clsCategoryTableWSBLL();
                    // The DTO item is copied field by field into the BOJ type that pvgMiseajour
                    // takes, and TYPEOPERATION is moved onto it so the BLL can tell which
                    // operation to run.
                    GarbeRix.BOJ.clsCategoryTable categoryTable = new GarbeRix.BOJ.clsCategoryTable();
                    categoryTable.Cat_CategoryID = item.Cat_CategoryID;
                    categoryTable.Cat_CategoryNumber = item.Cat_CategoryNumber;
                    categoryTable.Cat_CategoryTitle = item.Cat_CategoryTitle;
                    categoryTable.CreatedBy_UserID = item.CreatedBy_UserID;
                    // DateTime.Parse uses the fr-FR culture set above, so day-first numeric dates
                    // are expected. An unparsable value throws FormatException, which the generic
                    // catch reports. An empty value leaves the field at whatever the BOJ object
                    // starts with.
                    if (!string.IsNullOrEmpty(item.Cat_CreatedDate)) categoryTable.Cat_CreatedDate = DateTime.Parse(item.Cat_CreatedDate);
                    categoryTable.StatusID = item.StatusID;
                    categoryTable.Cat_CategoryDescription = item.Cat_CategoryDescription;
                    categoryTable.Cat_CategoryUrlImage = item.Cat_CategoryUrlImage;
                    categoryTable.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;
                    // Each item's outcome overwrites the same vlpObjetRetour, so the flag passed
                    // in finally depends on the last item processed.
                    vlpObjetRetour.SetValue(true, clpWS.pvgMiseajour(clsDonnee, categoryTable, vlpObjetEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, nothing is added for this item, so a batch whose
                    // items all fail this way returns the built success response at the end.
                    if (vlpObjetRetour.OR_BOOLEEN)
                    {
                        var response = new clsCategoryTable();
                        response.clsResultat = new clsResultat();
                        response.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        response.clsResultat.SL_RESULTAT = "TRUE";
                        response.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        allResponses.Add(response);
                    }
                }
            }
            catch (SqlException ex)
            {
                // The error entry has no SL_CODEMESSAGE, and items after the failing one are not
                // processed.
                vlpEchec = true;
                var response = new clsCategoryTable();
                response.clsResultat = new clsResultat();
                response.clsResultat.SL_RESULTAT = "FALSE";
                response.clsResultat.SL_MESSAGE = ex.Message;
                allResponses.Add(response);
            }
            catch (Exception ex)
            {
                vlpEchec = true;
                var response = new clsCategoryTable();
                response.clsResultat = new clsResultat();
                response.clsResultat.SL_RESULTAT = "FALSE";
                response.clsResultat.SL_MESSAGE = ex.Message;
                allResponses.Add(response);
            }
            finally
            {
                // The flag passed is true when the last outcome was false or when any exception
                // was caught.
                clsDonnee.pvgTerminerTransaction(!(vlpObjetRetour.OR_BOOLEEN) || vlpEchec);
            }
            // Only the last entry is returned, so with several items the caller sees only the
            // final result. For example, two successful items give two SUCCESS entries and return
            // the second, while a success followed by an exception returns the FALSE entry.
            return allResponses.Count > 0 ? allResponses[allResponses.Count - 1] : new clsCategoryTable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
    }
}
