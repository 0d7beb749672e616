/*
 * Exposes two service operations that run a batch of input items against the database inside one
 * transaction held by clsDonnee. Both copy OE_D and OE_X from application settings into clsDonnee
 * and switch the thread culture to fr-FR. Both then check every item before the transaction opens,
 * so one bad item returns a single error result and nothing is started. pvgListeOrderDetailCombo
 * loads rows through clsOrderdetailtableWSBLL and flattens them into detail DTOs.
 * pvgMajOrderPayment copies payment DTOs into BOJ objects and hands each to
 * clsOrderpaymenttableWSBLL.pvgMiseajour. In both, the finally block ends the transaction with the
 * negated last success flag.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Web;
using System.Globalization;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using GarbeRix.DTO.Common;

using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using clsOrderpaymenttable = GarbeRix.DTO.clsOrderpaymenttable;
using clsOrderdetailtable = GarbeRix.DTO.clsOrderdetailtable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        /// <summary>
        /// Returns one flat list for the whole batch. Each input item adds either one entry per
        /// loaded row or one "No items found" entry. Entries from earlier items are kept when a
        /// later item throws.
        /// </summary>
        public List<clsOrderdetailtable> pvgListeOrderDetailCombo(List<clsObjetEnvoiListe> Objets)
        {

            // Declared outside the try so the finally block can read the success flag left by the
            // last SetValue call.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // The settings go into clsDonnee, which both methods share, before any database call
            // uses it.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsOrderdetailtable> Result = new List<clsOrderdetailtable>();
            // The fr-FR culture governs the double.Parse and ToString calls below, so decimals use
            // a comma: the text "12,5" parses to 12.5 and formats back as "12,5".
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Checks every item first and returns on the first failure. An input such as [valid,
            // null request] yields a single GNE0001 entry and never opens a transaction.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsOrderdetailtable Obj = new clsOrderdetailtable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Result.Add(Obj);
                    return Result;
                }

                // Only presence is checked here. The value of TYPEOPERATION is not used further in
                // this method.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsOrderdetailtable Obj = new clsOrderdetailtable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Result.Add(Obj);
                    return Result;
                }

            }


            try
            {
                // The transaction opens only after every item has passed the checks above. The
                // finally block closes it on every path out of the try.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    // A new request object is built for each item and carries only that item's
                    // OE_PARAM. The OE_D and OE_X values reach the business layer through
                    // clsDonnee, not through this object.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsOrderdetailtableWSBLL clsOrderdetailtableWSBLL = new clsOrderdetailtableWSBLL();
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;


                    // The first argument is the literal true. The branch below reads OR_BOOLEEN
                    // after the call, not that literal.
                    clsObjetRetour.SetValue(true, clsOrderdetailtableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read. Its rows must have
                        // OrderDetailID and UnitPrice columns.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow item2 in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsOrderdetailtable Obj = new clsOrderdetailtable();
                                Obj.clsResultat = new clsResultat();
                                Obj.OrderDetailID = item2["OrderDetailID"].ToString();
                                // UnitPrice is round-tripped through double under the fr-FR
                                // culture, which normalises its text form. A value of "12,50"
                                // becomes "12,5". A value that does not parse throws, and the
                                // general catch turns it into an error entry.
                                Obj.UnitPrice = double.Parse(item2["UnitPrice"].ToString()).ToString();
                                Obj.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Obj.clsResultat.SL_RESULTAT = "TRUE";
                                Obj.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                Result.Add(Obj);
                            }
                        }
                        else
                        {
                            // An empty table gives one failure entry for this item, and the loop
                            // goes on to the next item.
                            clsOrderdetailtable Obj = new clsOrderdetailtable();
                            Obj.clsResultat = new clsResultat();
                            Obj.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            Obj.clsResultat.SL_RESULTAT = "FALSE";
                            Obj.clsResultat.SL_MESSAGE = "No items found !!!";
                            Result.Add(Obj);
                        }
                    }
                    else
                    {
                        // This branch gives the same entry as an empty table, so callers cannot
                        // tell the two cases apart.
                        clsOrderdetailtable Obj = new clsOrderdetailtable();
                        Obj.clsResultat = new clsResultat();
                        Obj.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        Obj.clsResultat.SL_RESULTAT = "FALSE";
                        Obj.clsResultat.SL_MESSAGE = "No items found !!!";
                        Result.Add(Obj);
                    }
                }
            }
            catch (SqlException ex)
            {
                // The error entry sets no message code. It is added after any entries already
                // collected, and the remaining items are skipped.
                clsOrderdetailtable Obj = new clsOrderdetailtable();
                Obj.clsResultat = new clsResultat();
                Obj.clsResultat.SL_RESULTAT = "FALSE";
                Obj.clsResultat.SL_MESSAGE = ex.Message;
                Result.Add(Obj);
            }
            catch (Exception ex)
            {
                clsOrderdetailtable Obj = new clsOrderdetailtable();
                Obj.clsResultat = new clsResultat();
                Obj.clsResultat.SL_RESULTAT = "FALSE";
                Obj.clsResultat.SL_MESSAGE = ex.Message;
                Result.Add(Obj);
            }
            finally
            {
                // The negated OR_BOOLEEN from the last SetValue call is passed in. That is the
                // flag set before the exception, if one was thrown.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // With an empty input list, the transaction still opens and closes, and an empty list
            // is returned.
            return Result;
        }



        /// <summary>
        /// Returns a single result for the whole batch: the last entry collected, or a default
        /// success object when nothing was collected.
        /// </summary>
        public clsOrderpaymenttable pvgMajOrderPayment(List<clsOrderpaymenttable> Objets)
        {

            // This object is replaced in each catch block, so the finally block reads the flag of
            // a fresh object instead of the last successful SetValue.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsOrderpaymenttable> Result = new List<clsOrderpaymenttable>();
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Required fields depend on TYPEOPERATION. Value "0" needs all fields except
            // OrderPaymentID. Value "1" needs every field. Value "2" needs only OrderPaymentID.
            // Any other non-empty value passes with no field checks. Every check returns on the
            // first failure, so only one missing field is ever reported.
            foreach (clsOrderpaymenttable item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Result.Add(Obj);
                    return Result[0];
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Result.Add(Obj);
                    return Result[0];
                }

                // This check applies to "1" and "2" only, so "0" may leave OrderPaymentID empty.
                if (string.IsNullOrEmpty(item.OrderPaymentID) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "1" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderPaymentID";
                    Result.Add(Obj);
                    return Result[0];
                }

                // For example, TYPEOPERATION "2" with an empty OrderHeaderID passes this check,
                // while "0" or "1" fails with a GNE0001 entry naming OrderHeaderID.
                if (string.IsNullOrEmpty(item.OrderHeaderID) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "0" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderHeaderID";
                    Result.Add(Obj);
                    return Result[0];
                }

                if (string.IsNullOrEmpty(item.ID_TYPESCHEMACOMPTABLE) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "0" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPESCHEMACOMPTABLE";
                    Result.Add(Obj);
                    return Result[0];
                }

                if (string.IsNullOrEmpty(item.OrderPaymentDebit) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "0" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderPaymentDebit";
                    Result.Add(Obj);
                    return Result[0];
                }

                if (string.IsNullOrEmpty(item.OrderPaymentCredit) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "0" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderPaymentCredit";
                    Result.Add(Obj);
                    return Result[0];
                }

                if (string.IsNullOrEmpty(item.PaymentGateway) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "0" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentGateway";
                    Result.Add(Obj);
                    return Result[0];
                }

                if (string.IsNullOrEmpty(item.OrderPaymentLabel) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "0" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderPaymentLabel";
                    Result.Add(Obj);
                    return Result[0];
                }

                if (string.IsNullOrEmpty(item.PaymentTypeID) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "0" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentTypeID";
                    Result.Add(Obj);
                    return Result[0];
                }

                if (string.IsNullOrEmpty(item.PaymentStatusID) &&
                    (item.clsObjetEnvoi.TYPEOPERATION == "0" ||
                     item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                    Obj.clsResultat = new clsResultat();
                    Obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    Obj.clsResultat.SL_RESULTAT = "FALSE";
                    Obj.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentStatusID";
                    Result.Add(Obj);
                    return Result[0];
                }

            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                // Each item is sent to the business layer separately, but all items share the one
                // transaction opened above.
                foreach (clsOrderpaymenttable item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsOrderpaymenttableWSBLL clsOrderpaymenttableWSBLL = new clsOrderpaymenttableWSBLL();

                    // The BOJ type is the business object passed to pvgMiseajour. The DTO item
                    // only supplies its string fields.
                    BOJ.clsOrderpaymenttable clsOrderpaymenttable = new BOJ.clsOrderpaymenttable();

                    clsOrderpaymenttable.OrderPaymentID = item.OrderPaymentID;
                    clsOrderpaymenttable.OrderHeaderID = item.OrderHeaderID;
                    // Empty text maps to 0. After validation this can only happen for
                    // TYPEOPERATION values other than "0" and "1". Non-empty text is parsed as
                    // fr-FR, so "100,25" gives 100.25 and "100.25" throws into the general catch.
                    clsOrderpaymenttable.OrderPaymentDebit = string.IsNullOrEmpty(item.OrderPaymentDebit) ? 0 : double.Parse(item.OrderPaymentDebit);
                    clsOrderpaymenttable.OrderPaymentCredit = string.IsNullOrEmpty(item.OrderPaymentCredit) ? 0 : double.Parse(item.OrderPaymentCredit);
                    clsOrderpaymenttable.PaymentStatusID = item.PaymentStatusID;
                    clsOrderpaymenttable.PaymentTypeID = item.PaymentTypeID;
                    clsOrderpaymenttable.OrderPaymentLabel = item.OrderPaymentLabel;
                    clsOrderpaymenttable.PaymentGateway = item.PaymentGateway;
                    clsOrderpaymenttable.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;


                    // The request object passed here is empty, because it was just created with no
                    // fields set.
                    clsObjetRetour.SetValue(true, clsOrderpaymenttableWSBLL.pvgMiseajour(clsDonnee, clsOrderpaymenttable, clsObjetEnvoi), "Operation successfully completed !!!");
                    // When the flag is false, no entry is added and the loop continues. If that
                    // happens on the last item, the returned entry comes from an earlier item or
                    // is the default success object.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                        Obj.clsResultat = new clsResultat();
                        Obj.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        Obj.clsResultat.SL_RESULTAT = "TRUE";
                        Obj.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        Result.Add(Obj);

                    }
                }
            }
            catch (SqlException ex)
            {
                // Replacing the result object means the finally block no longer sees a success
                // flag set by earlier items.
                clsObjetRetour = new clsObjetRetour();
                clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                Obj.clsResultat = new clsResultat();
                Obj.clsResultat.SL_RESULTAT = "FALSE";
                Obj.clsResultat.SL_MESSAGE = ex.Message;
                Result.Add(Obj);
            }
            catch (Exception ex)
            {
                clsObjetRetour = new clsObjetRetour();
                clsOrderpaymenttable Obj = new clsOrderpaymenttable();
                Obj.clsResultat = new clsResultat();
                Obj.clsResultat.SL_RESULTAT = "FALSE";
                Obj.clsResultat.SL_MESSAGE = ex.Message;
                Result.Add(Obj);
            }
            finally
            {
                // Gets the negation of OR_BOOLEEN from either the last pvgMiseajour call or the
                // fresh object created in a catch block.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // The last entry is either the final success or the exception entry, because an
            // exception stops the loop. With an empty input list nothing is collected, and the
            // default success object is returned.
            return Result.Count > 0 ? Result[Result.Count - 1] : new clsOrderpaymenttable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }




    }
}
