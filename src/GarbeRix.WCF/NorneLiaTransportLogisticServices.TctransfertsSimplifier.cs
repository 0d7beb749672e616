/*
 * Validates a batch of transfer records sent to the service, writes them inside one data
 * transaction, and emails each sender a payment link. Every record is checked against the
 * operation type it carries, and the first missing field stops the call before any write happens.
 * The transaction then opens and each record goes through a fixed path: its text fields are
 * converted to typed values, the record is saved through the data layer, the saved row is
 * reloaded, and an email and a success entry follow. The shared clsDonnee object carries the
 * configured key, the user and the open transaction through every data-layer call. A flag built
 * from the last save result and from any caught exception closes the transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GarbeRix.DTO;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using System.Globalization;
using System.Threading;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Net.Mail;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using GarbeRix.WCF.Utilities;
using clsTctransferts = GarbeRix.DTO.clsTctransferts;
using clsResultat = GarbeRix.DTO.Common.clsResultat;
namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {

        #region Code personnalisé Maj table Tctransferts

        /// <summary>
        /// Takes every record as strings and returns a single result object. That object is the
        /// first validation error, or the error from a caught exception, or the success entry of
        /// the last record processed. When the loop adds no entry at all, for example because the
        /// list is empty or a save reported no success, a fresh SUCCESS result is built and
        /// returned instead.
        /// </summary>
        public clsTctransferts pvgMajTctransfertsSimplifier(List<clsTctransferts> Objets)
        {
            // This return object is reused for every record's save. Its OR_BOOLEEN therefore holds
            // the last save's outcome, and the finally block reads that value when it closes the
            // transaction.
            clsObjetRetour loObjetRetour = new clsObjetRetour();
            // This first envelope only carries the two configured values into clsDonnee. Each
            // record gets its own envelope later in the loop.
            clsObjetEnvoi loObjetEnvoi = new clsObjetEnvoi();
            //On charge les parametres d'autorisation dans la couche BOJ
            loObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            // Both settings are read on every call, so a change to the application configuration
            // takes effect on the next request without other code.
            loObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // These values are set on the shared clsDonnee before the transaction starts, so every
            // data-layer call below sees them, including the save and reload calls.
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;
            // Collects one result object per processed record. During validation it stays empty
            // until an error is added, and after the loop only its last entry is returned.
            List<clsTctransferts> Liste = new List<clsTctransferts>();
            #region Verification des Input
            //Configuration de la langue
            CultureInfo culture = new CultureInfo("fr-FR");
            // The French culture set on the current thread controls how DateTime.Parse,
            // decimal.Parse and double.Parse read the strings below. For example, "12,5" becomes
            // 12.5. A value written with a point, such as "12.5", fails to parse and ends in the
            // general catch.
            Thread.CurrentThread.CurrentCulture = culture;
            // Every record is validated before the transaction opens. A single bad record in the
            // list therefore stops the whole batch, and nothing from that call is written.
            foreach (clsTctransferts loXTractationsWCF in Objets)
            {
                // This check must come before any test that reads TYPEOPERATION, because every
                // condition below dereferences clsObjetEnvoi.
                if (loXTractationsWCF.clsObjetEnvoi == null)
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Liste.Add(loTractationWCF);
                    // Liste is still empty at this point, since validation returns on its first
                    // error. Index 0 is therefore the error object just added, and the caller sees
                    // only the first failing field of the first failing record.
                    return Liste[0];
                }
                // An empty TYPEOPERATION is refused for every record. Any non-empty value passes
                // this step, even one that no later check recognises.
                if (String.IsNullOrEmpty(loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                // ID_TRANSFERTS is required only when TYPEOPERATION is "1" or "2". For example, a
                // record with TYPEOPERATION "0" and no ID_TRANSFERTS passes this check, while the
                // same record with "2" is refused here.
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_TRANSFERTS) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "2")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TRANSFERTS";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                // From here on, each field is required only when TYPEOPERATION is "0" or "1". With
                // "2", only ID_TRANSFERTS is mandatory. Any other non-empty value, such as "3",
                // passes all of these checks with every field empty.
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_DEVICE) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_DEVICE";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_AGENCE) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_AGENCE";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.NOMPRENOMSEXPEDITEUR) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! NOMPRENOMSEXPEDITEUR";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.TELEPHONEEXPEDITEUR) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONEEXPEDITEUR";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_TYPEPIECEEXPEDITEUR) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPEPIECEEXPEDITEUR";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.NOMPRENOMSDESTINATAIRE) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! NOMPRENOMSDESTINATAIRE";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.TELEPHONEDESTINATAIRE) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONEDESTINATAIRE";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_TYPEPIECEDESTINATAIRE) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPEPIECEDESTINATAIRE";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                // Fields are checked in a fixed order, and the message names only the first empty
                // one. A caller missing both CODETRACKING and ID_MODELIVRAISON learns only about
                // CODETRACKING on the first attempt.
                if (String.IsNullOrEmpty(loXTractationsWCF.CODETRACKING) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! CODETRACKING";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_MODELIVRAISON) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_MODELIVRAISON";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                // The four date fields are checked only for presence here. A non-empty string that
                // the French culture cannot read passes validation and throws later, inside the
                // transaction.
                if (String.IsNullOrEmpty(loXTractationsWCF.DATE_SAISIETRANSFERT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_SAISIETRANSFERT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.DATE_DEPARTTRANSFERT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_DEPARTTRANSFERT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.DATE_ARRIVEETRANSFERT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_ARRIVEETRANSFERT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.DATE_RETRAITTRANSFERT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_RETRAITTRANSFERT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.STATUT_TRANSFERT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! STATUT_TRANSFERT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_COMMUNEDEPART) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNEDEPART";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_COMMUNEARRIVEE) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNEARRIVEE";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ADRESSE_LIVRAISON) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ADRESSE_LIVRAISON";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }

                if (String.IsNullOrEmpty(loXTractationsWCF.ID_TRANSPORTEUR) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TRANSPORTEUR";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                // The same applies to the numeric fields POIDSCOLIS through HAUTEUR, VOLUMECOLIS
                // and COUT_TRANSFERT. Only emptiness is tested here, and the actual parsing
                // happens during the mapping below.
                if (String.IsNullOrEmpty(loXTractationsWCF.POIDSCOLIS) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! POIDSCOLIS";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.LONGUEUR) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! LONGUEUR";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.LARGEUR) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! LARGEUR";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.HAUTEUR) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! HAUTEUR";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ID_UTILISATEUR) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_UTILISATEUR";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.CL_IDCLIENT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_IDCLIENT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                // COMMENTAIRE_LIVRAISON is treated as mandatory in the same way as the other
                // fields, so a record of type "0" or "1" with an empty comment is refused.
                if (String.IsNullOrEmpty(loXTractationsWCF.COMMENTAIRE_LIVRAISON) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! COMMENTAIRE_LIVRAISON";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.REFERENCE_TRANSFERT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! REFERENCE_TRANSFERT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ST_CODESTATUTTRANSFERT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_CODESTATUTTRANSFERT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.VOLUMECOLIS) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! VOLUMECOLIS";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.COUT_TRANSFERT) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! COUT_TRANSFERT";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
                if (String.IsNullOrEmpty(loXTractationsWCF.ADRESSE_DEPART) && ((loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "0") || (loXTractationsWCF.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTctransferts loTractationWCF = new clsTctransferts();
                    loTractationWCF.clsResultat = new clsResultat();
                    loTractationWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                    loTractationWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! ADRESSE_DEPART";
                    Liste.Add(loTractationWCF);
                    return Liste[0];
                }
            }
            #endregion
            // This flag records that an exception was caught. Together with the last save result,
            // it decides the argument passed when the transaction is closed.
            bool vlbErreur = false;
            try
            {
                // The transaction starts only after the whole batch has passed validation. Every
                // record's save and reload run inside this one transaction.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsTctransferts loXTractations in Objets)
                {
                    // Each record gets a fresh, empty envelope. The configured key and user are
                    // not copied into it, because clsDonnee already holds them from the start of
                    // the call.
                    loObjetEnvoi = new clsObjetEnvoi();
                    clsTctransfertsWSBLL loTractationsWSBLL = new clsTctransfertsWSBLL();
                    // The data-layer type shares the name of the DTO but holds typed fields. Each
                    // value is copied or converted from its string form one field at a time.
                    GarbeRix.BOJ.clsTctransferts loTractations = new GarbeRix.BOJ.clsTctransferts();
                    loTractations.ID_AGENCE = loXTractations.ID_AGENCE;
                    loTractations.ID_TRANSFERTS = loXTractations.ID_TRANSFERTS;
                    loTractations.ID_DEVICE = loXTractations.ID_DEVICE;
                    loTractations.NOMPRENOMSEXPEDITEUR = loXTractations.NOMPRENOMSEXPEDITEUR;
                    loTractations.TELEPHONEEXPEDITEUR = loXTractations.TELEPHONEEXPEDITEUR;
                    loTractations.ID_TYPEPIECEEXPEDITEUR = loXTractations.ID_TYPEPIECEEXPEDITEUR;
                    loTractations.NOMPRENOMSDESTINATAIRE = loXTractations.NOMPRENOMSDESTINATAIRE;
                    loTractations.TELEPHONEDESTINATAIRE = loXTractations.TELEPHONEDESTINATAIRE;
                    loTractations.ID_TYPEPIECEDESTINATAIRE = loXTractations.ID_TYPEPIECEDESTINATAIRE;
                    loTractations.CODETRACKING = loXTractations.CODETRACKING;
                    loTractations.ID_MODELIVRAISON = loXTractations.ID_MODELIVRAISON;
                    // An empty date string becomes default(DateTime), which is 01/01/0001. Any
                    // other string is parsed with the French culture, so "25/12/2023" is read as
                    // the 25th of December.
                    loTractations.DATE_SAISIETRANSFERT = String.IsNullOrEmpty(loXTractations.DATE_SAISIETRANSFERT) ? default(DateTime) : DateTime.Parse(loXTractations.DATE_SAISIETRANSFERT);
                    loTractations.DATE_DEPARTTRANSFERT = String.IsNullOrEmpty(loXTractations.DATE_DEPARTTRANSFERT) ? default(DateTime) : DateTime.Parse(loXTractations.DATE_DEPARTTRANSFERT);
                    loTractations.DATE_ARRIVEETRANSFERT = String.IsNullOrEmpty(loXTractations.DATE_ARRIVEETRANSFERT) ? default(DateTime) : DateTime.Parse(loXTractations.DATE_ARRIVEETRANSFERT);
                    loTractations.DATE_RETRAITTRANSFERT = String.IsNullOrEmpty(loXTractations.DATE_RETRAITTRANSFERT) ? default(DateTime) : DateTime.Parse(loXTractations.DATE_RETRAITTRANSFERT);
                    loTractations.STATUT_TRANSFERT = loXTractations.STATUT_TRANSFERT;
                    loTractations.ID_COMMUNEDEPART = loXTractations.ID_COMMUNEDEPART;
                    loTractations.ID_COMMUNEARRIVEE = loXTractations.ID_COMMUNEARRIVEE;
                    loTractations.ADRESSE_LIVRAISON = loXTractations.ADRESSE_LIVRAISON;
                    loTractations.ID_TRANSPORTEUR = loXTractations.ID_TRANSPORTEUR;
                    // Empty numeric strings become 0. Others parse with a comma as the decimal
                    // mark, so "2,75" gives 2.75m.
                    loTractations.POIDSCOLIS = String.IsNullOrEmpty(loXTractations.POIDSCOLIS) ? default(decimal) : decimal.Parse(loXTractations.POIDSCOLIS);
                    loTractations.LONGUEUR = String.IsNullOrEmpty(loXTractations.LONGUEUR) ? default(decimal) : decimal.Parse(loXTractations.LONGUEUR);
                    loTractations.LARGEUR = String.IsNullOrEmpty(loXTractations.LARGEUR) ? default(decimal) : decimal.Parse(loXTractations.LARGEUR);
                    loTractations.HAUTEUR = String.IsNullOrEmpty(loXTractations.HAUTEUR) ? default(decimal) : decimal.Parse(loXTractations.HAUTEUR);
                    loTractations.ID_UTILISATEUR = loXTractations.ID_UTILISATEUR;
                    loTractations.CL_IDCLIENT = loXTractations.CL_IDCLIENT;
                    loTractations.COMMENTAIRE_LIVRAISON = loXTractations.COMMENTAIRE_LIVRAISON;
                    loTractations.REFERENCE_TRANSFERT = loXTractations.REFERENCE_TRANSFERT;
                    loTractations.ST_CODESTATUTTRANSFERT = loXTractations.ST_CODESTATUTTRANSFERT;
                    loTractations.VOLUMECOLIS = String.IsNullOrEmpty(loXTractations.VOLUMECOLIS) ? default(decimal) : decimal.Parse(loXTractations.VOLUMECOLIS);
                    // The cost is held as a double rather than a decimal, unlike the dimensions.
                    // It is parsed with the same culture rules, so "1500,5" gives 1500.5.
                    loTractations.COUT_TRANSFERT = String.IsNullOrEmpty(loXTractations.COUT_TRANSFERT) ? default(double) : double.Parse(loXTractations.COUT_TRANSFERT);
                    loTractations.ADRESSE_DEPART = loXTractations.ADRESSE_DEPART;
                    // The operation type travels inside the data-layer object itself, not in the
                    // envelope, so pvgMiseajour receives it together with the record.
                    loTractations.TYPEOPERATION = loXTractations.clsObjetEnvoi.TYPEOPERATION;
                    // The value returned by pvgMiseajour is passed to SetValue. It is read back as
                    // OR_STRING a few lines below, as the key for reloading the saved transfer.
                    loObjetRetour.SetValue(true, loTractationsWSBLL.pvgMiseajour(clsDonnee, loTractations, loObjetEnvoi), "Operation successfully completed !!!");
                    
                    //redoure les données a afficher
                    #region Affichage information transfert
                    if (loObjetRetour.OR_BOOLEEN)
                    {
                        // The email address starts empty and is filled only from a reloaded row.
                        // If the reload finds nothing, no email is sent.
                        String parEmailClient = "";
                        // The name and the cost come from the submitted record, not from the
                        // database. Only the reference, the payment link and the email address are
                        // replaced by reloaded values.
                        String parNomPrenoms = loTractations.NOMPRENOMSEXPEDITEUR;
                        // This reference from the submitted record is a fallback. It is
                        // overwritten by the reloaded REFERENCE_TRANSFERT when at least one row
                        // comes back.
                        String parCodeTransfert = loTractations.REFERENCE_TRANSFERT;
                        double parCout = loTractations.COUT_TRANSFERT;
                        String parUrlPaiement = ""; 
                        // A new envelope and data-layer object are created for the reload, so
                        // nothing from the save call is carried into the query.
                        loObjetEnvoi = new clsObjetEnvoi();
                        loTractationsWSBLL = new clsTctransfertsWSBLL();

                        // The reload is keyed by the agency from the submitted record and by the
                        // save result OR_STRING, in that order.
                        loObjetEnvoi.OE_PARAM = new string[] { loXTractations.ID_AGENCE, loObjetRetour.OR_STRING };
                        clsObjetRetour loObjetRetour1 = new clsObjetRetour();
                        // The reload runs inside the same open transaction, so it can see the row
                        // just written before anything is committed.
                        loObjetRetour1.SetValue(true, loTractationsWSBLL.pvgChargerDansDataSet(clsDonnee, loObjetEnvoi), "Operation successfully completed !!!");
                        if (loObjetRetour1.OR_BOOLEEN)
                        {
                            #region Recuperation des parametres
                            // When the first table has no rows, the values set from the submitted
                            // record are kept, and the email address stays empty.
                            if (loObjetRetour1.OR_DATASET.Tables[0].Rows.Count > 0)
                            {
                                // Each row overwrites the three values kept below. If several rows
                                // come back, the last one decides the link, the reference and the
                                // email address.
                                foreach (DataRow loXTractationsWSBLL in loObjetRetour1.OR_DATASET.Tables[0].Rows)
                                {
                                    // This object is filled only to derive the values kept below.
                                    // It is never added to Liste and never returned to the caller.
                                    clsTctransferts loTractationsWSBLL1 = new clsTctransferts();
                                    loTractationsWSBLL1.clsResultat = new clsResultat();
                                    loTractationsWSBLL1.ID_TRANSFERTS = loXTractationsWSBLL["ID_TRANSFERTS"].ToString();
                                    loTractationsWSBLL1.ID_DEVICE = loXTractationsWSBLL["ID_DEVICE"].ToString();
                                    loTractationsWSBLL1.ID_AGENCE = loXTractationsWSBLL["ID_AGENCE"].ToString();
                                    loTractationsWSBLL1.NOMPRENOMSEXPEDITEUR = loXTractationsWSBLL["NOMPRENOMSEXPEDITEUR"].ToString();
                                    loTractationsWSBLL1.TELEPHONEEXPEDITEUR = loXTractationsWSBLL["TELEPHONEEXPEDITEUR"].ToString();
                                    loTractationsWSBLL1.CL_EMAILCLIENT = loXTractationsWSBLL["CL_EMAILCLIENT"].ToString();
                                    loTractationsWSBLL1.ID_TYPEPIECEEXPEDITEUR = loXTractationsWSBLL["ID_TYPEPIECEEXPEDITEUR"].ToString();
                                    loTractationsWSBLL1.NOMPRENOMSDESTINATAIRE = loXTractationsWSBLL["NOMPRENOMSDESTINATAIRE"].ToString();
                                    loTractationsWSBLL1.TELEPHONEDESTINATAIRE = loXTractationsWSBLL["TELEPHONEDESTINATAIRE"].ToString();
                                    loTractationsWSBLL1.ID_TYPEPIECEDESTINATAIRE = loXTractationsWSBLL["ID_TYPEPIECEDESTINATAIRE"].ToString();
                                    loTractationsWSBLL1.CODETRACKING = loXTractationsWSBLL["CODETRACKING"].ToString();
                                    loTractationsWSBLL1.ID_MODELIVRAISON = loXTractationsWSBLL["ID_MODELIVRAISON"].ToString();
                                    // Database dates are turned back into strings through
                                    // pvgFormaterDate, so this object matches the string-only DTO.
                                    loTractationsWSBLL1.DATE_SAISIETRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(loXTractationsWSBLL["DATE_SAISIETRANSFERT"].ToString());
                                    loTractationsWSBLL1.DATE_DEPARTTRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(loXTractationsWSBLL["DATE_DEPARTTRANSFERT"].ToString());
                                    loTractationsWSBLL1.DATE_ARRIVEETRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(loXTractationsWSBLL["DATE_ARRIVEETRANSFERT"].ToString());
                                    loTractationsWSBLL1.DATE_RETRAITTRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(loXTractationsWSBLL["DATE_RETRAITTRANSFERT"].ToString());
                                    loTractationsWSBLL1.STATUT_TRANSFERT = loXTractationsWSBLL["STATUT_TRANSFERT"].ToString();
                                    loTractationsWSBLL1.ID_COMMUNEDEPART = loXTractationsWSBLL["ID_COMMUNEDEPART"].ToString();
                                    loTractationsWSBLL1.ID_COMMUNEARRIVEE = loXTractationsWSBLL["ID_COMMUNEARRIVEE"].ToString();
                                    loTractationsWSBLL1.ADRESSE_LIVRAISON = loXTractationsWSBLL["ADRESSE_LIVRAISON"].ToString();
                                    loTractationsWSBLL1.ID_TRANSPORTEUR = loXTractationsWSBLL["ID_TRANSPORTEUR"].ToString();
                                    loTractationsWSBLL1.LONGUEUR = loXTractationsWSBLL["LONGUEUR"].ToString();
                                    loTractationsWSBLL1.LARGEUR = loXTractationsWSBLL["LARGEUR"].ToString();
                                    loTractationsWSBLL1.HAUTEUR = loXTractationsWSBLL["HAUTEUR"].ToString();
                                    loTractationsWSBLL1.ID_UTILISATEUR = loXTractationsWSBLL["ID_UTILISATEUR"].ToString();
                                    loTractationsWSBLL1.REFERENCE_TRANSFERT = loXTractationsWSBLL["REFERENCE_TRANSFERT"].ToString();
                                    // The payment link is the configured prefix followed directly
                                    // by the reference, with no separator. A prefix "P" and a
                                    // reference "R1" give "PR1". An absent setting concatenates as
                                    // empty, leaving only the reference.
                                    loTractationsWSBLL1.URL_PAYEMENT = ConfigurationManager.AppSettings["URL_PAYEMENT"] + loTractationsWSBLL1.REFERENCE_TRANSFERT;
                                    loTractationsWSBLL1.LIBELLE_MODELIVRAISON = loXTractationsWSBLL["LIBELLE_MODELIVRAISON"].ToString();
                                    loTractationsWSBLL1.ST_CODESTATUTTRANSFERT = loXTractationsWSBLL["ST_CODESTATUTTRANSFERT"].ToString();
                                    loTractationsWSBLL1.ST_LIBELLESTATUTTRANSFERT = loXTractationsWSBLL["ST_LIBELLESTATUTTRANSFERT"].ToString();
                                    loTractationsWSBLL1.NOMPRENOMS_TRANSPORTEUR = loXTractationsWSBLL["NOMPRENOMS_TRANSPORTEUR"].ToString();
                                    loTractationsWSBLL1.CL_IDCLIENT = loXTractationsWSBLL["CL_IDCLIENT"].ToString();
                                    loTractationsWSBLL1.CL_CODECLIENT = loXTractationsWSBLL["CL_CODECLIENT"].ToString();
                                    loTractationsWSBLL1.CL_NOMPRENOMSCLIENT = loXTractationsWSBLL["CL_NOMPRENOMSCLIENT"].ToString();
                                    //Parametres transform
                                    parUrlPaiement = loTractationsWSBLL1.URL_PAYEMENT;
                                    parCodeTransfert = loTractationsWSBLL1.REFERENCE_TRANSFERT;
                                    parEmailClient = loTractationsWSBLL1.CL_EMAILCLIENT;
                                }
                            }
                            #endregion
                        }
                        //On envoye le mail
                        var emailservice = new EmailService();
                        // Only an address containing "@" triggers an email. An empty value, which
                        // is the case when no row was reloaded, skips sending.
                        if ((parEmailClient.Contains("@")))
                        {
                                // The email is sent before the transaction is closed. If sending
                                // throws, the general catch sets the error flag, and that changes
                                // the argument passed to pvgTerminerTransaction.
                                emailservice.SendLienPaiementTransfertEmail(parEmailClient, parNomPrenoms, parCodeTransfert, parCout, parUrlPaiement);    
                        }
                        // A success entry is added only when the save reported success. A record
                        // whose save did not add no entry, and the loop moves on to the next
                        // record.
                        clsTctransferts loTractationWCF = new clsTctransferts();
                        loTractationWCF.clsResultat = new clsResultat();
                        loTractationWCF.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        loTractationWCF.clsResultat.SL_RESULTAT = "TRUE";
                        loTractationWCF.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        Liste.Add(loTractationWCF);
                    }
                    #endregion
                }
            }
            catch (SqlException ex)
            {
                // Database errors are caught first because SqlException is the more specific type.
                // The result mirrors the general catch and carries the exception message, with no
                // SL_CODEMESSAGE set.
                vlbErreur = true;
                clsTctransferts loTractationWCF = new clsTctransferts();
                loTractationWCF.clsResultat = new clsResultat();
                loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                loTractationWCF.clsResultat.SL_MESSAGE = ex.Message;
                Liste.Add(loTractationWCF);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a parse error on a date or a number or an error
                // thrown while emailing, stops the remaining records. The exception message
                // becomes the last entry in Liste.
                vlbErreur = true;
                clsTctransferts loTractationWCF = new clsTctransferts();
                loTractationWCF.clsResultat = new clsResultat();
                loTractationWCF.clsResultat.SL_RESULTAT = "FALSE";
                loTractationWCF.clsResultat.SL_MESSAGE = ex.Message;
                Liste.Add(loTractationWCF);
            }
            finally
            {
                // The argument is true when the last save reported no success or when any
                // exception was caught. Since loObjetRetour is reused across records, an earlier
                // record's result does not affect it.
                clsDonnee.pvgTerminerTransaction(!loObjetRetour.OR_BOOLEEN || vlbErreur);
            }
            // The last entry wins. After an exception, that is the error object. After a clean
            // run, it is the success entry of the last record that saved.
            return Liste.Count > 0 ? Liste[Liste.Count - 1] : new clsTctransferts { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion
    }
}
