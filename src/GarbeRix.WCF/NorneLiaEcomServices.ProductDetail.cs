/*
 * Provides two service operations on product detail records: one validates and writes a batch, and
 * the other reads records for each request parameter. Both load the OE_D and OE_X settings into
 * the shared clsDonnee member and switch the thread culture to fr-FR. They check all input items
 * before any data work, then handle the items inside one transaction. That transaction is opened
 * by pvgDemarrerTransaction and closed in finally by pvgTerminerTransaction. Each item goes to a
 * new clsProductdetailtableWSBLL, and results come back as clsResultat entries holding a code, a
 * TRUE/FALSE flag and a message.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using Microsoft.CSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Threading;
using System.Web;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsProductdetailtable = GarbeRix.DTO.clsProductdetailtable;
using clsResultat = GarbeRix.DTO.Common.clsResultat;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
		#region clsProductdetailtable
        #region pvgMajProductDetail
        /// <summary>
        /// Returns a single entry for the whole batch: the first validation failure, the first
        /// error caught, or otherwise the first success entry. Items are written one by one in the
        /// order of the list, all inside the same transaction.
        /// </summary>
        public clsProductdetailtable pvgMajProductDetail(List<clsProductdetailtable> Objets)    
        {
            // loo carries the outcome of the latest write, and its OR_BOOLEEN decides in finally
            // whether the transaction is ended with true or false.
            clsObjetRetour loo = new clsObjetRetour();
            clsObjetEnvoi loj = new clsObjetEnvoi();
            // These settings are copied onto clsDonnee before any transaction starts, so every
            // write in this call runs with the same values.
            loj.OE_D = ConfigurationManager.AppSettings["OE_D"];
            loj.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = loj.OE_D;
            clsDonnee.vogUtilisateur = loj.OE_X;

            var output = new List<clsProductdetailtable>();

            // The culture is set on the current thread, so Int32.Parse and Double.Parse further
            // down read numbers the French way; for example "12,5" parses to 12.5.
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // This first pass only validates, and it returns on the first failing field of the
            // first failing item. A batch with one bad item therefore writes nothing at all.
            foreach (var item in Objets)
            {
		// Every later check reads TYPEOPERATION through clsObjetEnvoi, so this null test has to
		// come first.
		if (item.clsObjetEnvoi == null)
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    output.Add(output1);
                    return output[0];
                }            

                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    output.Add(output1);
                    return output[0];
                }
                // TYPEOPERATION "1" and "2" need ProductDetailID, while "0" does not. For example,
                // an item with TYPEOPERATION "2" and ProductDetailID "15" passes every check below
                // even when all other fields are empty.
                if (String.IsNullOrEmpty(item.ProductDetailID) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductDetailID";
                    output.Add(output1);
                    return output[0];
                }                
                
                // The checks from here through UpdatedBy_UserID apply only to TYPEOPERATION "0"
                // and "1". A TYPEOPERATION outside "0", "1" and "2" only needs to be non-empty to
                // pass validation.
                if (String.IsNullOrEmpty(item.ProductHeaderID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderID";
                    output.Add(output1);
                    return output[0];
                }                
                
                if (String.IsNullOrEmpty(item.ColorTypeID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! ColorTypeID";
                    output.Add(output1);
                    return output[0];
                }                
                
                if (String.IsNullOrEmpty(item.SizeTypeByLevelID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! SizeTypeByLevelID";
                    output.Add(output1);
                    return output[0];
                }                
                
                if (String.IsNullOrEmpty(item.UnitID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! UnitID";
                    output.Add(output1);
                    return output[0];
                }                
                
                // Quantity and UnitPrice are checked only for presence here; their format is
                // tested later, when they are parsed inside the try block.
                if (String.IsNullOrEmpty(item.Quantity) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! Quantity";
                    output.Add(output1);
                    return output[0];
                }                
                
                if (String.IsNullOrEmpty(item.UnitPrice) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! UnitPrice";
                    output.Add(output1);
                    return output[0];
                }                
                
                if (String.IsNullOrEmpty(item.Barcode) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! Barcode";
                    output.Add(output1);
                    return output[0];
                }                
                
                if (String.IsNullOrEmpty(item.StatusID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    output.Add(output1);
                    return output[0];
                }                
                
                if (String.IsNullOrEmpty(item.CreatedBy_UserID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID";
                    output.Add(output1);
                    return output[0];
                }                
                
                if (String.IsNullOrEmpty(item.UpdatedBy_UserID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! UpdatedBy_UserID";
                    output.Add(output1);
                    return output[0];
                }                
            }

            // Any exception thrown inside this block, including a parse failure, stops the
            // remaining items and is turned into an error entry instead of leaving the method.
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                 foreach (var item in Objets)
                {
                    // The business layer gets a fresh clsObjetEnvoi for each item; nothing is set
                    // on it here apart from construction.
                    loj = new clsObjetEnvoi();
                    clsProductdetailtableWSBLL loClsWSBLL = new clsProductdetailtableWSBLL();

                    // The text fields of the service DTO are copied into the BOJ object, and the
                    // two numeric fields are converted on the way.
                    BOJ.clsProductdetailtable lo = new BOJ.clsProductdetailtable();
                    lo.ProductDetailID = item.ProductDetailID;
                    lo.ProductHeaderID = item.ProductHeaderID;
                    lo.ColorTypeID = item.ColorTypeID;
                    lo.SizeTypeByLevelID = item.SizeTypeByLevelID;
                    lo.UnitID = item.UnitID;
                    // Empty Quantity or UnitPrice is skipped, which only happens for TYPEOPERATION
                    // "2". Any other text that is not a number under fr-FR throws, and the batch
                    // ends in a catch below.
                    if (!String.IsNullOrEmpty(item.Quantity)) lo.Quantity = Int32.Parse(item.Quantity);
                    if (!String.IsNullOrEmpty(item.UnitPrice)) lo.UnitPrice = Double.Parse(item.UnitPrice);
                    lo.Barcode = item.Barcode;
                    lo.StatusID = item.StatusID;
                    lo.CreatedBy_UserID = item.CreatedBy_UserID;
                    lo.UpdatedBy_UserID = item.UpdatedBy_UserID;
                    // TYPEOPERATION is sent along with the record, so the business layer receives
                    // the operation code as well as the data.
                    lo.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;
                    
                    // The value returned by pvgMiseajour is stored in loo together with the
                    // success message, and OR_BOOLEEN is tested right after.
                    loo.SetValue(true, loClsWSBLL.pvgMiseajour(clsDonnee, lo, loj), "Operation successfully completed !!!");
                    // A success entry is added only when OR_BOOLEEN is true. When it is false, no
                    // entry is added and the loop goes on to the next item.
                    if (loo.OR_BOOLEEN)
                    {
                        var output1 = new clsProductdetailtable();
                        output1.clsResultat = new clsResultat();
                        output1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        output1.clsResultat.SL_RESULTAT = "TRUE";
                        output1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        output.Add(output1);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // loo is replaced with a new object, so the transaction end in finally reads this
                // fresh object's OR_BOOLEEN, not that of the last successful write.
                loo = new clsObjetRetour();
                var output1 = new clsProductdetailtable();
                output1.clsResultat = new clsResultat();
                output1.clsResultat.SL_RESULTAT = "FALSE";
                output1.clsResultat.SL_MESSAGE = ex.Message;
                // The error is inserted at index 0 rather than appended, so the single returned
                // entry is the error and not a success entry from an earlier item.
                output.Insert(0, output1);
            }
            catch (Exception ex)
            {
                loo = new clsObjetRetour();
                var output1 = new clsProductdetailtable();
                output1.clsResultat = new clsResultat();
                output1.clsResultat.SL_RESULTAT = "FALSE";
                output1.clsResultat.SL_MESSAGE = ex.Message;
                output.Insert(0, output1);
            }
            finally
            {
                // This runs on success and on failure. Its argument is the negation of the last
                // recorded OR_BOOLEEN, so a true outcome passes false and the reverse.
                clsDonnee.pvgTerminerTransaction(!loo.OR_BOOLEEN);
            }

            // With no entries, for instance for an empty input list or when no write set
            // OR_BOOLEEN, a success result is built on the spot. Otherwise the first entry is
            // returned.
            return output.Count > 0 ? output[0] : new clsProductdetailtable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion
        
        #region pvgListeProductDetail
        /// <summary>
        /// Returns every matching row as a flat list for all request items, followed by any error
        /// entry. The list is not grouped by request.
        /// </summary>
        public List<clsProductdetailtable> pvgListeProductDetail(List<clsObjetEnvoiListe> Objets)
        {
            // Unlike the write method, loo is not replaced in the catch blocks here, so finally
            // uses the outcome of the last successful load.
            clsObjetRetour loo = new clsObjetRetour();
            clsObjetEnvoi loj = new clsObjetEnvoi();
            loj.OE_D = ConfigurationManager.AppSettings["OE_D"];
            loj.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = loj.OE_D;
            clsDonnee.vogUtilisateur = loj.OE_X;

            var output = new List<clsProductdetailtable>();

            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // Only clsObjetEnvoi and a non-empty TYPEOPERATION are required, and the TYPEOPERATION
            // value itself is not compared. A failure returns a list holding just that one error
            // entry.
            foreach (var item in Objets)
            {
		if (item.clsObjetEnvoi == null)
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    output.Add(output1);
                    return output;
                }            

                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var output1 = new clsProductdetailtable();
                    output1.clsResultat = new clsResultat();
                    output1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    output1.clsResultat.SL_RESULTAT = "FALSE";
                    output1.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    output.Add(output1);
                    return output;
                }
            }

            try
            {
                // The loads run inside a transaction opened here and ended in finally, in the same
                // way as the write method.
                clsDonnee.pvgDemarrerTransaction();
                 foreach (var item in Objets)
                {
                    loj = new clsObjetEnvoi();
                    clsProductdetailtableWSBLL loClsWSBLL = new clsProductdetailtableWSBLL();

                    // Only OE_PARAM travels from the request to the business layer; for each item,
                    // it is the only field set on the fresh clsObjetEnvoi.
                    loj.OE_PARAM = item.OE_PARAM;
                    
                    // The DataSet produced by pvgChargerDansDataSet is read back through
                    // loo.OR_DATASET, and only its first table is used.
                    loo.SetValue(true, loClsWSBLL.pvgChargerDansDataSet(clsDonnee, loj), "Operation successfully completed !!!");
                    if (loo.OR_BOOLEEN)
                    {
                        if (loo.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row becomes one entry carrying its own success result, so three
                            // rows from two requests would give three entries in the list.
                            foreach (DataRow item1 in loo.OR_DATASET.Tables[0].Rows)
                            {
                                var output1 = new clsProductdetailtable();
                                output1.clsResultat = new clsResultat();
                                output1.ProductDetailID =  item1["ProductDetailID"].ToString();
                                output1.ProductHeaderID =  item1["ProductHeaderID"].ToString();
                                output1.ColorTypeID =  item1["ColorTypeID"].ToString();
                                output1.SizeTypeByLevelID =  item1["SizeTypeByLevelID"].ToString();
                                output1.UnitID =  item1["UnitID"].ToString();
                                // A Quantity or UnitPrice value that does not parse under fr-FR
                                // throws here and sends the call to the catch blocks, stopping any
                                // further rows and requests.
                                output1.Quantity = Int32.Parse(item1["Quantity"].ToString()).ToString();
                                output1.UnitPrice = Double.Parse(item1["UnitPrice"].ToString()).ToString();
                                // The raw column text assigned here is what ends up in the
                                // returned entry.
                                output1.Quantity =  item1["Quantity"].ToString();
                                output1.UnitPrice =  item1["UnitPrice"].ToString();
                                output1.Barcode =  item1["Barcode"].ToString();
                                output1.StatusID =  item1["StatusID"].ToString();
                                output1.CreatedBy_UserID =  item1["CreatedBy_UserID"].ToString();
                                output1.UpdatedBy_UserID =  item1["UpdatedBy_UserID"].ToString();

                                output1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                output1.clsResultat.SL_RESULTAT = "TRUE";
                                output1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                output.Add(output1);
                            } 
                        }
                        else
                        {
                            // An empty first table still adds a GNE0280 entry, so each request
                            // with no rows leaves one "No items found" marker among the results.
                            var output1 = new clsProductdetailtable();
                            output1.clsResultat = new clsResultat();
                            output1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            output1.clsResultat.SL_RESULTAT = "FALSE";
                            output1.clsResultat.SL_MESSAGE = "No items found !!!";
                            output.Add(output1);
                        }
                    }
                    else
                    {
                        // The same GNE0280 entry is used when OR_BOOLEEN is false, so a failed
                        // load and an empty result look the same to the caller.
                        var output1 = new clsProductdetailtable();
                        output1.clsResultat = new clsResultat();
                        output1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        output1.clsResultat.SL_RESULTAT = "FALSE";
                        output1.clsResultat.SL_MESSAGE = "No items found !!!";
                        output.Add(output1);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                var output1 = new clsProductdetailtable();
                output1.clsResultat = new clsResultat();
                output1.clsResultat.SL_RESULTAT = "FALSE";
                output1.clsResultat.SL_MESSAGE = ex.Message;
                // The error is appended after any entries already built, so rows loaded for
                // earlier requests are still returned together with the error.
                output.Add(output1);
            }
            catch (Exception ex)
            {
                var output1 = new clsProductdetailtable();
                output1.clsResultat = new clsResultat();
                output1.clsResultat.SL_RESULTAT = "FALSE";
                output1.clsResultat.SL_MESSAGE = ex.Message;
                output.Add(output1);
            }
            finally
            {
                // In this method loo was last set by SetValue, or was never set when the failure
                // came before the first load.
                clsDonnee.pvgTerminerTransaction(!loo.OR_BOOLEEN);
            }

            // The list can mix data rows, GNE0280 markers and one trailing error entry, so callers
            // have to check each entry's clsResultat.
            return output;
        }
        #endregion
		#endregion
    }
}
