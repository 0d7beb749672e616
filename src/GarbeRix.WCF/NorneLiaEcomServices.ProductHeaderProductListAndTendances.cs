/*
 * Builds lists of product headers, each with its nested product details, from datasets returned by
 * the business-layer loaders, and wraps every outcome in a clsResultat status so most failures
 * come back as list entries rather than exceptions. Both methods follow the same path. They copy
 * the OE_D and OE_X app settings onto the shared clsDonnee and force the thread culture to fr-FR.
 * They validate every request item, then, inside one transaction, load headers per item and load
 * each header row's details by ProductHeaderID. The methods differ only in the header loader they
 * call: pvgChargerDansDataSetTendances or pvgChargerDansDataSetProductList. Validation finishes
 * before any load, so one bad item stops the whole request.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsProductheadertable = GarbeRix.DTO.clsProductheadertable;
using clsProductdetailtable = GarbeRix.DTO.clsProductdetailtable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        #region Liste des clsProductheadertableTendances
        /// <summary>
        /// Returns one entry per header row found, plus one status entry per request item that
        /// found none. For item A with two header rows and item B with none, the result holds three
        /// entries: two SUCCESS headers and one GNE0280. A validation failure returns a single
        /// GNE0001 entry, and an exception appends one entry carrying its message after whatever
        /// was built before it.
        /// </summary>
        public List<clsProductheadertable> pvgListeProductHeaderTendances(List<clsObjetEnvoiListe> Objets)
        {
            #region Déclaration des variables
            // Holds the result of the latest header load; its OR_BOOLEEN after the loop is negated
            // and passed to pvgTerminerTransaction in the finally block, so only the last item's
            // load counts there.
            clsObjetRetour objData = new clsObjetRetour();
            // Holds the detail load for the current header row; it is recreated for each row so
            // one row's outcome does not carry into the next.
            clsObjetRetour objDataValidation = new clsObjetRetour();
            clsObjetEnvoi objDataEnvoi = new clsObjetEnvoi();
            // DONNEE CODE #1 -- LA CLE DE CRYPTAGE (OE_D)
            // DONNEE CODE #2 -- UTILISATEUR (OE_X)
            /*OBJET ENVOI*/
            objDataEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            objDataEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // The key and user read from configuration are copied onto the shared clsDonnee, which
            // every loader call below receives; they are set before any database call.
            clsDonnee.vogCleCryptage = objDataEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objDataEnvoi.OE_X;
            // Accumulates data entries and status entries alike; each entry carries its own
            // clsResultat, so one list mixes both kinds.
            List<clsProductheadertable> Results = new List<clsProductheadertable>();
            CultureInfo culture = new CultureInfo("fr-FR");
            // The culture stays set on the calling thread after return. double.Parse and ToString
            // below use it, so a UnitPrice read as "12,50" parses to 12.5 and is written back as
            // "12,5", with a comma.
            Thread.CurrentThread.CurrentCulture = culture;
            #endregion

            #region Gestion des erreurs
            // Every item is checked before the transaction starts. This foreach is outside the
            // try, so a null Objets throws NullReferenceException to the caller. With three items
            // whose second lacks clsObjetEnvoi, the method returns only the one GNE0001 entry and
            // no loader runs.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                // This null check must come first because the next test dereferences
                // item.clsObjetEnvoi.
                if (item.clsObjetEnvoi == null) 
                {
                    clsProductheadertable Entity = new clsProductheadertable();
                    Entity.clsResultat = new clsResultat();
                    Entity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Entity.clsResultat.SL_RESULTAT = "FALSE";
                    Entity.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Results.Add(Entity);
                    return Results;
                }
                // An empty TYPEOPERATION fails the same way as a null one.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsProductheadertable Entity = new clsProductheadertable();
                    Entity.clsResultat = new clsResultat();
                    Entity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Entity.clsResultat.SL_RESULTAT = "FALSE";
                    Entity.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Results.Add(Entity);
                    return Results;
                }
            }
            #endregion

            #region Opérations CRUD  TENDANCES
            try
            {
                // One transaction spans all items and all header and detail loads; an exception
                // anywhere below jumps to the catches, and the finally ends the transaction
                // whichever way the loop exits.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    // The fresh clsObjetEnvoi carries only the item's OE_PARAM; the configuration
                    // values set earlier reach the loader through clsDonnee instead.
                    objDataEnvoi = new clsObjetEnvoi();
                    clsProductheadertableWSBLL ProductheadertableWSBLL = new clsProductheadertableWSBLL();
                    objDataEnvoi.OE_PARAM = item.OE_PARAM;
                    // The loader's dataset is passed to SetValue with true and a success message;
                    // the branches below then read OR_BOOLEEN and OR_DATASET. An exception in the
                    // loader skips this and lands in a catch.
                    objData.SetValue(true, ProductheadertableWSBLL.pvgChargerDansDataSetTendances(clsDonnee, objDataEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, the item still adds one GNE0280 entry, in the last
                    // else branch of this loop.
                    if (objData.OR_BOOLEEN)
                    {
                        // RESULTAT NON VIDE                        
                        if (objData.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each header row becomes one entity. Every column is copied as text
                            // via ToString, so a DBNull value becomes an empty string rather than
                            // an error.
                            foreach (DataRow item2 in objData.OR_DATASET.Tables[0].Rows)
                            {
                                clsProductheadertable Entity = new clsProductheadertable();
                                Entity.clsResultat = new clsResultat();

                                Entity.ProductHeaderID = item2["ProductHeaderID"].ToString();
                                Entity.Main_CategoryID = item2["Main_CategoryID"].ToString();
                                Entity.Cat_CategoryTitle = item2["Cat_CategoryTitle"].ToString();
                                Entity.Sub_CategoryID = item2["Sub_CategoryID"].ToString();
                                Entity.Sub_CategoryTitle = item2["Sub_CategoryTitle"].ToString();
                                Entity.ProductTitle = item2["ProductTitle"].ToString();
                                Entity.BrandID = item2["BrandID"].ToString();
                                Entity.BrandTitle = item2["BrandTitle"].ToString();
                                Entity.CreatadBy_UserID = item2["CreatadBy_UserID"].ToString();
                                Entity.FirstName = item2["FirstName"].ToString();
                                Entity.LastName = item2["LastName"].ToString();
                                Entity.UpdatedBy_UserID = item2["UpdatedBy_UserID"].ToString();
                                Entity.ProductInformation = item2["ProductInformation"].ToString();
                                Entity.SKUCode = item2["SKUCode"].ToString();
                                Entity.QuantityMin = item2["QuantityMin"].ToString();
                                Entity.ProductHeaderUrlImage = item2["ProductHeaderUrlImage"].ToString();

                                // The detail request is keyed by this header's ProductHeaderID
                                // alone, so the detail rows attach to the header built just above.
                                objDataEnvoi = new clsObjetEnvoi();
                                clsProductdetailtableWSBLL ProductdetailtableWSBLL = new clsProductdetailtableWSBLL();
                                List<clsProductdetailtable> clsProductdetailtables = new List<clsProductdetailtable>();
                                objDataEnvoi.OE_PARAM = new string[] { Entity.ProductHeaderID };
                                objDataValidation = new clsObjetRetour();
                                // This detail query runs once per header row inside the same
                                // transaction, so 20 header rows mean 20 extra detail loads.
                                objDataValidation.SetValue(true, ProductdetailtableWSBLL.pvgChargerDansDataSet(clsDonnee, objDataEnvoi), "Operation successfully completed !!!");

                                #region GESTION DE clsProductdetailtable
                                if (objDataValidation.OR_BOOLEEN)
                                {
                                    // RESULTAT NON VIDE                        
                                    if (objDataValidation.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        // Each detail row becomes one clsProductdetailtable marked
                                        // SUCCESS.
                                        foreach (DataRow item3 in objDataValidation.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsProductdetailtable Entity2 = new clsProductdetailtable();
                                            Entity2.clsResultat = new clsResultat();

                                            Entity2.ProductDetailID = item3["ProductDetailID"].ToString();
                                            Entity2.ProductHeaderID = item3["ProductHeaderID"].ToString();
                                            Entity2.ColorTypeID = item3["ColorTypeID"].ToString();
                                            Entity2.SizeTypeByLevelID = item3["SizeTypeByLevelID"].ToString();
                                            Entity2.UnitID = item3["UnitID"].ToString();

                                            // Quantity, UnitPrice and UnitPriceFake go through a
                                            // parse-and-format round trip under fr-FR. An empty
                                            // text from DBNull, or a Quantity such as "3,00",
                                            // throws FormatException. The general catch turns that
                                            // into an error entry and ends the whole loop.
                                            Entity2.Quantity = int.Parse(item3["Quantity"].ToString()).ToString();
                                            Entity2.UnitPrice = double.Parse(item3["UnitPrice"].ToString()).ToString();
                                            Entity2.UnitPriceFake = double.Parse(item3["UnitPriceFake"].ToString()).ToString(); ;

                                            Entity2.Barcode = item3["Barcode"].ToString();
                                            Entity2.StatusID = item3["StatusID"].ToString();
                                            Entity2.CreatedBy_UserID = item3["CreatedBy_UserID"].ToString();
                                            Entity2.UpdatedBy_UserID = item3["UpdatedBy_UserID"].ToString();

                                            Entity2.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            Entity2.clsResultat.SL_RESULTAT = "TRUE";
                                            Entity2.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                            clsProductdetailtables.Add(Entity2);
                                        }
                                    }
                                    else
                                    {
                                        // With no detail rows, the list still gets one GNE0280
                                        // placeholder, so a header added to Results always carries
                                        // a non-empty detail list.
                                        clsProductdetailtable Entity2 = new clsProductdetailtable();
                                        Entity2.clsResultat = new clsResultat();
                                        Entity2.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        Entity2.clsResultat.SL_RESULTAT = "FALSE";
                                        Entity2.clsResultat.SL_MESSAGE = "No items found !!!";
                                        clsProductdetailtables.Add(Entity2);
                                    }
                                }
                                else
                                {
                                    // A false OR_BOOLEEN on the detail load is reported the same
                                    // way as an empty result.
                                    clsProductdetailtable Entity2 = new clsProductdetailtable();
                                    Entity2.clsResultat = new clsResultat();
                                    Entity2.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    Entity2.clsResultat.SL_RESULTAT = "FALSE";
                                    Entity2.clsResultat.SL_MESSAGE = "No items found !!!";
                                    clsProductdetailtables.Add(Entity2);
                                }
                                Entity.clsProductdetailtables = new List<clsProductdetailtable>();
                                // Each header receives the list built for it during this row's
                                // iteration.
                                Entity.clsProductdetailtables = clsProductdetailtables;
                                #endregion

                                // The header is marked SUCCESS regardless of its details' status,
                                // so a header whose details failed or were absent still reads
                                // TRUE; the nested clsResultat tells them apart.
                                Entity.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Entity.clsResultat.SL_RESULTAT = "TRUE";
                                Entity.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Results.Add(Entity);
                            }
                        }
                        else
                        {
                            // An item whose header load returns no rows adds a single GNE0280
                            // entry, and the loop moves on to the next item.
                            clsProductheadertable Entity = new clsProductheadertable();
                            Entity.clsResultat = new clsResultat();
                            Entity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            Entity.clsResultat.SL_RESULTAT = "FALSE";
                            Entity.clsResultat.SL_MESSAGE = "No items found !!!";
                            Results.Add(Entity);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN on the header load yields the same GNE0280 entry as
                        // an empty result.
                        clsProductheadertable Entity = new clsProductheadertable();
                        Entity.clsResultat = new clsResultat();
                        Entity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        Entity.clsResultat.SL_RESULTAT = "FALSE";
                        Entity.clsResultat.SL_MESSAGE = "No items found !!!";
                        Results.Add(Entity);
                    }
                }
            }
            catch (SqlException ex3)
            {
                // Only SL_RESULTAT and the exception message are filled here; SL_CODEMESSAGE is
                // left unset, unlike the other error entries. Entries added before the exception
                // stay in Results, so two headers from a first item followed by a failure give
                // three entries.
                clsProductheadertable Entity = new clsProductheadertable();
                Entity.clsResultat = new clsResultat();
                Entity.clsResultat.SL_RESULTAT = "FALSE";
                Entity.clsResultat.SL_MESSAGE = ex3.Message;
                Results.Add(Entity);
            }
            catch (Exception ex3)
            {
                // Any other exception, including FormatException from the parses and
                // ArgumentException from a missing column name, is reported the same way.
                clsProductheadertable Entity = new clsProductheadertable();
                Entity.clsResultat = new clsResultat();
                Entity.clsResultat.SL_RESULTAT = "FALSE";
                Entity.clsResultat.SL_MESSAGE = ex3.Message;
                Results.Add(Entity);
            }
            finally
            {
                // Passes the negation of the last header load's OR_BOOLEEN. If an exception hits
                // before any SetValue, or Objets is empty, the flag keeps whatever value the
                // clsObjetRetour constructor gave it.
                clsDonnee.pvgTerminerTransaction(!objData.OR_BOOLEEN);
            }
            #endregion

            // Reached only after validation passed; the list may mix SUCCESS headers, GNE0280
            // entries and one exception entry.
            return Results;
        }
        #endregion

        #region Liste des clsProductheadertableProductList
        /// <summary>
        /// Works like pvgListeProductHeaderTendances above, except that headers come from
        /// pvgChargerDansDataSetProductList; outcomes, status codes and error entries match it one
        /// for one.
        /// </summary>
        public List<clsProductheadertable> pvgListeProductHeaderProductList(List<clsObjetEnvoiListe> Objets)
        {
            #region Déclaration des variables
            // Its OR_BOOLEEN after the last item decides the argument passed to
            // pvgTerminerTransaction in the finally block.
            clsObjetRetour objData = new clsObjetRetour();
            clsObjetRetour objDataValidation = new clsObjetRetour();
            clsObjetEnvoi objDataEnvoi = new clsObjetEnvoi();
            // DONNEE CODE #1 -- LA CLE DE CRYPTAGE (OE_D)
            // DONNEE CODE #2 -- UTILISATEUR (OE_X)
            /*OBJET ENVOI*/
            objDataEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            objDataEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = objDataEnvoi.OE_D;
            // Configuration values go onto clsDonnee before the transaction opens, as in the
            // trends method.
            clsDonnee.vogUtilisateur = objDataEnvoi.OE_X;
            List<clsProductheadertable> Results = new List<clsProductheadertable>();
            CultureInfo culture = new CultureInfo("fr-FR");
            // Sets fr-FR on the calling thread, and the comma-decimal parsing of detail prices
            // below depends on it.
            Thread.CurrentThread.CurrentCulture = culture;
            #endregion

            #region Gestion des erreurs
            // Validation again runs over all items before any database work and returns a single
            // GNE0001 entry at the first bad item.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsProductheadertable Entity = new clsProductheadertable();
                    Entity.clsResultat = new clsResultat();
                    Entity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Entity.clsResultat.SL_RESULTAT = "FALSE";
                    Entity.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Results.Add(Entity);
                    return Results;
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsProductheadertable Entity = new clsProductheadertable();
                    Entity.clsResultat = new clsResultat();
                    Entity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Entity.clsResultat.SL_RESULTAT = "FALSE";
                    Entity.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Results.Add(Entity);
                    return Results;
                }
            }
            #endregion

            #region Opérations CRUD ProductList
            try
            {
                // All product-list and detail loads share this one transaction on clsDonnee.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    objDataEnvoi = new clsObjetEnvoi();
                    clsProductheadertableWSBLL ProductheadertableWSBLL = new clsProductheadertableWSBLL();
                    objDataEnvoi.OE_PARAM = item.OE_PARAM;
                    // Only this loader call differs from the trends method. Its dataset must
                    // expose the same header columns read below, or the DataRow lookup throws
                    // ArgumentException and the general catch reports it.
                    objData.SetValue(true, ProductheadertableWSBLL.pvgChargerDansDataSetProductList(clsDonnee, objDataEnvoi), "Operation successfully completed !!!");
                    if (objData.OR_BOOLEEN)
                    {
                        // RESULTAT NON VIDE                        
                        if (objData.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // One entity per returned row, with every column copied as text, so
                            // DBNull columns become empty strings.
                            foreach (DataRow item2 in objData.OR_DATASET.Tables[0].Rows)
                            {
                                clsProductheadertable Entity = new clsProductheadertable();
                                Entity.clsResultat = new clsResultat();

                                Entity.ProductHeaderID = item2["ProductHeaderID"].ToString();
                                Entity.Main_CategoryID = item2["Main_CategoryID"].ToString();
                                Entity.Cat_CategoryTitle = item2["Cat_CategoryTitle"].ToString();
                                Entity.Sub_CategoryID = item2["Sub_CategoryID"].ToString();
                                Entity.Sub_CategoryTitle = item2["Sub_CategoryTitle"].ToString();
                                Entity.ProductTitle = item2["ProductTitle"].ToString();
                                Entity.BrandID = item2["BrandID"].ToString();
                                Entity.BrandTitle = item2["BrandTitle"].ToString();
                                Entity.CreatadBy_UserID = item2["CreatadBy_UserID"].ToString();
                                Entity.FirstName = item2["FirstName"].ToString();
                                Entity.LastName = item2["LastName"].ToString();
                                Entity.UpdatedBy_UserID = item2["UpdatedBy_UserID"].ToString();
                                Entity.ProductInformation = item2["ProductInformation"].ToString();
                                Entity.SKUCode = item2["SKUCode"].ToString();
                                Entity.QuantityMin = item2["QuantityMin"].ToString();
                                Entity.ProductHeaderUrlImage = item2["ProductHeaderUrlImage"].ToString();

                                objDataEnvoi = new clsObjetEnvoi();
                                clsProductdetailtableWSBLL ProductdetailtableWSBLL = new clsProductdetailtableWSBLL();
                                List<clsProductdetailtable> clsProductdetailtables = new List<clsProductdetailtable>();
                                // Details are fetched for each header by its ProductHeaderID
                                // alone.
                                objDataEnvoi.OE_PARAM = new string[] { Entity.ProductHeaderID };
                                objDataValidation = new clsObjetRetour();
                                // One extra detail load per header row, inside the shared
                                // transaction.
                                objDataValidation.SetValue(true, ProductdetailtableWSBLL.pvgChargerDansDataSet(clsDonnee, objDataEnvoi), "Operation successfully completed !!!");

                                #region GESTION DE clsProductdetailtable
                                if (objDataValidation.OR_BOOLEEN)
                                {
                                    // RESULTAT NON VIDE                        
                                    if (objDataValidation.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow item3 in objDataValidation.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsProductdetailtable Entity2 = new clsProductdetailtable();
                                            Entity2.clsResultat = new clsResultat();

                                            Entity2.ProductDetailID = item3["ProductDetailID"].ToString();
                                            Entity2.ProductHeaderID = item3["ProductHeaderID"].ToString();
                                            Entity2.ColorTypeID = item3["ColorTypeID"].ToString();
                                            Entity2.SizeTypeByLevelID = item3["SizeTypeByLevelID"].ToString();
                                            Entity2.UnitID = item3["UnitID"].ToString();

                                            // Same fr-FR round trip as above: a price read as
                                            // "9,99" comes back as "9,99", while an empty text
                                            // from DBNull throws FormatException.
                                            Entity2.Quantity = int.Parse(item3["Quantity"].ToString()).ToString();
                                            Entity2.UnitPrice = double.Parse(item3["UnitPrice"].ToString()).ToString();
                                            Entity2.UnitPriceFake = double.Parse(item3["UnitPriceFake"].ToString()).ToString(); ;

                                            Entity2.Barcode = item3["Barcode"].ToString();
                                            Entity2.StatusID = item3["StatusID"].ToString();
                                            Entity2.CreatedBy_UserID = item3["CreatedBy_UserID"].ToString();
                                            Entity2.UpdatedBy_UserID = item3["UpdatedBy_UserID"].ToString();

                                            Entity2.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            Entity2.clsResultat.SL_RESULTAT = "TRUE";
                                            Entity2.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                            clsProductdetailtables.Add(Entity2);
                                        }
                                    }
                                    else
                                    {
                                        // An empty detail result leaves one GNE0280 placeholder so
                                        // the header's list is not empty.
                                        clsProductdetailtable Entity2 = new clsProductdetailtable();
                                        Entity2.clsResultat = new clsResultat();
                                        Entity2.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        Entity2.clsResultat.SL_RESULTAT = "FALSE";
                                        Entity2.clsResultat.SL_MESSAGE = "No items found !!!";
                                        clsProductdetailtables.Add(Entity2);
                                    }
                                }
                                else
                                {
                                    // A failed detail load is reported like an empty one.
                                    clsProductdetailtable Entity2 = new clsProductdetailtable();
                                    Entity2.clsResultat = new clsResultat();
                                    Entity2.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    Entity2.clsResultat.SL_RESULTAT = "FALSE";
                                    Entity2.clsResultat.SL_MESSAGE = "No items found !!!";
                                    clsProductdetailtables.Add(Entity2);
                                }
                                Entity.clsProductdetailtables = new List<clsProductdetailtable>();
                                // The header takes the list built during this row's iteration.
                                Entity.clsProductdetailtables = clsProductdetailtables;
                                #endregion

                                // The header's SUCCESS does not reflect the status of its details.
                                Entity.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Entity.clsResultat.SL_RESULTAT = "TRUE";
                                Entity.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Results.Add(Entity);
                            }
                        }
                        else
                        {
                            // A product-list load with no rows adds one GNE0280 entry for this
                            // item only.
                            clsProductheadertable Entity = new clsProductheadertable();
                            Entity.clsResultat = new clsResultat();
                            Entity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            Entity.clsResultat.SL_RESULTAT = "FALSE";
                            Entity.clsResultat.SL_MESSAGE = "No items found !!!";
                            Results.Add(Entity);
                        }
                    }
                    else
                    {
                        clsProductheadertable Entity = new clsProductheadertable();
                        Entity.clsResultat = new clsResultat();
                        Entity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        Entity.clsResultat.SL_RESULTAT = "FALSE";
                        Entity.clsResultat.SL_MESSAGE = "No items found !!!";
                        Results.Add(Entity);
                    }
                }
            }
            catch (SqlException ex3)
            {
                // As in the trends method, no SL_CODEMESSAGE is set for exception entries, and
                // earlier entries stay in Results.
                clsProductheadertable Entity = new clsProductheadertable();
                Entity.clsResultat = new clsResultat();
                Entity.clsResultat.SL_RESULTAT = "FALSE";
                Entity.clsResultat.SL_MESSAGE = ex3.Message;
                Results.Add(Entity);
            }
            catch (Exception ex3)
            {
                // Covers parse and column-lookup failures as well, reported by message only.
                clsProductheadertable Entity = new clsProductheadertable();
                Entity.clsResultat = new clsResultat();
                Entity.clsResultat.SL_RESULTAT = "FALSE";
                Entity.clsResultat.SL_MESSAGE = ex3.Message;
                Results.Add(Entity);
            }
            finally
            {
                // Same rule as above: the flag passed is the negation of the last header load's
                // OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(!objData.OR_BOOLEEN);
            }
            #endregion

            // Returns every entry collected, successes and statuses together.
            return Results;
        }
        #endregion
    }
}
