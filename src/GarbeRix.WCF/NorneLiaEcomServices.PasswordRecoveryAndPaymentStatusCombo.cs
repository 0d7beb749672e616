/*
 * Exposes two service operations that share one pattern: copy the OE_D and OE_X app settings onto
 * clsDonnee, switch the thread culture to fr-FR, check every input item before any data-layer
 * call, then process all items inside one clsDonnee transaction. pvgListePaymentStatusCombo sends
 * each item's OE_PARAM to the payment-status business layer and turns the returned rows into
 * PaymentStatusID/PaymentStatus DTOs. pvgMajPasswordRecovery copies each password-recovery DTO
 * into a BOJ object and hands it to the update call. Outcomes and caught exceptions go back as
 * DTOs carrying a clsResultat code, a TRUE/FALSE flag and a message. In finally, the flag passed
 * to pvgTerminerTransaction depends on the shared clsObjetRetour.
 */
namespace GarbeRix.WCF
{
    using System;
    using System.Data;
    using System.Web;
    using System.Configuration;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using GarbeRix.WSTOOLS;
    using GarbeRix.BOJ;
    using System.Net.Mail;
    using System.Security.Cryptography;

    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region "Génération Automatique PaymentStatus"

        /// <summary>
        /// Returns a flat list that can mix several kinds of entry: one entry per data row for
        /// every input item, a GNE0280 entry for each item that yields no rows, and error entries.
        /// With an empty Objets list, no query runs and an empty list is returned.
        /// </summary>
        public List<DTO.clsPaymentstatustable> pvgListePaymentStatusCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {

            clsObjetEnvoi vlObjetEnvoi = new clsObjetEnvoi();
            clsObjetRetour vlObjetRetour = new clsObjetRetour();

            // These settings reach the data layer only through clsDonnee. The vlObjetEnvoi built
            // here is replaced inside the loop by fresh objects that never receive OE_D or OE_X.
            vlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // Set before pvgDemarrerTransaction so the transaction is opened with these values
            // already in place.
            clsDonnee.vogCleCryptage = vlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjetEnvoi.OE_X;

            List<DTO.clsPaymentstatustable> columnToReturn = new List<DTO.clsPaymentstatustable>();
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");

            // The culture is changed on the calling thread and never restored, so it stays in
            // effect for whatever runs next on that thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // Every item is checked before any work starts, so one bad item means no query runs.
            // The first failure found is returned as a single-entry list.
            foreach (DTO.Common.clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                // A null clsObjetEnvoi is tested first because the TYPEOPERATION check below
                // dereferences it.
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    DTO.clsPaymentstatustable _clsPaymentstatustable = new DTO.clsPaymentstatustable();
                    _clsPaymentstatustable.clsResultat = new DTO.Common.clsResultat();
                    _clsPaymentstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPaymentstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPaymentstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    columnToReturn.Add(_clsPaymentstatustable);
                    return columnToReturn;
                }

                // TYPEOPERATION must be non-empty here, but this method never reads its value
                // afterwards.
                if (String.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsPaymentstatustable _clsPaymentstatustable = new DTO.clsPaymentstatustable();
                    _clsPaymentstatustable.clsResultat = new DTO.Common.clsResultat();
                    _clsPaymentstatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPaymentstatustable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPaymentstatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    columnToReturn.Add(_clsPaymentstatustable);
                    return columnToReturn;
                }

            }

            try
            {
                // Validation returns earlier without reaching this call, so failed input never
                // opens a transaction.
                clsDonnee.pvgDemarrerTransaction();

                foreach (DTO.Common.clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // Each item gets a new send object carrying only its OE_PARAM, so one item's
                    // parameters can't leak into the next.
                    vlObjetEnvoi = new clsObjetEnvoi();
                    WSBLL.clsPaymentstatustableWSBLL clsPaymentstatustableWSBLL = new WSBLL.clsPaymentstatustableWSBLL();
                    vlObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;

                    // vlObjetRetour is reused for every item, so after the loop it holds the
                    // outcome of the last call only. The finally block relies on that.
                    vlObjetRetour.SetValue(true, clsPaymentstatustableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, vlObjetEnvoi), "Operation successfully completed !!!");
                    if (vlObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read.
                        if (vlObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {

                            foreach (DataRow row in vlObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsPaymentstatustable _clsPaymentstatustable = new DTO.clsPaymentstatustable();
                                _clsPaymentstatustable.clsResultat = new DTO.Common.clsResultat();
                                // Both columns are converted with ToString, so a DBNull value
                                // becomes an empty string rather than failing.
                                _clsPaymentstatustable.PaymentStatusID = row["PaymentStatusID"].ToString();
                                _clsPaymentstatustable.PaymentStatus = row["PaymentStatus"].ToString();
                                _clsPaymentstatustable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                _clsPaymentstatustable.clsResultat.SL_RESULTAT = "TRUE";
                                _clsPaymentstatustable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                columnToReturn.Add(_clsPaymentstatustable);
                            }
                        }
                        else
                        {
                            // An item whose query returns zero rows still adds one entry, so
                            // callers can tell which inputs came back empty.
                            DTO.clsPaymentstatustable _clsPaymentstatustable = new DTO.clsPaymentstatustable();
                            _clsPaymentstatustable.clsResultat = new DTO.Common.clsResultat();
                            _clsPaymentstatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            _clsPaymentstatustable.clsResultat.SL_RESULTAT = "FALSE";
                            _clsPaymentstatustable.clsResultat.SL_MESSAGE = "No items found !!!";

                            columnToReturn.Add(_clsPaymentstatustable);
                        }
                    }
                    else
                    {
                        // This branch uses the same code and message as the empty-rows case, so
                        // callers can't tell the two apart.
                        DTO.clsPaymentstatustable _clsPaymentstatustable = new DTO.clsPaymentstatustable();
                        _clsPaymentstatustable.clsResultat = new DTO.Common.clsResultat();
                        _clsPaymentstatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        _clsPaymentstatustable.clsResultat.SL_RESULTAT = "FALSE";
                        _clsPaymentstatustable.clsResultat.SL_MESSAGE = "No items found !!!";

                        columnToReturn.Add(_clsPaymentstatustable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Caught exceptions are turned into an entry with no SL_CODEMESSAGE. Entries
                // already added for earlier items stay in the list ahead of it.
                DTO.clsPaymentstatustable _clsPaymentstatustable = new DTO.clsPaymentstatustable();
                _clsPaymentstatustable.clsResultat = new DTO.Common.clsResultat();
                _clsPaymentstatustable.clsResultat.SL_RESULTAT = "FALSE";
                _clsPaymentstatustable.clsResultat.SL_MESSAGE = ex.Message;

                columnToReturn.Add(_clsPaymentstatustable);
            }
            catch (Exception ex)
            {
                DTO.clsPaymentstatustable _clsPaymentstatustable = new DTO.clsPaymentstatustable();
                _clsPaymentstatustable.clsResultat = new DTO.Common.clsResultat();
                _clsPaymentstatustable.clsResultat.SL_RESULTAT = "FALSE";
                _clsPaymentstatustable.clsResultat.SL_MESSAGE = ex.Message;

                columnToReturn.Add(_clsPaymentstatustable);
            }
            finally
            {
                // Passes false when the last stored retour reports OR_BOOLEEN, and true otherwise.
                // The catch blocks don't touch vlObjetRetour, so an exception raised after a
                // successful call for an earlier item leaves that earlier outcome in place here.
                if (vlObjetRetour.OR_BOOLEEN)
                {
                    clsDonnee.pvgTerminerTransaction(false);
                }
                else
                {
                    clsDonnee.pvgTerminerTransaction(true);
                }
            }
            // The caller receives every entry gathered, successes and errors alike, in input
            // order.
            return columnToReturn;
        }

        #endregion

        #region "Génération Automatique PasswordRecovery"

        /// <summary>
        /// Processes a batch of password-recovery records in one transaction and returns a single
        /// result. That result is a validation error, the last entry added during processing, or a
        /// built SUCCESS result when nothing was added.
        /// </summary>
        public DTO.clsPasswordrecoverytable pvgMajPasswordRecovery(List<DTO.clsPasswordrecoverytable> Objets)
        {
            clsObjetEnvoi vlObjetEnvoi = new clsObjetEnvoi();
            clsObjetRetour vlObjetRetour = new clsObjetRetour();

            // As in the combo method, only clsDonnee carries these values onward; the per-item
            // send objects are created empty.
            vlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = vlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjetEnvoi.OE_X;

            List<DTO.clsPasswordrecoverytable> columnToReturn = new List<DTO.clsPasswordrecoverytable>();
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");

            // Besides formatting, the culture matters below: DateTime.Parse reads
            // RecoveryCodeExpiryDateTime with fr-FR rules, so a slash-separated date is read day
            // first.
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // The required fields depend on TYPEOPERATION. "0" needs UserID, RecoveryCode,
            // RecoveryCodeExpiryDateTime, RecoveryStatus and OldPassword. "1" needs those five
            // plus PasswordRecoveryID. "2" needs only PasswordRecoveryID. Any other non-empty
            // value passes with no further field checks.
            foreach (DTO.clsPasswordrecoverytable clsPasswordrecoverytable in Objets)
            {
                if (clsPasswordrecoverytable.clsObjetEnvoi == null)
                {
                    DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                    _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                    _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    columnToReturn.Add(_clsPasswordrecoverytable);
                    // The list is still empty at this point, so index 0 is the error entry just
                    // added.
                    return columnToReturn[0];
                }

                if (String.IsNullOrEmpty(clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                    _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                    _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    columnToReturn.Add(_clsPasswordrecoverytable);
                    return columnToReturn[0];
                }

                // A PasswordRecoveryID is required only for TYPEOPERATION "1" or "2". An item with
                // "0" may omit it.
                if (String.IsNullOrEmpty(clsPasswordrecoverytable.PasswordRecoveryID)
                    && (clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "1" || clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                    _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                    _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Mandatory input !!! PasswordRecoveryID";

                    columnToReturn.Add(_clsPasswordrecoverytable);
                    return columnToReturn[0];
                }

                // The five checks that follow apply to TYPEOPERATION "0" and "1" only. For "2" the
                // fields may be empty, and they are then copied as they stand into the BOJ object.
                if (String.IsNullOrEmpty(clsPasswordrecoverytable.UserID)
                    && (clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "0" || clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                    _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                    _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Mandatory input !!! UserID";

                    columnToReturn.Add(_clsPasswordrecoverytable);
                    return columnToReturn[0];
                }

                if (String.IsNullOrEmpty(clsPasswordrecoverytable.RecoveryCode)
                    && (clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "0" || clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                    _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                    _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Mandatory input !!! RecoveryCode";

                    columnToReturn.Add(_clsPasswordrecoverytable);
                    return columnToReturn[0];
                }

                // Presence is the only check here. A value that is present but unparseable passes
                // validation and fails later in DateTime.Parse inside the try block.
                if (String.IsNullOrEmpty(clsPasswordrecoverytable.RecoveryCodeExpiryDateTime)
                    && (clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "0" || clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                    _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                    _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Mandatory input !!! RecoveryCodeExpiryDateTime";

                    columnToReturn.Add(_clsPasswordrecoverytable);
                    return columnToReturn[0];
                }

                if (String.IsNullOrEmpty(clsPasswordrecoverytable.RecoveryStatus)
                    && (clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "0" || clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                    _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                    _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Mandatory input !!! RecoveryStatus";

                    columnToReturn.Add(_clsPasswordrecoverytable);
                    return columnToReturn[0];
                }

                if (String.IsNullOrEmpty(clsPasswordrecoverytable.OldPassword)
                    && (clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "0" || clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                    _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                    _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                    _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Mandatory input !!! OldPassword";

                    columnToReturn.Add(_clsPasswordrecoverytable);
                    return columnToReturn[0];
                }

            }

            // Tracks caught exceptions separately from vlObjetRetour. That object may still hold a
            // successful outcome from an earlier item when a later one throws, and this flag makes
            // finally take the error branch anyway.
            bool vlErreur = false;
            try
            {
                // Reached only when every item has passed validation, so all the records share
                // this one transaction.
                clsDonnee.pvgDemarrerTransaction();

                foreach (DTO.clsPasswordrecoverytable clsPasswordrecoverytable in Objets)
                {

                    // Each item gets a new, empty send object; clsDonnee carries the configuration
                    // instead.
                    vlObjetEnvoi = new clsObjetEnvoi();
                    WSBLL.clsPasswordrecoverytableWSBLL clsPasswordrecoverytableWSBLL = new WSBLL.clsPasswordrecoverytableWSBLL();
                    // The string DTO is mapped field by field onto the BOJ type, which holds the
                    // expiry as a DateTime.
                    BOJ.clsPasswordrecoverytable vlclsPasswordrecoverytable = new BOJ.clsPasswordrecoverytable();

                    vlclsPasswordrecoverytable.PasswordRecoveryID = clsPasswordrecoverytable.PasswordRecoveryID;
                    vlclsPasswordrecoverytable.UserID = clsPasswordrecoverytable.UserID;
                    vlclsPasswordrecoverytable.RecoveryCode = clsPasswordrecoverytable.RecoveryCode;
                    // An empty expiry is skipped, which leaves the BOJ property at its initial
                    // value. A malformed string makes DateTime.Parse throw a FormatException,
                    // which the generic catch below records.
                    if (!String.IsNullOrEmpty(clsPasswordrecoverytable.RecoveryCodeExpiryDateTime))
                        vlclsPasswordrecoverytable.RecoveryCodeExpiryDateTime = DateTime.Parse(clsPasswordrecoverytable.RecoveryCodeExpiryDateTime);
                    vlclsPasswordrecoverytable.RecoveryStatus = clsPasswordrecoverytable.RecoveryStatus;
                    vlclsPasswordrecoverytable.OldPassword = clsPasswordrecoverytable.OldPassword;
                    // TYPEOPERATION travels on the BOJ object itself, so pvgMiseajour gets the
                    // operation code with the record.
                    vlclsPasswordrecoverytable.TYPEOPERATION = clsPasswordrecoverytable.clsObjetEnvoi.TYPEOPERATION;

                    // The same retour object is overwritten for every item, so only the last
                    // call's outcome reaches the finally block.
                    vlObjetRetour.SetValue(true,
                        clsPasswordrecoverytableWSBLL.pvgMiseajour(clsDonnee, vlclsPasswordrecoverytable, vlObjetEnvoi),
                        "Operation successfully completed !!!");

                    // There is no else branch. An item whose call doesn't report OR_BOOLEEN adds
                    // nothing to the list.
                    if (vlObjetRetour.OR_BOOLEEN)
                    {
                        DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                        _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                        _clsPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "TRUE";
                        _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        columnToReturn.Add(_clsPasswordrecoverytable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Flagging the error before building the entry makes finally pass true to
                // pvgTerminerTransaction whatever vlObjetRetour holds.
                vlErreur = true;
                DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = ex.Message;

                columnToReturn.Add(_clsPasswordrecoverytable);
            }
            catch (Exception ex)
            {
                // Also covers FormatException from the date parse and any failure inside
                // pvgMiseajour, with the same effect on the transaction flag.
                vlErreur = true;
                DTO.clsPasswordrecoverytable _clsPasswordrecoverytable = new DTO.clsPasswordrecoverytable();
                _clsPasswordrecoverytable.clsResultat = new DTO.Common.clsResultat();
                _clsPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                _clsPasswordrecoverytable.clsResultat.SL_MESSAGE = ex.Message;

                columnToReturn.Add(_clsPasswordrecoverytable);
            }
            finally
            {
                // Passes false only when the last call reported OR_BOOLEEN and nothing was caught.
                // For example, if item two of three throws, vlErreur is true and true is passed,
                // even though item one succeeded.
                if (vlObjetRetour.OR_BOOLEEN && !vlErreur)
                {
                    clsDonnee.pvgTerminerTransaction(false);
                }
                else
                {
                    clsDonnee.pvgTerminerTransaction(true);
                }
            }
            // Only the last entry is returned. After three successful items, that is the third
            // SUCCESS entry. If item two throws, the list holds a success and then an error, and
            // the error is returned. An empty Objets list, or a batch where no call reported
            // OR_BOOLEEN, leaves the list empty, and a new SUCCESS result is built instead.
            return columnToReturn.Count > 0 ? columnToReturn[columnToReturn.Count - 1] : new DTO.clsPasswordrecoverytable { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }



        #endregion


    }
}
