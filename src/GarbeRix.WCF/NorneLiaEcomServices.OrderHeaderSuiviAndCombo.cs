/*
 * Answers order-tracking lookups with flat lists of order header records, each carrying a
 * clsResultat status. Both methods follow the same sequence: copy two app settings into the shared
 * clsDonnee, switch the thread culture to fr-FR, check every request entry, open a transaction,
 * then run one business-layer query per entry using that entry's OE_PARAM and map the first
 * table's rows into clsOrderheadertable objects. The tracking variant runs a second query for each
 * header row to attach its order lines. The combo variant keeps only the identifier and total.
 * Empty results and caught exceptions are returned as status entries inside the list rather than
 * thrown.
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
using WEB.WSTOOLS.clsDate;
using clsOrderheadertable = GarbeRix.DTO.clsOrderheadertable;
using clsOrderdetailtable = GarbeRix.DTO.clsOrderdetailtable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region OrderHeaderTable

        /// <summary>
        /// Builds full tracking records. Results from every request entry are appended in order to
        /// one list, so an entry whose query finds nothing adds a single GNE0280 entry among the
        /// real rows of the other entries. Each header also carries a list of its order lines.
        /// </summary>
        public List<clsOrderheadertable> pvgListeOrderHeaderSuivi(List<clsObjetEnvoiListe> Objets)
        {
            #region Declaration Variables

            // This clsObjetRetour is shared by the header query and every detail query below. The
            // finally block reads its flag after the last of these calls.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // The two settings reach the business layer only through clsDonnee. The clsObjetEnvoi
            // that first held them is replaced for each request entry.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsOrderheadertable> listeOrderheadertable = new List<clsOrderheadertable>();

            #endregion Declaration Variables
            #region formating date every time ==> fr-FR

            // Applied to the thread before any row is read, so the double.Parse and ToString calls
            // below use French number formatting. A comma is the decimal separator.
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            #endregion formating date every time ==> fr-FR
            #region Controle des valeurs envoyees
            //Verification des valeurs envoyees
            foreach (var clsObjetEnvoiListe in Objets)
            {
                //verification de l'objet envoye
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    // On the first entry with no clsObjetEnvoi, validation stops and returns a
                    // one-element list. No transaction has been started, and entries checked
                    // before it are not processed.
                    clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                    clsOrderheadertable.clsResultat = new clsResultat();
                    clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    clsOrderheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    listeOrderheadertable.Add(clsOrderheadertable);
                    return listeOrderheadertable;
                }
                //validation de TYPEOPERATION
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    // TYPEOPERATION must be non-empty. As with the null check, the first failing
                    // entry ends the call with a single GNE0001 entry before any database work.
                    clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                    clsOrderheadertable.clsResultat = new clsResultat();
                    clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    clsOrderheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    listeOrderheadertable.Add(clsOrderheadertable);
                    return listeOrderheadertable;
                }

            }
            #endregion Controle des valeurs envoyees
            // Everything past this point is inside the try, so an exception partway through keeps
            // the results already added and appends one failure entry.
            try
            {
                // The transaction spans the queries for all request entries. It is closed only in
                // the finally block.
                clsDonnee.pvgDemarrerTransaction();
                #region traitement
                foreach (var clsObjetEnvoiListe in Objets)
                {
                    // A fresh send object per entry carries only that entry's OE_PARAM. The inner
                    // detail loop reassigns this variable, so it must be recreated here.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsOrderheadertableWSBLL clsOrderheadertableWSBLL = new clsOrderheadertableWSBLL();
                    clsObjetEnvoi.OE_PARAM =clsObjetEnvoiListe.OE_PARAM;
                    // The returned dataset is stored in clsObjetRetour together with the flag that
                    // the next line tests. Only the first table of that dataset is read.
                    clsObjetRetour.SetValue(true, clsOrderheadertableWSBLL.pvgChargerDansDataSetSuivi(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // A successful query with zero rows adds one GNE0280 entry in the else
                        // branch, so every request entry contributes at least one item to the
                        // result.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow dr  in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // DataRow values are converted with ToString, so database nulls
                                // become empty strings instead of throwing.
                                clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                                clsOrderheadertable.clsResultat = new clsResultat();
                                clsOrderheadertable.OrderHeaderID = dr["OrderHeaderID"].ToString();
                                clsOrderheadertable.Customer_UserID = dr["Customer_UserID"].ToString();
                                clsOrderheadertable.UserNumber = dr["UserNumber"].ToString();
                                clsOrderheadertable.FirstName = dr["FirstName"].ToString();
                                clsOrderheadertable.LastName = dr["LastName"].ToString();
                                clsOrderheadertable.ContactNo = dr["ContactNo"].ToString();
                                clsOrderheadertable.ShippingFeeID = dr["ShippingFeeID"].ToString();
                                // Numeric columns are parsed only when their text is non-empty,
                                // and otherwise stay unset. For example, text "15,00" parses to 15
                                // and is returned as "15", so trailing zeros are dropped.
                                if (dr["ShippingFee"].ToString() != "")
                                    clsOrderheadertable.ShippingFee = double.Parse(dr["ShippingFee"].ToString()).ToString();
                                clsOrderheadertable.UserAddressID = dr["UserAddressID"].ToString();
                                clsOrderheadertable.FullAddress = dr["FullAddress"].ToString();
                                if (dr["TotalCost"].ToString() != "")
                                    clsOrderheadertable.TotalCost = double.Parse(dr["TotalCost"].ToString()).ToString();
                                // Unlike the other amounts, DiscountAmount is copied as raw text
                                // without numeric normalisation.
                                clsOrderheadertable.DiscountAmount = dr["DiscountAmount"].ToString();
                                if (dr["TotalPayment"].ToString() != "")
                                    clsOrderheadertable.TotalPayment = double.Parse(dr["TotalPayment"].ToString()).ToString();

                                // The date columns pass through ClasseDate.pvgFormaterDate. The
                                // time columns next to them are copied as text.
                                clsOrderheadertable.OrderDate = ClasseDate.pvgFormaterDate( dr["OrderDate"].ToString());
                                clsOrderheadertable.OrderTime = dr["OrderTime"].ToString();
                                clsOrderheadertable.ShippingDate = ClasseDate.pvgFormaterDate(dr["ShippingDate"].ToString());
                                clsOrderheadertable.OrderStatusID = dr["OrderStatusID"].ToString();
                                clsOrderheadertable.OrderStatusTitle = dr["OrderStatusTitle"].ToString();
                                clsOrderheadertable.PaymentTypeID = dr["PaymentTypeID"].ToString();
                                clsOrderheadertable.PaymentType = dr["PaymentType"].ToString();
                                clsOrderheadertable.TransectionNo = dr["TransectionNo"].ToString();
                                clsOrderheadertable.TransectionDate = ClasseDate.pvgFormaterDate(dr["TransectionDate"].ToString());
                                clsOrderheadertable.TransectionTime = dr["TransectionTime"].ToString();
                                clsOrderheadertable.PaymentReceiptSnapshot = dr["PaymentReceiptSnapshot"].ToString();
                                clsOrderheadertable.OrderHeaderbeneficiary = dr["OrderHeaderbeneficiary"].ToString();
                                clsOrderheadertable.CityIDbeneficiary = dr["CityIDbeneficiary"].ToString();
                                clsOrderheadertable.Sh_IdShippingPricing = dr["Sh_IdShippingPricing"].ToString();
                                clsOrderheadertable.OrderHeaderEmailbeneficiary = dr["OrderHeaderEmailbeneficiary"].ToString();
                                clsOrderheadertable.OrderHeaderContactNolbeneficiary = dr["OrderHeaderContactNolbeneficiary"].ToString();
                                clsOrderheadertable.OrderHeaderFullAddressbeneficiary = dr["OrderHeaderFullAddressbeneficiary"].ToString();
                                clsOrderheadertable.OrderHeaderPostaladdressbeneficiary = dr["OrderHeaderPostaladdressbeneficiary"].ToString();
                                if (dr["OrderHeadeAmountShippingPricing"].ToString() != "")
                                    clsOrderheadertable.OrderHeadeAmountShippingPricing= double.Parse(dr["OrderHeadeAmountShippingPricing"].ToString()).ToString();
                                clsOrderheadertable.Deliveryperson_UserID = dr["Deliveryperson_UserID"].ToString();
                                clsOrderheadertable.DeliverypersonUserNumber = dr["DeliverypersonUserNumber"].ToString();
                                clsOrderheadertable.DeliverypersonFirstName = dr["DeliverypersonFirstName"].ToString();
                                clsOrderheadertable.DeliverypersonLastName = dr["DeliverypersonLastName"].ToString();
                                clsOrderheadertable.DeliverypersonContactNo = dr["DeliverypersonContactNo"].ToString();

                                // Order lines for this header are loaded inside the header row
                                // loop, so each header row costs one more query within the same
                                // transaction.
                                List<clsOrderdetailtable> listeOrderdetailtable = new List<clsOrderdetailtable>();
                                clsObjetEnvoi = new clsObjetEnvoi();
                                clsOrderdetailtableWSBLL clsOrderdetailtableWSBLL = new clsOrderdetailtableWSBLL();
                                // The detail query's only parameter is the header identifier read
                                // from this row.
                                clsObjetEnvoi.OE_PARAM = new string[] { clsOrderheadertable.OrderHeaderID };
                                // This reuses clsObjetRetour, so its flag and dataset now describe
                                // the detail query. The flag seen by the finally block comes from
                                // the last query run.
                                clsObjetRetour.SetValue(true, clsOrderdetailtableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                                if (clsObjetRetour.OR_BOOLEEN)
                                {
                                    if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (System.Data.DataRow dr1 in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsOrderdetailtable clsOrderdetailtable = new clsOrderdetailtable();
                                            clsOrderdetailtable.clsResultat = new clsResultat();
                                            clsOrderdetailtable.OrderDetailID = dr1["OrderDetailID"].ToString();
                                            clsOrderdetailtable.OrderHeaderID = dr1["OrderHeaderID"].ToString();
                                            clsOrderdetailtable.ProductDetailID = dr1["ProductDetailID"].ToString();
                                            clsOrderdetailtable.ProductHeaderID = dr1["ProductHeaderID"].ToString();
                                            clsOrderdetailtable.ProductTitle = dr1["ProductTitle"].ToString();
                                            clsOrderdetailtable.ProductInformation = dr1["ProductInformation"].ToString();
                                            clsOrderdetailtable.ProductHeaderUrlImage = dr1["ProductHeaderUrlImage"].ToString();
                                            clsOrderdetailtable.SKUCode = dr1["SKUCode"].ToString();
                                            // UnitPrice and Quantity are parsed without an empty
                                            // check. An empty value raises FormatException, which
                                            // the general catch turns into a failure entry that
                                            // ends all further processing.
                                            clsOrderdetailtable.UnitPrice = double.Parse(dr1["UnitPrice"].ToString()).ToString();
                                            clsOrderdetailtable.Quantity = int.Parse(dr1["Quantity"].ToString()).ToString();
                                            clsOrderdetailtable.DiscountID = dr1["DiscountID"].ToString();
                                            // Each order line carries its own SUCCESS status,
                                            // separate from the header's status.
                                            clsOrderdetailtable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsOrderdetailtable.clsResultat.SL_RESULTAT = "TRUE";
                                            clsOrderdetailtable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                            listeOrderdetailtable.Add(clsOrderdetailtable);
                                        }
                                    }
                                    else
                                    {
                                        // When a header has no lines, the line list holds a single
                                        // GNE0280 entry instead of being empty. Callers must check
                                        // each line's status rather than the list count.
                                        clsOrderdetailtable clsOrderdetailtable = new clsOrderdetailtable();
                                        clsOrderdetailtable.clsResultat = new clsResultat();
                                        clsOrderdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        clsOrderdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                        clsOrderdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                        listeOrderdetailtable.Add(clsOrderdetailtable);
                                    }
                                }
                                else
                                {
                                    // A false flag from the detail query gives the same GNE0280
                                    // "No items found" entry as an empty result, so the two cases
                                    // cannot be told apart.
                                    clsOrderdetailtable clsOrderdetailtable = new clsOrderdetailtable();
                                    clsOrderdetailtable.clsResultat = new clsResultat();
                                    clsOrderdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    clsOrderdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                    clsOrderdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                    listeOrderdetailtable.Add(clsOrderdetailtable);
                                }

                                // After this assignment the header always holds the list built
                                // above, with either real lines or one status entry.
                                clsOrderheadertable.clsOrderdetailtables = new List<clsOrderdetailtable>();
                                clsOrderheadertable.clsOrderdetailtables = listeOrderdetailtable;


                                // The header is marked SUCCESS even when its line list holds only
                                // a "No items found" entry.
                                clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsOrderheadertable.clsResultat.SL_RESULTAT = "TRUE";
                                clsOrderheadertable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                listeOrderheadertable.Add(clsOrderheadertable);
                            }
                        }
                        else
                        {
                            // Entries for empty results carry no header fields, only the status.
                            clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                            clsOrderheadertable.clsResultat = new clsResultat();
                            clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                            clsOrderheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                            listeOrderheadertable.Add(clsOrderheadertable);
                        }
                    }
                    else
                    {
                        // A false flag from the header query is reported with the same code and
                        // message as an empty result.
                        clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                        clsOrderheadertable.clsResultat = new clsResultat();
                        clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                        clsOrderheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                        listeOrderheadertable.Add(clsOrderheadertable);
                    }

                }
                #endregion Business traitement
            }
            catch (SqlException SqlEx)
            {
                // Database errors leave SL_CODEMESSAGE unset and carry the exception message.
                // Entries added before the error stay in the list ahead of this one.
                clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                clsOrderheadertable.clsResultat = new clsResultat();
                clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                clsOrderheadertable.clsResultat.SL_MESSAGE = SqlEx.Message;
                listeOrderheadertable.Add(clsOrderheadertable);
            }
            catch (Exception e)
            {
                // Any other exception is reported the same way. This includes a failed
                // double.Parse or int.Parse, or a column name missing from the returned table.
                clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                clsOrderheadertable.clsResultat = new clsResultat();
                clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                clsOrderheadertable.clsResultat.SL_MESSAGE = e.Message;
                listeOrderheadertable.Add(clsOrderheadertable);
            }
            finally 
            {
                // Passes the negation of the flag from the most recent SetValue call. If an
                // exception occurred before any query ran, the flag is whatever a new
                // clsObjetRetour holds.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
           

            // The list is returned in every path, with success entries, status entries and at most
            // one trailing exception entry.
            return listeOrderheadertable;
        }

        /// <summary>
        /// Lighter variant for selection lists. It uses the same validation, transaction and status
        /// conventions, but runs only the combo query and fills just the identifier and total.
        /// </summary>
        public List<clsOrderheadertable> pvgListeOrderHeaderCombo(List<clsObjetEnvoiListe> Objets)
        {
            #region Declaration Variables

            // As above, clsObjetRetour carries the query flag that the finally block reads to end
            // the transaction.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsOrderheadertable> listeOrderheadertable = new List<clsOrderheadertable>();

            #endregion Declaration Variables
            #region formating date every time ==> fr-FR

            // The thread is set to fr-FR here too, although this method does no numeric parsing.
            // It affects how values are rendered by ToString.
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            #endregion formating date every time ==> fr-FR
            #region Controle des valeurs envoyees
            //Verification des valeurs envoyees
            foreach (var clsObjetEnvoiListe in Objets)
            {
                //verification de l'objet envoye
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    // Validation is identical to the tracking method: the first entry with a
                    // missing clsObjetEnvoi or an empty TYPEOPERATION returns a one-element
                    // GNE0001 list.
                    clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                    clsOrderheadertable.clsResultat = new clsResultat();
                    clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    clsOrderheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    listeOrderheadertable.Add(clsOrderheadertable);
                    return listeOrderheadertable;
                }
                //validation de TYPEOPERATION
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                    clsOrderheadertable.clsResultat = new clsResultat();
                    clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    clsOrderheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    listeOrderheadertable.Add(clsOrderheadertable);
                    return listeOrderheadertable;
                }
            }
            #endregion Controle des valeurs envoyees
            // Queries, mapping and status entries all sit inside the try, so partial results
            // survive an exception.
            try
            {
                // One transaction covers the combo queries for all request entries.
                clsDonnee.pvgDemarrerTransaction();
                #region traitement
                foreach (var clsObjetEnvoiListe in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsOrderheadertableWSBLL clsOrderheadertableWSBLL = new clsOrderheadertableWSBLL();
                    // Each entry's OE_PARAM is passed unchanged to the combo query.
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // There is no second query in this method, so the flag the finally block reads
                    // comes from the last entry's combo query.
                    clsObjetRetour.SetValue(true, clsOrderheadertableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row yields a header with only OrderHeaderID and TotalCost set.
                            // All other fields stay at their defaults.
                            foreach (System.Data.DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                                clsOrderheadertable.clsResultat = new clsResultat();
                                clsOrderheadertable.OrderHeaderID = dr["OrderHeaderID"].ToString();
                                // TotalCost is copied as rendered text, not re-parsed as in the
                                // tracking method. Its format therefore depends on the column type
                                // and the fr-FR culture.
                                clsOrderheadertable.TotalCost = dr["TotalCost"].ToString();

                                clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsOrderheadertable.clsResultat.SL_RESULTAT = "TRUE";
                                clsOrderheadertable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                listeOrderheadertable.Add(clsOrderheadertable);
                            }
                        }
                        else
                        {
                            // An empty result and a false query flag both add the same GNE0280
                            // status entry for that request entry.
                            clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                            clsOrderheadertable.clsResultat = new clsResultat();
                            clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                            clsOrderheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                            listeOrderheadertable.Add(clsOrderheadertable);
                        }
                    }
                    else
                    {
                        clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                        clsOrderheadertable.clsResultat = new clsResultat();
                        clsOrderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                        clsOrderheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                        listeOrderheadertable.Add(clsOrderheadertable);
                    }

                }
                #endregion Business traitement
            }
            catch (SqlException SqlEx)
            {
                // Exception entries carry no SL_CODEMESSAGE and are appended after any rows
                // already mapped.
                clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                clsOrderheadertable.clsResultat = new clsResultat();
                clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                clsOrderheadertable.clsResultat.SL_MESSAGE = SqlEx.Message;
                listeOrderheadertable.Add(clsOrderheadertable);
            }
            catch (Exception e)
            {
                clsOrderheadertable clsOrderheadertable = new clsOrderheadertable();
                clsOrderheadertable.clsResultat = new clsResultat();
                clsOrderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                clsOrderheadertable.clsResultat.SL_MESSAGE = e.Message;
                listeOrderheadertable.Add(clsOrderheadertable);
            }
            finally
            {
                // The transaction is ended with the negated flag of the last query, as in the
                // tracking method.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
         

            // Returns mapped rows, status entries and any exception entry in the order they were
            // added.
            return listeOrderheadertable;
        }
        #endregion OrderHeaderTable 
    }
}
