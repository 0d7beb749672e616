/*
 * Reads CinetPay transaction rows and reads or updates client-type rows, and wraps every result in
 * DTOs that carry a clsResultat status block. Each operation copies the OE_D and OE_X app settings
 * into the shared clsDonnee object and sets the thread culture to fr-FR. It then checks every
 * input item before starting a transaction on clsDonnee. Only after that does it pass the items
 * one by one to a WSBLL class and turn the returned DataSet rows, or the update outcome, into
 * DTOs. Failures inside the transaction come back as entries with SL_RESULTAT "FALSE", and the
 * transaction is closed in finally with a flag taken from With1.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsObjetRetour = GarbeRix.BOJ.clsObjetRetour;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices: INorneLiaTransportLogisticServices
    {
         /// <summary>
         /// Returns every row that clsCinetpay_transactionsWSBLL.pvgChargerDansDataSet yields for
         /// each item's OE_PARAM, in item order; TYPEOPERATION is checked but its value is not
         /// passed to the load.
         /// </summary>
         public List<clsCinetpay_transactions> pvgListeCinetpayTransactions(List<clsObjetEnvoiListe> Objets)
         {
             // With1 is reused across all items, so the finally block reads the state left by the
             // last item processed.
             var With1 = new clsObjetRetour();
             var With2 = new clsObjetEnvoi();
             // OE_D and OE_X come from app settings, not from the caller; this With2 only carries
             // them into clsDonnee and is replaced for each item later, so these values are not
             // passed to the WSBLL call.
             With2.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
             With2.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
             // clsDonnee is used by all four operations here; these two values are set on it
             // before the transaction starts.
             clsDonnee.vogCleCryptage = With2.OE_D;
             clsDonnee.vogUtilisateur = With2.OE_X;
             List<clsCinetpay_transactions> lstGenerique = new List<clsCinetpay_transactions>();
             // The fr-FR culture stays on the request thread after return and governs ToString of
             // the columns below; for example, a numeric column holding 12.5 becomes "12,5".
             System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
             System.Threading.Thread.CurrentThread.CurrentCulture = culture;
             // This check pass runs outside try and before any database work. The first item
             // lacking clsObjetEnvoi or TYPEOPERATION makes the whole call return a one-entry
             // error list, and a null Objets or a null item throws to the caller.
             foreach (clsObjetEnvoiListe clsItem in Objets)
             {
                 if (clsItem.clsObjetEnvoi == null)
                 {
                     clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                     clsGen.clsResultat = new clsResultat();
                     clsGen.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsGen.clsResultat.SL_RESULTAT = "FALSE";
                     clsGen.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                     lstGenerique.Add(clsGen);
                     return lstGenerique;
                 }
                 else if (string.IsNullOrEmpty(clsItem.clsObjetEnvoi.TYPEOPERATION))
                 {
                     clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                     clsGen.clsResultat = new clsResultat();
                     clsGen.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsGen.clsResultat.SL_RESULTAT = "FALSE";
                     clsGen.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                     lstGenerique.Add(clsGen);
                     return lstGenerique;
                 }

             }
             // Reached only when every item passed the checks; an empty Objets still opens and
             // closes a transaction and returns an empty list.
             try
             {
                 clsDonnee.pvgDemarrerTransaction();
                 foreach (clsObjetEnvoiListe clsItem in Objets)
                 {
                     // The fresh clsObjetEnvoi for each item carries only OE_PARAM, so the item's
                     // TYPEOPERATION and its other clsObjetEnvoi fields do not reach the WSBLL
                     // load.
                     With2 = new clsObjetEnvoi();
                     var WSBLLclsCinetpay_transactions = new clsCinetpay_transactionsWSBLL();
                     With2.OE_PARAM = clsItem.OE_PARAM;

                     // The DataSet from the load is stored in With1 through SetValue; OR_BOOLEEN
                     // and OR_DATASET are then read back from it, and only Tables[0] is used.
                     With1.SetValue(true, WSBLLclsCinetpay_transactions.pvgChargerDansDataSet(clsDonnee, With2), "Operation successfully completed !!!");
                     if (With1.OR_BOOLEEN)
                     {
                         // Each item adds either one DTO per row or a single GNE0280 entry, and
                         // the results for several items are joined in order: items yielding 3
                         // rows and then 0 rows give 4 entries, the last a "No items found" error.
                         if (With1.OR_DATASET.Tables[0].Rows.Count > 0)
                         {

                             foreach (System.Data.DataRow row in With1.OR_DATASET.Tables[0].Rows)
                             {
                                 clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                                 clsGen.clsResultat = new clsResultat();
                                 // A DBNull column value becomes an empty string through ToString,
                                 // not null.
                                 clsGen.id_cinetrans = row["id_cinetrans"].ToString();
                                 clsGen.id_cinetpay = row["id_cinetpay"].ToString();
                                 clsGen.id_utilisateur = row["id_utilisateur"].ToString();
                                 clsGen.montant = row["montant"].ToString();
                                 clsGen.transaction_id = row["transaction_id"].ToString();
                                 clsGen.payment_token = row["payment_token"].ToString();
                                 clsGen.payment_url = row["payment_url"].ToString();
                                 clsGen.statuss = row["statuss"].ToString();
                                 clsGen.code = row["code"].ToString();
                                 clsGen.messagess = row["messagess"].ToString();
                                 clsGen.payment_method = row["payment_method"].ToString();
                                 clsGen.operator_id = row["operator_id"].ToString();
                                 clsGen.cel_phone_num = row["cel_phone_num"].ToString();
                                 clsGen.api_response_id = row["api_response_id"].ToString();
                                 // created_at is the only column passed through
                                 // clsDate.ClasseDate.pvgFormaterDate; every other column is
                                 // returned in its raw string form.
                                 clsGen.created_at = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(row["created_at"].ToString());
                                 // Each row entry carries its own success status, so a caller can
                                 // check any element.
                                 clsGen.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                 clsGen.clsResultat.SL_RESULTAT = "TRUE";
                                 clsGen.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                 lstGenerique.Add(clsGen);
                             }

                         }
                         else
                         {
                             clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                             clsGen.clsResultat = new clsResultat();
                             clsGen.clsResultat.SL_CODEMESSAGE = "GNE0280";
                             clsGen.clsResultat.SL_RESULTAT = "FALSE";
                             clsGen.clsResultat.SL_MESSAGE = "No items found !!!";
                             lstGenerique.Add(clsGen);
                         }
                     }
                     else
                     {
                         // This is the same GNE0280 entry as the empty-table case, so code and
                         // message are identical whether OR_BOOLEEN was false or the table was
                         // empty.
                         clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                         clsGen.clsResultat = new clsResultat();
                         clsGen.clsResultat.SL_CODEMESSAGE = "GNE0280";
                         clsGen.clsResultat.SL_RESULTAT = "FALSE";
                         clsGen.clsResultat.SL_MESSAGE = "No items found !!!";
                         lstGenerique.Add(clsGen);
                     }
                 }
             }
             catch (SqlException ex)
             {
                 // Error entries leave SL_CODEMESSAGE unset and are appended after any rows
                 // already collected for earlier items, so a failure midway returns those rows
                 // followed by the exception message.
                 clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                 clsGen.clsResultat = new clsResultat();
                 clsGen.clsResultat.SL_RESULTAT = "FALSE";
                 clsGen.clsResultat.SL_MESSAGE = ex.Message;
                 lstGenerique.Add(clsGen);
             }
             catch (Exception ex)
             {
                 // Other exceptions, including the ArgumentException from a column name missing in
                 // row[...], produce the same shape of entry as SQL errors.
                 clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                 clsGen.clsResultat = new clsResultat();
                 clsGen.clsResultat.SL_RESULTAT = "FALSE";
                 clsGen.clsResultat.SL_MESSAGE = ex.Message;
                 lstGenerique.Add(clsGen);
             }
             finally
             {
                 // Passes true to pvgTerminerTransaction when With1.OR_BOOLEEN reads false after
                 // the last SetValue; a caught exception does not change this flag.
                 clsDonnee.pvgTerminerTransaction(!With1.OR_BOOLEEN);
             }
             // The list is never null: it holds rows or GNE0280 entries, and ends with an error
             // entry if an exception was caught.
             return lstGenerique;
         }

         /// <summary>
         /// Combo variant with the same checks, transaction and status handling; it calls
         /// pvgChargerDansDataSetPourCombo and maps only id_cinetrans and transaction_id, leaving
         /// the other DTO fields at their defaults.
         /// </summary>
         public List<clsCinetpay_transactions> pvgListeCinetpayTransactionsCombo(List<clsObjetEnvoiListe> Objets)
         {
             var With1 = new clsObjetRetour();
             var With2 = new clsObjetEnvoi();
             With2.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
             With2.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
             clsDonnee.vogCleCryptage = With2.OE_D;
             clsDonnee.vogUtilisateur = With2.OE_X;
             List<clsCinetpay_transactions> lstGenerique = new List<clsCinetpay_transactions>();
             System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
             System.Threading.Thread.CurrentThread.CurrentCulture = culture;
             // The checks match pvgListeCinetpayTransactions: a missing clsObjetEnvoi or an empty
             // TYPEOPERATION on any item ends the call before the transaction.
             foreach (clsObjetEnvoiListe clsItem in Objets)
             {
                 if (clsItem.clsObjetEnvoi == null)
                 {
                     clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                     clsGen.clsResultat = new clsResultat();
                     clsGen.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsGen.clsResultat.SL_RESULTAT = "FALSE";
                     clsGen.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                     lstGenerique.Add(clsGen);
                     return lstGenerique;
                 }
                 else if (string.IsNullOrEmpty(clsItem.clsObjetEnvoi.TYPEOPERATION))
                 {
                     clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                     clsGen.clsResultat = new clsResultat();
                     clsGen.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsGen.clsResultat.SL_RESULTAT = "FALSE";
                     clsGen.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                     lstGenerique.Add(clsGen);
                     return lstGenerique;
                 }

             }
             try
             {
                 clsDonnee.pvgDemarrerTransaction();
                 foreach (clsObjetEnvoiListe clsItem in Objets)
                 {
                     // Only OE_PARAM is passed on, as in the full listing.
                     With2 = new clsObjetEnvoi();
                     var WSBLLclsCinetpay_transactions = new clsCinetpay_transactionsWSBLL();
                     With2.OE_PARAM = clsItem.OE_PARAM;

                     With1.SetValue(true, WSBLLclsCinetpay_transactions.pvgChargerDansDataSetPourCombo(clsDonnee, With2), "Operation successfully completed !!!");
                     if (With1.OR_BOOLEEN)
                     {
                         if (With1.OR_DATASET.Tables[0].Rows.Count > 0)
                         {

                             // Rows must expose id_cinetrans and transaction_id columns; any other
                             // columns the combo load returns are ignored.
                             foreach (System.Data.DataRow row in With1.OR_DATASET.Tables[0].Rows)
                             {
                                 clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                                 clsGen.clsResultat = new clsResultat();
                                 clsGen.id_cinetrans = row["id_cinetrans"].ToString();
                                 clsGen.transaction_id = row["transaction_id"].ToString();
                                 clsGen.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                 clsGen.clsResultat.SL_RESULTAT = "TRUE";
                                 clsGen.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                 lstGenerique.Add(clsGen);
                             }

                         }
                         else
                         {
                             // An empty Tables[0] for one item adds this entry and the loop goes
                             // on to later items.
                             clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                             clsGen.clsResultat = new clsResultat();
                             clsGen.clsResultat.SL_CODEMESSAGE = "GNE0280";
                             clsGen.clsResultat.SL_RESULTAT = "FALSE";
                             clsGen.clsResultat.SL_MESSAGE = "No items found !!!";
                             lstGenerique.Add(clsGen);
                         }
                     }
                     else
                     {
                         clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                         clsGen.clsResultat = new clsResultat();
                         clsGen.clsResultat.SL_CODEMESSAGE = "GNE0280";
                         clsGen.clsResultat.SL_RESULTAT = "FALSE";
                         clsGen.clsResultat.SL_MESSAGE = "No items found !!!";
                         lstGenerique.Add(clsGen);
                     }
                 }
             }
             catch (SqlException ex)
             {
                 // As in the full listing, the exception entry is appended after any combo rows
                 // already added.
                 clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                 clsGen.clsResultat = new clsResultat();
                 clsGen.clsResultat.SL_RESULTAT = "FALSE";
                 clsGen.clsResultat.SL_MESSAGE = ex.Message;
                 lstGenerique.Add(clsGen);
             }
             catch (Exception ex)
             {
                 clsCinetpay_transactions clsGen = new clsCinetpay_transactions();
                 clsGen.clsResultat = new clsResultat();
                 clsGen.clsResultat.SL_RESULTAT = "FALSE";
                 clsGen.clsResultat.SL_MESSAGE = ex.Message;
                 lstGenerique.Add(clsGen);
             }
             finally
             {
                 // The flag comes from With1's state after the last SetValue that completed.
                 clsDonnee.pvgTerminerTransaction(!With1.OR_BOOLEEN);
             }
             return lstGenerique;
         }

         /// <summary>
         /// Sends each item to clsTctypeclientsWSBLL.pvgMiseajour inside one transaction and
         /// returns a single status DTO, not a list.
         /// </summary>
         public clsTctypeclients pvgMajTctypeclients(List<clsTctypeclients> Objets)
         {
             var With1 = new clsObjetRetour();
             var With2 = new clsObjetEnvoi();
             With2.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
             With2.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
             clsDonnee.vogCleCryptage = With2.OE_D;
             clsDonnee.vogUtilisateur = With2.OE_X;
			  // lstGenerique only collects status entries; the caller receives just its first
			  // element.
			  List<clsTctypeclients> lstGenerique = new List<clsTctypeclients>();
             System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
             System.Threading.Thread.CurrentThread.CurrentCulture = culture;
             // During checking the list is still empty, so lstGenerique[0] is always the error
             // entry just added.
             foreach (var clsItem in Objets)
             {
                 if (clsItem.clsObjetEnvoi == null)
                 {
                     var clsItemReturn = new clsTctypeclients();
                     clsItemReturn.clsResultat = new clsResultat();
                     clsItemReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsItemReturn.clsResultat.SL_RESULTAT = "FALSE";
                     clsItemReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                     lstGenerique.Add(clsItemReturn);
                     return lstGenerique[0]; 
                 }
                 if (string.IsNullOrEmpty(clsItem.clsObjetEnvoi.TYPEOPERATION))
                 {
                     var clsItemReturn = new clsTctypeclients();
                     clsItemReturn.clsResultat = new clsResultat();
                     clsItemReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsItemReturn.clsResultat.SL_RESULTAT = "FALSE";
                     clsItemReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                     lstGenerique.Add(clsItemReturn);
                     return lstGenerique[0]; 
                 }

                 // Required fields depend on TYPEOPERATION: "0" needs TY_LIBELLETYPECLIENT, "1"
                 // needs both fields and "2" needs TY_CODETYPECLIENT, while any other non-empty
                 // value skips both checks. Example: TYPEOPERATION "2" with an empty label passes,
                 // but with an empty code it fails here.
                 if (string.IsNullOrEmpty(clsItem.TY_CODETYPECLIENT) && (clsItem.clsObjetEnvoi.TYPEOPERATION == "1" || clsItem.clsObjetEnvoi.TYPEOPERATION == "2"))
                 {
                     var clsItemReturn = new clsTctypeclients();
                     clsItemReturn.clsResultat = new clsResultat();
                     clsItemReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsItemReturn.clsResultat.SL_RESULTAT = "FALSE";
                     clsItemReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TY_CODETYPECLIENT";
                     lstGenerique.Add(clsItemReturn);
                     return lstGenerique[0]; 
                 }
                 // This runs after the code check, so an item of type "1" missing both fields
                 // reports TY_CODETYPECLIENT.
                 if (string.IsNullOrEmpty(clsItem.TY_LIBELLETYPECLIENT) && (clsItem.clsObjetEnvoi.TYPEOPERATION == "0" || clsItem.clsObjetEnvoi.TYPEOPERATION == "1"))
                 {
                     var clsItemReturn = new clsTctypeclients();
                     clsItemReturn.clsResultat = new clsResultat();
                     clsItemReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsItemReturn.clsResultat.SL_RESULTAT = "FALSE";
                     clsItemReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TY_LIBELLETYPECLIENT";
                     lstGenerique.Add(clsItemReturn);
                     return lstGenerique[0]; 
                 }
             }
             // vlbErreur sets the finally flag to true when an exception is caught, whatever With1
             // last held.
             bool vlbErreur = false;
             try
             {
                 clsDonnee.pvgDemarrerTransaction();
                 foreach (var clsItem in Objets)
                 {
                     // With2 is a fresh, empty clsObjetEnvoi; the item's data travels in the
                     // BOJ.clsTctypeclients copy instead.
                     With2 = new clsObjetEnvoi();
                     var WSBLLclsTctypeclients = new clsTctypeclientsWSBLL();
                     // The DTO fields are copied into the BOJ type that pvgMiseajour takes,
                     // including TYPEOPERATION from the item's clsObjetEnvoi.
                     var clsObjetItem = new BOJ.clsTctypeclients();
                     clsObjetItem.TY_CODETYPECLIENT = clsItem.TY_CODETYPECLIENT;
                     clsObjetItem.TY_LIBELLETYPECLIENT = clsItem.TY_LIBELLETYPECLIENT;
                     clsObjetItem.TYPEOPERATION = clsItem.clsObjetEnvoi.TYPEOPERATION;
                     // The update result is wrapped into With1 through SetValue, and OR_BOOLEEN
                     // then decides whether a success entry is recorded.
                     With1.SetValue(true, WSBLLclsTctypeclients.pvgMiseajour(clsDonnee,clsObjetItem, With2), "Operation successfully completed !!!");
                     // When OR_BOOLEEN is false, no entry is added for that item and the loop
                     // moves on to the next one.
                     if (With1.OR_BOOLEEN)
                     {
                             var clsGen = new clsTctypeclients();
                             clsGen.clsResultat = new clsResultat();
                             clsGen.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                             clsGen.clsResultat.SL_RESULTAT = "TRUE";
                             clsGen.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                             lstGenerique.Add(clsGen);
                     }
                 }
             }
             catch (SqlException ex)
             {
                 vlbErreur = true;
                 var clsGen = new clsTctypeclients();
                 clsGen.clsResultat = new clsResultat();
                 clsGen.clsResultat.SL_RESULTAT = "FALSE";
                 clsGen.clsResultat.SL_MESSAGE = ex.Message;
                 // Inserting at index 0 puts the exception message ahead of earlier success
                 // entries, so it is the element returned.
                 lstGenerique.Insert(0, clsGen);
             }
             catch (Exception ex)
             {
                 vlbErreur = true;
                 var clsGen = new clsTctypeclients();
                 clsGen.clsResultat = new clsResultat();
                 clsGen.clsResultat.SL_RESULTAT = "FALSE";
                 clsGen.clsResultat.SL_MESSAGE = ex.Message;
                 lstGenerique.Insert(0, clsGen);
             }
             finally
             {
                 // The flag is true when the last SetValue left OR_BOOLEEN false or when any
                 // exception was caught.
                 clsDonnee.pvgTerminerTransaction(!With1.OR_BOOLEEN || vlbErreur);
             }
			  // Returns the first entry: the error if one was inserted, otherwise the first item's
			  // success status. With no entries at all (an empty Objets, or OR_BOOLEEN false for
			  // every item) it builds a new success result.
			  return lstGenerique.Count > 0 ? lstGenerique[0] : new clsTctypeclients { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
         }

         /// <summary>
         /// Lists client types: each item's OE_PARAM drives
         /// clsTctypeclientsWSBLL.pvgChargerDansDataSet, and each row maps to a DTO holding
         /// TY_CODETYPECLIENT and TY_LIBELLETYPECLIENT.
         /// </summary>
         public List<clsTctypeclients> pvgListeTctypeclients(List<clsObjetEnvoiListe> Objets)
         {
             var With1 = new clsObjetRetour();
             var With2 = new clsObjetEnvoi();
             With2.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
             With2.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
             clsDonnee.vogCleCryptage = With2.OE_D;
             clsDonnee.vogUtilisateur = With2.OE_X;
             List<clsTctypeclients> lstGenerique = new List<clsTctypeclients>();
             System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
             System.Threading.Thread.CurrentThread.CurrentCulture = culture;
             // Only the presence of clsObjetEnvoi and a non-empty TYPEOPERATION are checked here,
             // with no per-field rules as in pvgMajTctypeclients.
             foreach (clsObjetEnvoiListe clsItem in Objets)
             {
                 if (clsItem.clsObjetEnvoi == null)
                 {
                     clsTctypeclients clsGen = new clsTctypeclients();
                     clsGen.clsResultat = new clsResultat();
                     clsGen.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsGen.clsResultat.SL_RESULTAT = "FALSE";
                     clsGen.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                     lstGenerique.Add(clsGen);
                     return lstGenerique;
                 }
                 else if (string.IsNullOrEmpty(clsItem.clsObjetEnvoi.TYPEOPERATION))
                 {
                     clsTctypeclients clsGen = new clsTctypeclients();
                     clsGen.clsResultat = new clsResultat();
                     clsGen.clsResultat.SL_CODEMESSAGE = "GNE0001";
                     clsGen.clsResultat.SL_RESULTAT = "FALSE";
                     clsGen.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                     lstGenerique.Add(clsGen);
                     return lstGenerique;
                 }

             }
             try
             {
                 clsDonnee.pvgDemarrerTransaction();
                 foreach (clsObjetEnvoiListe clsItem in Objets)
                 {
                     With2 = new clsObjetEnvoi();
                     var WSBLLclsTctypeclients = new clsTctypeclientsWSBLL();
                     // OE_PARAM alone is passed to the load for each item.
                     With2.OE_PARAM = clsItem.OE_PARAM;

                     With1.SetValue(true, WSBLLclsTctypeclients.pvgChargerDansDataSet(clsDonnee, With2), "Operation successfully completed !!!");
                     if (With1.OR_BOOLEEN)
                     {
                         if (With1.OR_DATASET.Tables[0].Rows.Count > 0)
                         {

                             foreach (System.Data.DataRow row in With1.OR_DATASET.Tables[0].Rows)
                             {
                                 var clsGen = new clsTctypeclients();
                                 clsGen.clsResultat = new clsResultat();
                                 // Both values go through ToString, so DBNull becomes an empty
                                 // string.
                                 clsGen.TY_CODETYPECLIENT = row["TY_CODETYPECLIENT"].ToString();
                                 clsGen.TY_LIBELLETYPECLIENT = row["TY_LIBELLETYPECLIENT"].ToString();
                                 clsGen.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                 clsGen.clsResultat.SL_RESULTAT = "TRUE";
                                 clsGen.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                 lstGenerique.Add(clsGen);
                             }

                         }
                         else
                         {
                             // An empty Tables[0] for one item adds a GNE0280 entry and the loop
                             // goes on to later items.
                             clsTctypeclients clsGen = new clsTctypeclients();
                             clsGen.clsResultat = new clsResultat();
                             clsGen.clsResultat.SL_CODEMESSAGE = "GNE0280";
                             clsGen.clsResultat.SL_RESULTAT = "FALSE";
                             clsGen.clsResultat.SL_MESSAGE = "No items found !!!";
                             lstGenerique.Add(clsGen);
                         }
                     }
                     else
                     {
                         clsTctypeclients clsGen = new clsTctypeclients();
                         clsGen.clsResultat = new clsResultat();
                         clsGen.clsResultat.SL_CODEMESSAGE = "GNE0280";
                         clsGen.clsResultat.SL_RESULTAT = "FALSE";
                         clsGen.clsResultat.SL_MESSAGE = "No items found !!!";
                         lstGenerique.Add(clsGen);
                     }
                 }
             }
             catch (SqlException ex)
             {
                 // Error entries are appended after any rows already listed and carry no
                 // SL_CODEMESSAGE.
                 clsTctypeclients clsGen = new clsTctypeclients();
                 clsGen.clsResultat = new clsResultat();
                 clsGen.clsResultat.SL_RESULTAT = "FALSE";
                 clsGen.clsResultat.SL_MESSAGE = ex.Message;
                 lstGenerique.Add(clsGen);
             }
             catch (Exception ex)
             {
                 clsTctypeclients clsGen = new clsTctypeclients();
                 clsGen.clsResultat = new clsResultat();
                 clsGen.clsResultat.SL_RESULTAT = "FALSE";
                 clsGen.clsResultat.SL_MESSAGE = ex.Message;
                 lstGenerique.Add(clsGen);
             }
             finally
             {
                 // As in the other listings, the flag comes from With1 alone, with no separate
                 // error flag like the one in pvgMajTctypeclients.
                 clsDonnee.pvgTerminerTransaction(!With1.OR_BOOLEEN);
             }
             // The returned list may mix success rows, GNE0280 entries and a trailing exception
             // entry.
             return lstGenerique;
         }
    }
}
