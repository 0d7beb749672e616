/*
 * Exposes three service operations of the partial service class: a combo listing of compare rows,
 * a batched write of customer review images, and a listing of customer review images. Each one
 * reads OE_D and OE_X from the application settings into the shared clsDonnee and switches the
 * current thread to fr-FR. Each then checks every input item before touching the database, opens
 * one transaction on clsDonnee, calls a WSBLL object per item, and ends the transaction in
 * finally. Outcomes come back as DTOs whose clsResultat carries a code, a TRUE/FALSE string and a
 * message, so validation and caught database errors reach the caller as data.
 */
using System;
using System.Collections.Generic;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSTOOLS;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Configuration;
using clsObjetRetour = GarbeRix.BOJ.clsObjetRetour;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsResultat = GarbeRix.DTO.Common.clsResultat;
using clsComparetable = GarbeRix.DTO.clsComparetable;
using clsCustomerreviewimagetable = GarbeRix.DTO.clsCustomerreviewimagetable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region Comparetable
        /// <summary>
        /// Runs one combo load per input item inside a single transaction and flattens every
        /// returned row into one list. An item with no rows contributes one GNE0280 entry, so the
        /// list length is the sum of row counts plus one per empty item. Example: two items
        /// returning 3 and 0 rows give 4 entries, the last one being "No items found !!!".
        /// </summary>
        public List<clsComparetable> pvgListeCompareCombo(List<clsObjetEnvoiListe> Objets)
        {
            var OR = new clsObjetRetour();
            var OE = new clsObjetEnvoi();
            // Both settings go into clsDonnee below; the clsObjetEnvoi objects created per item
            // later get neither, so clsDonnee, which is passed to every business-layer call, is
            // what carries them.
            OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OE.OE_D;
            clsDonnee.vogUtilisateur = OE.OE_X;

            List<clsComparetable> lstResultats = new List<clsComparetable>();

            // Sets the culture for the rest of this thread's work, so ToString on numeric or date
            // columns formats French-style, for example 1.5 becomes "1,5". It is not restored
            // before returning.
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Validates the whole batch before any database call. The first item lacking
            // clsObjetEnvoi or TYPEOPERATION ends the call with a one-entry GNE0001 list, and no
            // transaction is started. An empty Objets skips this loop and the main loop and yields
            // an empty list.
            foreach (clsObjetEnvoiListe old in Objets)
            {
                if (old.clsObjetEnvoi == null)
                {
                    clsComparetable oRes = new clsComparetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstResultats.Add(oRes);
                    return lstResultats;
                }
                if (string.IsNullOrEmpty(old.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsComparetable oRes = new clsComparetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstResultats.Add(oRes);
                    return lstResultats;
                }
            }

            try
            {
                // Every item below shares this one transaction on clsDonnee, and the finally block
                // ends it on success and on caught exceptions alike.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe oListe in Objets)
                {
                    // A fresh send object per item carries only that item's OE_PARAM; the
                    // TYPEOPERATION checked above is not passed on.
                    OE = new clsObjetEnvoi();
                    var oBLL = new clsComparetableWSBLL();
                    OE.OE_PARAM = oListe.OE_PARAM;
                    // OR is reused across items, so after the loop its OR_BOOLEEN reflects only
                    // the last SetValue, which is what the finally block reads.
                    OR.SetValue(true, oBLL.pvgChargerDansDataSetPourCombo(clsDonnee, OE), "Operation successfully completed !!!");
                    if (OR.OR_BOOLEEN)
                    {
                        // Only the first table of the DataSet is read; any further tables are
                        // ignored.
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsComparetable oRes = new clsComparetable();
                                oRes.clsResultat = new clsResultat();
                                // ToString turns a DBNull column into an empty string, so missing
                                // values reach the caller as "" rather than null.
                                oRes.CompareID = row["CompareID"].ToString();
                                oRes.Compare_UserID = row["Compare_UserID"].ToString();
                                oRes.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                oRes.clsResultat.SL_RESULTAT = "TRUE";
                                oRes.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lstResultats.Add(oRes);
                            }
                        }
                        else
                        {
                            clsComparetable oRes = new clsComparetable();
                            oRes.clsResultat = new clsResultat();
                            oRes.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            oRes.clsResultat.SL_RESULTAT = "FALSE";
                            oRes.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstResultats.Add(oRes);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN is reported with the same GNE0280 code and message as
                        // an empty table.
                        clsComparetable oRes = new clsComparetable();
                        oRes.clsResultat = new clsResultat();
                        oRes.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        oRes.clsResultat.SL_RESULTAT = "FALSE";
                        oRes.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstResultats.Add(oRes);
                    }
                }

            }
            catch (SqlException sqle)
            {
                // The error entry is appended after any rows already collected and has no
                // SL_CODEMESSAGE; items after the failing one are not processed.
                clsComparetable oRes = new clsComparetable();
                oRes.clsResultat = new clsResultat();
                oRes.clsResultat.SL_RESULTAT = "FALSE";
                oRes.clsResultat.SL_MESSAGE = sqle.Message;
                lstResultats.Add(oRes);
            }
            catch (Exception ex)
            {
                clsComparetable oRes = new clsComparetable();
                oRes.clsResultat = new clsResultat();
                oRes.clsResultat.SL_RESULTAT = "FALSE";
                oRes.clsResultat.SL_MESSAGE = ex.Message;
                lstResultats.Add(oRes);
            }
            finally
            {
                // The flag is the negation of OR_BOOLEEN as OR stands after the last SetValue, or
                // as it was constructed if no SetValue ran.
                clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }
            return lstResultats;
        }
        #endregion
        #region CustomerReviewImage
        /// <summary>
        /// Applies a batch of customer review image changes in one transaction and reports a single
        /// outcome: the last entry added. TYPEOPERATION decides the required fields: "0" needs
        /// CustomerReviewID, ImagePath and StatusID; "1" needs those plus CustomerReviewImageID;
        /// "2" needs only CustomerReviewImageID; any other non-empty value needs nothing more.
        /// </summary>
        public clsCustomerreviewimagetable pvgMajCustomerReviewImage(List<clsCustomerreviewimagetable> Objets)
        {
            var OR = new clsObjetRetour();
            var OE = new clsObjetEnvoi();
            OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OE.OE_D;
            clsDonnee.vogUtilisateur = OE.OE_X;

            List<clsCustomerreviewimagetable> lstResultats = new List<clsCustomerreviewimagetable>();

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Checks every item before any write and stops at the first failure with the matching
            // GNE0001 message. The list is still empty at this point, so lstResultats[0] is that
            // error. Example: TYPEOPERATION "2" with CustomerReviewImageID "15" and all other
            // fields empty passes, while "1" with the same data fails on CustomerReviewID.
            foreach (clsCustomerreviewimagetable oCustomerreviewimagetable in Objets)
            {
                if (oCustomerreviewimagetable.clsObjetEnvoi == null)
                {
                    clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstResultats.Add(oRes);
                    return lstResultats[0];
                }
                if (string.IsNullOrEmpty(oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstResultats.Add(oRes);
                    return lstResultats[0];
                }
                // The field checks run in this order, so an item missing several fields reports
                // only the first: CustomerReviewImageID, then CustomerReviewID, then ImagePath,
                // then StatusID.
                if (string.IsNullOrEmpty(oCustomerreviewimagetable.CustomerReviewImageID) && (oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION == "1" || oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! CustomerReviewImageID";
                    lstResultats.Add(oRes);
                    return lstResultats[0];
                }
                if (string.IsNullOrEmpty(oCustomerreviewimagetable.CustomerReviewID) && (oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION == "0" || oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! CustomerReviewID";
                    lstResultats.Add(oRes);
                    return lstResultats[0];
                }
                if (string.IsNullOrEmpty(oCustomerreviewimagetable.ImagePath) && (oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION == "0" || oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! ImagePath";
                    lstResultats.Add(oRes);
                    return lstResultats[0];
                }
                if (string.IsNullOrEmpty(oCustomerreviewimagetable.StatusID) && (oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION == "0" || oCustomerreviewimagetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    lstResultats.Add(oRes);
                    return lstResultats[0];
                }
            }

            // Stays false unless the loop finishes without an exception, so the finally block can
            // tell an interrupted run from a complete one even when OR_BOOLEEN still holds true
            // from an earlier item.
            bool vlbTermine = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsCustomerreviewimagetable oListe in Objets)
                {
                    OE = new clsObjetEnvoi();
                    var oBLL = new clsCustomerreviewimagetableWSBLL();
                    // The DTO is copied field by field into the BOJ type the business layer takes,
                    // with TYPEOPERATION lifted from the nested clsObjetEnvoi. The OE passed
                    // alongside is a fresh object with no OE_PARAM set.
                    var oCustomerreviewimagetableBOJ = new GarbeRix.BOJ.clsCustomerreviewimagetable();
                    oCustomerreviewimagetableBOJ.CustomerReviewImageID = oListe.CustomerReviewImageID;
                    oCustomerreviewimagetableBOJ.CustomerReviewID = oListe.CustomerReviewID;
                    oCustomerreviewimagetableBOJ.ImagePath = oListe.ImagePath;
                    oCustomerreviewimagetableBOJ.StatusID = oListe.StatusID;
                    oCustomerreviewimagetableBOJ.TYPEOPERATION = oListe.clsObjetEnvoi.TYPEOPERATION;
                    // OR is shared across items, so its OR_BOOLEEN after the loop comes from the
                    // last pvgMiseajour result recorded here.
                    OR.SetValue(true, oBLL.pvgMiseajour(clsDonnee, oCustomerreviewimagetableBOJ, OE), "Operation successfully completed !!!");
                    // An item whose OR_BOOLEEN comes back false adds no entry, so the returned
                    // result then comes from an earlier item or from the default success built at
                    // the end.
                    if (OR.OR_BOOLEEN)
                    {
                        clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                        oRes.clsResultat = new clsResultat();
                        oRes.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        oRes.clsResultat.SL_RESULTAT = "TRUE";
                        oRes.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        lstResultats.Add(oRes);
                    }
                }
                vlbTermine = true;
            }
            catch (SqlException sqle)
            {
                // Added after any success entries, so it becomes the last entry and is the result
                // the method returns.
                clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                oRes.clsResultat = new clsResultat();
                oRes.clsResultat.SL_RESULTAT = "FALSE";
                oRes.clsResultat.SL_MESSAGE = sqle.Message;
                lstResultats.Add(oRes);
            }
            catch (Exception ex)
            {
                clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                oRes.clsResultat = new clsResultat();
                oRes.clsResultat.SL_RESULTAT = "FALSE";
                oRes.clsResultat.SL_MESSAGE = ex.Message;
                lstResultats.Add(oRes);
            }
            finally
            {
                // Passes true if the last SetValue left OR_BOOLEEN false or if an exception cut
                // the loop short. Through vlbTermine, a failure on a later item counts even when
                // earlier items succeeded.
                clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN || !vlbTermine);
            }
            // Returns the last entry. With an empty Objets nothing was added, so a success result
            // is built here. Example: three items that all succeed give three SUCCESS entries, and
            // the third is returned.
            return lstResultats.Count > 0 ? lstResultats[lstResultats.Count - 1] : new clsCustomerreviewimagetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        /// <summary>
        /// Loads customer review images for each input item's OE_PARAM inside one transaction and
        /// flattens all rows into one list. Validation, per-item handling and error handling match
        /// the compare combo listing, but this path calls pvgChargerDansDataSet and maps four
        /// columns.
        /// </summary>
        public List<clsCustomerreviewimagetable> pvgListeCustomerReviewImage(List<clsObjetEnvoiListe> Objets)
        {
            var OR = new clsObjetRetour();
            var OE = new clsObjetEnvoi();
            OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OE.OE_D;
            clsDonnee.vogUtilisateur = OE.OE_X;

            List<clsCustomerreviewimagetable> lstResultats = new List<clsCustomerreviewimagetable>();

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // One invalid item returns a single GNE0001 entry before any transaction starts; an
            // empty Objets returns an empty list.
            foreach (clsObjetEnvoiListe old in Objets)
            {
                if (old.clsObjetEnvoi == null)
                {
                    clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstResultats.Add(oRes);
                    return lstResultats;
                }
                if (string.IsNullOrEmpty(old.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                    oRes.clsResultat = new clsResultat();
                    oRes.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    oRes.clsResultat.SL_RESULTAT = "FALSE";
                    oRes.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstResultats.Add(oRes);
                    return lstResultats;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe oListe in Objets)
                {
                    OE = new clsObjetEnvoi();
                    var oBLL = new clsCustomerreviewimagetableWSBLL();
                    OE.OE_PARAM = oListe.OE_PARAM;
                    // The DataSet returned for this item's OE_PARAM is stored in the shared OR;
                    // the finally block reads the OR_BOOLEEN left by the last call.
                    OR.SetValue(true, oBLL.pvgChargerDansDataSet(clsDonnee, OE), "Operation successfully completed !!!");
                    if (OR.OR_BOOLEEN)
                    {
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                                oRes.clsResultat = new clsResultat();
                                // Column names must match the result set exactly, or the DataRow
                                // indexer throws ArgumentException, which the general catch turns
                                // into a FALSE entry after the rows already added.
                                oRes.CustomerReviewImageID = row["CustomerReviewImageID"].ToString();
                                oRes.CustomerReviewID = row["CustomerReviewID"].ToString();
                                oRes.ImagePath = row["ImagePath"].ToString();
                                oRes.StatusID = row["StatusID"].ToString();
                                oRes.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                oRes.clsResultat.SL_RESULTAT = "TRUE";
                                oRes.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lstResultats.Add(oRes);
                            }
                        }
                        else
                        {
                            clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                            oRes.clsResultat = new clsResultat();
                            oRes.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            oRes.clsResultat.SL_RESULTAT = "FALSE";
                            oRes.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstResultats.Add(oRes);
                        }
                    }
                    else
                    {
                        // Same GNE0280 entry as an empty table, so the code alone does not
                        // separate a false OR_BOOLEEN from no rows.
                        clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                        oRes.clsResultat = new clsResultat();
                        oRes.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        oRes.clsResultat.SL_RESULTAT = "FALSE";
                        oRes.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstResultats.Add(oRes);
                    }
                }

            }
            catch (SqlException sqle)
            {
                // Carries the SQL error text but no SL_CODEMESSAGE; rows collected before the
                // failure stay in the returned list.
                clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                oRes.clsResultat = new clsResultat();
                oRes.clsResultat.SL_RESULTAT = "FALSE";
                oRes.clsResultat.SL_MESSAGE = sqle.Message;
                lstResultats.Add(oRes);
            }
            catch (Exception ex)
            {
                clsCustomerreviewimagetable oRes = new clsCustomerreviewimagetable();
                oRes.clsResultat = new clsResultat();
                oRes.clsResultat.SL_RESULTAT = "FALSE";
                oRes.clsResultat.SL_MESSAGE = ex.Message;
                lstResultats.Add(oRes);
            }
            finally
            {
                // Negates OR_BOOLEEN from the last SetValue; unlike the update method, this path
                // has no separate completion flag.
                clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }
            return lstResultats;
        }
        #endregion
    }
}
