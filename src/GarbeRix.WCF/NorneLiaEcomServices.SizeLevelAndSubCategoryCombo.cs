/*
 * Serves three operations: two read operations that turn the first table of a dataset from the
 * business layer into lists of sub-category combo entries or size levels, and one update that
 * hands each size level to the business layer. Each method first copies the OE_D and OE_X app
 * settings into the shared clsDonnee and sets the thread culture to fr-FR. It then checks every
 * input item before any database work and returns a one-entry GNE0001 error result on the first
 * failure. Valid items are processed inside one transaction, opened by
 * clsDonnee.pvgDemarrerTransaction and closed in finally by pvgTerminerTransaction with a flag
 * derived from the outcome. Each result object carries its status strings in a new clsResultat.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using GarbeRix.WCF;
using GarbeRix.WSBLL;
using GarbeRix.DTO;
using System.Threading;
using System.Globalization;
using GarbeRix.BOJ;
using GarbeRix.DTO.Common;
using GarbeRix.WSTOOLS;
using System.Configuration;
using clsSizeleveltable = GarbeRix.DTO.clsSizeleveltable;
using clsSubcategorytable = GarbeRix.DTO.clsSubcategorytable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;


namespace GarbeRix.WCF
{

    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
    

        #region Table SubCategoryComboPourListe:
        /// <summary>
        /// Returns one list built across all input items. Each item's OE_PARAM goes to
        /// pvgChargerDansDataSetPourCombo, and each row of the first table becomes an entry holding
        /// Sub_CategoryID and Sub_CategoryTitle. For example, two items that return 3 rows and 0
        /// rows give 4 entries, the last being a GNE0280 entry. An empty Objets gives an empty
        /// list. A null Objets throws, because the validation loop runs outside the try.
        /// </summary>
        public List<clsSubcategorytable> pvgListeSubCategoryCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour loObjetRetour = new clsObjetRetour();
            clsObjetEnvoi loObjetEnvoi = new clsObjetEnvoi();
            // The settings reach the data layer only through clsDonnee. loObjetEnvoi is replaced
            // for each item later, so this first instance carries nothing further.
            loObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            loObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;
            List<clsSubcategorytable> loSubCategoryComboPourListeListe = new List<clsSubcategorytable>();
            // The culture applies to everything later run on this thread, including the ToString
            // calls on row values, so a decimal 1.5 would come out as "1,5". It is not restored
            // before the method returns.
            CultureInfo myCIintl = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = myCIintl;
            // All items are checked before the transaction starts, so one bad item anywhere in
            // Objets returns a single GNE0001 entry and nothing is read.
            foreach (clsObjetEnvoiListe loObjets in Objets)
            {
                if (loObjets.clsObjetEnvoi == null)
                {
                    clsSubcategorytable loSubCategoryComboPourListe = new clsSubcategorytable();
                    loSubCategoryComboPourListe.clsResultat = new clsResultat();
                    loSubCategoryComboPourListe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loSubCategoryComboPourListe.clsResultat.SL_RESULTAT = "FALSE";
                    loSubCategoryComboPourListe.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    loSubCategoryComboPourListeListe.Add(loSubCategoryComboPourListe);
                    return loSubCategoryComboPourListeListe;
                }
                if (String.IsNullOrEmpty(loObjets.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSubcategorytable loSubCategoryComboPourListe = new clsSubcategorytable();
                    loSubCategoryComboPourListe.clsResultat = new clsResultat();
                    loSubCategoryComboPourListe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loSubCategoryComboPourListe.clsResultat.SL_RESULTAT = "FALSE";
                    loSubCategoryComboPourListe.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    loSubCategoryComboPourListeListe.Add(loSubCategoryComboPourListe);
                    return loSubCategoryComboPourListeListe;
                }
            }
            try
            {
                // Because this call sits inside the try, finally still calls
                // pvgTerminerTransaction even if opening the transaction throws.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe loObjets in Objets)
                {
                    // A fresh clsObjetEnvoi per item keeps one item's OE_PARAM from reaching the
                    // next. Only OE_PARAM is set on it.
                    loObjetEnvoi = new clsObjetEnvoi();
                    clsSubcategorytableWSBLL loSubCategoryComboPourListeWSBLL = new clsSubcategorytableWSBLL();
                    loObjetEnvoi.OE_PARAM = loObjets.OE_PARAM;
                    // loObjetRetour is reused across iterations. Its OR_BOOLEEN and OR_DATASET are
                    // read right after this call, and the OR_BOOLEEN left by the last item reached
                    // decides the flag in finally.
                    loObjetRetour.SetValue(true, loSubCategoryComboPourListeWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, loObjetEnvoi), "Operation successfully completed !!!");
                    if (loObjetRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table is read. A dataset with no tables throws here and
                        // lands in the general catch, which keeps the entries already added for
                        // earlier items.
                        if (loObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            //il faut parcourir le dataset avec un foreach
                            foreach (DataRow loRow in loObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsSubcategorytable loSubCategoryComboPourListe = new clsSubcategorytable();
                                loSubCategoryComboPourListe.clsResultat = new clsResultat();
                                // A NULL column is DBNull, whose ToString gives an empty string,
                                // so a missing ID or title shows up as an empty string instead of
                                // failing.
                                loSubCategoryComboPourListe.Sub_CategoryID = loRow["Sub_CategoryID"].ToString();
                                loSubCategoryComboPourListe.Sub_CategoryTitle = loRow["Sub_CategoryTitle"].ToString();
                                loSubCategoryComboPourListe.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                loSubCategoryComboPourListe.clsResultat.SL_RESULTAT = "TRUE";
                                loSubCategoryComboPourListe.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                loSubCategoryComboPourListeListe.Add(loSubCategoryComboPourListe);
                            }
                        }
                        else
                        {
                            // Zero rows add one GNE0280 entry for this item and the loop
                            // continues, so the list can mix SUCCESS rows and failure entries.
                            // Callers must check each entry.
                            clsSubcategorytable loSubCategoryComboPourListe = new clsSubcategorytable();
                            loSubCategoryComboPourListe.clsResultat = new clsResultat();
                            loSubCategoryComboPourListe.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            loSubCategoryComboPourListe.clsResultat.SL_RESULTAT = "FALSE";
                            loSubCategoryComboPourListe.clsResultat.SL_MESSAGE = "No items found !!!";
                            loSubCategoryComboPourListeListe.Add(loSubCategoryComboPourListe);
                        }
                    }
                    else
                    {
                        // This branch runs when OR_BOOLEEN is not true after SetValue. It produces
                        // the same GNE0280 entry as an empty table, so callers cannot tell the two
                        // cases apart.
                        clsSubcategorytable loSubCategoryComboPourListe = new clsSubcategorytable();
                        loSubCategoryComboPourListe.clsResultat = new clsResultat();
                        loSubCategoryComboPourListe.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        loSubCategoryComboPourListe.clsResultat.SL_RESULTAT = "FALSE";
                        loSubCategoryComboPourListe.clsResultat.SL_MESSAGE = "No items found !!!";
                        loSubCategoryComboPourListeListe.Add(loSubCategoryComboPourListe);
                    }
                }
            }
            catch (SqlException loErreur)
            {
                // The error entry is appended after any rows already added for earlier items, and
                // processing stops at the failing item. SL_CODEMESSAGE is left unset, and the SQL
                // error text goes into SL_MESSAGE as is.
                clsSubcategorytable loSubCategoryComboPourListe = new clsSubcategorytable();
                loSubCategoryComboPourListe.clsResultat = new clsResultat();
                loSubCategoryComboPourListe.clsResultat.SL_RESULTAT = "FALSE";
                loSubCategoryComboPourListe.clsResultat.SL_MESSAGE = loErreur.Message;
                loSubCategoryComboPourListeListe.Add(loSubCategoryComboPourListe);
            }
            catch (Exception loErreur)
            {
                // Any other exception is reported the same way, such as a column name missing from
                // loRow, which throws ArgumentException.
                clsSubcategorytable loSubCategoryComboPourListe = new clsSubcategorytable();
                loSubCategoryComboPourListe.clsResultat = new clsResultat();
                loSubCategoryComboPourListe.clsResultat.SL_RESULTAT = "FALSE";
                loSubCategoryComboPourListe.clsResultat.SL_MESSAGE = loErreur.Message;
                loSubCategoryComboPourListeListe.Add(loSubCategoryComboPourListe);
            }
            finally
            {
                // The flag is the negation of OR_BOOLEEN as left by the last SetValue. The catch
                // blocks do not change it, and if no SetValue ran it is whatever a new
                // clsObjetRetour holds.
                clsDonnee.pvgTerminerTransaction(!loObjetRetour.OR_BOOLEEN);
            }
            return loSubCategoryComboPourListeListe;
        }
        #endregion
        #region Table SizeLevelMiseAjour:
        /// <summary>
        /// Applies each size level through pvgMiseajour inside one transaction but returns a single
        /// object, the first entry of the internal list. On success that is the first item's
        /// success entry. After any exception, the list is cleared and holds only the error entry.
        /// If no entry was added at all, a new success object is built at the end.
        /// </summary>
        public clsSizeleveltable pvgMajSizeLevel(List<clsSizeleveltable> Objets)
        {
            clsObjetRetour loObjetRetour = new clsObjetRetour();
            clsObjetEnvoi loObjetEnvoi = new clsObjetEnvoi();
            loObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            loObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;
            List<clsSizeleveltable> loSizeLevelMiseAjourListe = new List<clsSizeleveltable>();
            CultureInfo myCIintl = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = myCIintl;
            // Each item is checked in this order: clsObjetEnvoi present, TYPEOPERATION non-empty,
            // then the ID and value checks that depend on TYPEOPERATION. The first failure returns
            // at once, before any transaction.
            foreach (clsSizeleveltable loObjets in Objets)
            {
                if (loObjets.clsObjetEnvoi == null)
                {
                    clsSizeleveltable loSizeLevelMiseAjour = new clsSizeleveltable();
                    loSizeLevelMiseAjour.clsResultat = new clsResultat();
                    loSizeLevelMiseAjour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loSizeLevelMiseAjour.clsResultat.SL_RESULTAT = "FALSE";
                    loSizeLevelMiseAjour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    loSizeLevelMiseAjourListe.Add(loSizeLevelMiseAjour);
                    return loSizeLevelMiseAjourListe[0];
                }
                if (String.IsNullOrEmpty(loObjets.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSizeleveltable loSizeLevelMiseAjour = new clsSizeleveltable();
                    loSizeLevelMiseAjour.clsResultat = new clsResultat();
                    loSizeLevelMiseAjour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loSizeLevelMiseAjour.clsResultat.SL_RESULTAT = "FALSE";
                    loSizeLevelMiseAjour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    loSizeLevelMiseAjourListe.Add(loSizeLevelMiseAjour);
                    return loSizeLevelMiseAjourListe[0];
                }
                // SizeLevelID is required only when TYPEOPERATION is "1" or "2", so "0" with an
                // empty ID passes. Any other non-empty TYPEOPERATION, such as "3", skips both this
                // check and the next.
                if (String.IsNullOrEmpty(loObjets.SizeLevelID) && (loObjets.clsObjetEnvoi.TYPEOPERATION == "1"||loObjets.clsObjetEnvoi.TYPEOPERATION == "2"))
                   {
                    clsSizeleveltable loSizeLevelMiseAjour = new clsSizeleveltable();
                    loSizeLevelMiseAjour.clsResultat = new clsResultat();
                    loSizeLevelMiseAjour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loSizeLevelMiseAjour.clsResultat.SL_RESULTAT = "FALSE";
                    loSizeLevelMiseAjour.clsResultat.SL_MESSAGE = "Mandatory input !!! SizeLevelID";
                    loSizeLevelMiseAjourListe.Add(loSizeLevelMiseAjour);
                    return loSizeLevelMiseAjourListe[0];
                }
                // SizeLevel is required only for "0" or "1", so "2" with an empty SizeLevel
                // passes. Only "1" needs both fields.
                if (String.IsNullOrEmpty(loObjets.SizeLevel) && (loObjets.clsObjetEnvoi.TYPEOPERATION == "0" || loObjets.clsObjetEnvoi.TYPEOPERATION == "1"))
                   {
                    clsSizeleveltable loSizeLevelMiseAjour = new clsSizeleveltable();
                    loSizeLevelMiseAjour.clsResultat = new clsResultat();
                    loSizeLevelMiseAjour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loSizeLevelMiseAjour.clsResultat.SL_RESULTAT = "FALSE";
                    loSizeLevelMiseAjour.clsResultat.SL_MESSAGE = "Mandatory input !!! SizeLevel";
                    loSizeLevelMiseAjourListe.Add(loSizeLevelMiseAjour);
                    return loSizeLevelMiseAjourListe[0];
                }
            }
            // The catch blocks are the only code that sets vlbErreur. Finally ORs it with the
            // negated OR_BOOLEEN, so any exception makes the flag true whatever OR_BOOLEEN last
            // held.
            bool vlbErreur = false;
            //----------MEMBRE NOT NULLABLE SizeLevelID---------
            //----------MEMBRE NOT NULLABLE SizeLevel---------
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsSizeleveltable loObjets in Objets)
                {
                    // This new clsObjetEnvoi carries none of OE_D, OE_X or OE_PARAM. pvgMiseajour
                    // receives the input values through the BOJ object and the settings through
                    // clsDonnee.
                    loObjetEnvoi = new clsObjetEnvoi();
                    clsSizeleveltableWSBLL loSizeLevelMiseAjourWSBLL = new clsSizeleveltableWSBLL();
                    // The fully qualified name is needed because the clsSizeleveltable alias
                    // resolves to the DTO type. Values are copied from the DTO item into this BOJ
                    // object, with TYPEOPERATION taken from the item's clsObjetEnvoi.
                    GarbeRix.BOJ.clsSizeleveltable loSizeLevelMiseAjourBOJ = new GarbeRix.BOJ.clsSizeleveltable();
                   // Getting values of input parameters
                    loSizeLevelMiseAjourBOJ.SizeLevelID = loObjets.SizeLevelID;
					loSizeLevelMiseAjourBOJ.SizeLevel = loObjets.SizeLevel;
                    loSizeLevelMiseAjourBOJ.TYPEOPERATION = loObjets.clsObjetEnvoi.TYPEOPERATION;

                    // Each item's outcome overwrites loObjetRetour, so only the last item's
                    // OR_BOOLEEN reaches finally.
                    loObjetRetour.SetValue(true, loSizeLevelMiseAjourWSBLL.pvgMiseajour(clsDonnee, loSizeLevelMiseAjourBOJ, loObjetEnvoi), "Operation successfully completed !!!");
                    // A success entry is added for each item whose OR_BOOLEEN is true, but only
                    // the first is returned. An item where it is not true adds nothing.
                    if (loObjetRetour.OR_BOOLEEN == true)
                    {
                        clsSizeleveltable loSizeLevelMiseAjour = new clsSizeleveltable();
                        loSizeLevelMiseAjour.clsResultat = new clsResultat();
                        loSizeLevelMiseAjour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        loSizeLevelMiseAjour.clsResultat.SL_RESULTAT = "TRUE";
                        loSizeLevelMiseAjour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        loSizeLevelMiseAjourListe.Add(loSizeLevelMiseAjour);
                    }
                }
            }
            catch (SqlException loErreur)
            {
                vlbErreur = true;
                // Clearing drops the success entries of items processed before the failure, so the
                // returned first entry is this error entry, with SL_CODEMESSAGE unset.
                loSizeLevelMiseAjourListe.Clear();
                clsSizeleveltable loSizeLevelMiseAjour = new clsSizeleveltable();
                loSizeLevelMiseAjour.clsResultat = new clsResultat();
                loSizeLevelMiseAjour.clsResultat.SL_RESULTAT = "FALSE";
                loSizeLevelMiseAjour.clsResultat.SL_MESSAGE = loErreur.Message;
                loSizeLevelMiseAjourListe.Add(loSizeLevelMiseAjour);
            }
            catch (Exception loErreur)
            {
                vlbErreur = true;
                // Non-SQL exceptions get the same clear-and-report handling.
                loSizeLevelMiseAjourListe.Clear();
                clsSizeleveltable loSizeLevelMiseAjour = new clsSizeleveltable();
                loSizeLevelMiseAjour.clsResultat = new clsResultat();
                loSizeLevelMiseAjour.clsResultat.SL_RESULTAT = "FALSE";
                loSizeLevelMiseAjour.clsResultat.SL_MESSAGE = loErreur.Message;
                loSizeLevelMiseAjourListe.Add(loSizeLevelMiseAjour);
            }
            finally
            {
                // For example, with three items where the second throws, vlbErreur is true and so
                // is the flag. With no exception, the flag is the negation of the last OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(vlbErreur || !loObjetRetour.OR_BOOLEEN);
            }
            // Count is zero when Objets is empty or when no item had OR_BOOLEEN true. Both cases
            // return a freshly built SUCCESS result.
            return loSizeLevelMiseAjourListe.Count > 0 ? loSizeLevelMiseAjourListe[0] : new clsSizeleveltable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion
        #region Table SizeLevelPourListe:
        /// <summary>
        /// Follows the same steps as the sub-category combo listing, but calls
        /// pvgChargerDansDataSet and maps SizeLevelID and SizeLevel from each row into one list
        /// combined across all items.
        /// </summary>
        public List<clsSizeleveltable> pvgListeSizeLevel(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour loObjetRetour = new clsObjetRetour();
            clsObjetEnvoi loObjetEnvoi = new clsObjetEnvoi();
            loObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            loObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;
            List<clsSizeleveltable> loSizeLevelPourListeListe = new List<clsSizeleveltable>();
            CultureInfo myCIintl = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = myCIintl;
            // Every item needs a clsObjetEnvoi and a non-empty TYPEOPERATION before anything is
            // read. The first failure returns a one-entry GNE0001 list.
            foreach (clsObjetEnvoiListe loObjets in Objets)
            {
                if (loObjets.clsObjetEnvoi == null)
                {
                    clsSizeleveltable loSizeLevelPourListe = new clsSizeleveltable();
                    loSizeLevelPourListe.clsResultat = new clsResultat();
                    loSizeLevelPourListe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loSizeLevelPourListe.clsResultat.SL_RESULTAT = "FALSE";
                    loSizeLevelPourListe.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    loSizeLevelPourListeListe.Add(loSizeLevelPourListe);
                    return loSizeLevelPourListeListe;
                }
                if (String.IsNullOrEmpty(loObjets.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSizeleveltable loSizeLevelPourListe = new clsSizeleveltable();
                    loSizeLevelPourListe.clsResultat = new clsResultat();
                    loSizeLevelPourListe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loSizeLevelPourListe.clsResultat.SL_RESULTAT = "FALSE";
                    loSizeLevelPourListe.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    loSizeLevelPourListeListe.Add(loSizeLevelPourListe);
                    return loSizeLevelPourListeListe;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe loObjets in Objets)
                {
                    loObjetEnvoi = new clsObjetEnvoi();
                    clsSizeleveltableWSBLL loSizeLevelPourListeWSBLL = new clsSizeleveltableWSBLL();
                    loObjetEnvoi.OE_PARAM = loObjets.OE_PARAM;
                    // loObjetRetour is reused for every item, and its final OR_BOOLEEN sets the
                    // flag in finally.
                    loObjetRetour.SetValue(true, loSizeLevelPourListeWSBLL.pvgChargerDansDataSet(clsDonnee, loObjetEnvoi), "Operation successfully completed !!!");
                    if (loObjetRetour.OR_BOOLEEN == true)
                    {
                        // Only Tables[0] is mapped. Zero rows add one GNE0280 entry for this item
                        // and the loop moves on.
                        if (loObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            //il faut parcourir le dataset avec un foreach
                            foreach (DataRow loRow in loObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsSizeleveltable loSizeLevelPourListe = new clsSizeleveltable();
                                    loSizeLevelPourListe.clsResultat = new clsResultat();
                                // Values pass through ToString under the fr-FR culture set above,
                                // and a NULL column gives an empty string.
                                loSizeLevelPourListe.SizeLevelID = loRow["SizeLevelID"].ToString();
                                loSizeLevelPourListe.SizeLevel = loRow["SizeLevel"].ToString();
                                loSizeLevelPourListe.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                loSizeLevelPourListe.clsResultat.SL_RESULTAT = "TRUE";
                                loSizeLevelPourListe.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                loSizeLevelPourListeListe.Add(loSizeLevelPourListe);
                            }
                        }
                        else
                        {
                            clsSizeleveltable loSizeLevelPourListe = new clsSizeleveltable();
                            loSizeLevelPourListe.clsResultat = new clsResultat();
                            loSizeLevelPourListe.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            loSizeLevelPourListe.clsResultat.SL_RESULTAT = "FALSE";
                            loSizeLevelPourListe.clsResultat.SL_MESSAGE = "No items found !!!";
                            loSizeLevelPourListeListe.Add(loSizeLevelPourListe);
                        }
                    }
                    else
                    {
                        clsSizeleveltable loSizeLevelPourListe = new clsSizeleveltable();
                        loSizeLevelPourListe.clsResultat = new clsResultat();
                        loSizeLevelPourListe.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        loSizeLevelPourListe.clsResultat.SL_RESULTAT = "FALSE";
                        loSizeLevelPourListe.clsResultat.SL_MESSAGE = "No items found !!!";
                        loSizeLevelPourListeListe.Add(loSizeLevelPourListe);
                    }
                }
            }
            catch (SqlException loErreur)
            {
                // Unlike the update method, this catch does not clear the list, so rows from
                // earlier items are returned followed by this error entry.
                clsSizeleveltable loSizeLevelPourListe = new clsSizeleveltable();
                loSizeLevelPourListe.clsResultat = new clsResultat();
                loSizeLevelPourListe.clsResultat.SL_RESULTAT = "FALSE";
                loSizeLevelPourListe.clsResultat.SL_MESSAGE = loErreur.Message;
                loSizeLevelPourListeListe.Add(loSizeLevelPourListe);
            }
            catch (Exception loErreur)
            {
                clsSizeleveltable loSizeLevelPourListe = new clsSizeleveltable();
                loSizeLevelPourListe.clsResultat = new clsResultat();
                loSizeLevelPourListe.clsResultat.SL_RESULTAT = "FALSE";
                loSizeLevelPourListe.clsResultat.SL_MESSAGE = loErreur.Message;
                loSizeLevelPourListeListe.Add(loSizeLevelPourListe);
            }
            finally
            {
                // The flag follows the same rule as in the other listing: it is the negation of
                // the last OR_BOOLEEN, which the catch blocks leave untouched.
                clsDonnee.pvgTerminerTransaction(!loObjetRetour.OR_BOOLEEN);
            }
            return loSizeLevelPourListeListe;
        }
        #endregion
    }
}
