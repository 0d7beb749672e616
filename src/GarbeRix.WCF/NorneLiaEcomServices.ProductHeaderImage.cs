/*
 * Exposes two service operations that load product header image rows and map each row into a
 * clsProductheaderimagetable carrying its own clsResultat status. Both operations follow the same
 * path. They copy two app settings into clsDonnee, set the thread culture, and check every request
 * entry before any database work. They then open a transaction on clsDonnee, call a
 * clsProductheaderimagetableWSBLL loader once per entry, and close the transaction in a finally
 * block. Errors and empty results are returned as list items with SL_RESULTAT "FALSE", not thrown.
 * The only exception that escapes is one from the validation loop, which sits outside the try.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using GarbeRix.BOJ;
using System.Data;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using clsProductheaderimagetable = GarbeRix.DTO.clsProductheaderimagetable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region clsProductheaderimagetable
        /// <summary>
        /// Returns every column of each row: id, header id, URL and sequence. The list always holds
        /// at least one item unless Objets is empty. For example, two entries where the first
        /// yields 3 rows and the second yields none give 4 items: 3 "SUCCESS" items and 1 "GNE0280"
        /// item.
        /// </summary>
        public List<clsProductheaderimagetable> pvgListeProductHeaderImage(List<clsObjetEnvoiListe> Objets)
        {
            var vlObjetRetour = new clsObjetRetour();
            var vlObjetRetourTmp = new clsObjetRetour();
            clsObjetEnvoi vlObjetEnvoi = new clsObjetEnvoi();
            // OE_D and OE_X are read here only to be pushed into clsDonnee. The per-entry request
            // object built in the loop below does not carry them.
            vlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            
            // These are set on clsDonnee before the transaction starts, so the loader calls below
            // run with these values.
            clsDonnee.vogCleCryptage = vlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjetEnvoi.OE_X;
            
            List<clsProductheaderimagetable> list = new List<clsProductheaderimagetable>();
            // Setting fr-FR on the thread makes culture-sensitive conversions in this call, such
            // as the int.Parse of the sequence column, use French formatting rules.
            CultureInfo vlCultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = vlCultureInfo;
            
            // Validate all entry parameters
            foreach(var entry in Objets)
            {
                // Validate first an entry parameter that should always be presented !!! clsObjetEnvoi
                if (entry.clsObjetEnvoi == null)
                {
                    var item = new clsProductheaderimagetable();
                    item.clsResultat = new clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    list.Add(item);
                    return list;
                }
                // Validate some properties of an object entry parameter that should always be presented !!! Ex TYPEOPERATION
                if (string.IsNullOrEmpty(entry.clsObjetEnvoi.TYPEOPERATION))
                {
                    var item = new clsProductheaderimagetable();
                    item.clsResultat = new clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    list.Add(item);
                    return list;
                }
            }
            
            // From here on, any exception becomes one trailing error item. Items already added for
            // earlier entries or rows stay in the list.
            try
            {
                //GNE00008 : OUVERTURE D'UNE CONNEXION
                clsDonnee.pvgDemarrerTransaction();

                // Entries are processed in order inside one transaction. Each one's rows or its
                // "No items found" item are appended to the same list.
                foreach (var entry in Objets)
                {
                    // A fresh request object gets only OE_PARAM from the entry. The validated
                    // TYPEOPERATION is not copied onto it.
                    vlObjetEnvoi = new clsObjetEnvoi();
                    clsProductheaderimagetableWSBLL clsProductheaderimagetableWSBLL = new clsProductheaderimagetableWSBLL();
                    vlObjetEnvoi.OE_PARAM = entry.OE_PARAM;
                    
                    // SetValue records the loader's DataSet on vlObjetRetour, and OR_BOOLEEN is
                    // then tested. The same vlObjetRetour is reused for every entry, so its last
                    // state decides the transaction flag in finally.
                    vlObjetRetour.SetValue(true, clsProductheaderimagetableWSBLL.pvgChargerDansDataSet(clsDonnee,vlObjetEnvoi), "Operation successfully completed !!!");
                    if (vlObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the DataSet is read. An empty table yields a
                        // single "GNE0280" item for this entry rather than no item.
                        if (vlObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in vlObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var item = new clsProductheaderimagetable();
                                item.clsResultat = new clsResultat();item.ProductHeaderImageId = row["ProductHeaderImageId"].ToString();
item.ProductHeaderID = row["ProductHeaderID"].ToString();
item.ProductHeaderImageUrlImage = row["ProductHeaderImageUrlImage"].ToString();
// The sequence goes through ToString and int.Parse. A value that is not an integer text, such as
// an empty string from a null column, throws FormatException. That exception is caught below and
// adds an error item after any rows already mapped.
item.ProductHeaderImageSequence = int.Parse(row["ProductHeaderImageSequence"].ToString());
                                item.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                item.clsResultat.SL_RESULTAT = "TRUE";
                                item.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                list.Add(item);
                            }
                        }
                        else
                        {
                            var item = new clsProductheaderimagetable();
                            item.clsResultat = new clsResultat();
                            item.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            item.clsResultat.SL_RESULTAT = "FALSE";
                            item.clsResultat.SL_MESSAGE = "No items found !!!";
                            list.Add(item);
                        }
                    }
                    else
                    {
                        // This failure item is built the same way as the empty-table case, so
                        // callers cannot tell the two apart by code or message.
                        var item = new clsProductheaderimagetable();
                        item.clsResultat = new clsResultat();
                        item.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        item.clsResultat.SL_RESULTAT = "FALSE";
                        item.clsResultat.SL_MESSAGE = "No items found !!!";
                        list.Add(item);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                var item = new clsProductheaderimagetable();
                item.clsResultat = new clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = ex.Message;
                list.Add(item);
            }
            catch (Exception ex)
            {
                var item = new clsProductheaderimagetable();
                item.clsResultat = new clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = ex.Message;
                list.Add(item);
            }
            finally
            {
                //GNE00009 : FERMETURE D'UNE CONNEXION
                clsDonnee.pvgTerminerTransaction(!vlObjetRetour.OR_BOOLEEN);
            }

            // This return also covers the caught-exception paths, so callers must check each
            // item's clsResultat.
            return list;
        }
        #endregion
        
        #region clsProductheaderimagetable
        /// <summary>
        /// Same flow as pvgListeProductHeaderImage, but it calls the combo loader and maps only the
        /// image id and URL. Because no int.Parse happens here, a row's sequence value cannot cause
        /// a parse error.
        /// </summary>
        public List<clsProductheaderimagetable> pvgListeProductHeaderImageCombo(List<clsObjetEnvoiListe> Objets)
        {
            var vlObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlObjetEnvoi = new clsObjetEnvoi();
            vlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            
            clsDonnee.vogCleCryptage = vlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjetEnvoi.OE_X;
            
            List<clsProductheaderimagetable> list = new List<clsProductheaderimagetable>();
            // The culture is set for the same reason as in the full listing, even though this
            // variant parses no numbers itself.
            CultureInfo vlCultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = vlCultureInfo;
            
            // Validate all entry parameters
            foreach(var entry in Objets)
            {
                // Validate first an entry parameter that should always be presented !!! clsObjetEnvoi
                if (entry.clsObjetEnvoi == null)
                {
                    var item = new clsProductheaderimagetable();
                    item.clsResultat = new clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    list.Add(item);
                    return list;
                }
                // Validate some properties of an object entry parameter that should always be presented !!! Ex TYPEOPERATION
                if (string.IsNullOrEmpty(entry.clsObjetEnvoi.TYPEOPERATION))
                {
                    var item = new clsProductheaderimagetable();
                    item.clsResultat = new clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    list.Add(item);
                    return list;
                }
            }
            
            try
            {
                //GNE00008 : OUVERTURE D'UNE CONNEXION
                clsDonnee.pvgDemarrerTransaction();

                foreach (var entry in Objets)
                {
                    // Each entry again gets a new request object carrying only its OE_PARAM.
                    vlObjetEnvoi = new clsObjetEnvoi();
                    clsProductheaderimagetableWSBLL clsProductheaderimagetableWSBLL = new clsProductheaderimagetableWSBLL();
                    vlObjetEnvoi.OE_PARAM = entry.OE_PARAM;
                    
                    // The result of pvgChargerDansDataSetPourCombo is read the same way: first
                    // table only, one item per row.
                    vlObjetRetour.SetValue(true, clsProductheaderimagetableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee,vlObjetEnvoi), "Operation successfully completed !!!");
                    if (vlObjetRetour.OR_BOOLEEN)
                    {
                        if (vlObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in vlObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var item = new clsProductheaderimagetable();
                                item.clsResultat = new clsResultat();item.ProductHeaderImageId = row["ProductHeaderImageId"].ToString();
item.ProductHeaderImageUrlImage = row["ProductHeaderImageUrlImage"].ToString();
                                item.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                item.clsResultat.SL_RESULTAT = "TRUE";
                                item.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                list.Add(item);
                            }
                        }
                        else
                        {
                            // An empty result gives one "GNE0280" item for this entry, so with
                            // three entries and no rows the list holds three such items.
                            var item = new clsProductheaderimagetable();
                            item.clsResultat = new clsResultat();
                            item.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            item.clsResultat.SL_RESULTAT = "FALSE";
                            item.clsResultat.SL_MESSAGE = "No items found !!!";
                            list.Add(item);
                        }
                    }
                    else
                    {
                        var item = new clsProductheaderimagetable();
                        item.clsResultat = new clsResultat();
                        item.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        item.clsResultat.SL_RESULTAT = "FALSE";
                        item.clsResultat.SL_MESSAGE = "No items found !!!";
                        list.Add(item);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                var item = new clsProductheaderimagetable();
                item.clsResultat = new clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = ex.Message;
                list.Add(item);
            }
            catch (Exception ex)
            {
                var item = new clsProductheaderimagetable();
                item.clsResultat = new clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = ex.Message;
                list.Add(item);
            }
            finally
            {
                //GNE00009 : FERMETURE D'UNE CONNEXION
                clsDonnee.pvgTerminerTransaction(!vlObjetRetour.OR_BOOLEEN);
            }

            return list;
        }
        #endregion
    }
}
