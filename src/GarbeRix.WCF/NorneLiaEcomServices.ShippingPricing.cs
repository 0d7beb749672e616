/*
 * Two service operations read shipping pricing rows and return them as a flat list of
 * clsShippingpricingtable entries: a full listing and a lighter listing for combo boxes. Each
 * operation takes the settings "OE_D" and "OE_X" from the application configuration and stores
 * them on clsDonnee. It then switches the thread culture to fr-FR and checks every request item
 * before any database work. Next it starts a transaction on clsDonnee, runs one business-layer
 * query per item, and maps each result row to an entry. Failures become result entries rather than
 * exceptions, and the transaction is ended in a finally block whatever happens.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.ServiceModel;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using System.Configuration;
using System.Security.Cryptography;
using System.Globalization;
using System.Threading;
using GarbeRix.DTO.Common;
using clsShippingpricingtable = GarbeRix.DTO.clsShippingpricingtable;


namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Each entry in the returned list is either a data row or a status record whose
        /// clsResultat holds SL_RESULTAT "TRUE" or "FALSE". Results for several items are appended
        /// in input order. For example, if the first item yields two rows and the second yields
        /// none, the list holds two SUCCESS entries followed by one GNE0280 entry.
        /// </summary>
        public List<clsShippingpricingtable> pvgListeShippingPricing(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour Retour = new clsObjetRetour();
            clsObjetEnvoi ClsObjetEnvoi = new clsObjetEnvoi();

            // The configuration values go onto clsDonnee here, before any query, so the
            // business-layer calls below can use them. The per-item objects built later carry only
            // OE_PARAM.
            ClsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            ClsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = ClsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = ClsObjetEnvoi.OE_X;

            List<clsShippingpricingtable> objLiObjetSortie = new List<clsShippingpricingtable>();

            CultureInfo language = new CultureInfo("fr-FR");

            Thread.CurrentThread.CurrentCulture = language;

            // This pass only validates, so a bad item stops the call before any transaction
            // starts. The first item with a null clsObjetEnvoi or an empty TYPEOPERATION returns a
            // list holding just that one GNE0001 entry. An empty Objets list passes this check and
            // ends up returning an empty list.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsShippingpricingtable objLienSortie1 = new clsShippingpricingtable();
                    objLienSortie1.clsResultat = new clsResultat();
                    objLienSortie1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objLienSortie1.clsResultat.SL_RESULTAT = "FALSE";
                    objLienSortie1.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    objLiObjetSortie.Add(objLienSortie1);
                    return objLiObjetSortie;

                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsShippingpricingtable objLienSortie1 = new clsShippingpricingtable();
                    objLienSortie1.clsResultat = new clsResultat();
                    objLienSortie1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objLienSortie1.clsResultat.SL_RESULTAT = "FALSE";
                    objLienSortie1.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    objLiObjetSortie.Add(objLienSortie1);
                    return objLiObjetSortie;
                }
            }
            try
            {
                // The transaction is started inside the try so that the finally block pairs it
                // with pvgTerminerTransaction, even when a query throws.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // A fresh request object is built for each item and given only that item's
                    // OE_PARAM. The objects checked above are used only for validation and are not
                    // passed on.
                    ClsObjetEnvoi = new clsObjetEnvoi();
                    clsShippingpricingtableWSBLL objclsShippingpricingtableWSBLL = new clsShippingpricingtableWSBLL();
                    ClsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;

                    // The loaded DataSet and the flag tested next are both read back from Retour.
                    // Retour is one object reused for every item, so after the loop it reflects
                    // the last item processed.
                    Retour.SetValue(true, objclsShippingpricingtableWSBLL.pvgChargerDansDataSet(clsDonnee, ClsObjetEnvoi), "Operation successfully completed !!!");

                    if (Retour.OR_BOOLEEN)
                    {
                        // Only the first table of the DataSet is read. An empty table still adds
                        // one GNE0280 "No items found" entry for this item, and the loop moves on
                        // to the next item.
                        if (Retour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drRow in Retour.OR_DATASET.Tables[0].Rows)
                            {
                                clsShippingpricingtable objLienSortie1 = new clsShippingpricingtable();
                                objLienSortie1.clsResultat = new clsResultat();
                                objLienSortie1.Sh_IdShippingPricing = drRow["Sh_IdShippingPricing"].ToString();
                                objLienSortie1.CityID = drRow["CityID"].ToString();
                                // An empty string (a database null turns into "") leaves the
                                // amount unset. Otherwise the text is parsed and reformatted under
                                // fr-FR. For example, a decimal 12.50 prints as "12,50", parses to
                                // 12.5 and comes back as "12,5", so trailing zeros are dropped and
                                // the comma separator is kept.
                                if (drRow["Sh_AmountShippingPricing"].ToString() != "") objLienSortie1.Sh_AmountShippingPricing =  double.Parse(drRow["Sh_AmountShippingPricing"].ToString()).ToString();
                                objLienSortie1.St_IdShippingType = drRow["St_IdShippingType"].ToString();
                                objLienSortie1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objLienSortie1.clsResultat.SL_RESULTAT = "TRUE";
                                objLienSortie1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                objLiObjetSortie.Add(objLienSortie1);
                            }
                        }
                        else
                        {

                            clsShippingpricingtable objLienSortie = new clsShippingpricingtable();
                            objLienSortie.clsResultat = new clsResultat();
                            objLienSortie.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objLienSortie.clsResultat.SL_RESULTAT = "FALSE";
                            objLienSortie.clsResultat.SL_MESSAGE = "No items found !!!";

                            objLiObjetSortie.Add(objLienSortie);
                        }
                    }
                    else
                    {
                        clsShippingpricingtable objLienSortie = new clsShippingpricingtable();
                        objLienSortie.clsResultat = new clsResultat();
                        objLienSortie.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objLienSortie.clsResultat.SL_RESULTAT = "FALSE";
                        objLienSortie.clsResultat.SL_MESSAGE = "No items found !!!";

                        objLiObjetSortie.Add(objLienSortie);
                    }
                }
            }
            catch (SqlException sqlErr1)
            {
                clsShippingpricingtable objLienSortie = new clsShippingpricingtable();
                objLienSortie.clsResultat = new clsResultat();
                objLienSortie.clsResultat.SL_RESULTAT = "FALSE";
                objLienSortie.clsResultat.SL_MESSAGE = sqlErr1.Message;

                objLiObjetSortie.Add(objLienSortie);

            }
            catch (Exception err2)
            {
                clsShippingpricingtable objLienSortie = new clsShippingpricingtable();
                objLienSortie.clsResultat = new clsResultat();
                objLienSortie.clsResultat.SL_RESULTAT = "FALSE";
                objLienSortie.clsResultat.SL_MESSAGE = err2.Message;

                objLiObjetSortie.Add(objLienSortie);

            }
            finally
            {

                // The argument passed is the negation of Retour.OR_BOOLEEN as it stands at this
                // point, so it depends on the last SetValue call that succeeded.
                clsDonnee.pvgTerminerTransaction(!Retour.OR_BOOLEEN);

            }

            return objLiObjetSortie;
        }

        /// <summary>
        /// Works the same way as pvgListeShippingPricing, including the same validation,
        /// transaction handling, culture and error entries. The differences are that it calls
        /// pvgChargerDansDataSetPourCombo and maps only the identifier and the amount of each row.
        /// </summary>
        public List<clsShippingpricingtable> pvgListeShippingPricingCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour Retour = new clsObjetRetour();
            clsObjetEnvoi ClsObjetEnvoi = new clsObjetEnvoi();

            ClsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            ClsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = ClsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = ClsObjetEnvoi.OE_X;

            List<clsShippingpricingtable> objLiObjetSortie = new List<clsShippingpricingtable>();

            CultureInfo language = new CultureInfo("fr-FR");

            Thread.CurrentThread.CurrentCulture = language;

            // Same validation pass as the full listing: the first invalid item returns a single
            // GNE0001 entry and no transaction is started.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsShippingpricingtable objLienSortie1 = new clsShippingpricingtable();
                    objLienSortie1.clsResultat = new clsResultat();
                    objLienSortie1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objLienSortie1.clsResultat.SL_RESULTAT = "FALSE";
                    objLienSortie1.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    objLiObjetSortie.Add(objLienSortie1);
                    return objLiObjetSortie;

                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsShippingpricingtable objLienSortie1 = new clsShippingpricingtable();
                    objLienSortie1.clsResultat = new clsResultat();
                    objLienSortie1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objLienSortie1.clsResultat.SL_RESULTAT = "FALSE";
                    objLienSortie1.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    objLiObjetSortie.Add(objLienSortie1);
                    return objLiObjetSortie;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    ClsObjetEnvoi = new clsObjetEnvoi();
                    clsShippingpricingtableWSBLL objclsShippingpricingtableWSBLL = new clsShippingpricingtableWSBLL();
                    // As above, the new request object receives only OE_PARAM from the item.
                    ClsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;

                    Retour.SetValue(true, objclsShippingpricingtableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, ClsObjetEnvoi), "Operation successfully completed !!!");

                    if (Retour.OR_BOOLEEN)
                    {
                        if (Retour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drRow in Retour.OR_DATASET.Tables[0].Rows)
                            {
                                clsShippingpricingtable objLienSortie1 = new clsShippingpricingtable();
                                objLienSortie1.clsResultat = new clsResultat();
                                objLienSortie1.Sh_IdShippingPricing = drRow["Sh_IdShippingPricing"].ToString();
                                // Here the amount is copied as the raw column text with no parse.
                                // A value such as "12,50" keeps its trailing zero, and a database
                                // null becomes an empty string instead of leaving the property
                                // unset.
                                objLienSortie1.Sh_AmountShippingPricing = drRow["Sh_AmountShippingPricing"].ToString();
                                objLienSortie1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objLienSortie1.clsResultat.SL_RESULTAT = "TRUE";
                                objLienSortie1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                objLiObjetSortie.Add(objLienSortie1);
                            }
                        }
                        else
                        {

                            clsShippingpricingtable objLienSortie = new clsShippingpricingtable();
                            objLienSortie.clsResultat = new clsResultat();
                            objLienSortie.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objLienSortie.clsResultat.SL_RESULTAT = "FALSE";
                            objLienSortie.clsResultat.SL_MESSAGE = "No items found !!!";

                            objLiObjetSortie.Add(objLienSortie);
                        }
                    }
                    else
                    {
                        clsShippingpricingtable objLienSortie = new clsShippingpricingtable();
                        objLienSortie.clsResultat = new clsResultat();
                        objLienSortie.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objLienSortie.clsResultat.SL_RESULTAT = "FALSE";
                        objLienSortie.clsResultat.SL_MESSAGE = "No items found !!!";

                        objLiObjetSortie.Add(objLienSortie);
                    }
                }
            }
            catch (SqlException sqlErr1)
            {
                clsShippingpricingtable objLienSortie = new clsShippingpricingtable();
                objLienSortie.clsResultat = new clsResultat();
                objLienSortie.clsResultat.SL_RESULTAT = "FALSE";
                objLienSortie.clsResultat.SL_MESSAGE = sqlErr1.Message;

                objLiObjetSortie.Add(objLienSortie);

            }
            catch (Exception err2)
            {
                clsShippingpricingtable objLienSortie = new clsShippingpricingtable();
                objLienSortie.clsResultat = new clsResultat();
                objLienSortie.clsResultat.SL_RESULTAT = "FALSE";
                objLienSortie.clsResultat.SL_MESSAGE = err2.Message;

                objLiObjetSortie.Add(objLienSortie);

            }
            finally
            {

                // The transaction is ended here on every path after it started, using the flag
                // last stored in Retour.
                clsDonnee.pvgTerminerTransaction(!Retour.OR_BOOLEEN);

            }

            return objLiObjetSortie;
        }
     
    }
}
