/*
 * Builds order headers, each with its detail lines, for a batch of requests. Every request is
 * checked first; the first one that fails the check becomes a single failure item and the method
 * returns before any transaction starts. Otherwise one transaction is opened on clsDonnee. For
 * each request, clsOrderheadertableWSBLL loads the header rows, and for each header
 * clsOrderdetailtableWSBLL loads its details by OrderHeaderID. Both loads write into the shared
 * ObjRet. Exceptions add a failure item at the end, and the finally block closes the transaction
 * based on the last ObjRet state.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using WEB.WSTOOLS.clsDate;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {


        ////-----------------------------------------------  Order Header -------------------------------
        public List<DTO.clsOrderheadertable> pvgListeOrderHeader(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            // ObjRet is reused for every header and detail load in this method. The finally block
            // therefore sees whatever OR_BOOLEEN the most recent load left, or the initial state
            // if an exception came before any load.
            clsObjetRetour ObjRet = new clsObjetRetour();
            clsObjetEnvoi ObjEnv = new clsObjetEnvoi();
            // The two settings are copied onto clsDonnee before the transaction starts, so every
            // later call on clsDonnee sees them.
            ObjEnv.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            ObjEnv.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = ObjEnv.OE_D;
            clsDonnee.vogUtilisateur = ObjEnv.OE_X;


            List<DTO.clsOrderheadertable> OrderHeaderTables = new List<DTO.clsOrderheadertable>();
            // The fr-FR culture changes how the numeric columns below are turned to text and
            // parsed back. A decimal 12.5 in a row gives "12,5" through ToString, and double.Parse
            // under this culture reads the comma as the decimal separator. The culture stays set
            // on the thread after the method returns.
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // This check pass runs over the whole batch before any data access. Requests earlier
            // in the list that passed produce no output when a later one fails. An empty list
            // skips both loops, opens and closes the transaction, and returns an empty list.
            foreach (var Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    DTO.clsOrderheadertable Orderheadertable = new DTO.clsOrderheadertable();
                    Orderheadertable.clsResultat = new DTO.Common.clsResultat();
                    Orderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Orderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    Orderheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    OrderHeaderTables.Add(Orderheadertable);

                    return OrderHeaderTables;
                }


                // TYPEOPERATION is only required to be non-empty here. Nothing below reads it.
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsOrderheadertable Orderheadertable = new DTO.clsOrderheadertable();
                    Orderheadertable.clsResultat = new DTO.Common.clsResultat();
                    Orderheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Orderheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    Orderheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    OrderHeaderTables.Add(Orderheadertable);

                    return OrderHeaderTables;
                }
            }

            try
            {
                // The transaction is always closed in the finally block, whether the loop
                // completes or an exception escapes.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var Objet in Objets)
                {
                    // A fresh send object is built for each request, and only OE_PARAM is copied
                    // from the request. The checked clsObjetEnvoi itself is not passed on.
                    clsObjetEnvoi ClasseEnvoi = new clsObjetEnvoi();
                    clsOrderheadertableWSBLL OrderheadertableWSBLL = new clsOrderheadertableWSBLL();

                    ClasseEnvoi.OE_PARAM = Objet.OE_PARAM;
                    // The loaded DataSet lands in ObjRet.OR_DATASET, and only its first table is
                    // read below.
                    ObjRet.SetValue(true, OrderheadertableWSBLL.pvgChargerDansDataSet(clsDonnee, ClasseEnvoi), "Operation successfully completed !!!");

                    if (ObjRet.OR_BOOLEEN)
                    {
                        // When a request yields no header rows, one GNE0280 placeholder is added
                        // for that request and the loop moves on to the next request.
                        if (ObjRet.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow Orderheadertable in ObjRet.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsOrderheadertable OrderHeaderTable = new DTO.clsOrderheadertable();
                                OrderHeaderTable.clsResultat = new DTO.Common.clsResultat();
                                // Every column is turned into text with ToString, so a database
                                // null becomes an empty string rather than failing.
                                OrderHeaderTable.OrderHeaderID = Orderheadertable["OrderHeaderID"].ToString();
                                OrderHeaderTable.Customer_UserID = Orderheadertable["Customer_UserID"].ToString();
                                OrderHeaderTable.UserNumber = Orderheadertable["UserNumber"].ToString();
                                OrderHeaderTable.FirstName = Orderheadertable["FirstName"].ToString();
                                OrderHeaderTable.LastName = Orderheadertable["LastName"].ToString();
                                OrderHeaderTable.ContactNo = Orderheadertable["ContactNo"].ToString();
                                OrderHeaderTable.ShippingFeeID = Orderheadertable["ShippingFeeID"].ToString();

                                // Money columns are reparsed only when the text is non-empty;
                                // otherwise the property keeps its default. The round trip drops
                                // trailing zeros, so "15,00" becomes 15 and then "15".
                                if (Orderheadertable["ShippingFee"].ToString() != "")
                                    OrderHeaderTable.ShippingFee = double.Parse(Orderheadertable["ShippingFee"].ToString()).ToString();

                                OrderHeaderTable.UserAddressID = Orderheadertable["UserAddressID"].ToString();
                                OrderHeaderTable.FullAddress = Orderheadertable["FullAddress"].ToString();

                                if (Orderheadertable["TotalCost"].ToString() != "")
                                    OrderHeaderTable.TotalCost = double.Parse(Orderheadertable["TotalCost"].ToString()).ToString();

                                OrderHeaderTable.DiscountAmount = Orderheadertable["DiscountAmount"].ToString();

                                if (Orderheadertable["TotalPayment"].ToString() != "")
                                    OrderHeaderTable.TotalPayment = double.Parse(Orderheadertable["TotalPayment"].ToString()).ToString();

                                // The three date columns go through ClasseDate.pvgFormaterDate as
                                // text. OrderTime and TransectionTime are copied raw.
                                OrderHeaderTable.OrderDate = ClasseDate.pvgFormaterDate(Orderheadertable["OrderDate"].ToString());
                                OrderHeaderTable.OrderTime = Orderheadertable["OrderTime"].ToString();
                                OrderHeaderTable.ShippingDate = ClasseDate.pvgFormaterDate(Orderheadertable["ShippingDate"].ToString());
                                OrderHeaderTable.OrderStatusID = Orderheadertable["OrderStatusID"].ToString();
                                OrderHeaderTable.OrderStatusTitle = Orderheadertable["OrderStatusTitle"].ToString();
                                OrderHeaderTable.PaymentTypeID = Orderheadertable["PaymentTypeID"].ToString();
                                OrderHeaderTable.PaymentType = Orderheadertable["PaymentType"].ToString();
                                OrderHeaderTable.TransectionNo = Orderheadertable["TransectionNo"].ToString();
                                OrderHeaderTable.TransectionDate = ClasseDate.pvgFormaterDate(Orderheadertable["TransectionDate"].ToString());
                                OrderHeaderTable.TransectionTime = Orderheadertable["TransectionTime"].ToString();
                                OrderHeaderTable.PaymentReceiptSnapshot = Orderheadertable["PaymentReceiptSnapshot"].ToString();
                                OrderHeaderTable.OrderHeaderbeneficiary = Orderheadertable["OrderHeaderbeneficiary"].ToString();
                                OrderHeaderTable.CityIDbeneficiary = Orderheadertable["CityIDbeneficiary"].ToString();
                                OrderHeaderTable.Sh_IdShippingPricing = Orderheadertable["Sh_IdShippingPricing"].ToString();
                                OrderHeaderTable.OrderHeaderEmailbeneficiary = Orderheadertable["OrderHeaderEmailbeneficiary"].ToString();
                                OrderHeaderTable.OrderHeaderContactNolbeneficiary = Orderheadertable["OrderHeaderContactNolbeneficiary"].ToString();
                                OrderHeaderTable.OrderHeaderFullAddressbeneficiary = Orderheadertable["OrderHeaderFullAddressbeneficiary"].ToString();
                                OrderHeaderTable.OrderHeaderPostaladdressbeneficiary = Orderheadertable["OrderHeaderPostaladdressbeneficiary"].ToString();

                                if (Orderheadertable["OrderHeadeAmountShippingPricing"].ToString() != "")
                                    OrderHeaderTable.OrderHeadeAmountShippingPricing = double.Parse(Orderheadertable["OrderHeadeAmountShippingPricing"].ToString()).ToString();

                                OrderHeaderTable.Deliveryperson_UserID = Orderheadertable["Deliveryperson_UserID"].ToString();
                                OrderHeaderTable.DeliverypersonUserNumber = Orderheadertable["DeliverypersonUserNumber"].ToString();
                                OrderHeaderTable.DeliverypersonFirstName = Orderheadertable["DeliverypersonFirstName"].ToString();
                                OrderHeaderTable.DeliverypersonLastName = Orderheadertable["DeliverypersonLastName"].ToString();
                                OrderHeaderTable.DeliverypersonContactNo = Orderheadertable["DeliverypersonContactNo"].ToString();




                                // The detail list is built for each header, so details never leak
                                // between headers.
                                List<DTO.clsOrderdetailtable> Orderdetailtables = new List<DTO.clsOrderdetailtable>();

                                {

                                    clsObjetEnvoi ObjetEnvoi = new clsObjetEnvoi();
                                    clsOrderdetailtableWSBLL OrderdetailtableWSBLL = new clsOrderdetailtableWSBLL();

                                    // The header ID just read is the only parameter for the detail
                                    // load. An empty ID is still sent as-is.
                                    ObjetEnvoi.OE_PARAM = new string[] { OrderHeaderTable.OrderHeaderID };
                                    // This overwrites ObjRet, so after any header with details the
                                    // finally block's argument reflects this detail load, not the
                                    // header load.
                                    ObjRet.SetValue(true, OrderdetailtableWSBLL.pvgChargerDansDataSet(clsDonnee, ObjetEnvoi), "Operation successfully completed !!!");

                                    if (ObjRet.OR_BOOLEEN)
                                    {
                                        if (ObjRet.OR_DATASET.Tables[0].Rows.Count > 0)
                                        {
                                            foreach (DataRow Orderdetailtable in ObjRet.OR_DATASET.Tables[0].Rows)
                                            {
                                                DTO.clsOrderdetailtable Orderdetailtable1 = new DTO.clsOrderdetailtable();
                                                Orderdetailtable1.clsResultat = new DTO.Common.clsResultat();
                                                Orderdetailtable1.OrderDetailID = Orderdetailtable["OrderDetailID"].ToString();
                                                Orderdetailtable1.OrderHeaderID = Orderdetailtable["OrderHeaderID"].ToString();
                                                Orderdetailtable1.ProductDetailID = Orderdetailtable["ProductDetailID"].ToString();
                                                Orderdetailtable1.ProductHeaderID = Orderdetailtable["ProductHeaderID"].ToString();
                                                Orderdetailtable1.ProductTitle = Orderdetailtable["ProductTitle"].ToString();
                                                Orderdetailtable1.ProductInformation = Orderdetailtable["ProductInformation"].ToString();
                                                Orderdetailtable1.ProductHeaderUrlImage = Orderdetailtable["ProductHeaderUrlImage"].ToString();
                                                Orderdetailtable1.SKUCode = Orderdetailtable["SKUCode"].ToString();
                                                // UnitPrice and Quantity are parsed with no empty
                                                // check, unlike the header money columns. An empty
                                                // or non-numeric value throws FormatException, which
                                                // ends the whole batch in the general catch.
                                                // Quantity "3" yields 3 and then "3".
                                                Orderdetailtable1.UnitPrice = double.Parse(Orderdetailtable["UnitPrice"].ToString()).ToString();
                                                Orderdetailtable1.Quantity = int.Parse(Orderdetailtable["Quantity"].ToString()).ToString();
                                                Orderdetailtable1.DiscountID = Orderdetailtable["DiscountID"].ToString();
                                                // Each detail line carries its own success result,
                                                // separate from the header's result.
                                                Orderdetailtable1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                                Orderdetailtable1.clsResultat.SL_RESULTAT = "TRUE";
                                                Orderdetailtable1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                                Orderdetailtables.Add(Orderdetailtable1);
                                            }
                                        }
                                        else
                                        {
                                            // With no detail rows, the header still gets a
                                            // one-element list holding a GNE0280 placeholder.
                                            // Callers must check each detail's clsResultat rather
                                            // than assume the list holds real lines.
                                            DTO.clsOrderdetailtable Orderdetailtable = new DTO.clsOrderdetailtable();
                                            Orderdetailtable.clsResultat = new DTO.Common.clsResultat();
                                            Orderdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                            Orderdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                            Orderdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                            Orderdetailtables.Add(Orderdetailtable);
                                        }
                                    }
                                    else
                                    {
                                        // A failed detail load produces the same GNE0280
                                        // placeholder as an empty one, so the two cases look
                                        // identical to the caller.
                                        DTO.clsOrderdetailtable Orderdetailtable = new DTO.clsOrderdetailtable();
                                        Orderdetailtable.clsResultat = new DTO.Common.clsResultat();
                                        Orderdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        Orderdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                        Orderdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                        Orderdetailtables.Add(Orderdetailtable);

                                    }
                                }
                                OrderHeaderTable.clsOrderdetailtables = new List<DTO.clsOrderdetailtable>();

                                OrderHeaderTable.clsOrderdetailtables = Orderdetailtables;
                                // The header is marked SUCCESS whatever happened to its details;
                                // detail failures show only inside clsOrderdetailtables.
                                OrderHeaderTable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                OrderHeaderTable.clsResultat.SL_RESULTAT = "TRUE";
                                OrderHeaderTable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                OrderHeaderTables.Add(OrderHeaderTable);
                            }
                        }
                        else
                        {

                            // The placeholder has no order fields set. Only its clsResultat tells
                            // the caller that this request matched nothing.
                            DTO.clsOrderheadertable OrderHeaderTable = new DTO.clsOrderheadertable();
                            OrderHeaderTable.clsResultat = new DTO.Common.clsResultat();
                            OrderHeaderTable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            OrderHeaderTable.clsResultat.SL_RESULTAT = "FALSE";
                            OrderHeaderTable.clsResultat.SL_MESSAGE = "No items found !!!";
                            OrderHeaderTables.Add(OrderHeaderTable);

                        }

                    }
                    else
                    {
                        // When the header load reports OR_BOOLEEN false, the same GNE0280
                        // placeholder is added as for an empty result. Later requests are still
                        // processed.
                        DTO.clsOrderheadertable OrderHeaderTable = new DTO.clsOrderheadertable();
                        OrderHeaderTable.clsResultat = new DTO.Common.clsResultat();
                        OrderHeaderTable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        OrderHeaderTable.clsResultat.SL_RESULTAT = "FALSE";
                        OrderHeaderTable.clsResultat.SL_MESSAGE = "No items found !!!";
                        OrderHeaderTables.Add(OrderHeaderTable);
                    }

                }

            }
            catch (SqlException ex)
            {
                // A SqlException stops the loop but keeps every item built so far. One failure
                // item carrying the exception message is appended, with no SL_CODEMESSAGE set.
                DTO.clsOrderheadertable OrderHeaderTable = new DTO.clsOrderheadertable();
                OrderHeaderTable.clsResultat = new DTO.Common.clsResultat();
                OrderHeaderTable.clsResultat.SL_RESULTAT = "FALSE";
                OrderHeaderTable.clsResultat.SL_MESSAGE = ex.Message;
                OrderHeaderTables.Add(OrderHeaderTable);
            }
            catch (Exception ex)
            {
                // Any other exception, such as the FormatException from a detail parse or a
                // missing column name, is reported the same way as a SqlException.
                DTO.clsOrderheadertable OrderHeaderTable = new DTO.clsOrderheadertable();
                OrderHeaderTable.clsResultat = new DTO.Common.clsResultat();
                OrderHeaderTable.clsResultat.SL_RESULTAT = "FALSE";
                OrderHeaderTable.clsResultat.SL_MESSAGE = ex.Message;
                OrderHeaderTables.Add(OrderHeaderTable);
            }

            finally
            {
                // The argument is the negation of the last OR_BOOLEEN written to ObjRet. The early
                // returns in the check pass never reach this point, because they happen before the
                // try and no transaction was started.
                clsDonnee.pvgTerminerTransaction(!ObjRet.OR_BOOLEEN);
            }
            // The list holds one entry per header row found, or one placeholder per request that
            // yielded none. When an exception occurred, a single failure item is last, so callers
            // should inspect every clsResultat and not only the first.
            return OrderHeaderTables;
        }
    }
}
