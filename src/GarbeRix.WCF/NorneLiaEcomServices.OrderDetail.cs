/*
 * Exposes two service operations on order detail records: one saves a batch of order detail rows
 * and one loads them by query parameters. Each sets the thread culture to fr-FR and copies the
 * OE_D and OE_X settings into the shared clsDonnee before doing anything else. Each then validates
 * every input item in a first pass that stops on the first problem, and hands each item to
 * clsOrderdetailtableWSBLL inside a transaction on clsDonnee. Outcomes come back as clsResultat
 * entries holding a code, a TRUE/FALSE flag and a message, and caught exceptions become such
 * entries instead of being rethrown. The transaction is begun inside the try and ended in finally,
 * with a flag worked out from the outcome.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsOrderdetailtable = GarbeRix.DTO.clsOrderdetailtable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsResultat = GarbeRix.DTO.Common.clsResultat;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region OrderDetail behavior

        /// <summary>
        /// Validates and then saves a batch of order detail rows, returning one status object for
        /// the whole batch rather than one per row.
        /// </summary>
        public clsOrderdetailtable pvgMajOrderDetail(List<clsOrderdetailtable> Objets)
        {
            clsObjetRetour oJ_ObjetRetour = new clsObjetRetour();
            List<clsOrderdetailtable> Results = new List<clsOrderdetailtable>();
            CultureInfo ci = new CultureInfo("fr-FR");
            // Number parsing below follows the thread culture, so under fr-FR a price such as
            // "12,5" parses to 12.5, while a period is not read as the decimal point.
            Thread.CurrentThread.CurrentCulture = ci;
            clsObjetEnvoi aI_ObjetEnvoi = new clsObjetEnvoi();
            aI_ObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            aI_ObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // The configured values are set on clsDonnee here, before the transaction and BLL
            // calls that receive clsDonnee.
            clsDonnee.vogCleCryptage = aI_ObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = aI_ObjetEnvoi.OE_X;

            // The first pass checks every item before the database is touched. The first missing
            // field returns one GNE0001 error at once and nothing is saved. A null Objets list
            // throws here, outside the try.
            foreach (var Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Results.Add(Resultat);
                    return Results[0];
                }
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Results.Add(Resultat);
                    return Results[0];
                }
                // The required fields depend on TYPEOPERATION. "0" needs OrderHeaderID,
                // ProductDetailID, UnitPrice, Quantity and DiscountID, "1" needs those plus
                // OrderDetailID, and "2" needs only OrderDetailID. Any other non-empty code passes
                // with no field checks.
                if (string.IsNullOrEmpty(Objet.OrderDetailID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "1" || Objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderDetailID";
                    Results.Add(Resultat);
                    return Results[0];
                }
                if (string.IsNullOrEmpty(Objet.OrderHeaderID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderHeaderID";
                    Results.Add(Resultat);
                    return Results[0];
                }
                if (string.IsNullOrEmpty(Objet.ProductDetailID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductDetailID";
                    Results.Add(Resultat);
                    return Results[0];
                }
                if (string.IsNullOrEmpty(Objet.UnitPrice) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! UnitPrice";
                    Results.Add(Resultat);
                    return Results[0];
                }
                if (string.IsNullOrEmpty(Objet.Quantity) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! Quantity";
                    Results.Add(Resultat);
                    return Results[0];
                }
                if (string.IsNullOrEmpty(Objet.DiscountID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! DiscountID";
                    Results.Add(Resultat);
                    return Results[0];
                }
            }

            // vlpSucces becomes true only once every item has gone through the BLL without an
            // exception; it feeds the flag given to pvgTerminerTransaction.
            bool vlpSucces = false;
            try
            {
                // The transaction is begun inside the try so that finally ends it even when a
                // later item fails; all items share this one transaction.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Objet in Objets)
                {
                    // A fresh clsObjetEnvoi is built for each item, so the OE_D and OE_X values
                    // read above reach the BLL only through clsDonnee.
                    aI_ObjetEnvoi = new clsObjetEnvoi();
                    clsOrderdetailtableWSBLL clsOrderdetailtableWSBLL = new clsOrderdetailtableWSBLL();
                    BOJ.clsOrderdetailtable clsOrderdetailtable = new BOJ.clsOrderdetailtable();
                    clsOrderdetailtable.OrderDetailID = Objet.OrderDetailID;
                    clsOrderdetailtable.OrderHeaderID = Objet.OrderHeaderID;
                    clsOrderdetailtable.ProductDetailID = Objet.ProductDetailID;
                    clsOrderdetailtable.ProductHeaderID = Objet.ProductHeaderID;
                    clsOrderdetailtable.DiscountID = Objet.DiscountID;
                    // An empty Quantity or UnitPrice becomes 0, which matters for TYPEOPERATION
                    // "2", where neither was required. A non-empty value that doesn't parse under
                    // fr-FR throws, and the general catch reports it.
                    clsOrderdetailtable.Quantity = string.IsNullOrEmpty(Objet.Quantity) ? 0 : int.Parse(Objet.Quantity);
                    clsOrderdetailtable.UnitPrice = string.IsNullOrEmpty(Objet.UnitPrice) ? 0 : double.Parse(Objet.UnitPrice);
                    clsOrderdetailtable.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;
                    // The BLL result is stored in oJ_ObjetRetour. A success entry is added only
                    // when OR_BOOLEEN comes back true; otherwise the loop moves on and leaves no
                    // entry for that item.
                    oJ_ObjetRetour.SetValue(true, clsOrderdetailtableWSBLL.pvgMiseajour(clsDonnee, clsOrderdetailtable, aI_ObjetEnvoi), "Operation successfully completed !!!");
                    if (oJ_ObjetRetour.OR_BOOLEEN)
                    {

                        clsOrderdetailtable Resultat = new clsOrderdetailtable();
                        Resultat.clsResultat = new clsResultat();
                        Resultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        Resultat.clsResultat.SL_RESULTAT = "TRUE";
                        Resultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        Results.Add(Resultat);
                    }
                }
                vlpSucces = true;
            }
            catch (SqlException sqlExp)
            {

                // A database error becomes a FALSE entry with the exception message and no code,
                // appended after any success entries already collected.
                clsOrderdetailtable Resultat = new clsOrderdetailtable();
                Resultat.clsResultat = new clsResultat();
                Resultat.clsResultat.SL_RESULTAT = "FALSE";
                Resultat.clsResultat.SL_MESSAGE = sqlExp.Message;
                Results.Add(Resultat);
            }
            catch (Exception exp)
            {
                // Any other exception, including a FormatException from the parsing above, is
                // reported the same way.
                clsOrderdetailtable Resultat = new clsOrderdetailtable();
                Resultat.clsResultat = new clsResultat();
                Resultat.clsResultat.SL_RESULTAT = "FALSE";
                Resultat.clsResultat.SL_MESSAGE = exp.Message;
                Results.Add(Resultat);
            }
            finally
            {
                // Passes true when the loop didn't complete or when the last item's OR_BOOLEEN was
                // false. Only the last item's BLL result is weighed, since oJ_ObjetRetour is
                // overwritten on each pass.
                clsDonnee.pvgTerminerTransaction(!vlpSucces || !oJ_ObjetRetour.OR_BOOLEEN);
            }

            // Returns the last entry added, so an error caught above wins over earlier successes;
            // with three saved rows it returns the third success entry. When nothing was added, as
            // for an empty list, a new success result is built.
            return Results.Count > 0 ? Results[Results.Count - 1] : new clsOrderdetailtable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Loads order detail rows for each query in Objets and returns them all in one list,
        /// mixing row entries and status entries.
        /// </summary>
        public List<clsOrderdetailtable> pvgListeOrderDetail(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour oJ_ObjetRetour = new clsObjetRetour();
            List<clsOrderdetailtable> Results = new List<clsOrderdetailtable>();
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            clsObjetEnvoi aI_ObjetEnvoi = new clsObjetEnvoi();
            aI_ObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            aI_ObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = aI_ObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = aI_ObjetEnvoi.OE_X;

            // Only clsObjetEnvoi and TYPEOPERATION are checked here. The first failure returns a
            // list holding that single GNE0001 entry.
            foreach (var Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Results.Add(Resultat);
                    return Results;
                }
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsOrderdetailtable Resultat = new clsOrderdetailtable();
                    Resultat.clsResultat = new clsResultat();
                    Resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Resultat.clsResultat.SL_RESULTAT = "FALSE";
                    Resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Results.Add(Resultat);
                    return Results;
                }
            }

            try
            {
                // The reads are also wrapped in a transaction, and finally ends it whatever
                // happens.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Objet in Objets)
                {
                    aI_ObjetEnvoi = new clsObjetEnvoi();
                    clsOrderdetailtableWSBLL clsOrderdetailtableWSBLL = new clsOrderdetailtableWSBLL();
                    // Each query's OE_PARAM is passed through unchanged to pvgChargerDansDataSet,
                    // on a fresh clsObjetEnvoi.
                    aI_ObjetEnvoi.OE_PARAM = Objet.OE_PARAM;
                    oJ_ObjetRetour.SetValue(true, clsOrderdetailtableWSBLL.pvgChargerDansDataSet(clsDonnee, aI_ObjetEnvoi), "Operation successfully completed !!!");
                    if (oJ_ObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read.
                        if (oJ_ObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Every row becomes its own entry marked SUCCESS, so the caller gets
                            // data and status together. Rows from several queries are appended in
                            // order to the same list.
                            foreach (System.Data.DataRow drw in oJ_ObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsOrderdetailtable Resultat = new clsOrderdetailtable();
                                Resultat.clsResultat = new clsResultat();
                                Resultat.OrderDetailID = drw["OrderDetailID"].ToString();
                                Resultat.OrderHeaderID = drw["OrderHeaderID"].ToString();
                                Resultat.ProductDetailID = drw["ProductDetailID"].ToString();
                                Resultat.ProductHeaderID = drw["ProductHeaderID"].ToString();
                                Resultat.ProductTitle = drw["ProductTitle"].ToString();
                                Resultat.ProductInformation = drw["ProductInformation"].ToString();
                                Resultat.ProductHeaderUrlImage = drw["ProductHeaderUrlImage"].ToString();
                                Resultat.SKUCode = drw["SKUCode"].ToString();
                                // Price and quantity are round-tripped through parsing under
                                // fr-FR, so a stored 12.50 comes out as "12,5". A NULL column
                                // gives an empty string, which fails to parse and ends the loop
                                // through the general catch.
                                Resultat.UnitPrice = double.Parse(drw["UnitPrice"].ToString()).ToString();
                                Resultat.Quantity = int.Parse(drw["Quantity"].ToString()).ToString();
                                Resultat.DiscountID = drw["DiscountID"].ToString();
                                Resultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Resultat.clsResultat.SL_RESULTAT = "TRUE";
                                Resultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Results.Add(Resultat);
                            }
                        }
                        else
                        {
                            // An empty first table yields one GNE0280 "No items found" entry for
                            // that query instead of rows, and the loop goes on to the next query.
                            clsOrderdetailtable Resultat = new clsOrderdetailtable();
                            Resultat.clsResultat = new clsResultat();
                            Resultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            Resultat.clsResultat.SL_RESULTAT = "FALSE";
                            Resultat.clsResultat.SL_MESSAGE = "No items found !!!";
                            Results.Add(Resultat);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN from the BLL is reported the same way as an empty
                        // result.
                        clsOrderdetailtable Resultat = new clsOrderdetailtable();
                        Resultat.clsResultat = new clsResultat();
                        Resultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        Resultat.clsResultat.SL_RESULTAT = "FALSE";
                        Resultat.clsResultat.SL_MESSAGE = "No items found !!!";
                        Results.Add(Resultat);
                    }
                }
            }
            catch (SqlException sqlExp)
            {

                // On an exception, an error entry is appended after any rows already collected,
                // and the remaining queries are skipped.
                clsOrderdetailtable Resultat = new clsOrderdetailtable();
                Resultat.clsResultat = new clsResultat();
                Resultat.clsResultat.SL_RESULTAT = "FALSE";
                Resultat.clsResultat.SL_MESSAGE = sqlExp.Message;
                Results.Add(Resultat);
            }
            catch (Exception exp)
            {
                clsOrderdetailtable Resultat = new clsOrderdetailtable();
                Resultat.clsResultat = new clsResultat();
                Resultat.clsResultat.SL_RESULTAT = "FALSE";
                Resultat.clsResultat.SL_MESSAGE = exp.Message;
                Results.Add(Resultat);
            }
            finally
            {
                // Unlike pvgMajOrderDetail, no success flag is tracked here, so the value passed
                // depends only on the last OR_BOOLEEN stored in oJ_ObjetRetour.
                clsDonnee.pvgTerminerTransaction(!oJ_ObjetRetour.OR_BOOLEEN);
            }

            // The list holds every row and status entry in order, so callers must check each
            // entry's clsResultat rather than rely on the list count.
            return Results;
        }
        #endregion
    }
}
