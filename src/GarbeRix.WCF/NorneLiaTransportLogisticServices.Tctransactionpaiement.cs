/*
 * Saves a batch of payment transaction records for a service call. Each incoming DTO holds text
 * fields; it becomes a BOJ entity with parsed dates and amounts and is passed to
 * clsTctransactionpaiementWSBLL.pvgMiseajour. The work runs in two passes: a validation pass
 * checks the required fields for each TYPEOPERATION and stops at the first gap, then a write pass
 * sends every record inside one transaction, opened with clsDonnee.pvgDemarrerTransaction and
 * closed in finally with pvgTerminerTransaction. clsDonnee is shared class state: it takes the
 * configured OE_D and OE_X values first and is handed to the BLL on every call. The caller gets
 * back one clsTctransactionpaiement whose clsResultat carries the outcome for the whole batch.
 */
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

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {

#region "Propriétes"


#endregion

#region "Méthodes publiques"

#region "DataTable clsTctransactionpaiement"

        /// <summary>
        /// Returns a single result object for the whole list, not one per item. Its
        /// clsResultat.SL_RESULTAT is "FALSE" after a validation gap or a caught exception, and
        /// "TRUE" otherwise. A null Objets list throws NullReferenceException at the first foreach,
        /// outside any try, so the caller gets the exception instead of a result object.
        /// </summary>
        public clsTctransactionpaiement pvgMajTctransactionpaiement(List<clsTctransactionpaiement> Objets)
        {

            // The write pass reuses this one instance for every item's SetValue. After the loop,
            // OR_BOOLEEN holds whatever the last processed item left, and that is the value the
            // finally block reads.
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            // AppSettings returns null for a missing key, and that null is copied into clsDonnee
            // unchanged.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // These assignments run before validation, so clsDonnee holds the configured values
            // even when the call ends with a mandatory-input error.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // Only element 0 ever reaches the caller. The list exists so that a caught exception
            // can be placed ahead of success entries already added.
            List<clsTctransactionpaiement> Resultats = new List<clsTctransactionpaiement>();
            // The fr-FR culture governs DateTime.Parse and Double.Parse in the write pass: an
            // amount "1234,5" parses to 1234.5, and dates are read day before month. The thread
            // keeps this culture after the method returns.
            CultureInfo NewCulture = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = NewCulture;

            // Validation pass: every item is checked before the transaction opens, so a gap in any
            // item, even the last, means no item is written. Each check returns at once, so only
            // the first missing field of the first faulty item is reported.
            foreach (clsTctransactionpaiement Objet in Objets)
            {

                // A null element in Objets throws NullReferenceException here when its
                // clsObjetEnvoi is read, outside the try.
                if (Objet.clsObjetEnvoi == null)
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    // nameof yields only the last identifier, so this message reads "Mandatory
                    // input !!! clsObjetEnvoi", and the TYPEOPERATION check below names
                    // "TYPEOPERATION" rather than the full path. Resultats is still empty at this
                    // point, so Resultats[0] is the entry just added.
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.clsObjetEnvoi);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                // TYPEOPERATION is the only field every item must have. The checks after it depend
                // on its value.
                if (String.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.clsObjetEnvoi.TYPEOPERATION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                // ID_TRANSACTION is required only when TYPEOPERATION is "1" or "2", while the
                // fields checked below are required only for "0" or "1". So an item with "0" may
                // omit ID_TRANSACTION, an item with "2" needs only ID_TRANSACTION, and any other
                // non-empty value such as "3" passes with no field checks.
                if (String.IsNullOrEmpty(Objet.ID_TRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "1" || Objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.ID_TRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                // The checks run in this fixed order and the first miss wins. For example, an item
                // with TYPEOPERATION "0" that lacks both ID_TRANSFERTS and LIBELLE_TRANSACTION
                // gets a message naming ID_TRANSFERTS only.
                if (String.IsNullOrEmpty(Objet.ID_TRANSFERTS) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.ID_TRANSFERTS);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                // This check and those below test presence only, not format. A
                // DATESAISIETRANSACTION or amount that cannot be parsed passes validation and
                // fails later, inside the transaction.
                if (String.IsNullOrEmpty(Objet.NUMEROPIECETRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.NUMEROPIECETRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.NUMEROSEQUENCETRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.NUMEROSEQUENCETRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.REFTRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.REFTRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.DATESAISIETRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.DATESAISIETRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.ID_TYPESCHEMACOMPTABLE) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.ID_TYPESCHEMACOMPTABLE);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.LIBELLE_TRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.LIBELLE_TRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                // The amount is text and is checked only for emptiness, so "0" passes.
                if (String.IsNullOrEmpty(Objet.MONTANTDEBITTRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.MONTANTDEBITTRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.MONTANTCREDITTRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.MONTANTCREDITTRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.STATUTTRANSACTION) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.STATUTTRANSACTION);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.ID_PLANCOMPTABLE) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.ID_PLANCOMPTABLE);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.ID_MOYENPAIEMENT) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.ID_MOYENPAIEMENT);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
                if (String.IsNullOrEmpty(Objet.ID_UTILISATEUR) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1" ))
                {
                    clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                    clsTctransactionpaiement.clsResultat = new clsResultat();
                    clsTctransactionpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransactionpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsTctransactionpaiement.ID_UTILISATEUR);
                    Resultats.Add(clsTctransactionpaiement);
                    return Resultats[0];
                }
            }

            // vlbErreur records whether either catch ran, so the finally block can tell an
            // exception apart from a false OR_BOOLEEN.
            bool vlbErreur = false;
            try
            {
                // The transaction opens inside the try. If pvgDemarrerTransaction itself throws,
                // the catch blocks still build an error result and finally still calls
                // pvgTerminerTransaction.
                clsDonnee.pvgDemarrerTransaction();

                // Write pass: items go to the BLL in list order within the one transaction. The
                // first exception leaves the loop, so later items are never sent.
                foreach (clsTctransactionpaiement Objet in Objets)
                {
                    // Each item gets a fresh clsObjetEnvoi without OE_D or OE_X. Those values
                    // reach the BLL only through clsDonnee.
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    clsTctransactionpaiementWSBLL clsTctransactionpaiementWSBLL = new clsTctransactionpaiementWSBLL();
                    BOJ.clsTctransactionpaiement clsTctransactionpaiement = new BOJ.clsTctransactionpaiement();

                    // Text fields are copied as they stand, including empty or null values in
                    // fields that validation did not require for this TYPEOPERATION.
                    clsTctransactionpaiement.NUMEROPIECETRANSACTION = Objet.NUMEROPIECETRANSACTION;
                    clsTctransactionpaiement.ID_TRANSACTION = Objet.ID_TRANSACTION;
                    clsTctransactionpaiement.ID_TRANSFERTS = Objet.ID_TRANSFERTS;
                    clsTctransactionpaiement.NUMEROSEQUENCETRANSACTION = Objet.NUMEROSEQUENCETRANSACTION;
                    clsTctransactionpaiement.REFTRANSACTION = Objet.REFTRANSACTION;
                    // The date is parsed only when present, so a TYPEOPERATION "2" item without
                    // one keeps the entity's default. A date that is present but malformed throws
                    // FormatException, which the general catch handles.
                    if (!String.IsNullOrEmpty(Objet.DATESAISIETRANSACTION)) clsTctransactionpaiement.DATESAISIETRANSACTION = DateTime.Parse(Objet.DATESAISIETRANSACTION);
                    clsTctransactionpaiement.ID_TYPESCHEMACOMPTABLE = Objet.ID_TYPESCHEMACOMPTABLE;
                    clsTctransactionpaiement.LIBELLE_TRANSACTION = Objet.LIBELLE_TRANSACTION;
                    // Both amounts follow the same rule: parsed under fr-FR when present, left at
                    // the entity default otherwise. A malformed value throws and ends the batch.
                    if (!String.IsNullOrEmpty(Objet.MONTANTDEBITTRANSACTION)) clsTctransactionpaiement.MONTANTDEBITTRANSACTION = Double.Parse(Objet.MONTANTDEBITTRANSACTION);
                    if (!String.IsNullOrEmpty(Objet.MONTANTCREDITTRANSACTION)) clsTctransactionpaiement.MONTANTCREDITTRANSACTION = Double.Parse(Objet.MONTANTCREDITTRANSACTION);
                    clsTctransactionpaiement.STATUTTRANSACTION = Objet.STATUTTRANSACTION;
                    clsTctransactionpaiement.ID_PLANCOMPTABLE = Objet.ID_PLANCOMPTABLE;
                    clsTctransactionpaiement.ID_MOYENPAIEMENT = Objet.ID_MOYENPAIEMENT;
                    clsTctransactionpaiement.ID_UTILISATEUR = Objet.ID_UTILISATEUR;
                    // TYPEOPERATION comes from the item's own clsObjetEnvoi, not the fresh one
                    // made above, so the BLL receives the operation kind on the entity.
                    clsTctransactionpaiement.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;

                    // SetValue receives true, the value pvgMiseajour returns, and the success
                    // message. The success entry below depends on what OR_BOOLEEN reads after this
                    // call.
                    clsObjetRetour.SetValue(true, clsTctransactionpaiementWSBLL.pvgMiseajour(clsDonnee, clsTctransactionpaiement, clsObjetEnvoi), "Operation successfully completed !!!");

                    // One success entry is added per item for which OR_BOOLEEN is true. A batch of
                    // three clean items leaves three identical entries, and only the first is
                    // returned.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsTctransactionpaiement clsTctransactionpaiement1 = new clsTctransactionpaiement();
                        clsTctransactionpaiement1.clsResultat = new clsResultat();
                        clsTctransactionpaiement1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsTctransactionpaiement1.clsResultat.SL_RESULTAT = "TRUE";
                        clsTctransactionpaiement1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        Resultats.Add(clsTctransactionpaiement1);
                    }
                }
            }
            catch (SqlException clsSQLException)
            {
                // SqlException derives from Exception, so its handler must come before the general
                // one. Both handlers build the same shape of result and leave SL_CODEMESSAGE
                // unset.
                clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                clsTctransactionpaiement.clsResultat = new clsResultat();
                clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransactionpaiement.clsResultat.SL_MESSAGE = clsSQLException.Message;
                // Inserting at index 0 puts the error ahead of any success entries. If the second
                // of three items throws, Resultats changes from one success entry to the error
                // followed by that entry, and the caller gets the error.
                Resultats.Insert(0, clsTctransactionpaiement);
                vlbErreur = true;
            }
            catch (Exception clsException)
            {
                // Any other exception lands here, including FormatException from the date or
                // amount parsing.
                clsTctransactionpaiement clsTctransactionpaiement = new clsTctransactionpaiement();
                clsTctransactionpaiement.clsResultat = new clsResultat();
                clsTctransactionpaiement.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransactionpaiement.clsResultat.SL_MESSAGE = clsException.Message;
                Resultats.Insert(0, clsTctransactionpaiement);
                vlbErreur = true;
            }
            finally
            {
                // The argument is true when either catch ran or when OR_BOOLEEN is false after the
                // last SetValue. This call runs whether the loop finished, threw, or had no items.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlbErreur);
            }

            // With no entries, as for an empty input list or when OR_BOOLEEN was false for every
            // item without an exception, a new success result is built. Otherwise element 0 is
            // returned: the error if one was caught, else the first success entry.
            return Resultats.Count > 0 ? Resultats[0] : new clsTctransactionpaiement { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };

        }

#endregion

#endregion

    }

}
