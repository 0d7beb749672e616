/*
 * Builds a nested catalogue for a service call: for each request item it loads categories, then
 * each category's subcategories, each subcategory's product headers, and each header's product
 * details. Each level is queried through its own WSBLL class, with the parent's ID as the single
 * OE_PARAM value. Every level maps DataRow columns into string fields of DTO objects and stamps
 * each object with a clsResultat status, and an empty level is shown as one placeholder entry
 * coded GNE0280. Input is validated before clsDonnee opens a transaction, all queries share that
 * transaction, and the finally block ends it. Exceptions raised inside the try become a trailing
 * entry in the returned list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Data;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO.Common;
using GarbeRix.DTO;
using ClasseDate = WEB.WSTOOLS.clsDate.ClasseDate;
using clsCategoryTable = GarbeRix.DTO.clsCategoryTable;
using clsSubcategorytable = GarbeRix.DTO.clsSubcategorytable;
using clsProductheadertable = GarbeRix.DTO.clsProductheadertable;
using clsProductdetailtable = GarbeRix.DTO.clsProductdetailtable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Returns one flat list of category entries across all request items, each carrying its
        /// subcategory, product header and product detail children. Objets must not be null: the
        /// validation loop runs before the try, so a null list throws straight to the caller. An
        /// empty list skips both loops and returns an empty result after the transaction is started
        /// and ended.
        /// </summary>
        public List<clsCategoryTable> pvgListeCategory(List<clsObjetEnvoiListe> Objets)
        {
            // Outer return object reused for every request item. After the loop it holds the
            // result of the last category query, and the finally block reads its OR_BOOLEEN to end
            // the transaction. If no category query runs, the flag keeps whatever value the newly
            // constructed object carries.
            clsObjetRetour clsObjetRetour  = new clsObjetRetour();
            // Used here only to carry the two configuration values; it is replaced by a fresh
            // object for each request item inside the loop.
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // The OE_D and OE_X app settings are read on every call. A missing key yields null,
            // which is copied into clsDonnee unchanged.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // clsDonnee receives these values before any BLL call, because every
            // pvgChargerDansDataSet call below is given this same clsDonnee object and runs in the
            // transaction it opens.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsCategoryTable> lstSuccess = new List<clsCategoryTable>();
            // Sets fr-FR on the current thread so the ToString and Parse calls below use French
            // formats, where the decimal separator is a comma. If a date column holds a DateTime,
            // the text handed to ClasseDate.pvgFormaterDate puts the day first. The culture stays
            // set on the thread after the method returns.
            CultureInfo cul = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cul;

            #region " Controle de Saisi "
            // Every item is checked before any database work. The first item with a null
            // clsObjetEnvoi or an empty TYPEOPERATION ends the call with a single GNE0001 entry.
            // Because this happens before the try, no transaction is opened and the finally block
            // does not run.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsCategoryTable clsSuccess = new clsCategoryTable();
                    clsSuccess.clsResultat = new clsResultat();
                    clsSuccess.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSuccess.clsResultat.SL_RESULTAT = "FALSE";
                    clsSuccess.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstSuccess.Add(clsSuccess);
                    return lstSuccess;
                }
                // Null and "" both fail this check. Whitespace such as " " passes, because
                // IsNullOrEmpty does not trim.
                if (String.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCategoryTable clsSuccess = new clsCategoryTable();
                    clsSuccess.clsResultat = new clsResultat();
                    clsSuccess.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSuccess.clsResultat.SL_RESULTAT = "FALSE";
                    clsSuccess.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstSuccess.Add(clsSuccess);
                    return lstSuccess;
                }
            }
            #endregion
            try
            {
                #region "Tentative d'écriture"
                // Opens the transaction that every nested query shares. It is ended only in the
                // finally block, so every path out of the try, including exceptions, reaches
                // pvgTerminerTransaction.
                clsDonnee.pvgDemarrerTransaction();
                
               
                // Each request item adds its categories to the same lstSuccess, so results for
                // several items are joined in input order with no separator and no deduplication.
                // A category returned for two items appears twice.
                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // Only the item's OE_PARAM is forwarded to the category query. The item's own
                    // clsObjetEnvoi, checked above, is not passed on.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsCategoryTableWSBLL clsCategoryTableWSBLL = new clsCategoryTableWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // SetValue receives true, the BLL dataset and a success message. Afterwards
                    // only OR_BOOLEEN and the first table of OR_DATASET are read.
                    clsObjetRetour.SetValue(true, clsCategoryTableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only Tables[0] is read. With rows, one clsCategoryTable is built per
                        // row. With none, one GNE0280 placeholder with empty fields stands for the
                        // item, so the caller still sees an entry when nothing matched.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {

                                // Each category triggers its own subcategory query, each
                                // subcategory its own product query, and each product its own
                                // detail query. For example, 2 categories with 3 subcategories
                                // each and 4 products per subcategory make one request item run 1
                                // + 2 + 6 + 24 = 33 dataset loads.
                                clsCategoryTable clsSuccess = new clsCategoryTable();
                                clsSuccess.clsResultat = new clsResultat();
                                // Cat_CategoryID is kept as the ToString text of the column and
                                // reused below as the only parameter of the subcategory query. A
                                // DBNull value gives "", which is then sent as that parameter.
                                clsSuccess.Cat_CategoryID = dr["Cat_CategoryID"].ToString();
                                clsSuccess.Cat_CategoryNumber = dr["Cat_CategoryNumber"].ToString();
                                clsSuccess.Cat_CategoryTitle = dr["Cat_CategoryTitle"].ToString();
                                clsSuccess.CreatedBy_UserID = dr["CreatedBy_UserID"].ToString();
                                clsSuccess.FirstName = dr["FirstName"].ToString();
                                clsSuccess.LastName = dr["LastName"].ToString();
                                clsSuccess.Cat_CreatedDate = ClasseDate.pvgFormaterDate(dr["Cat_CreatedDate"].ToString());
                                clsSuccess.StatusID = dr["StatusID"].ToString();
                                clsSuccess.Cat_CategoryDescription = dr["Cat_CategoryDescription"].ToString();
                                clsSuccess.Cat_CategoryUrlImage = dr["Cat_CategoryUrlImage"].ToString();
                                clsObjetRetour clsObjetRetourSubcategory = new clsObjetRetour();
                                clsSuccess.clsSubcategorytables = new List<clsSubcategorytable>();
                                List<clsSubcategorytable> lstsubcategoryRetour = new List<clsSubcategorytable>();
                                clsObjetEnvoi clsObjetEnvoiSubcategory = new clsObjetEnvoi();
                                clsSubcategorytableWSBLL clsSubcategorytableWSBLL = new clsSubcategorytableWSBLL();
                                // The subcategory query is filtered by the parent category's ID,
                                // passed as a one-element OE_PARAM array. The nesting relies on
                                // this link, not on the Cat_CategoryID column read back from each
                                // subcategory row.
                                clsObjetEnvoiSubcategory.OE_PARAM = new string[] { clsSuccess.Cat_CategoryID };
                                clsObjetRetourSubcategory.SetValue(true, clsSubcategorytableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoiSubcategory), "Operation successfully completed !!!");
                                // Unlike the other levels, a false OR_BOOLEEN here has no else
                                // branch, so the category gets an empty subcategory list rather
                                // than a GNE0280 placeholder. An empty table still yields the
                                // placeholder below.
                                if (clsObjetRetourSubcategory.OR_BOOLEEN)
                                {
                                    if (clsObjetRetourSubcategory.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow drSubcategory in clsObjetRetourSubcategory.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsSubcategorytable clsSubcategorytable = new clsSubcategorytable();
                                            clsSubcategorytable.clsResultat = new clsResultat();
                                            clsSubcategorytable.Sub_CategoryID = drSubcategory["Sub_CategoryID"].ToString();
                                            clsSubcategorytable.Sub_CategoryNumber = drSubcategory["Sub_CategoryNumber"].ToString();
                                            clsSubcategorytable.Sub_CategoryTitle = drSubcategory["Sub_CategoryTitle"].ToString();
                                            clsSubcategorytable.Cat_CategoryID = drSubcategory["Cat_CategoryID"].ToString();
                                            clsSubcategorytable.Cat_CategoryNumber = drSubcategory["Cat_CategoryNumber"].ToString();
                                            clsSubcategorytable.Cat_CategoryTitle = drSubcategory["Cat_CategoryTitle"].ToString();
                                            clsSubcategorytable.CreatedBy_UserID = drSubcategory["CreatedBy_UserID"].ToString();
                                            clsSubcategorytable.UserNumber = drSubcategory["UserNumber"].ToString();
                                            clsSubcategorytable.FirstName = drSubcategory["FirstName"].ToString();
                                            clsSubcategorytable.LastName = drSubcategory["LastName"].ToString();
                                            // Subcategories store date and time in separate
                                            // fields: CreatedDate goes through pvgFormaterDate,
                                            // while CreatedTime is kept as raw column text.
                                            clsSubcategorytable.CreatedDate = ClasseDate.pvgFormaterDate(drSubcategory["CreatedDate"].ToString());
                                            clsSubcategorytable.CreatedTime = drSubcategory["CreatedTime"].ToString();
                                            clsSubcategorytable.StatusID = drSubcategory["StatusID"].ToString();
                                            clsSubcategorytable.CreatedBy_UserID = drSubcategory["CreatedBy_UserID"].ToString();
                                            clsSubcategorytable.Sub_CategoryDescription = drSubcategory["Sub_CategoryDescription"].ToString();
                                            // The success status is set before the product query
                                            // runs, so a subcategory keeps SUCCESS even when its
                                            // product list ends up holding only a GNE0280
                                            // placeholder.
                                            clsSubcategorytable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsSubcategorytable.clsResultat.SL_RESULTAT = "TRUE";
                                            clsSubcategorytable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                            clsSubcategorytable.clsProductheadertables = new List<clsProductheadertable>();


                                            //PARTIE PRODUCT
                                            List<clsProductheadertable> lstProductRetour = new List<clsProductheadertable>();
                                            clsObjetRetour clsObjetRetour_Product = new clsObjetRetour();
                                            clsObjetEnvoi clsObjetEnvoi_Product = new clsObjetEnvoi();
                                            clsProductheadertableWSBLL clsProductheadertableWSBLL = new clsProductheadertableWSBLL();
                                            // Products are fetched by the subcategory's ID. The
                                            // header rows also carry Main_CategoryID and
                                            // Sub_CategoryID columns, which are copied as returned
                                            // and never compared with the parent IDs.
                                            clsObjetEnvoi_Product.OE_PARAM = new string[] { clsSubcategorytable.Sub_CategoryID };
                                            clsObjetRetour_Product.SetValue(true, clsProductheadertableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi_Product), "Operation successfully completed !!!");
                                            if (clsObjetRetour_Product.OR_BOOLEEN)
                                            {
                                                if (clsObjetRetour_Product.OR_DATASET.Tables[0].Rows.Count > 0)
                                                {
                                                    foreach (DataRow dr_Product in clsObjetRetour_Product.OR_DATASET.Tables[0].Rows)
                                                    {
                                                        clsProductheadertable clsProductheadertable = new clsProductheadertable();
                                                        clsProductheadertable.clsResultat = new clsResultat();
                                                        clsProductheadertable.ProductHeaderID = dr_Product["ProductHeaderID"].ToString();
                                                        clsProductheadertable.Main_CategoryID = dr_Product["Main_CategoryID"].ToString();
                                                        clsProductheadertable.Cat_CategoryTitle = dr_Product["Cat_CategoryTitle"].ToString();
                                                        clsProductheadertable.Sub_CategoryID = dr_Product["Sub_CategoryID"].ToString();
                                                        clsProductheadertable.Sub_CategoryTitle = dr_Product["Sub_CategoryTitle"].ToString();
                                                        clsProductheadertable.ProductTitle = dr_Product["ProductTitle"].ToString();
                                                        clsProductheadertable.BrandID = dr_Product["BrandID"].ToString();
                                                        clsProductheadertable.BrandTitle = dr_Product["BrandTitle"].ToString();
                                                        // The column name CreatadBy_UserID is used exactly
                                                        // as spelled. It must match the dataset's column
                                                        // name, or the DataRow indexer throws and the
                                                        // general catch turns the failure into an error
                                                        // entry.
                                                        clsProductheadertable.CreatadBy_UserID = dr_Product["CreatadBy_UserID"].ToString();
                                                        clsProductheadertable.FirstName = dr_Product["FirstName"].ToString();
                                                        clsProductheadertable.LastName = dr_Product["LastName"].ToString();
                                                        clsProductheadertable.UpdatedBy_UserID = dr_Product["UpdatedBy_UserID"].ToString();
                                                        clsProductheadertable.ProductInformation = dr_Product["ProductInformation"].ToString();
                                                        clsProductheadertable.SKUCode = dr_Product["SKUCode"].ToString();
                                                        clsProductheadertable.QuantityMin = dr_Product["QuantityMin"].ToString();

                                                        //PARTIE PRODUCT DETAIL
                                                        clsObjetEnvoi clsObjetEnvoi_ProductDetail = new clsObjetEnvoi();
                                                        clsProductdetailtableWSBLL clsProductdetailtableWSBLL = new clsProductdetailtableWSBLL();
                                                        List<clsProductdetailtable> lstProductdetail = new List<clsProductdetailtable>();
                                                        // Details are loaded per product header, with
                                                        // ProductHeaderID as the only parameter, inside the
                                                        // loop over headers.
                                                        clsObjetEnvoi_ProductDetail.OE_PARAM = new string[] { clsProductheadertable.ProductHeaderID };
                                                        clsObjetRetour clsObjetRetour_ProductDetail = new clsObjetRetour();
                                                        clsObjetRetour_ProductDetail.SetValue(true, clsProductdetailtableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi_ProductDetail), "Operation successfully completed !!!");
                                                        if (clsObjetRetour_ProductDetail.OR_BOOLEEN)
                                                        {
                                                            if (clsObjetRetour_ProductDetail.OR_DATASET.Tables[0].Rows.Count > 0)
                                                            {
                                                                foreach (DataRow dr_ProductDetail in clsObjetRetour_ProductDetail.OR_DATASET.Tables[0].Rows)
                                                                {
                                                                    clsProductdetailtable clsProductdetailtable = new clsProductdetailtable();
                                                                    clsProductdetailtable.clsResultat = new clsResultat();
                                                                    clsProductdetailtable.ProductDetailID = dr_ProductDetail["ProductDetailID"].ToString();
                                                                    clsProductdetailtable.ProductHeaderID = dr_ProductDetail["ProductHeaderID"].ToString();
                                                                    clsProductdetailtable.ColorTypeID = dr_ProductDetail["ColorTypeID"].ToString();
                                                                    clsProductdetailtable.SizeTypeByLevelID = dr_ProductDetail["SizeTypeByLevelID"].ToString();
                                                                    clsProductdetailtable.UnitID = dr_ProductDetail["UnitID"].ToString();
                                                                    // Quantity, UnitPrice and UnitPriceFake are parsed
                                                                    // and turned back into strings rather than copied,
                                                                    // which normalises them under fr-FR. For example, a
                                                                    // price whose text is "12,50" is stored as "12,5",
                                                                    // and a quantity "007" becomes "7". An empty or
                                                                    // DBNull value, or a quantity with a decimal part,
                                                                    // throws FormatException and aborts the whole call
                                                                    // into the general catch.
                                                                    clsProductdetailtable.Quantity = Int32.Parse(dr_ProductDetail["Quantity"].ToString()).ToString();
                                                                    clsProductdetailtable.UnitPrice = double.Parse(dr_ProductDetail["UnitPrice"].ToString()).ToString();
                                                                    clsProductdetailtable.UnitPriceFake = double.Parse(dr_ProductDetail["UnitPriceFake"].ToString()).ToString();
                                                                    clsProductdetailtable.Barcode = dr_ProductDetail["Barcode"].ToString();
                                                                    clsProductdetailtable.StatusID = dr_ProductDetail["StatusID"].ToString();
                                                                    clsProductdetailtable.CreatedBy_UserID = dr_ProductDetail["CreatedBy_UserID"].ToString();
                                                                    clsProductdetailtable.UpdatedBy_UserID = dr_ProductDetail["UpdatedBy_UserID"].ToString();
                                                                    clsProductdetailtable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                                                    clsProductdetailtable.clsResultat.SL_RESULTAT = "TRUE";
                                                                    clsProductdetailtable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                                                    lstProductdetail.Add(clsProductdetailtable);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // An empty detail table and a false OR_BOOLEEN (the
                                                                // branch below) produce the same single GNE0280
                                                                // placeholder, so the result does not show which of
                                                                // the two cases occurred.
                                                                clsProductdetailtable clsProductdetailtable = new clsProductdetailtable();
                                                                clsProductdetailtable.clsResultat = new clsResultat();
                                                                clsProductdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                                                clsProductdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                                                clsProductdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                                                lstProductdetail.Add(clsProductdetailtable);
                                                            }
                                                        }
                                                        else
                                                        {

                                                            clsProductdetailtable clsProductdetailtable = new clsProductdetailtable();
                                                            clsProductdetailtable.clsResultat = new clsResultat();
                                                            clsProductdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                                            clsProductdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                                            clsProductdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                                            lstProductdetail.Add(clsProductdetailtable);
                                                        }
                                                        clsProductheadertable.clsProductdetailtables = new List<clsProductdetailtable>();
                                                        clsProductheadertable.clsProductdetailtables = lstProductdetail;
                                                        // The image URL is read from the header row after
                                                        // the details are built. The header's SUCCESS status
                                                        // does not depend on whether its detail list holds
                                                        // real rows or a placeholder.
                                                        clsProductheadertable.ProductHeaderUrlImage = dr_Product["ProductHeaderUrlImage"].ToString();
                                                        clsProductheadertable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                                        clsProductheadertable.clsResultat.SL_RESULTAT = "TRUE";
                                                        clsProductheadertable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                                        lstProductRetour.Add(clsProductheadertable);
                                                    }





                                                }
                                                else
                                                {

                                                    // An empty product table and a false OR_BOOLEEN (the
                                                    // branch below) both give the subcategory one
                                                    // GNE0280 product placeholder, and no detail query
                                                    // runs for it.
                                                    clsProductheadertable clsProductheadertable = new clsProductheadertable();
                                                    clsProductheadertable.clsResultat = new clsResultat();
                                                    clsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                                    clsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                                                    clsProductheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                                                    lstProductRetour.Add(clsProductheadertable);
                                                }
                                            }
                                            else
                                            {

                                                clsProductheadertable clsProductheadertable = new clsProductheadertable();
                                                clsProductheadertable.clsResultat = new clsResultat();
                                                clsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                                clsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                                                clsProductheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                                                lstProductRetour.Add(clsProductheadertable);
                                            }

                                            // The product list replaces the empty list assigned
                                            // above, so each subcategory ends with either its
                                            // mapped products or one placeholder.
                                            clsSubcategorytable.clsProductheadertables = lstProductRetour;
                                            //PARTIE PRODUCT

                                            lstsubcategoryRetour.Add(clsSubcategorytable);
                                        }
                                    }
                                    else
                                    {
                                        // Placeholder used only when the subcategory table has no
                                        // rows. Its ID and title fields are not filled, and no
                                        // product query runs for it.
                                        clsSubcategorytable clsSubcategorytable = new clsSubcategorytable();
                                        clsSubcategorytable.clsResultat = new clsResultat();
                                        clsSubcategorytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        clsSubcategorytable.clsResultat.SL_RESULTAT = "FALSE";
                                        clsSubcategorytable.clsResultat.SL_MESSAGE = "No items found !!!";
                                        lstsubcategoryRetour.Add(clsSubcategorytable);
                                    }
                                }

                                // Subcategory results are attached before the category is marked
                                // SUCCESS, so a category is reported as successful even when its
                                // list holds only a placeholder or is empty.
                                clsSuccess.clsSubcategorytables = lstsubcategoryRetour;
                                //PARTIE SUBCATEGORY

                                clsSuccess.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsSuccess.clsResultat.SL_RESULTAT = "TRUE";
                                clsSuccess.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                // The category is appended only after its whole subtree is built.
                                // An exception anywhere below drops this category and every later
                                // one, while the entries already added stay in the list.
                                lstSuccess.Add(clsSuccess);

                            }
                        }
                        else
                        {
                            // Placeholder for a request item whose category table came back with
                            // no rows. Its ID and other fields stay unfilled, and no subcategory
                            // query runs for it.
                            clsCategoryTable clsSuccess = new clsCategoryTable();
                            clsSuccess.clsResultat = new clsResultat();
                            clsSuccess.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsSuccess.clsResultat.SL_RESULTAT = "FALSE";
                            clsSuccess.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstSuccess.Add(clsSuccess);
                        }
                    }
                    else
                    {
                        // Reached when OR_BOOLEEN of the category query is false, and produces the
                        // same placeholder as an empty table. The flag read in the finally block
                        // comes from the last item only, so a false value here is overwritten by a
                        // later successful item.
                        clsCategoryTable clsSuccess = new clsCategoryTable();
                        clsSuccess.clsResultat = new clsResultat();
                        clsSuccess.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsSuccess.clsResultat.SL_RESULTAT = "FALSE";
                        clsSuccess.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstSuccess.Add(clsSuccess);
                    }
                }
                    #endregion


            }
            #region "Capture erreur"
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SqlException is caught before Exception because C# requires the more specific
                // type first. Both handlers add the same kind of entry: SL_RESULTAT "FALSE" and
                // the exception message, but no SL_CODEMESSAGE. The entry is appended after
                // whatever categories were already added.
                clsCategoryTable clsSuccess = new clsCategoryTable();
                clsSuccess.clsResultat = new clsResultat();
                clsSuccess.clsResultat.SL_RESULTAT = "FALSE";
                clsSuccess.clsResultat.SL_MESSAGE = ex.Message;
                lstSuccess.Add(clsSuccess);
            }
            catch (Exception ex)
            {
                // Catches everything else thrown inside the try, such as FormatException from the
                // detail parsing or ArgumentException from a missing column, so the method returns
                // a list instead of throwing.
                clsCategoryTable clsSuccess = new clsCategoryTable();
                clsSuccess.clsResultat = new clsResultat();
                clsSuccess.clsResultat.SL_RESULTAT = "FALSE";
                clsSuccess.clsResultat.SL_MESSAGE = ex.Message;
                lstSuccess.Add(clsSuccess);
            }
            #endregion
            finally
            {
                // The argument is the negation of the outer return object's OR_BOOLEEN, which
                // reflects only the last category query. An exception caught above does not change
                // that flag, so after a failure deeper in the tree the value passed is the same as
                // if that query had simply succeeded.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            // The list may mix real categories, GNE0280 placeholders and a trailing error entry,
            // so callers must check each entry's clsResultat rather than rely on the list length.
            return lstSuccess;
        }
    }
}
