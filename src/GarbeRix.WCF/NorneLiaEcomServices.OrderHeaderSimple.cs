/*
 * Checks and saves a batch of order header records in one transaction, and returns a single result
 * object to the service caller. It first copies the OE_D and OE_X settings onto the shared
 * clsDonnee member and switches the thread culture to French. Then it checks every record before
 * anything is written, and stops at the first missing field. Only if all records pass does it
 * start a transaction on clsDonnee. For each record it builds a business object with parsed
 * numbers and dates and hands it to clsOrderheadertableWSBLL.pvgMiseajour. The finally block ends
 * the transaction with a flag built from the last business result and any caught exception.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsOrderheadertable = GarbeRix.DTO.clsOrderheadertable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsResultat = GarbeRix.DTO.Common.clsResultat;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region Méthodes utilisées dans le service
        /// <summary>
        /// Returns exactly one clsOrderheadertable. On a failed check it returns a GNE0001 result
        /// whose message names the field. On an exception it returns the error result, because that
        /// result is inserted at index 0 ahead of any success entries already added. Otherwise it
        /// returns the first success entry, or a built success result when no entry was added. The
        /// check loop runs before the try block, so an exception there is not turned into a result.
        /// </summary>
        public clsOrderheadertable pvgMajOrderHeaderSimple(List<clsOrderheadertable> Objets)
        {
            // Shared by every record in the loop. The value left in OR_BOOLEEN after the last
            // pvgMiseajour call decides both whether that record gets a success entry and what the
            // finally block passes to pvgTerminerTransaction.
            clsObjetRetour objetRetour = new clsObjetRetour();
            // Never assigned again in this method, so every success entry carries an empty
            // transaction_id.
            string transactionID = "";
            // Set only by the two catch blocks. It lets the finally block report failure even when
            // OR_BOOLEEN was last set to true.
            bool vlbErreur = false;

            clsObjetEnvoi objetEnvoi = new clsObjetEnvoi();
            // The settings are read and copied onto clsDonnee before any transaction is started,
            // so the data layer sees them for the whole batch. A missing key yields null from
            // AppSettings.
            objetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            objetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = objetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objetEnvoi.OE_X;

            //Création de la liste de l'objet à retourner
            List<clsOrderheadertable> objetRetourList = new List<clsOrderheadertable>();

            //Mise en place de la culture par défaut
            CultureInfo ci = new CultureInfo("fr-FR");
            // The later double.Parse and DateTime.Parse calls take no culture argument, so they
            // use this one. For example, "12,5" parses to 12.5, and a numeric date is read day
            // before month. The culture stays set on the thread after the method returns.
            Thread.CurrentThread.CurrentCulture = ci;

            #region Vérification des champs obligatoires
            // This validation pass covers the whole batch before the transaction starts, so a bad
            // record in any position means nothing is written. Only presence is checked here, not
            // format. The codes "0" and "1" require the full set of order, payment and transaction
            // fields. OrderHeaderID is needed for "1", "2" and "3". OrderStatusID is needed for
            // "0", "1" and "3". Deliveryperson_UserID is needed only for "3". Any other code needs
            // just clsObjetEnvoi and TYPEOPERATION. For example, code "2" with only OrderHeaderID
            // filled passes.
            foreach (clsOrderheadertable objet in Objets)
            {
                // Checked first because every later condition dereferences clsObjetEnvoi.
                if (objet.clsObjetEnvoi == null)
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    // All the field checks share the code GNE0001 and differ only in SL_MESSAGE,
                    // so the caller can tell which field was missing only from the message text.
                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    objetRetourList.Add(objetR);
                    // The list is still empty at this point, so index 0 is the error result just
                    // added.
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                // An empty TYPEOPERATION has already returned above, so here the code is a
                // non-empty string compared literally. A value such as " 1" matches none of the
                // codes and skips these rules.
                if (string.IsNullOrEmpty(objet.OrderHeaderID) &&
                    (objet.clsObjetEnvoi.TYPEOPERATION == "1" || objet.clsObjetEnvoi.TYPEOPERATION == "2"
                    || objet.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderHeaderID";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                // The checks run in this fixed order and return on the first hit. For example, a
                // code "0" record missing both Customer_UserID and TotalCost reports only
                // Customer_UserID.
                if (string.IsNullOrEmpty(objet.Customer_UserID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! Customer_UserID";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.ShippingFeeID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! ShippingFeeID";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.UserAddressID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! UserAddressID";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                // Checked only for being non-empty. A value that cannot be parsed passes here and
                // fails later in double.Parse inside the try block.
                if (string.IsNullOrEmpty(objet.TotalCost) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! TotalCost";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.DiscountAmount) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! DiscountAmount";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.TotalPayment) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! TotalPayment";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.OrderDate) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderDate";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.OrderTime) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderTime";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.ShippingDate) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! ShippingDate";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                // Unlike the fields before it, OrderStatusID is also required for code "3", along
                // with OrderHeaderID and Deliveryperson_UserID.
                if (string.IsNullOrEmpty(objet.OrderStatusID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"
                    || objet.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderStatusID";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.PaymentTypeID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentTypeID";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.TransectionNo) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! TransectionNo";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.TransectionDate) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! TransectionDate";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.TransectionTime) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! TransectionTime";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                if (string.IsNullOrEmpty(objet.PaymentReceiptSnapshot) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentReceiptSnapshot";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
                // The last check, and the only one that applies to code "3" alone.
                if (string.IsNullOrEmpty(objet.Deliveryperson_UserID) && objet.clsObjetEnvoi.TYPEOPERATION == "3")
                {
                    clsOrderheadertable objetR = new clsOrderheadertable();
                    objetR.clsResultat = new clsResultat();

                    objetR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objetR.clsResultat.SL_RESULTAT = "FALSE";
                    objetR.clsResultat.SL_MESSAGE = "Mandatory input !!! Deliveryperson_UserID";

                    objetRetourList.Add(objetR);
                    return objetRetourList[0];
                }
            }
            #endregion

            try
            {
                // Started only after every record has passed, and shared by all records. The
                // finally block ends it once, whether the loop completes or throws.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsOrderheadertable objetR in Objets)
                {
                    // A fresh clsObjetEnvoi is passed to the business layer for each record, not
                    // the one holding the settings nor the record's own. The operation code
                    // reaches the business layer only through objetBOJ.TYPEOPERATION.
                    objetEnvoi = new clsObjetEnvoi();
                    clsOrderheadertableWSBLL objetBLL = new clsOrderheadertableWSBLL();
                    BOJ.clsOrderheadertable objetBOJ = new BOJ.clsOrderheadertable();

                    // String identifiers are copied as they are, so an empty value allowed by the
                    // checks above for this operation code goes through unchanged.
                    objetBOJ.OrderHeaderID = objetR.OrderHeaderID;
                    objetBOJ.Customer_UserID = objetR.Customer_UserID;
                    objetBOJ.ShippingFeeID = objetR.ShippingFeeID;
                    objetBOJ.UserAddressID = objetR.UserAddressID;
                    // Numeric and date fields are parsed only when non-empty; otherwise the
                    // business object keeps its default for that field. A parse failure throws a
                    // FormatException, which the general catch turns into the returned error.
                    if (!string.IsNullOrEmpty(objetR.TotalCost))
                        objetBOJ.TotalCost = double.Parse(objetR.TotalCost);
                    if (!string.IsNullOrEmpty(objetR.DiscountAmount))
                        objetBOJ.DiscountAmount = double.Parse(objetR.DiscountAmount);
                    if (!string.IsNullOrEmpty(objetR.TotalPayment))
                        objetBOJ.TotalPayment = double.Parse(objetR.TotalPayment);
                    if (!string.IsNullOrEmpty(objetR.OrderDate))
                        objetBOJ.OrderDate = DateTime.Parse(objetR.OrderDate);
                    // OrderTime and TransectionTime are parsed with DateTime.Parse just like the
                    // date fields, under the same French culture.
                    if (!string.IsNullOrEmpty(objetR.OrderTime))
                        objetBOJ.OrderTime = DateTime.Parse(objetR.OrderTime);
                    if (!string.IsNullOrEmpty(objetR.ShippingDate))
                        objetBOJ.ShippingDate = DateTime.Parse(objetR.ShippingDate);
                    objetBOJ.OrderStatusID = objetR.OrderStatusID;
                    objetBOJ.PaymentTypeID = objetR.PaymentTypeID;
                    objetBOJ.TransectionNo = objetR.TransectionNo;
                    if (!string.IsNullOrEmpty(objetR.TransectionDate))
                        objetBOJ.TransectionDate = DateTime.Parse(objetR.TransectionDate);
                    if (!string.IsNullOrEmpty(objetR.TransectionTime))
                        objetBOJ.TransectionTime = DateTime.Parse(objetR.TransectionTime);
                    objetBOJ.PaymentReceiptSnapshot = objetR.PaymentReceiptSnapshot;
                    objetBOJ.OrderHeaderbeneficiary = objetR.OrderHeaderbeneficiary;
                    objetBOJ.CityIDbeneficiary = objetR.CityIDbeneficiary;
                    objetBOJ.Sh_IdShippingPricing = objetR.Sh_IdShippingPricing;
                    objetBOJ.OrderHeaderEmailbeneficiary = objetR.OrderHeaderEmailbeneficiary;
                    objetBOJ.OrderHeaderContactNolbeneficiary = objetR.OrderHeaderContactNolbeneficiary;
                    objetBOJ.OrderHeaderFullAddressbeneficiary = objetR.OrderHeaderFullAddressbeneficiary;
                    objetBOJ.OrderHeaderPostaladdressbeneficiary = objetR.OrderHeaderPostaladdressbeneficiary;
                    // No check above requires this amount, so it is parsed only when the caller
                    // supplied it.
                    if (!string.IsNullOrEmpty(objetR.OrderHeadeAmountShippingPricing))
                        objetBOJ.OrderHeadeAmountShippingPricing = double.Parse(objetR.OrderHeadeAmountShippingPricing);
                    objetBOJ.Deliveryperson_UserID = objetR.Deliveryperson_UserID;
                    objetBOJ.TYPEOPERATION = objetR.clsObjetEnvoi.TYPEOPERATION;

                    #region Bloc de traitement des méthodes métiers
                    // The first argument is always true, and the business layer's return value is
                    // passed as the second. Records are sent in list order inside the one
                    // transaction.
                    objetRetour.SetValue(true, objetBLL.pvgMiseajour(clsDonnee, objetBOJ, objetEnvoi), "Operation successfully completed !!!");
                    #endregion

                    // A record whose call leaves OR_BOOLEEN false adds no entry and raises no
                    // error. The loop then moves on to the next record.
                    if (objetRetour.OR_BOOLEEN)
                    {
                        clsOrderheadertable objetRetourStock = new clsOrderheadertable();
                        objetRetourStock.clsResultat = new clsResultat();

                        // Each success entry is identical, so the caller learns nothing
                        // record-specific from it.
                        objetRetourStock.transaction_id = transactionID;
                        objetRetourStock.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        objetRetourStock.clsResultat.SL_RESULTAT = "TRUE";
                        objetRetourStock.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        objetRetourList.Add(objetRetourStock);
                    }
                }
            }
            catch (SqlException myException)
            {
                // Unlike the validation errors, this result sets no SL_CODEMESSAGE. Only
                // SL_RESULTAT and the exception message are filled in.
                clsOrderheadertable objetR = new clsOrderheadertable();
                objetR.clsResultat = new clsResultat();

                objetR.clsResultat.SL_RESULTAT = "FALSE";
                objetR.clsResultat.SL_MESSAGE = myException.Message;

                // Inserting at index 0 makes this error the returned result even when earlier
                // records already added success entries.
                objetRetourList.Insert(0, objetR);
                vlbErreur = true;
            }
            catch (Exception myException)
            {
                // Catches everything that is not a SqlException, including parse failures from the
                // mapping above. It builds the same shape of result.
                clsOrderheadertable objetR = new clsOrderheadertable();
                objetR.clsResultat = new clsResultat();

                objetR.clsResultat.SL_RESULTAT = "FALSE";
                objetR.clsResultat.SL_MESSAGE = myException.Message;

                objetRetourList.Insert(0, objetR);
                vlbErreur = true;
            }
            finally
            {
                // Passes true when an exception was caught or when the last business call left
                // OR_BOOLEEN false. Only the last record's outcome counts here, because
                // objetRetour is reused across the loop.
                clsDonnee.pvgTerminerTransaction(!objetRetour.OR_BOOLEEN || vlbErreur);
            }

            // The list can be empty when Objets is empty, or when no record set OR_BOOLEEN and
            // nothing threw. In both cases a success result is built and returned.
            return objetRetourList.Count > 0 ? objetRetourList[0] : new clsOrderheadertable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion
    }
}
