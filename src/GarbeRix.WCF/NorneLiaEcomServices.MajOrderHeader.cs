/*
 * Saves a batch of order headers inside one database transaction, together with each header's
 * order lines and an optional payment transaction record, and returns a single status object. The
 * input is first checked entry by entry in list order. The first missing mandatory field ends the
 * call with a GNE0001 error before any transaction starts. Each DTO is then copied into its BOJ
 * counterpart, with numbers and dates parsed under the fr-FR culture set on the current thread,
 * and passed to the matching WSBLL pvgMiseajour along with the shared clsDonnee. The key read back
 * from each header save is written into that header's child records, so children are always saved
 * after their header, and one clsObjetRetour shared across the batch decides the flag used to end
 * the transaction in the finally block.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using Newtonsoft.Json.Linq;
using clsOrderheadertable = GarbeRix.DTO.clsOrderheadertable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        /// <summary>
        /// Checks every entry before writing anything, then saves all entries in order. It returns
        /// the first FALSE outcome if there is one, otherwise the first entry's success object.
        /// TYPEOPERATION selects the rules: "1" and "2" require OrderHeaderID, "0" and "1" require
        /// the full set of header fields, and "2" skips numeric and date parsing. Any other value
        /// passes validation with only clsObjetEnvoi and TYPEOPERATION checked, and is then parsed
        /// like "0".
        /// </summary>
        public clsOrderheadertable pvgMajOrderHeader(List<clsOrderheadertable> Objets)
        {
            // Shared by every pass of the save loop and read in finally. Its OR_BOOLEEN is left by
            // the last header processed, or set false by a catch, and it decides the flag passed
            // to pvgTerminerTransaction.
            clsObjetRetour objRetour = new clsObjetRetour();
            // Declared outside the loop, so a payment id generated for one header is still set
            // when later headers build their success object. It stays empty when no entry carries
            // payment data.
            string transaction_id = "";
            //1) Vérifie la clé de cryptage et l'ID_UTILISATEUR pour le clsObjetEnvoi
            BOJ.clsObjetEnvoi vObjetEnvoi = new BOJ.clsObjetEnvoi();
            // The two app settings are copied onto the shared clsDonnee as its cryptage key and
            // user before any data access takes place.
            vObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vObjetEnvoi.OE_X;
            List<clsOrderheadertable> objReturns = new List<clsOrderheadertable>();
            // Setting fr-FR on the current thread makes every double.Parse and DateTime.Parse
            // below use a comma as the decimal separator and read dates day before month, so
            // "12,5" parses to 12.5. The culture stays set on the thread after the method returns.
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            #region Vérification que les objets obligatoires sont bien envoyées
            // This validation pass runs to completion before the transaction opens, so a rejected
            // batch touches no data. It stops at the first failing entry and its first failing
            // field and returns only that error, so a client learns of missing fields one at a
            // time.
            foreach (clsOrderheadertable Objet in Objets)
            {
                // An entry without clsObjetEnvoi cannot be checked further, because every later
                // rule reads its TYPEOPERATION.
                if (Objet.clsObjetEnvoi == null)
                {
                    clsOrderheadertable objReturn = new clsOrderheadertable();
                    objReturn.clsResultat = new clsResultat();
                    objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objReturn.clsResultat.SL_RESULTAT = "FALSE";
                    objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    objReturns.Add(objReturn);
                    return objReturns[0];
                }
                else
                {
                    // TYPEOPERATION is compared as a string, and "0", "1" and "2" are the only
                    // values the rules below react to.
                    if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                    {
                        clsOrderheadertable objReturn = new clsOrderheadertable();
                        objReturn.clsResultat = new clsResultat();
                        objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        objReturn.clsResultat.SL_RESULTAT = "FALSE";
                        objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                        objReturns.Add(objReturn);
                        return objReturns[0];
                    }
                    else
                    {
                        // OrderHeaderID is mandatory only for "1" and "2", so a "0" entry may
                        // leave it empty. Its children take their header key from the value
                        // returned by the save, not from this field.
                        if (string.IsNullOrEmpty(Objet.OrderHeaderID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "1" || Objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderHeaderID";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        // The checks from here down to PaymentReceiptSnapshot apply only to "0"
                        // and "1", so a "2" entry needs nothing but OrderHeaderID.
                        // Deliveryperson_UserID, the beneficiary fields and
                        // OrderHeadeAmountShippingPricing are never required.
                        if (string.IsNullOrEmpty(Objet.Customer_UserID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! Customer_UserID";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.ShippingFeeID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! ShippingFeeID";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.UserAddressID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! UserAddressID";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        // These checks only test that a value is present. The format of numeric
                        // and date fields is tested when they are parsed inside the try, where a
                        // bad value becomes a caught exception and a FALSE result after the
                        // transaction has already started.
                        if (string.IsNullOrEmpty(Objet.TotalCost) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TotalCost";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.DiscountAmount) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! DiscountAmount";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.TotalPayment) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TotalPayment";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.OrderDate) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderDate";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.OrderTime) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderTime";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.ShippingDate) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! ShippingDate";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.OrderStatusID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderStatusID";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.PaymentTypeID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentTypeID";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.TransectionNo) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TransectionNo";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.TransectionDate) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TransectionDate";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.TransectionTime) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! TransectionTime";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                        if (string.IsNullOrEmpty(Objet.PaymentReceiptSnapshot) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                        {
                            clsOrderheadertable objReturn = new clsOrderheadertable();
                            objReturn.clsResultat = new clsResultat();
                            objReturn.clsResultat.SL_CODEMESSAGE = "GNE0001";
                            objReturn.clsResultat.SL_RESULTAT = "FALSE";
                            objReturn.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentReceiptSnapshot";

                            objReturns.Add(objReturn);
                            return objReturns[0];
                        }
                    }
                }
            }
            #endregion
            try
            {
                // Opens the transaction on the shared clsDonnee. Every pvgMiseajour call below
                // receives this same clsDonnee, so all headers, lines and payment records of the
                // batch are ended together in finally.
                clsDonnee.pvgDemarrerTransaction();
                #region Préparation de l'objet enverser pour l'insertion
                // This save pass writes entries in list order. An exception on any entry abandons
                // the remaining entries and jumps to the catch blocks.
                foreach (clsOrderheadertable Objet in Objets)
                {
                    // A fresh, empty BOJ envelope is created for each call, and the operation type
                    // travels on the record's own TYPEOPERATION instead.
                    BOJ.clsObjetEnvoi vObjEnvoi = new BOJ.clsObjetEnvoi();
                    clsOrderheadertableWSBLL clsOrderheadertableWSBLL = new clsOrderheadertableWSBLL();
                    // The DTO carries every value as a string while the BOJ record holds typed
                    // values, so all conversions happen during this copy.
                    BOJ.clsOrderheadertable _clsOrderheadertable = new BOJ.clsOrderheadertable();

                    _clsOrderheadertable.OrderHeaderID = Objet.OrderHeaderID;
                    _clsOrderheadertable.Customer_UserID = Objet.Customer_UserID;
                    _clsOrderheadertable.Deliveryperson_UserID = Objet.Deliveryperson_UserID;
                    _clsOrderheadertable.ShippingFeeID = Objet.ShippingFeeID;
                    _clsOrderheadertable.UserAddressID = Objet.UserAddressID;
                    // For "2" the totals and dates are not parsed and keep their BOJ defaults,
                    // which matches the validation that does not demand them for that type. Any
                    // other type parses them and throws if one is empty or not in fr-FR format.
                    if (Objet.clsObjetEnvoi.TYPEOPERATION != "2")
                    {
                        _clsOrderheadertable.TotalCost = double.Parse(Objet.TotalCost);
                        _clsOrderheadertable.DiscountAmount = double.Parse(Objet.DiscountAmount);
                        _clsOrderheadertable.TotalPayment = double.Parse(Objet.TotalPayment);
                        _clsOrderheadertable.OrderDate = DateTime.Parse(Objet.OrderDate);
                        _clsOrderheadertable.OrderTime = DateTime.Parse(Objet.OrderTime);
                        _clsOrderheadertable.ShippingDate = DateTime.Parse(Objet.ShippingDate);
                    }
                    _clsOrderheadertable.OrderStatusID = Objet.OrderStatusID;
                    _clsOrderheadertable.PaymentTypeID = Objet.PaymentTypeID;
                    _clsOrderheadertable.TransectionNo = Objet.TransectionNo;
                    // This guard follows the same "2" rule as the totals and dates above, so
                    // transaction date and time stay unparsed exactly when validation does not
                    // require them.
                    if (Objet.clsObjetEnvoi.TYPEOPERATION != "2")
                    {
                        _clsOrderheadertable.TransectionDate = DateTime.Parse(Objet.TransectionDate);
                        _clsOrderheadertable.TransectionTime = DateTime.Parse(Objet.TransectionTime);
                    }
                    _clsOrderheadertable.PaymentReceiptSnapshot = Objet.PaymentReceiptSnapshot;
                    _clsOrderheadertable.OrderHeaderbeneficiary = Objet.OrderHeaderbeneficiary;
                    _clsOrderheadertable.CityIDbeneficiary = Objet.CityIDbeneficiary;
                    _clsOrderheadertable.Sh_IdShippingPricing = Objet.Sh_IdShippingPricing;
                    _clsOrderheadertable.OrderHeaderEmailbeneficiary = Objet.OrderHeaderEmailbeneficiary;
                    _clsOrderheadertable.OrderHeaderContactNolbeneficiary = Objet.OrderHeaderContactNolbeneficiary;
                    _clsOrderheadertable.OrderHeaderFullAddressbeneficiary = Objet.OrderHeaderFullAddressbeneficiary;
                    _clsOrderheadertable.OrderHeaderPostaladdressbeneficiary = Objet.OrderHeaderPostaladdressbeneficiary;
                    // This amount is optional and is parsed only when supplied; otherwise the BOJ
                    // default is kept. A supplied value must use the fr-FR comma, so "2500,75"
                    // gives 2500.75.
                    if (!string.IsNullOrEmpty(Objet.OrderHeadeAmountShippingPricing))
                        _clsOrderheadertable.OrderHeadeAmountShippingPricing = double.Parse(Objet.OrderHeadeAmountShippingPricing);
                    // The header's type is copied onto the record itself. The line and payment
                    // records below take their types from their own clsObjetEnvoi, which may
                    // differ from the header's.
                    _clsOrderheadertable.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;

                    // The save's return value goes into objRetour with the flag set to true. Its
                    // OR_STRING is then read as the OrderHeaderID of the lines and the
                    // ID_TRANSFERTS of the payment record, which links the children to the saved
                    // header even when the entry was sent without an id.
                    objRetour.SetValue(true, clsOrderheadertableWSBLL.pvgMiseajour(clsDonnee, _clsOrderheadertable, vObjEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is not true after the save, this entry's lines and payment
                    // are skipped and no result object is added for it.
                    if (objRetour.OR_BOOLEEN)
                    {
                        #region Insertion des objets enfants
                        #region Enregistrement orderdetailtables

                        // Lines are optional, and a null list saves the header alone.
                        if (Objet.clsOrderdetailtables != null)
                        {
                            foreach (DTO.clsOrderdetailtable _clsOrderdetailtable in Objet.clsOrderdetailtables)
                            {
                                vObjEnvoi = new BOJ.clsObjetEnvoi();
                                clsOrderdetailtableWSBLL clsOrderdetailtableWSBLL = new clsOrderdetailtableWSBLL();
                                BOJ.clsOrderdetailtable clsOrderdetailtable = new BOJ.clsOrderdetailtable();

                                clsOrderdetailtable.OrderDetailID = _clsOrderdetailtable.OrderDetailID;
                                // The incoming line's own OrderHeaderID is ignored in favour of
                                // the header key just returned, so each line is attached to the
                                // header saved in this pass.
                                clsOrderdetailtable.OrderHeaderID = objRetour.OR_STRING;
                                clsOrderdetailtable.ProductDetailID = _clsOrderdetailtable.ProductDetailID;
                                clsOrderdetailtable.ProductHeaderID = _clsOrderdetailtable.ProductHeaderID;
                                clsOrderdetailtable.DiscountID = _clsOrderdetailtable.DiscountID;
                                // Each line must carry its own clsObjetEnvoi, and a null one
                                // throws inside the try, which ends the batch with a FALSE result.
                                // For a "2" line, Quantity and UnitPrice are not parsed; otherwise
                                // Quantity must be an integer string and UnitPrice a fr-FR
                                // decimal.
                                if (_clsOrderdetailtable.clsObjetEnvoi.TYPEOPERATION != "2")
                                {
                                    clsOrderdetailtable.Quantity = int.Parse(_clsOrderdetailtable.Quantity);
                                    clsOrderdetailtable.UnitPrice = double.Parse(_clsOrderdetailtable.UnitPrice);
                                }
                                clsOrderdetailtable.TYPEOPERATION = _clsOrderdetailtable.clsObjetEnvoi.TYPEOPERATION;

                                clsObjetRetour objRetour2 = new clsObjetRetour();
                                // Each line is saved on its own call through the same clsDonnee.
                                // Its outcome is held in the local objRetour2 and leaves objRetour
                                // untouched, so it has no effect on how the transaction ends.
                                objRetour2.SetValue(true, clsOrderdetailtableWSBLL.pvgMiseajour(clsDonnee, clsOrderdetailtable, vObjEnvoi), "Operation successfully completed !!!");
                                if (objRetour2.OR_BOOLEEN)
                                {

                                }
                            }
                        }
                        #endregion
                        #region Enregistrement cinetpaytransactions

                        // A new envelope and an empty payment record are created for each header
                        // even when no payment data is sent, but the record is saved only inside
                        // the null check.
                        vObjEnvoi = new BOJ.clsObjetEnvoi();
                        clsObjetRetour objRetour3 = new clsObjetRetour();
                        clsCinetpay_transactionsWSBLL clsCinetpay_transactionsWSBLL = new clsCinetpay_transactionsWSBLL();
                        BOJ.clsCinetpay_transactions clsCinetpay_transactions = new BOJ.clsCinetpay_transactions();
                        if (Objet.clsCinetpay_transactions != null)
                        {
                            clsCinetpay_transactions.id_cinetrans = Objet.clsCinetpay_transactions.id_cinetrans;
                            clsCinetpay_transactions.id_cinetpay = Objet.clsCinetpay_transactions.id_cinetpay;
                            clsCinetpay_transactions.id_utilisateur = Objet.clsCinetpay_transactions.id_utilisateur;
                            // ID_TRANSFERTS ties the payment record to the header key returned by
                            // the save above.
                            clsCinetpay_transactions.ID_TRANSFERTS = objRetour.OR_STRING;
                            // Dots are turned into commas before parsing, so a dot-decimal amount
                            // reads correctly under fr-FR: "1500.50" becomes "1500,50" and parses
                            // to 1500.5, while a value already using a comma is unchanged.
                            clsCinetpay_transactions.montant = double.Parse(Objet.clsCinetpay_transactions.montant.Replace(".", ","));
                            // Any transaction_id sent by the client is not used. A new GUID string
                            // is generated for each payment record and copied out so it can be
                            // returned to the caller.
                            clsCinetpay_transactions.transaction_id = Guid.NewGuid().ToString();
                            transaction_id = clsCinetpay_transactions.transaction_id;
                            clsCinetpay_transactions.payment_token = Objet.clsCinetpay_transactions.payment_token;
                            clsCinetpay_transactions.payment_url = Objet.clsCinetpay_transactions.payment_url;
                            clsCinetpay_transactions.statuss = Objet.clsCinetpay_transactions.statuss;
                            clsCinetpay_transactions.code = Objet.clsCinetpay_transactions.code;
                            clsCinetpay_transactions.operator_id = Objet.clsCinetpay_transactions.operator_id;
                            clsCinetpay_transactions.cel_phone_num = Objet.clsCinetpay_transactions.cel_phone_num;
                            clsCinetpay_transactions.api_response_id = Objet.clsCinetpay_transactions.api_response_id;
                            clsCinetpay_transactions.ID_TYPESCHEMACOMPTABLE = Objet.clsCinetpay_transactions.ID_TYPESCHEMACOMPTABLE;
                            clsCinetpay_transactions.payment_method = Objet.clsCinetpay_transactions.payment_method;
                            clsCinetpay_transactions.messagess = Objet.clsCinetpay_transactions.messagess;
                            // created_at is parsed under fr-FR, day before month, and an empty or
                            // malformed value throws and fails the batch.
                            clsCinetpay_transactions.created_at = DateTime.Parse(Objet.clsCinetpay_transactions.created_at);
                            // The payment record needs its own clsObjetEnvoi, independent of the
                            // header's, and a null one throws and fails the batch.
                            clsCinetpay_transactions.TYPEOPERATION = Objet.clsCinetpay_transactions.clsObjetEnvoi.TYPEOPERATION;

                            // As with lines, this outcome is kept in objRetour3 and leaves
                            // objRetour untouched.
                            objRetour3.SetValue(true, clsCinetpay_transactionsWSBLL.pvgMiseajour(clsDonnee, clsCinetpay_transactions, vObjEnvoi), "Operation successfully completed !!!");
                            if (objRetour3.OR_BOOLEEN)
                            {

                            }
                        }
                        #endregion
                        #endregion

                        // One success object is added for each saved header, carrying the latest
                        // payment id generated so far. When nothing fails, only the first of these
                        // is returned.
                        clsOrderheadertable objReturn = new clsOrderheadertable();
                        objReturn.clsResultat = new clsResultat();
                        objReturn.transaction_id = transaction_id;
                        objReturn.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        objReturn.clsResultat.SL_RESULTAT = "TRUE";
                        objReturn.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        objReturns.Add(objReturn);
                    }
                }
                #endregion
            }
            catch (SqlException ex)
            {
                // Setting the flag to false makes finally pass true to pvgTerminerTransaction for
                // the whole batch, including headers saved before the exception. The FALSE entry
                // added here is picked by the final Find even when earlier headers already added
                // success entries, and it has no SL_CODEMESSAGE.
                objRetour.OR_BOOLEEN = false;
                clsOrderheadertable objReturn = new clsOrderheadertable();
                objReturn.clsResultat = new clsResultat();
                objReturn.clsResultat.SL_RESULTAT = "FALSE";
                objReturn.clsResultat.SL_MESSAGE = ex.Message;

                objReturns.Add(objReturn);
            }
            catch (Exception ex)
            {
                // Every other exception is handled the same way as a database error, including
                // format errors from the parses and null references from missing child envelopes.
                objRetour.OR_BOOLEEN = false;
                clsOrderheadertable objReturn = new clsOrderheadertable();
                objReturn.clsResultat = new clsResultat();
                objReturn.clsResultat.SL_RESULTAT = "FALSE";
                objReturn.clsResultat.SL_MESSAGE = ex.Message;

                objReturns.Add(objReturn);
            }
            finally
            {
                // Runs after success and after either catch. The flag is the negation of
                // OR_BOOLEEN, so it is true when a catch has run or when the last header's save
                // left OR_BOOLEEN false.
                clsDonnee.pvgTerminerTransaction(!objRetour.OR_BOOLEEN);
            }
            // The result is the first FALSE entry if there is one. Otherwise it is the first
            // entry, which is the first header's success object with its payment id, and for an
            // empty input list it is a newly built success object. For example, three headers
            // where the third throws give [success, success, FALSE], and the FALSE entry is
            // returned.
            return objReturns.Find(x => x.clsResultat.SL_RESULTAT == "FALSE") ?? (objReturns.Count > 0 ? objReturns[0] : new clsOrderheadertable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }
    }
}
