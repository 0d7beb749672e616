/*
 * Exposes two service operations on customer review data: a lookup that turns combo rows of review
 * images into a flat list, and a batch create or update of reviews that returns one result. Both
 * copy two app settings onto the shared clsDonnee, switch the thread to French culture and check
 * every input item before any database work. All items then run inside one transaction opened with
 * pvgDemarrerTransaction and closed in finally with pvgTerminerTransaction, whose flag depends on
 * the outcome. Failures are reported as entries whose clsResultat carries SL_RESULTAT "FALSE", not
 * as thrown exceptions.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.ServiceModel;
using System.Configuration;
using System.Web;
using System.Globalization;
using System.Threading;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsCustomerreviewtable = GarbeRix.DTO.clsCustomerreviewtable;
using clsCustomerreviewimagetable = GarbeRix.DTO.clsCustomerreviewimagetable;


namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        /// <summary>
        /// Returns one list for the whole request, built by appending each item's rows in input
        /// order. For example, if the first item yields three rows and the second none, the list
        /// holds four entries and the last one is the GNE0280 entry.
        /// </summary>
        public List<clsCustomerreviewimagetable> pvgListeCustomerReviewImageCombo(System.Collections.Generic.List<GarbeRix.DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            // clsDonnee is not a local, so these two values stay assigned on it after this method
            // returns.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsCustomerreviewimagetable> clsCustomerreviewimagetableListe = new List<clsCustomerreviewimagetable>();

            //----Ajout code culture  
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            // The culture is set on the thread and never restored, so any later culture-dependent
            // formatting or parsing on this thread, such as ToString of numeric columns, follows
            // French rules, for example a comma as decimal separator.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            //==== Allègement du CPU  =====
            foreach (clsObjetEnvoiListe oi in Objets)
            {

                // Every item is checked before the transaction starts, and the first bad item ends
                // the call with a single error entry, so no item of the request is loaded.
                if (oi.clsObjetEnvoi == null)
                {
                    clsCustomerreviewimagetable objET = new clsCustomerreviewimagetable();
                    objET.clsResultat = new clsResultat();
                    objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objET.clsResultat.SL_RESULTAT = "FALSE";
                    objET.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    clsCustomerreviewimagetableListe.Add(objET);
                    return clsCustomerreviewimagetableListe;
                }

                // TYPEOPERATION is only checked here; the load below never passes it on.
                if (string.IsNullOrEmpty(oi.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCustomerreviewimagetable objET = new clsCustomerreviewimagetable();
                    objET.clsResultat = new clsResultat();
                    objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objET.clsResultat.SL_RESULTAT = "FALSE";
                    objET.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    clsCustomerreviewimagetableListe.Add(objET);
                    return clsCustomerreviewimagetableListe;
                }
            }
            //============ Fin CPU ===========  

            try
            {

                // One transaction covers every item, and the finally block below closes it.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    // A fresh clsObjetEnvoi is built for each item and carries only OE_PARAM. The
                    // OE_D and OE_X values set on the earlier instance are not on it.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsObjetEnvoi.OE_PARAM = Objet.OE_PARAM;

                    clsCustomerreviewimagetableWSBLL custListeWSBLL = new clsCustomerreviewimagetableWSBLL();

                    // The DataSet from the combo load goes into SetValue, and the branches below
                    // read the result back through OR_BOOLEEN and OR_DATASET.
                    clsObjetRetour.SetValue(true, custListeWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table is read. An item whose table is empty still adds
                        // one GNE0280 entry, so the caller sees which request returned nothing.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsCustomerreviewimagetable objET = new clsCustomerreviewimagetable();
                                objET.clsResultat = new clsResultat();

                                // ToString turns a DBNull column into an empty string rather than
                                // failing.
                                objET.CustomerReviewImageID = row["CustomerReviewImageID"].ToString();
                                objET.ImagePath = row["ImagePath"].ToString();

                                objET.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objET.clsResultat.SL_RESULTAT = "TRUE";
                                objET.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                clsCustomerreviewimagetableListe.Add(objET);
                            }
                        }
                        else
                        {
                            clsCustomerreviewimagetable objET = new clsCustomerreviewimagetable();
                            objET.clsResultat = new clsResultat();
                            objET.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objET.clsResultat.SL_RESULTAT = "FALSE";
                            objET.clsResultat.SL_MESSAGE = "No items found !!!";

                            clsCustomerreviewimagetableListe.Add(objET);
                        }
                    }
                    else
                    {
                        clsCustomerreviewimagetable objET = new clsCustomerreviewimagetable();
                        objET.clsResultat = new clsResultat();
                        objET.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objET.clsResultat.SL_RESULTAT = "FALSE";
                        objET.clsResultat.SL_MESSAGE = "No items found !!!";

                        clsCustomerreviewimagetableListe.Add(objET);
                    }

                }

            }
            catch (SqlException ex)
            {
                // An exception stops the remaining items, but the entries already added stay. This
                // error entry is appended without an SL_CODEMESSAGE, so callers must test
                // SL_RESULTAT on each entry.
                clsCustomerreviewimagetable objET = new clsCustomerreviewimagetable();
                objET.clsResultat = new clsResultat();
                objET.clsResultat.SL_RESULTAT = "FALSE";
                objET.clsResultat.SL_MESSAGE = ex.Message;

                clsCustomerreviewimagetableListe.Add(objET);
            }
            catch (Exception ex)
            {
                clsCustomerreviewimagetable objET = new clsCustomerreviewimagetable();
                objET.clsResultat = new clsResultat();
                objET.clsResultat.SL_RESULTAT = "FALSE";
                objET.clsResultat.SL_MESSAGE = ex.Message;

                clsCustomerreviewimagetableListe.Add(objET);
            }
            finally
            {
                // The flag is true whenever OR_BOOLEEN is false. That includes an exception thrown
                // before the first SetValue, where OR_BOOLEEN still holds the value a new
                // clsObjetRetour starts with.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return clsCustomerreviewimagetableListe;
        }

        /// <summary>
        /// Validates and applies a batch of review changes in one transaction and returns a single
        /// result: the first failure if there is one, otherwise a success.
        /// </summary>
        public clsCustomerreviewtable pvgMajCustomerReview(List<clsCustomerreviewtable> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsCustomerreviewtable> clsCustomerreviewtableListe = new List<clsCustomerreviewtable>();

            //----Ajout code culture  
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            //==== Allègement du CPU  =====

            foreach (clsCustomerreviewtable oi in Objets)
            {
                if (oi.clsObjetEnvoi == null)
                {
                    clsCustomerreviewtable objET = new clsCustomerreviewtable();
                    objET.clsResultat = new clsResultat();
                    objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objET.clsResultat.SL_RESULTAT = "FALSE";
                    objET.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    clsCustomerreviewtableListe.Add(objET);
                    // Validation runs before anything is added, so the list is empty here and
                    // index 0 is the error entry just added.
                    return clsCustomerreviewtableListe[0];
                }

                if (string.IsNullOrEmpty(oi.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCustomerreviewtable objET = new clsCustomerreviewtable();
                    objET.clsResultat = new clsResultat();
                    objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objET.clsResultat.SL_RESULTAT = "FALSE";
                    objET.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    clsCustomerreviewtableListe.Add(objET);
                    return clsCustomerreviewtableListe[0];

                }
                else
                {
                    // Which fields are required depends on TYPEOPERATION. CustomerReviewID is
                    // required for "1" and "2", while the five fields checked below are required
                    // for "0" and "1". So "2" needs only CustomerReviewID, "0" needs all fields
                    // except CustomerReviewID, and "1" needs all of them.
                    if ((string.IsNullOrEmpty(oi.CustomerReviewID)) && (oi.clsObjetEnvoi.TYPEOPERATION == "1" || oi.clsObjetEnvoi.TYPEOPERATION == "2"))
                    {


                        clsCustomerreviewtable objET = new clsCustomerreviewtable();
                        objET.clsResultat = new clsResultat();
                        objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        objET.clsResultat.SL_RESULTAT = "FALSE";
                        objET.clsResultat.SL_MESSAGE = "Mandatory input !!! CustomerReviewID";

                        clsCustomerreviewtableListe.Add(objET);
                        return clsCustomerreviewtableListe[0];

                    }

                    // A TYPEOPERATION other than "0", "1" or "2", such as "3", passes every field
                    // check here and still reaches pvgMiseajour.
                    if ((string.IsNullOrEmpty(oi.ProductHeaderID)) && (oi.clsObjetEnvoi.TYPEOPERATION == "0" || oi.clsObjetEnvoi.TYPEOPERATION == "1"))
                    {
                        clsCustomerreviewtable objET = new clsCustomerreviewtable();
                        objET.clsResultat = new clsResultat();
                        objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        objET.clsResultat.SL_RESULTAT = "FALSE";
                        objET.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderID";

                        clsCustomerreviewtableListe.Add(objET);
                        return clsCustomerreviewtableListe[0];
                    }
                    if ((string.IsNullOrEmpty(oi.CustomerReview)) && (oi.clsObjetEnvoi.TYPEOPERATION == "0" || oi.clsObjetEnvoi.TYPEOPERATION == "1"))
                    {
                        clsCustomerreviewtable objET = new clsCustomerreviewtable();
                        objET.clsResultat = new clsResultat();
                        objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        objET.clsResultat.SL_RESULTAT = "FALSE";
                        objET.clsResultat.SL_MESSAGE = "Mandatory input !!! CustomerReview";

                        clsCustomerreviewtableListe.Add(objET);
                        return clsCustomerreviewtableListe[0];
                    }

                    if ((string.IsNullOrEmpty(oi.StatusID)) && (oi.clsObjetEnvoi.TYPEOPERATION == "0" || oi.clsObjetEnvoi.TYPEOPERATION == "1"))
                    {
                        clsCustomerreviewtable objET = new clsCustomerreviewtable();
                        objET.clsResultat = new clsResultat();
                        objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        objET.clsResultat.SL_RESULTAT = "FALSE";
                        objET.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";

                        clsCustomerreviewtableListe.Add(objET);
                        return clsCustomerreviewtableListe[0];
                    }

                    if ((string.IsNullOrEmpty(oi.CustomerReview_UserID)) && (oi.clsObjetEnvoi.TYPEOPERATION == "0" || oi.clsObjetEnvoi.TYPEOPERATION == "1"))
                    {
                        clsCustomerreviewtable objET = new clsCustomerreviewtable();
                        objET.clsResultat = new clsResultat();
                        objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        objET.clsResultat.SL_RESULTAT = "FALSE";
                        objET.clsResultat.SL_MESSAGE = "Mandatory input !!! CustomerReview_UserID";

                        clsCustomerreviewtableListe.Add(objET);
                        return clsCustomerreviewtableListe[0];
                    }

                    if ((string.IsNullOrEmpty(oi.OrderHeaderID)) && (oi.clsObjetEnvoi.TYPEOPERATION == "0" || oi.clsObjetEnvoi.TYPEOPERATION == "1"))
                    {
                        clsCustomerreviewtable objET = new clsCustomerreviewtable();
                        objET.clsResultat = new clsResultat();
                        objET.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        objET.clsResultat.SL_RESULTAT = "FALSE";
                        objET.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderHeaderID";

                        clsCustomerreviewtableListe.Add(objET);
                        return clsCustomerreviewtableListe[0];
                    }


                }
            }



            //============ Fin CPU ===========  

            try
            {

                // All updates share this transaction, and the finally block decides how it ends
                // from the results gathered below.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsCustomerreviewtable Objet in Objets)
                {
                    // The clsObjetEnvoi passed to pvgMiseajour is new for each item and has no
                    // fields set. The operation type travels on the BOJ object instead.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsCustomerreviewtableWSBLL clsCustomerreviewtableWSBLL = new clsCustomerreviewtableWSBLL();
                    GarbeRix.BOJ.clsCustomerreviewtable clsCustomerreviewtableBOJ = new GarbeRix.BOJ.clsCustomerreviewtable();

                    // Copies the request fields onto the business object one by one. A new column
                    // must be added both here and to the validation above.
                    clsCustomerreviewtableBOJ.CustomerReviewID = Objet.CustomerReviewID;
                    clsCustomerreviewtableBOJ.ProductHeaderID = Objet.ProductHeaderID;
                    clsCustomerreviewtableBOJ.CustomerReview = Objet.CustomerReview;
                    clsCustomerreviewtableBOJ.StatusID = Objet.StatusID;
                    clsCustomerreviewtableBOJ.CustomerReview_UserID = Objet.CustomerReview_UserID;
                    clsCustomerreviewtableBOJ.OrderHeaderID = Objet.OrderHeaderID;
                    // TYPEOPERATION comes from the item's own clsObjetEnvoi, which validation has
                    // already ensured is non-null and non-empty.
                    clsCustomerreviewtableBOJ.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;
                    clsObjetRetour.SetValue(true, clsCustomerreviewtableWSBLL.pvgMiseajour(clsDonnee, clsCustomerreviewtableBOJ, clsObjetEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, nothing is added for this item.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsCustomerreviewtable objresultat = new clsCustomerreviewtable();
                        objresultat.clsResultat = new clsResultat();
                        objresultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        objresultat.clsResultat.SL_RESULTAT = "TRUE";
                        objresultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        clsCustomerreviewtableListe.Add(objresultat);

                    }
                }

            }
            catch (SqlException ex)
            {
                // An exception ends the loop, and the FALSE entry added here makes the finally
                // block and the return below treat the whole batch as failed.
                clsCustomerreviewtable objET = new clsCustomerreviewtable();
                objET.clsResultat = new clsResultat();
                objET.clsResultat.SL_RESULTAT = "FALSE";
                objET.clsResultat.SL_MESSAGE = ex.Message;

                clsCustomerreviewtableListe.Add(objET);
            }
            catch (Exception ex)
            {
                clsCustomerreviewtable objET = new clsCustomerreviewtable();
                objET.clsResultat = new clsResultat();
                objET.clsResultat.SL_RESULTAT = "FALSE";
                objET.clsResultat.SL_MESSAGE = ex.Message;

                clsCustomerreviewtableListe.Add(objET);

            }
            finally
            {
                // The flag is true if OR_BOOLEEN is false or any entry is FALSE. In this block,
                // FALSE entries come only from the catch blocks.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || clsCustomerreviewtableListe.Exists(x => x.clsResultat.SL_RESULTAT == "FALSE"));
            }
            // Picks the first FALSE entry, otherwise the first entry, otherwise a new success
            // result. For example, with three successful items it returns the first SUCCESS entry.
            // If the second item throws, the list is SUCCESS then FALSE and the FALSE entry is
            // returned. If nothing was added, as with an empty Objets list, a built success result
            // comes back.
            return clsCustomerreviewtableListe.Find(x => x.clsResultat.SL_RESULTAT == "FALSE") ?? (clsCustomerreviewtableListe.Count > 0 ? clsCustomerreviewtableListe[0] : new clsCustomerreviewtable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }
    }
}
