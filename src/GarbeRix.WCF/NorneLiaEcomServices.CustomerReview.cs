/*
 * Reads customer reviews through a business-layer object and turns each returned data row into a
 * clsCustomerreviewtable result, which carries its own status fields. Both methods copy the OE_D
 * and OE_X app settings onto the clsDonnee member and set the thread culture to fr-FR. They then
 * check every request item before touching the database. Next they open a transaction on
 * clsDonnee, load and map the rows for each item in turn, and close the transaction in a finally
 * block. Errors are never thrown to the caller; each one becomes an entry in the returned list
 * with SL_RESULTAT "FALSE".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Runtime.CompilerServices;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using Common = GarbeRix.DTO.Common;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        #region CustomerReview

        /// <summary>
        /// Returns the full review rows (ID, product, text, status, user and order) for every
        /// request item, concatenated into one list. An empty Objets list passes validation, opens
        /// and ends a transaction, and returns an empty list.
        /// </summary>
        public List<clsCustomerreviewtable> pvgListeCustomerReview(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour objRetourEnvoi = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi cleCryptage = new BOJ.clsObjetEnvoi();
            // These settings are read on every call and copied onto clsDonnee below, so a change
            // in configuration takes effect on the next request.
            cleCryptage.OE_D = ConfigurationManager.AppSettings["OE_D"];
            cleCryptage.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = cleCryptage.OE_D;
            clsDonnee.vogUtilisateur = cleCryptage.OE_X;

            // instance of the temp class and loading the data in that class
            List<clsCustomerreviewtable> lstTemp = new List<clsCustomerreviewtable>();

            //set datetime in the read world
            System.Globalization.CultureInfo dateCulture = new System.Globalization.CultureInfo("fr-FR");
            // The culture stays on the worker thread after the method returns. It also governs the
            // row ToString calls below, so a decimal 1.5 comes back as "1,5".
            System.Threading.Thread.CurrentThread.CurrentCulture = dateCulture;

            // Check bounded Fields
            // --------------------------------------
            foreach (Common.clsObjetEnvoiListe item in Objets)
            {
                // Validation runs over all items before the transaction starts, so a bad item
                // anywhere in the list means no load is run for any item. The first failure
                // returns a list holding only that one error entry.
                if (item.clsObjetEnvoi == null)
                {
                    clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                    clsTemp.clsResultat = new Common.clsResultat();
                    clsTemp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                    clsTemp.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstTemp.Add(clsTemp);
                    return lstTemp;
                }
                // An empty string fails this check the same as null; the value of TYPEOPERATION is
                // not otherwise used in this method.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                    clsTemp.clsResultat = new Common.clsResultat();
                    clsTemp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                    clsTemp.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstTemp.Add(clsTemp);
                    return lstTemp;
                }
            }

            try
            {
                // Everything from here on runs inside one transaction, and the finally block below
                // always ends it, whatever path the loop or the catches take.
                clsDonnee.pvgDemarrerTransaction();

                foreach (Common.clsObjetEnvoiListe item in Objets)
                {
                    // A fresh object per item means only that item's OE_PARAM reaches the business
                    // layer; the encryption key and user were already placed on clsDonnee above.
                    cleCryptage = new BOJ.clsObjetEnvoi();
                    clsCustomerreviewtableWSBLL clsBllTemp = new clsCustomerreviewtableWSBLL();
                    cleCryptage.OE_PARAM = item.OE_PARAM;

                    // objRetourEnvoi is reused across items, so the flag it holds after the last
                    // call is the one the finally block sees.
                    objRetourEnvoi.SetValue(true, clsBllTemp.pvgChargerDansDataSet(clsDonnee, cleCryptage), "Operation successfully completed !!!");
                    if (objRetourEnvoi.OR_BOOLEEN)
                    {
                        // A dataset without a first table throws here and ends up in the general
                        // catch as an error entry.
                        if (objRetourEnvoi.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in objRetourEnvoi.OR_DATASET.Tables[0].Rows)
                            {
                                clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                                clsTemp.clsResultat = new Common.clsResultat();
                                // ToString turns a DBNull column into an empty string, so a null
                                // in the database becomes "" rather than null in the DTO.
                                clsTemp.CustomerReviewID = row["CustomerReviewID"].ToString(); 
                                clsTemp.ProductHeaderID = row["ProductHeaderID"].ToString(); 
                                clsTemp.CustomerReview = row["CustomerReview"].ToString(); 
                                clsTemp.StatusID = row["StatusID"].ToString(); 
                                clsTemp.CustomerReview_UserID = row["CustomerReview_UserID"].ToString(); 
                                clsTemp.OrderHeaderID = row["OrderHeaderID"].ToString(); 
                                clsTemp.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTemp.clsResultat.SL_RESULTAT = "TRUE";
                                clsTemp.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lstTemp.Add(clsTemp);
                            }
                        }
                        else
                        {
                            // Each item that finds no rows adds one "GNE0280" entry. For example,
                            // two items returning 3 rows and then 0 rows give four entries: three
                            // "SUCCESS" followed by one "GNE0280".
                            clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                            clsTemp.clsResultat = new Common.clsResultat();
                            clsTemp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                            clsTemp.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstTemp.Add(clsTemp);
                        }
                    }
                    else
                    {
                        // This entry is identical to the empty-table case, so a caller cannot tell
                        // a failed load from an empty result by the code alone.
                        clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                        clsTemp.clsResultat = new Common.clsResultat();
                        clsTemp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                        clsTemp.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstTemp.Add(clsTemp);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException sex)
            {
                // The catch entries leave SL_CODEMESSAGE unset, unlike the other paths. Rows
                // already mapped from earlier items stay in the list ahead of this error entry.
                clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                clsTemp.clsResultat = new Common.clsResultat();
                clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                clsTemp.clsResultat.SL_MESSAGE = sex.Message;
                lstTemp.Add(clsTemp);
            }
            catch (Exception ex)
            {
                // Any non-SQL failure, such as a missing column name in the row indexer, is
                // reported the same way, with the exception message as SL_MESSAGE.
                clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                clsTemp.clsResultat = new Common.clsResultat();
                clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                clsTemp.clsResultat.SL_MESSAGE = ex.Message;
                lstTemp.Add(clsTemp);
            }
            finally
            {
                // The argument is the negation of the last recorded status flag. If the failure
                // came before the first load, it is whatever value a new clsObjetRetour starts
                // with.
                clsDonnee.pvgTerminerTransaction(!objRetourEnvoi.OR_BOOLEEN);
            }
            // The list is returned on every path that reaches here, including after a caught
            // exception, so callers must check each entry's SL_RESULTAT.
            return lstTemp;
        }

        /// <summary>
        /// Follows the same validation, transaction and error steps as pvgListeCustomerReview, but
        /// loads through the combo query and fills only the review ID and text.
        /// </summary>
        public List<clsCustomerreviewtable> pvgListeCustomerReviewCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour objRetourEnvoi = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi cleCryptage = new BOJ.clsObjetEnvoi();
            // The same two settings as in the full listing go onto clsDonnee, so the encryption
            // key and user must be set before any load.
            cleCryptage.OE_D = ConfigurationManager.AppSettings["OE_D"];
            cleCryptage.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = cleCryptage.OE_D;
            clsDonnee.vogUtilisateur = cleCryptage.OE_X;

            // instance of the temp class and loading the data in that class
            List<clsCustomerreviewtable> lstTemp = new List<clsCustomerreviewtable>();

            //set datetime in the read world
            System.Globalization.CultureInfo dateCulture = new System.Globalization.CultureInfo("fr-FR");
            // Setting the culture here, before the loop, matters because the ID and text mapping
            // below depends on the current culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = dateCulture;

            // Check bounded Fields
            // --------------------------------------
            foreach (Common.clsObjetEnvoiListe item in Objets)
            {
                // Any item with no clsObjetEnvoi stops the whole call before the transaction
                // opens, with a "GNE0001" entry as the only result.
                if (item.clsObjetEnvoi == null)
                {
                    clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                    clsTemp.clsResultat = new Common.clsResultat();
                    clsTemp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                    clsTemp.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstTemp.Add(clsTemp);
                    return lstTemp;
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                    clsTemp.clsResultat = new Common.clsResultat();
                    clsTemp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                    clsTemp.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstTemp.Add(clsTemp);
                    return lstTemp;
                }
            }

            try
            {
                // The transaction spans all items, so every combo load in this call shares
                // clsDonnee's single transaction.
                clsDonnee.pvgDemarrerTransaction();

                foreach (Common.clsObjetEnvoiListe item in Objets)
                {
                    cleCryptage = new BOJ.clsObjetEnvoi();
                    clsCustomerreviewtableWSBLL clsBllTemp = new clsCustomerreviewtableWSBLL();
                    cleCryptage.OE_PARAM = item.OE_PARAM;

                    // pvgChargerDansDataSetPourCombo replaces the full loader; the loop must only
                    // read columns that this query returns.
                    objRetourEnvoi.SetValue(true, clsBllTemp.pvgChargerDansDataSetPourCombo(clsDonnee, cleCryptage), "Operation successfully completed !!!");
                    if (objRetourEnvoi.OR_BOOLEEN)
                    {
                        if (objRetourEnvoi.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in objRetourEnvoi.OR_DATASET.Tables[0].Rows)
                            {
                                clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                                clsTemp.clsResultat = new Common.clsResultat();
                                // Only CustomerReviewID and CustomerReview are mapped, so the
                                // other DTO fields stay at their defaults in combo results.
                                clsTemp.CustomerReviewID = row["CustomerReviewID"].ToString(); 
                                clsTemp.CustomerReview = row["CustomerReview"].ToString(); 
                                clsTemp.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTemp.clsResultat.SL_RESULTAT = "TRUE";
                                clsTemp.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lstTemp.Add(clsTemp);
                            }
                        }
                        else
                        {
                            // The empty-result entry uses the same code and message as the full
                            // listing, so callers can handle both methods alike.
                            clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                            clsTemp.clsResultat = new Common.clsResultat();
                            clsTemp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                            clsTemp.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstTemp.Add(clsTemp);
                        }
                    }
                    else
                    {
                        clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                        clsTemp.clsResultat = new Common.clsResultat();
                        clsTemp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                        clsTemp.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstTemp.Add(clsTemp);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException sex)
            {
                clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                clsTemp.clsResultat = new Common.clsResultat();
                clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                clsTemp.clsResultat.SL_MESSAGE = sex.Message;
                lstTemp.Add(clsTemp);
            }
            catch (Exception ex)
            {
                clsCustomerreviewtable clsTemp = new clsCustomerreviewtable();
                clsTemp.clsResultat = new Common.clsResultat();
                clsTemp.clsResultat.SL_RESULTAT = "FALSE";
                clsTemp.clsResultat.SL_MESSAGE = ex.Message;
                lstTemp.Add(clsTemp);
            }
            finally
            {
                // The transaction ends with the same negated flag rule as the full listing,
                // whatever path the loop or catches took.
                clsDonnee.pvgTerminerTransaction(!objRetourEnvoi.OR_BOOLEEN);
            }
            // As in the full listing, success rows, "no items" entries and at most one exception
            // entry may all appear together in this list.
            return lstTemp;
        }

        #endregion //customerreviewtable

    }

}
