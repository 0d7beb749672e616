/*
 * Validates a batch of transfer requests and writes them, each with optional payment data, inside
 * one database transaction, returning a single status object. Every item is checked before any
 * write, and the first missing mandatory field ends the call with a GNE0001 error. Valid items are
 * then copied field by field into business entities, with dates and numbers parsed under the
 * French culture. Each entity is passed to clsTctransfertsWSBLL.pvgMiseajour. When that succeeds
 * and the item has payment data, the returned identifier is used to save a linked
 * clsCinetpay_transactions record. Whatever is first in the shared vlErreur list decides the
 * reply, and the transaction is closed in a finally block whichever path runs.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using clsTctransferts = GarbeRix.DTO.clsTctransferts;
using clsResultat = GarbeRix.DTO.Common.clsResultat;


namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {







        /// <summary>
        /// Takes a list of transfers and returns one clsTctransferts whose clsResultat reports the
        /// outcome. The reply is the first entry of vlErreur: a validation error, an exception
        /// message, or the first item's success entry. If nothing was added, a default success
        /// object is returned. Worked case: for an empty list no check runs and the write loop does
        /// nothing, so the default success object comes back after the transaction is opened and
        /// closed.
        /// </summary>
        public clsTctransferts pvgMajTctransferts(List<clsTctransferts> Objets)
        {
            // vlRetour is shared by every item in the write loop, so after the loop its OR_BOOLEEN
            // holds only the last item's result or the value set by a catch block. The finally
            // block reads that flag.
            clsObjetRetour vlRetour = new clsObjetRetour();
            // uuid is declared outside the loop, so its value carries over between items. An item
            // without payment data reports the transaction_id of the last earlier item that had
            // one, or an empty string if none did.
            string uuid = "";
            clsObjetEnvoi vlObjetEnvoi = new clsObjetEnvoi();
            // Both settings are read from the application configuration on every call and copied
            // onto clsDonnee below. This happens before validation, so they are set even when the
            // request is rejected.
            vlObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            vlObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            // These assignments must come before pvgDemarrerTransaction and the pvgMiseajour
            // calls, which all receive clsDonnee.
            clsDonnee.vogCleCryptage = vlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjetEnvoi.OE_X;
            // vlErreur holds both error and success entries despite its name. Validation failures
            // add one entry and return it at once. Successful writes append one entry per item.
            // Exceptions insert their entry at index 0 so it takes precedence over earlier
            // successes.
            List<clsTctransferts> vlErreur = new List<clsTctransferts>();
            // Setting fr-FR on the current thread makes the later DateTime.Parse, decimal.Parse
            // and double.Parse calls use French rules. A comma is the decimal separator and dates
            // are read day first, so "12,5" in POIDSCOLIS becomes 12.5. This must run before the
            // write loop.
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;

            // This first pass only validates and writes nothing. One bad item anywhere in the
            // batch rejects the whole request before a transaction is started, and items earlier
            // in the list are not saved either.
            foreach (var item in Objets)
            {
                // A null clsObjetEnvoi is tested first because every later check reads
                // item.clsObjetEnvoi.TYPEOPERATION.
                if (item.clsObjetEnvoi == null)
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlErreur.Add(vlTctransferts);
                    // Returning here leaves the method before the try block, so
                    // pvgDemarrerTransaction and the finally block never run for a rejected
                    // request.
                    return vlErreur[0];
                }

                // TYPEOPERATION decides which fields are mandatory below. "1" and "2" require
                // ID_TRANSFERTS, and "0" and "1" require all the descriptive fields. Any other
                // non-empty value passes with only clsObjetEnvoi and TYPEOPERATION present.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                // ID_TRANSFERTS is required only for operations "1" and "2". For "0" it may be
                // empty, and it is still copied to the entity unchanged.
                if (string.IsNullOrEmpty(item.ID_TRANSFERTS) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_TRANSFERTS";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                // From here on, each check applies only when TYPEOPERATION is "0" or "1". The
                // fields are tested in a fixed order, and the message names the first one found
                // empty.
                if (string.IsNullOrEmpty(item.ID_DEVICE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_DEVICE";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ID_AGENCE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_AGENCE";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.NOMPRENOMSEXPEDITEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "NOMPRENOMSEXPEDITEUR";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                // The sender and recipient fields are only checked for presence. Their format is
                // not examined here.
                if (string.IsNullOrEmpty(item.TELEPHONEEXPEDITEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TELEPHONEEXPEDITEUR";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ID_TYPEPIECEEXPEDITEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_TYPEPIECEEXPEDITEUR";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.NOMPRENOMSDESTINATAIRE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "NOMPRENOMSDESTINATAIRE";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.TELEPHONEDESTINATAIRE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TELEPHONEDESTINATAIRE";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ID_TYPEPIECEDESTINATAIRE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_TYPEPIECEDESTINATAIRE";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.CODETRACKING) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "CODETRACKING";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ID_MODELIVRAISON) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_MODELIVRAISON";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                // The four date fields checked from here on are later read with DateTime.Parse
                // under fr-FR. A present but malformed value passes this check and then fails in
                // the write loop's catch block.
                if (string.IsNullOrEmpty(item.DATE_SAISIETRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "DATE_SAISIETRANSFERT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.DATE_DEPARTTRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "DATE_DEPARTTRANSFERT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.DATE_ARRIVEETRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "DATE_ARRIVEETRANSFERT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.DATE_RETRAITTRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "DATE_RETRAITTRANSFERT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                // STATUT_TRANSFERT and, further down, ST_CODESTATUTTRANSFERT are both required for
                // operations "0" and "1", and each is copied to the entity separately.
                if (string.IsNullOrEmpty(item.STATUT_TRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "STATUT_TRANSFERT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ID_COMMUNEDEPART) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_COMMUNEDEPART";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ID_COMMUNEARRIVEE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_COMMUNEARRIVEE";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ADRESSE_LIVRAISON) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ADRESSE_LIVRAISON";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ID_TRANSPORTEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_TRANSPORTEUR";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                // POIDSCOLIS, LONGUEUR, LARGEUR, HAUTEUR and VOLUMECOLIS are later parsed as
                // decimal, so an operation "0" or "1" item must carry a parsable number in each,
                // not just a non-empty string.
                if (string.IsNullOrEmpty(item.POIDSCOLIS) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "POIDSCOLIS";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.LONGUEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "LONGUEUR";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.LARGEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "LARGEUR";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.HAUTEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "HAUTEUR";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ID_UTILISATEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ID_UTILISATEUR";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.CL_IDCLIENT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "CL_IDCLIENT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                // COMMENTAIRE_LIVRAISON is mandatory for operations "0" and "1", so an empty
                // comment rejects the whole batch.
                if (string.IsNullOrEmpty(item.COMMENTAIRE_LIVRAISON) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "COMMENTAIRE_LIVRAISON";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.REFERENCE_TRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "REFERENCE_TRANSFERT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ST_CODESTATUTTRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ST_CODESTATUTTRANSFERT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.VOLUMECOLIS) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "VOLUMECOLIS";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                // COUT_TRANSFERT is later parsed as a double rather than a decimal, using the same
                // fr-FR rules.
                if (string.IsNullOrEmpty(item.COUT_TRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "COUT_TRANSFERT";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
                if (string.IsNullOrEmpty(item.ADRESSE_DEPART) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1") )
                {
                    clsTctransferts vlTctransferts = new clsTctransferts();
                    vlTctransferts.clsResultat = new clsResultat();
                    vlTctransferts.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlTctransferts.clsResultat.SL_RESULTAT = "FALSE";
                    vlTctransferts.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ADRESSE_DEPART";
                    vlErreur.Add(vlTctransferts);
                    return vlErreur[0];
                }
            }
            // Everything from the transaction start to the last write sits in this try block, so a
            // parse failure or database error on any item is caught here and reported as the
            // reply.
            try
            {
                // One transaction covers all items in the list. It is ended only in the finally
                // block below, after the last item or after an exception.
                clsDonnee.pvgDemarrerTransaction();
                // This second pass runs only when every item passed validation, so it can rely on
                // clsObjetEnvoi and TYPEOPERATION being present.
                foreach (var item in Objets)
                {
                    // A fresh, empty clsObjetEnvoi is passed to each pvgMiseajour call. The
                    // configuration values were already copied onto clsDonnee and are not carried
                    // in this object.
                    vlObjetEnvoi = new clsObjetEnvoi();
                    clsTctransfertsWSBLL vlTctransfertsWSBLL = new clsTctransfertsWSBLL();
                    // The request DTO keeps every value as a string. The BOJ entity built here has
                    // typed dates and numbers, which is why several fields go through a parse
                    // step.
                    BOJ.clsTctransferts vlTctransferts = new BOJ.clsTctransferts();
                    vlTctransferts.ID_AGENCE = item.ID_AGENCE;
                    vlTctransferts.ID_TRANSFERTS = item.ID_TRANSFERTS;
                    vlTctransferts.ID_DEVICE = item.ID_DEVICE;
                    vlTctransferts.NOMPRENOMSEXPEDITEUR = item.NOMPRENOMSEXPEDITEUR;
                    vlTctransferts.TELEPHONEEXPEDITEUR = item.TELEPHONEEXPEDITEUR;
                    vlTctransferts.ID_TYPEPIECEEXPEDITEUR = item.ID_TYPEPIECEEXPEDITEUR;
                    vlTctransferts.NOMPRENOMSDESTINATAIRE = item.NOMPRENOMSDESTINATAIRE;
                    vlTctransferts.TELEPHONEDESTINATAIRE = item.TELEPHONEDESTINATAIRE;
                    vlTctransferts.ID_TYPEPIECEDESTINATAIRE = item.ID_TYPEPIECEDESTINATAIRE;
                    vlTctransferts.CODETRACKING = item.CODETRACKING;
                    vlTctransferts.ID_MODELIVRAISON = item.ID_MODELIVRAISON;
                    // The emptiness guards matter for operation "2" and other codes that skip the
                    // field checks. There an empty date leaves the entity property at its default
                    // instead of throwing. For "0" and "1" validation has already made these
                    // fields non-empty.
                    if (!string.IsNullOrEmpty(item.DATE_SAISIETRANSFERT)) vlTctransferts.DATE_SAISIETRANSFERT = DateTime.Parse(item.DATE_SAISIETRANSFERT);
                    if (!string.IsNullOrEmpty(item.DATE_DEPARTTRANSFERT)) vlTctransferts.DATE_DEPARTTRANSFERT = DateTime.Parse(item.DATE_DEPARTTRANSFERT);
                    if (!string.IsNullOrEmpty(item.DATE_ARRIVEETRANSFERT)) vlTctransferts.DATE_ARRIVEETRANSFERT = DateTime.Parse(item.DATE_ARRIVEETRANSFERT);
                    if (!string.IsNullOrEmpty(item.DATE_RETRAITTRANSFERT)) vlTctransferts.DATE_RETRAITTRANSFERT = DateTime.Parse(item.DATE_RETRAITTRANSFERT);
                    vlTctransferts.STATUT_TRANSFERT = item.STATUT_TRANSFERT;
                    vlTctransferts.ID_COMMUNEDEPART = item.ID_COMMUNEDEPART;
                    vlTctransferts.ID_COMMUNEARRIVEE = item.ID_COMMUNEARRIVEE;
                    vlTctransferts.ADRESSE_LIVRAISON = item.ADRESSE_LIVRAISON;
                    vlTctransferts.ID_TRANSPORTEUR = item.ID_TRANSPORTEUR;
                    // decimal.Parse follows the fr-FR culture set at the start. A value with a
                    // period, such as "12.5", is not turned into a comma first, unlike the payment
                    // amount below.
                    if (!string.IsNullOrEmpty(item.POIDSCOLIS)) vlTctransferts.POIDSCOLIS = decimal.Parse(item.POIDSCOLIS);
                    if (!string.IsNullOrEmpty(item.LONGUEUR)) vlTctransferts.LONGUEUR = decimal.Parse(item.LONGUEUR);
                    if (!string.IsNullOrEmpty(item.LARGEUR)) vlTctransferts.LARGEUR = decimal.Parse(item.LARGEUR);
                    if (!string.IsNullOrEmpty(item.HAUTEUR)) vlTctransferts.HAUTEUR = decimal.Parse(item.HAUTEUR);
                    vlTctransferts.ID_UTILISATEUR = item.ID_UTILISATEUR;
                    vlTctransferts.CL_IDCLIENT = item.CL_IDCLIENT;
                    vlTctransferts.COMMENTAIRE_LIVRAISON = item.COMMENTAIRE_LIVRAISON;
                    vlTctransferts.REFERENCE_TRANSFERT = item.REFERENCE_TRANSFERT;
                    vlTctransferts.ST_CODESTATUTTRANSFERT = item.ST_CODESTATUTTRANSFERT;
                    if (!string.IsNullOrEmpty(item.VOLUMECOLIS)) vlTctransferts.VOLUMECOLIS = decimal.Parse(item.VOLUMECOLIS);
                    if (!string.IsNullOrEmpty(item.COUT_TRANSFERT)) vlTctransferts.COUT_TRANSFERT = double.Parse(item.COUT_TRANSFERT);
                    vlTctransferts.ADRESSE_DEPART = item.ADRESSE_DEPART;
                    // TYPEOPERATION is copied onto the entity itself, so pvgMiseajour gets the
                    // operation choice from the entity rather than from the empty clsObjetEnvoi
                    // passed with it.
                    vlTctransferts.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;
                    // pvgMiseajour's return value is stored through SetValue together with the
                    // success message. OR_STRING is read later as the identifier of the written
                    // transfer. OR_BOOLEEN is checked right after this call to decide whether
                    // payment data is saved.
                    vlRetour.SetValue(true, vlTctransfertsWSBLL.pvgMiseajour(clsDonnee, vlTctransferts, vlObjetEnvoi), "Operation successfully completed !!!");
                    // When the flag is false and no exception occurred, nothing is added to
                    // vlErreur for this item and the loop goes on to the next one.
                    if (vlRetour.OR_BOOLEEN)
                    {
                        vlObjetEnvoi = new clsObjetEnvoi();
                        clsObjetRetour vlRetourcinet = new clsObjetRetour();
                        clsCinetpay_transactionsWSBLL vlCinetpay_transactionsWSBLL = new clsCinetpay_transactionsWSBLL();
                        BOJ.clsCinetpay_transactions vlCinetpay_transactions = new BOJ.clsCinetpay_transactions();
                        // Payment data is optional. Without it no payment record is written, but
                        // the item still gets a success entry below.
                        if (item.clsCinetpay_transactions!=null){
                            vlCinetpay_transactions.id_cinetrans = item.clsCinetpay_transactions.id_cinetrans;
                            vlCinetpay_transactions.id_cinetpay = item.clsCinetpay_transactions.id_cinetpay;
                            vlCinetpay_transactions.id_utilisateur = item.clsCinetpay_transactions.id_utilisateur;
                            // The payment record is linked to the transfer through the value
                            // pvgMiseajour returned, not the ID_TRANSFERTS sent by the caller. For
                            // operation "0", where the caller may send no ID_TRANSFERTS, this is
                            // the value used.
                            vlCinetpay_transactions.ID_TRANSFERTS = vlRetour.OR_STRING;
                            // Periods are replaced by commas before parsing so the amount reads
                            // correctly under fr-FR. For example, "1500.50" becomes "1500,50" and
                            // parses as 1500.5. A value already using a comma is left as is.
                            vlCinetpay_transactions.montant = double.Parse(item.clsCinetpay_transactions.montant.Replace(".", ","));
                            // A new GUID is generated here instead of taking one from the request.
                            // It is also kept in uuid so it can be returned to the caller in
                            // transaction_id.
                            vlCinetpay_transactions.transaction_id = Guid.NewGuid().ToString();
                            uuid = vlCinetpay_transactions.transaction_id;
                            vlCinetpay_transactions.payment_token = item.clsCinetpay_transactions.payment_token;
                            vlCinetpay_transactions.payment_url = item.clsCinetpay_transactions.payment_url;
                            vlCinetpay_transactions.statuss = item.clsCinetpay_transactions.statuss;
                            vlCinetpay_transactions.code = item.clsCinetpay_transactions.code;
                            vlCinetpay_transactions.operator_id = item.clsCinetpay_transactions.operator_id;
                            vlCinetpay_transactions.cel_phone_num = item.clsCinetpay_transactions.cel_phone_num;
                            vlCinetpay_transactions.api_response_id = item.clsCinetpay_transactions.api_response_id;
                            vlCinetpay_transactions.ID_TYPESCHEMACOMPTABLE = item.clsCinetpay_transactions.ID_TYPESCHEMACOMPTABLE;
                            vlCinetpay_transactions.payment_method = item.clsCinetpay_transactions.payment_method;
                            vlCinetpay_transactions.messagess = item.clsCinetpay_transactions.messagess;
                            vlCinetpay_transactions.created_at = DateTime.Parse(item.clsCinetpay_transactions.created_at);
                            // The payment record takes its TYPEOPERATION from the payment's own
                            // clsObjetEnvoi, not from the transfer item, so the two operations can
                            // differ.
                            vlCinetpay_transactions.TYPEOPERATION = item.clsCinetpay_transactions.clsObjetEnvoi.TYPEOPERATION;
                            // The payment write gets the same clsDonnee and so runs inside the
                            // batch transaction opened above.
                            vlRetourcinet.SetValue( true, vlCinetpay_transactionsWSBLL.pvgMiseajour(clsDonnee, vlCinetpay_transactions, vlObjetEnvoi), "Operation successfully completed !!!");
                        }
                        // Each successful item adds its own success entry carrying the current
                        // uuid. Only vlErreur[0] is returned, so in a multi-item batch the caller
                        // sees the first item's transaction_id.
                        clsTctransferts vlTctransfertsV = new clsTctransferts();
                        vlTctransfertsV.clsResultat = new clsResultat();
                        vlTctransfertsV.transaction_id = uuid;
                        vlTctransfertsV.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        vlTctransfertsV.clsResultat.SL_RESULTAT = "TRUE";
                        vlTctransfertsV.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        vlErreur.Add(vlTctransfertsV);
                    }
                }


            }
            catch (SqlException SQLEX)
            {
                // Clearing the flag makes the finally block pass true to pvgTerminerTransaction,
                // because it passes the negated flag.
                vlRetour.OR_BOOLEEN = false;
                clsTctransferts vlTctransfertsE = new clsTctransferts();
                vlTctransfertsE.clsResultat = new clsResultat();
                vlTctransfertsE.clsResultat.SL_RESULTAT = "FALSE";
                vlTctransfertsE.clsResultat.SL_MESSAGE = SQLEX.Message;
                // Inserting at index 0 puts this error ahead of success entries from earlier
                // items, so the reply reports the failure. Example: with three items, if the
                // second throws, the list holds item one's success at index 1 and this error at
                // index 0. No SL_CODEMESSAGE is set on this entry.
                vlErreur.Insert(0, vlTctransfertsE);
            }
            catch (Exception EX)
            {
                // This catches everything except SqlException, including FormatException from the
                // date and number parses and errors raised in pvgMiseajour. Like the SQL branch,
                // it clears the flag and reports only the exception message.
                vlRetour.OR_BOOLEEN = false;
                clsTctransferts vlTctransfertsE = new clsTctransferts();
                vlTctransfertsE.clsResultat = new clsResultat();
                vlTctransfertsE.clsResultat.SL_RESULTAT = "FALSE";
                vlTctransfertsE.clsResultat.SL_MESSAGE = EX.Message;
                vlErreur.Insert(0, vlTctransfertsE);
            }
            finally
            {
                // The transaction is ended exactly once, whether the loop completes or throws. The
                // argument is the negated OR_BOOLEEN, so it reflects the exception path or the
                // last item's write result, not every item's result.
                clsDonnee.pvgTerminerTransaction(!vlRetour.OR_BOOLEEN);
            }
            
            // An empty vlErreur happens only when no item was written and nothing threw, such as
            // an empty input list or writes that all returned a false flag. In that case a default
            // success object without transaction_id is returned.
            return vlErreur.Count > 0 ? vlErreur[0] : new clsTctransferts { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }



       

        
    }
}
