/*
 * Takes a batch of transfer DTOs and checks their required inputs. Then, inside one data
 * transaction, it finds or creates the sender as a client and saves each transfer under that
 * client's id. For each transfer whose save reports success, it reloads the saved row to build a
 * payment link, writes a request record with TYPEOPERATION "3", and emails the link when the
 * sender address contains "@". Every data call goes through the shared clsDonnee object, which
 * gets the OE_D and OE_X settings first, is opened with pvgDemarrerTransaction before any write,
 * and is closed in finally. The caller receives only the first entry of the result list.
 */
#region

using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using WEB.WSTOOLS.clsDate;
using clsTctransferts = GarbeRix.DTO.clsTctransferts;
using clsResultat = GarbeRix.DTO.Common.clsResultat;

#endregion

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region 31-12-2020 CLIENTS & TRANSFERTS

        //        Ce webservice sera utilisé pour ajouter un client tout en faisant un transfert (Service de réponse avec paiment en ligne)
        public clsTctransferts pvgMajTctransfertsSimplifierValidationExpeditionsLivraison(List<clsTctransferts> Objets)
        {
            //            DEclarations des objets travail
            var objRetour = new clsObjetRetour();
            // The OE_D and OE_X settings go both on this envelope and on clsDonnee. This envelope
            // is the one passed to the client save further down, because the transfer loop
            // replaces objEnvoi with a new one on each item.
            var objEnvoi = new clsObjetEnvoi();
            objEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            objEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            // clsDonnee is shared by every BLL call below, so its key and user must be set before
            // the transaction starts and before any lookup runs.
            clsDonnee.vogCleCryptage = objEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objEnvoi.OE_X;
            // lst collects result DTOs, but only lst[0] is ever returned, so the order in which
            // entries are added or inserted decides what the caller sees.
            var lst = new List<clsTctransferts>();
            // Holds the input ID_TRANSFERTS of the item being saved; it is later written as
            // ID_TRANSFERTSDEMANDE of the request record.
            var strNumeroTransfert = "";
            var strNumeroClient = "";
            // Set at the end of each item's validation pass, so after the loop it holds the
            // EMAILEXPEDITEUR of the last item, and that single address receives the email for
            // every saved transfer.
            var strEmail = "";
            // fr-FR governs the DateTime.Parse, decimal.Parse and double.Parse calls below. Dates
            // are read day first (dd/MM/yyyy order), and the decimal separator is a comma, so
            // "2,5" becomes 2.5.
            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            //            Controles de saisies
            foreach (var objTransfert in Objets)
            {
                // Validation stops at the first problem: the first failing field of the first
                // failing item produces one error entry, and later items are not examined. Because
                // this runs before pvgDemarrerTransaction, an early return leaves no transaction
                // to close.
                if (objTransfert.clsObjetEnvoi == null)
                {
                    var lstObjetEnvoi = new clsTctransferts();
                    lstObjetEnvoi.clsResultat = new clsResultat();
                    lstObjetEnvoi.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstObjetEnvoi.clsResultat.SL_RESULTAT = "FALSE";
                    lstObjetEnvoi.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lst.Add(lstObjetEnvoi);
                    // lst is still empty here, so lst[0] is the entry just added. Every validation
                    // failure has the same shape: code GNE0001, result "FALSE" and a message
                    // naming the missing field.
                    return lst[0];
                }

                // TYPEOPERATION selects which checks apply below. Values other than "0", "1" and
                // "2" pass once clsObjetEnvoi and TYPEOPERATION are present.
                if (String.IsNullOrEmpty(objTransfert.clsObjetEnvoi.TYPEOPERATION))
                {
                    var lstTYPEOPERATION = new clsTctransferts();
                    lstTYPEOPERATION.clsResultat = new clsResultat();
                    lstTYPEOPERATION.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstTYPEOPERATION.clsResultat.SL_RESULTAT = "FALSE";
                    lstTYPEOPERATION.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lst.Add(lstTYPEOPERATION);
                    return lst[0];
                }

                // ID_TRANSFERTS is required for "1" and "2" only; for "0" it may be empty. For
                // example, a "2" item with ID_TRANSFERTS set skips every later check, since all of
                // them test for "0" or "1".
                if (String.IsNullOrEmpty(objTransfert.ID_TRANSFERTS) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "1" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var lstID_TRANSFERTSMod = new clsTctransferts();
                    lstID_TRANSFERTSMod.clsResultat = new clsResultat();
                    lstID_TRANSFERTSMod.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_TRANSFERTSMod.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_TRANSFERTSMod.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TRANSFERTS";
                    lst.Add(lstID_TRANSFERTSMod);
                    return lst[0];
                }

                // From here on, each check applies only to "0" and "1", so those two codes need
                // every field listed; "1" also needs ID_TRANSFERTS from the check above.
                if (String.IsNullOrEmpty(objTransfert.ID_DEVICE) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_DEVICE = new clsTctransferts();
                    lstID_DEVICE.clsResultat = new clsResultat();
                    lstID_DEVICE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_DEVICE.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_DEVICE.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_DEVICE";
                    lst.Add(lstID_DEVICE);
                    return lst[0];
                }

                // The ID_AGENCE of the first item, together with its TELEPHONEEXPEDITEUR, is the
                // key for the client lookup after validation.
                if (String.IsNullOrEmpty(objTransfert.ID_AGENCE) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_AGENCE = new clsTctransferts();
                    lstID_AGENCE.clsResultat = new clsResultat();
                    lstID_AGENCE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_AGENCE.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_AGENCE.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_AGENCE";
                    lst.Add(lstID_AGENCE);
                    return lst[0];
                }

                // The sender name is passed to the email as the sender's name. When the lookup
                // returns a record with an empty id, it also becomes the new client's name.
                if (String.IsNullOrEmpty(objTransfert.NOMPRENOMSEXPEDITEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstNOMPRENOMSEXPEDITEUR = new clsTctransferts();
                    lstNOMPRENOMSEXPEDITEUR.clsResultat = new clsResultat();
                    lstNOMPRENOMSEXPEDITEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstNOMPRENOMSEXPEDITEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstNOMPRENOMSEXPEDITEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! NOMPRENOMSEXPEDITEUR";
                    lst.Add(lstNOMPRENOMSEXPEDITEUR);
                    return lst[0];
                }

                // The sender phone is the client lookup key and becomes CL_TELEPHONECLIENT
                // whenever a client is created.
                if (String.IsNullOrEmpty(objTransfert.TELEPHONEEXPEDITEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstTELEPHONEEXPEDITEUR = new clsTctransferts();
                    lstTELEPHONEEXPEDITEUR.clsResultat = new clsResultat();
                    lstTELEPHONEEXPEDITEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstTELEPHONEEXPEDITEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstTELEPHONEEXPEDITEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONEEXPEDITEUR";
                    lst.Add(lstTELEPHONEEXPEDITEUR);
                    return lst[0];
                }

                // EMAILEXPEDITEUR feeds strEmail. It is also the new client's email when the
                // lookup finds a record without an id.
                if (String.IsNullOrEmpty(objTransfert.EMAILEXPEDITEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstEMAILEXPEDITEUR = new clsTctransferts();
                    lstEMAILEXPEDITEUR.clsResultat = new clsResultat();
                    lstEMAILEXPEDITEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstEMAILEXPEDITEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstEMAILEXPEDITEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! EMAILEXPEDITEUR";
                    lst.Add(lstEMAILEXPEDITEUR);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.ID_TYPEPIECEEXPEDITEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_TYPEPIECEEXPEDITEUR = new clsTctransferts();
                    lstID_TYPEPIECEEXPEDITEUR.clsResultat = new clsResultat();
                    lstID_TYPEPIECEEXPEDITEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_TYPEPIECEEXPEDITEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_TYPEPIECEEXPEDITEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPEPIECEEXPEDITEUR";
                    lst.Add(lstID_TYPEPIECEEXPEDITEUR);
                    return lst[0];
                }

                // The recipient fields checked from here are copied to the transfer unchanged. The
                // request record instead gets an empty recipient phone and the saved transfer's id
                // in its recipient-name field.
                if (String.IsNullOrEmpty(objTransfert.NOMPRENOMSDESTINATAIRE) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstNOMPRENOMSDESTINATAIRE = new clsTctransferts();
                    lstNOMPRENOMSDESTINATAIRE.clsResultat = new clsResultat();
                    lstNOMPRENOMSDESTINATAIRE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstNOMPRENOMSDESTINATAIRE.clsResultat.SL_RESULTAT = "FALSE";
                    lstNOMPRENOMSDESTINATAIRE.clsResultat.SL_MESSAGE = "Mandatory input !!! NOMPRENOMSDESTINATAIRE";
                    lst.Add(lstNOMPRENOMSDESTINATAIRE);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.TELEPHONEDESTINATAIRE) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstTELEPHONEDESTINATAIRE = new clsTctransferts();
                    lstTELEPHONEDESTINATAIRE.clsResultat = new clsResultat();
                    lstTELEPHONEDESTINATAIRE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstTELEPHONEDESTINATAIRE.clsResultat.SL_RESULTAT = "FALSE";
                    lstTELEPHONEDESTINATAIRE.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONEDESTINATAIRE";
                    lst.Add(lstTELEPHONEDESTINATAIRE);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.ID_TYPEPIECEDESTINATAIRE) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_TYPEPIECEDESTINATAIRE = new clsTctransferts();
                    lstID_TYPEPIECEDESTINATAIRE.clsResultat = new clsResultat();
                    lstID_TYPEPIECEDESTINATAIRE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_TYPEPIECEDESTINATAIRE.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_TYPEPIECEDESTINATAIRE.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPEPIECEDESTINATAIRE";
                    lst.Add(lstID_TYPEPIECEDESTINATAIRE);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.CODETRACKING) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstCODETRACKING = new clsTctransferts();
                    lstCODETRACKING.clsResultat = new clsResultat();
                    lstCODETRACKING.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstCODETRACKING.clsResultat.SL_RESULTAT = "FALSE";
                    lstCODETRACKING.clsResultat.SL_MESSAGE = "Mandatory input !!! CODETRACKING";
                    lst.Add(lstCODETRACKING);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.ID_MODELIVRAISON) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_MODELIVRAISON = new clsTctransferts();
                    lstID_MODELIVRAISON.clsResultat = new clsResultat();
                    lstID_MODELIVRAISON.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_MODELIVRAISON.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_MODELIVRAISON.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_MODELIVRAISON";
                    lst.Add(lstID_MODELIVRAISON);
                    return lst[0];
                }

                // DATE_SAISIETRANSFERT later goes to DateTime.Parse, both for the transfer and for
                // a new client's CL_DATESAISIE. A non-empty value that cannot be parsed passes
                // here and fails inside the try block.
                if (String.IsNullOrEmpty(objTransfert.DATE_SAISIETRANSFERT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstDATE_SAISIETRANSFERT = new clsTctransferts();
                    lstDATE_SAISIETRANSFERT.clsResultat = new clsResultat();
                    lstDATE_SAISIETRANSFERT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstDATE_SAISIETRANSFERT.clsResultat.SL_RESULTAT = "FALSE";
                    lstDATE_SAISIETRANSFERT.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_SAISIETRANSFERT";
                    lst.Add(lstDATE_SAISIETRANSFERT);
                    return lst[0];
                }

                // This date and the arrival and withdrawal dates below are checked only for
                // presence. They are parsed in the save loop under fr-FR.
                if (String.IsNullOrEmpty(objTransfert.DATE_DEPARTTRANSFERT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstDATE_DEPARTTRANSFERT = new clsTctransferts();
                    lstDATE_DEPARTTRANSFERT.clsResultat = new clsResultat();
                    lstDATE_DEPARTTRANSFERT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstDATE_DEPARTTRANSFERT.clsResultat.SL_RESULTAT = "FALSE";
                    lstDATE_DEPARTTRANSFERT.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_DEPARTTRANSFERT";
                    lst.Add(lstDATE_DEPARTTRANSFERT);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.DATE_ARRIVEETRANSFERT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstDATE_ARRIVEETRANSFERT = new clsTctransferts();
                    lstDATE_ARRIVEETRANSFERT.clsResultat = new clsResultat();
                    lstDATE_ARRIVEETRANSFERT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstDATE_ARRIVEETRANSFERT.clsResultat.SL_RESULTAT = "FALSE";
                    lstDATE_ARRIVEETRANSFERT.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_ARRIVEETRANSFERT";
                    lst.Add(lstDATE_ARRIVEETRANSFERT);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.DATE_RETRAITTRANSFERT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstDATE_RETRAITTRANSFERT = new clsTctransferts();
                    lstDATE_RETRAITTRANSFERT.clsResultat = new clsResultat();
                    lstDATE_RETRAITTRANSFERT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstDATE_RETRAITTRANSFERT.clsResultat.SL_RESULTAT = "FALSE";
                    lstDATE_RETRAITTRANSFERT.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_RETRAITTRANSFERT";
                    lst.Add(lstDATE_RETRAITTRANSFERT);
                    return lst[0];
                }

                // STATUT_TRANSFERT and ST_CODESTATUTTRANSFERT, checked further down, are both
                // required and are both copied to the transfer as given.
                if (String.IsNullOrEmpty(objTransfert.STATUT_TRANSFERT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstSTATUT_TRANSFERT = new clsTctransferts();
                    lstSTATUT_TRANSFERT.clsResultat = new clsResultat();
                    lstSTATUT_TRANSFERT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstSTATUT_TRANSFERT.clsResultat.SL_RESULTAT = "FALSE";
                    lstSTATUT_TRANSFERT.clsResultat.SL_MESSAGE = "Mandatory input !!! STATUT_TRANSFERT";
                    lst.Add(lstSTATUT_TRANSFERT);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.ID_COMMUNEDEPART) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_COMMUNEDEPART = new clsTctransferts();
                    lstID_COMMUNEDEPART.clsResultat = new clsResultat();
                    lstID_COMMUNEDEPART.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_COMMUNEDEPART.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_COMMUNEDEPART.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNEDEPART";
                    lst.Add(lstID_COMMUNEDEPART);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.ID_COMMUNEARRIVEE) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_COMMUNEARRIVEE = new clsTctransferts();
                    lstID_COMMUNEARRIVEE.clsResultat = new clsResultat();
                    lstID_COMMUNEARRIVEE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_COMMUNEARRIVEE.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_COMMUNEARRIVEE.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNEARRIVEE";
                    lst.Add(lstID_COMMUNEARRIVEE);
                    return lst[0];
                }

                // ADRESSE_LIVRAISON goes to the transfer, while the request record sets its own
                // delivery address to "".
                if (String.IsNullOrEmpty(objTransfert.ADRESSE_LIVRAISON) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstADRESSE_LIVRAISON = new clsTctransferts();
                    lstADRESSE_LIVRAISON.clsResultat = new clsResultat();
                    lstADRESSE_LIVRAISON.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstADRESSE_LIVRAISON.clsResultat.SL_RESULTAT = "FALSE";
                    lstADRESSE_LIVRAISON.clsResultat.SL_MESSAGE = "Mandatory input !!! ADRESSE_LIVRAISON";
                    lst.Add(lstADRESSE_LIVRAISON);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.ID_TRANSPORTEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_TRANSPORTEUR = new clsTctransferts();
                    lstID_TRANSPORTEUR.clsResultat = new clsResultat();
                    lstID_TRANSPORTEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_TRANSPORTEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_TRANSPORTEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TRANSPORTEUR";
                    lst.Add(lstID_TRANSPORTEUR);
                    return lst[0];
                }

                // POIDSCOLIS and the three dimensions after it are checked only for presence here.
                // They go through decimal.Parse later, where the fr-FR comma is the decimal
                // separator.
                if (String.IsNullOrEmpty(objTransfert.POIDSCOLIS) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstPOIDSCOLIS = new clsTctransferts();
                    lstPOIDSCOLIS.clsResultat = new clsResultat();
                    lstPOIDSCOLIS.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstPOIDSCOLIS.clsResultat.SL_RESULTAT = "FALSE";
                    lstPOIDSCOLIS.clsResultat.SL_MESSAGE = "Mandatory input !!! POIDSCOLIS";
                    lst.Add(lstPOIDSCOLIS);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.LONGUEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstLONGUEUR = new clsTctransferts();
                    lstLONGUEUR.clsResultat = new clsResultat();
                    lstLONGUEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstLONGUEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstLONGUEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! LONGUEUR";
                    lst.Add(lstLONGUEUR);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.LARGEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstLARGEUR = new clsTctransferts();
                    lstLARGEUR.clsResultat = new clsResultat();
                    lstLARGEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstLARGEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstLARGEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! LARGEUR";
                    lst.Add(lstLARGEUR);
                    return lst[0];
                }

                if (String.IsNullOrEmpty(objTransfert.HAUTEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstHAUTEUR = new clsTctransferts();
                    lstHAUTEUR.clsResultat = new clsResultat();
                    lstHAUTEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstHAUTEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstHAUTEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! HAUTEUR";
                    lst.Add(lstHAUTEUR);
                    return lst[0];
                }

                // The first item's ID_UTILISATEUR is also the user set on a newly created client.
                if (String.IsNullOrEmpty(objTransfert.ID_UTILISATEUR) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstID_UTILISATEUR = new clsTctransferts();
                    lstID_UTILISATEUR.clsResultat = new clsResultat();
                    lstID_UTILISATEUR.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstID_UTILISATEUR.clsResultat.SL_RESULTAT = "FALSE";
                    lstID_UTILISATEUR.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_UTILISATEUR";
                    lst.Add(lstID_UTILISATEUR);
                    return lst[0];
                }

                // CL_IDCLIENT must be present, yet the saved transfer gets the client id resolved
                // by the phone lookup, not this value.
                if (String.IsNullOrEmpty(objTransfert.CL_IDCLIENT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstCL_IDCLIENT = new clsTctransferts();
                    lstCL_IDCLIENT.clsResultat = new clsResultat();
                    lstCL_IDCLIENT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstCL_IDCLIENT.clsResultat.SL_RESULTAT = "FALSE";
                    lstCL_IDCLIENT.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_IDCLIENT";
                    lst.Add(lstCL_IDCLIENT);
                    return lst[0];
                }

                if (string.IsNullOrEmpty(objTransfert.COMMENTAIRE_LIVRAISON) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstCOMMENTAIRE_LIVRAISON = new clsTctransferts();
                    lstCOMMENTAIRE_LIVRAISON.clsResultat = new clsResultat();
                    lstCOMMENTAIRE_LIVRAISON.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstCOMMENTAIRE_LIVRAISON.clsResultat.SL_RESULTAT = "FALSE";
                    lstCOMMENTAIRE_LIVRAISON.clsResultat.SL_MESSAGE = "Mandatory input !!! COMMENTAIRE_LIVRAISON";
                    lst.Add(lstCOMMENTAIRE_LIVRAISON);
                    return lst[0];
                }

                // The reference is required on input. The reference used in the email is replaced
                // by the one re-read from the saved row when that reload returns rows.
                if (string.IsNullOrEmpty(objTransfert.REFERENCE_TRANSFERT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstREFERENCE_TRANSFERT = new clsTctransferts();
                    lstREFERENCE_TRANSFERT.clsResultat = new clsResultat();
                    lstREFERENCE_TRANSFERT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstREFERENCE_TRANSFERT.clsResultat.SL_RESULTAT = "FALSE";
                    lstREFERENCE_TRANSFERT.clsResultat.SL_MESSAGE = "Mandatory input !!! REFERENCE_TRANSFERT";
                    lst.Add(lstREFERENCE_TRANSFERT);
                    return lst[0];
                }

                if (string.IsNullOrEmpty(objTransfert.ST_CODESTATUTTRANSFERT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstSCODESTATUTTRANSFERT = new clsTctransferts();
                    lstSCODESTATUTTRANSFERT.clsResultat = new clsResultat();
                    lstSCODESTATUTTRANSFERT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstSCODESTATUTTRANSFERT.clsResultat.SL_RESULTAT = "FALSE";
                    lstSCODESTATUTTRANSFERT.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_CODESTATUTTRANSFERT";
                    lst.Add(lstSCODESTATUTTRANSFERT);
                    return lst[0];
                }

                // VOLUMECOLIS goes through decimal.Parse, and COUT_TRANSFERT, checked next,
                // through double.Parse. That double is the amount passed to the payment email.
                if (string.IsNullOrEmpty(objTransfert.VOLUMECOLIS) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstVOLUMECOLIS = new clsTctransferts();
                    lstVOLUMECOLIS.clsResultat = new clsResultat();
                    lstVOLUMECOLIS.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstVOLUMECOLIS.clsResultat.SL_RESULTAT = "FALSE";
                    lstVOLUMECOLIS.clsResultat.SL_MESSAGE = "Mandatory input !!! VOLUMECOLIS";
                    lst.Add(lstVOLUMECOLIS);
                    return lst[0];
                }

                if (string.IsNullOrEmpty(objTransfert.COUT_TRANSFERT) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstCOUT_TRANSFERT = new clsTctransferts();
                    lstCOUT_TRANSFERT.clsResultat = new clsResultat();
                    lstCOUT_TRANSFERT.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstCOUT_TRANSFERT.clsResultat.SL_RESULTAT = "FALSE";
                    lstCOUT_TRANSFERT.clsResultat.SL_MESSAGE = "Mandatory input !!! COUT_TRANSFERT";
                    lst.Add(lstCOUT_TRANSFERT);
                    return lst[0];
                }

                // The first item's ADRESSE_DEPART becomes the address of a newly created client.
                if (string.IsNullOrEmpty(objTransfert.ADRESSE_DEPART) && (objTransfert.clsObjetEnvoi.TYPEOPERATION == "0" || objTransfert.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var lstADRESSE_DEPART = new clsTctransferts();
                    lstADRESSE_DEPART.clsResultat = new clsResultat();
                    lstADRESSE_DEPART.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lstADRESSE_DEPART.clsResultat.SL_RESULTAT = "FALSE";
                    lstADRESSE_DEPART.clsResultat.SL_MESSAGE = "Mandatory input !!! ADRESSE_DEPART";
                    lst.Add(lstADRESSE_DEPART);
                    return lst[0];
                }

                // Reached only after an item passes every check, and it overwrites the address
                // kept from the previous item.
                strEmail = objTransfert.EMAILEXPEDITEUR;
            }

            // Everything from the transaction start to the last email shares this try. Any
            // exception, including parse errors or Objets[0] on an empty list, lands in a catch
            // that puts a FALSE entry first.
            try
            {
                // The transaction opens on clsDonnee, so the client creation, the transfer saves
                // and the request records all pass through it and end together in finally.
                clsDonnee.pvgDemarrerTransaction();
                //Traitement de la situation CLIENT

                var numeroClient = "";

                // The client is resolved once, from the first item only, and its id is then
                // stamped on every transfer in the batch.
                var objTcClientsWsbll = new clsTcclientsWSBLL();

                var objTcclientsNET = new clsTcclients();
                var objPARAMni = new clsObjetEnvoi();
                // The lookup gets the agency id and then the sender phone, both taken from the
                // first item.
                objPARAMni.OE_PARAM = new[] { Objets[0].ID_AGENCE, Objets[0].TELEPHONEEXPEDITEUR };
                objTcclientsNET = objTcClientsWsbll.pvgTableLibelleSelonNumeroTelephone(clsDonnee, objPARAMni);
                // Three outcomes follow: a record with a non-empty CL_IDCLIENT is reused; a record
                // with an empty id leads to a client built from the sender fields; no record leads
                // to a client built from the CL_ fields.
                if (objTcclientsNET != null)
                {
                    // An empty id counts as no existing client; only a non-empty id is reused as
                    // numeroClient.
                    if (objTcclientsNET.CL_IDCLIENT != "")
                    {
                        numeroClient = objTcclientsNET.CL_IDCLIENT;
                    }
                    else
                    {
                        //                        Ajout du CLIENT
                        var objRetour2 = new clsObjetRetour();
                        // The new client takes the sender's name and email from the first item.
                        // The pays, ville and commune ids are set to "1", and the type and status
                        // codes are fixed values.
                        var objTctransfertsNEW = new clsTcclients();

                        objTctransfertsNEW.ID_AGENCE = Objets[0].ID_AGENCE;
                        // Id and code are left empty here. The id used afterwards is the string
                        // read back from objRetour2.OR_STRING.
                        objTctransfertsNEW.CL_IDCLIENT = "";
                        objTctransfertsNEW.CL_CODECLIENT = "";
                        objTctransfertsNEW.CL_NOMPRENOMSCLIENT = Objets[0].NOMPRENOMSEXPEDITEUR;
                        objTctransfertsNEW.CL_EMAILCLIENT = Objets[0].EMAILEXPEDITEUR;
                        objTctransfertsNEW.CL_TELEPHONECLIENT = Objets[0].TELEPHONEEXPEDITEUR;
                        objTctransfertsNEW.CL_ADRESSECLIENT = Objets[0].ADRESSE_DEPART;
                        objTctransfertsNEW.ID_PAYS = "1";
                        objTctransfertsNEW.ID_VILLE = "1";
                        objTctransfertsNEW.ID_COMMUNE = "1";
                        // CL_DATESAISIE is parsed from the first transfer's entry date under
                        // fr-FR, so a value it cannot read throws into the general catch.
                        objTctransfertsNEW.CL_DATESAISIE = DateTime.Parse(Objets[0].DATE_SAISIETRANSFERT);
                        objTctransfertsNEW.CL_CODEPOSTALCLIENT = "";
                        objTctransfertsNEW.TY_CODETYPECLIENT = "001"; //Client particulier
                        objTctransfertsNEW.ST_CODESTATUTCLIENT = "01"; //Client affecte
                        objTctransfertsNEW.ID_UTILISATEUR = Objets[0].ID_UTILISATEUR;
                        objTctransfertsNEW.TYPEOPERATION = "0";
                        //                Enregistrement du CLIENT
                        objRetour2.SetValue(
                            true,
                            objTcClientsWsbll.pvgMiseajour(clsDonnee,
                                objTctransfertsNEW, objEnvoi),
                            "Operation successfully completed !!!");
                        // numeroClient takes whatever OR_STRING holds after SetValue wraps the
                        // pvgMiseajour result. That value is copied into CL_IDCLIENT of each
                        // transfer.
                        numeroClient = objRetour2.OR_STRING;
                    }
                }
                else
                {
                    // With no lookup record, the same creation runs, except that name and email
                    // come from CL_NOMPRENOMSCLIENT and CL_EMAILCLIENT of the first item. Those
                    // two are not among the checked inputs, so they may be empty.
                    var objRetour2 = new clsObjetRetour();
                    var objTctransfertsNEW = new clsTcclients();

                    objTctransfertsNEW.ID_AGENCE = Objets[0].ID_AGENCE;
                    objTctransfertsNEW.CL_IDCLIENT = "";
                    objTctransfertsNEW.CL_CODECLIENT = "";
                    objTctransfertsNEW.CL_NOMPRENOMSCLIENT = Objets[0].CL_NOMPRENOMSCLIENT;
                    objTctransfertsNEW.CL_EMAILCLIENT = Objets[0].CL_EMAILCLIENT;
                    objTctransfertsNEW.CL_TELEPHONECLIENT = Objets[0].TELEPHONEEXPEDITEUR;
                    objTctransfertsNEW.CL_ADRESSECLIENT = Objets[0].ADRESSE_DEPART;
                    objTctransfertsNEW.ID_PAYS = "1";
                    objTctransfertsNEW.ID_VILLE = "1";
                    objTctransfertsNEW.ID_COMMUNE = "1";
                    // Same fr-FR parse of the first item's entry date as in the branch above.
                    objTctransfertsNEW.CL_DATESAISIE = DateTime.Parse(Objets[0].DATE_SAISIETRANSFERT);
                    objTctransfertsNEW.CL_CODEPOSTALCLIENT = "";
                    objTctransfertsNEW.TY_CODETYPECLIENT = "001"; //Client particulier
                    objTctransfertsNEW.ST_CODESTATUTCLIENT = "01"; //Client affecte
                    objTctransfertsNEW.ID_UTILISATEUR = Objets[0].ID_UTILISATEUR;
                    objTctransfertsNEW.TYPEOPERATION = "0";
                    //                Enregistrement du CLIENT
                    objRetour2.SetValue(
                        true,
                        objTcClientsWsbll.pvgMiseajour(clsDonnee,
                            objTctransfertsNEW, objEnvoi),
                        "Operation successfully completed !!!");
                    numeroClient = objRetour2.OR_STRING;
                }


                //            Recuperation du numero transfert pour operations
                foreach (var objRecuperationTransfert in Objets)
                {
                    // Each item gets a fresh envelope. The transfer and request saves receive it
                    // without the OE_D and OE_X values set at the start.
                    objEnvoi = new clsObjetEnvoi();
                    var objTctransfertsWsbll = new clsTctransfertsWSBLL();
                    // Each item is copied field by field into a BOJ transfer. String inputs
                    // checked above become DateTime, decimal and double here.
                    var objTctransferts = new BOJ.clsTctransferts();

                    // Captured before the save so the request record can carry the input id. The
                    // id returned by the save arrives through objRetour.OR_STRING.
                    strNumeroTransfert = objRecuperationTransfert.ID_TRANSFERTS;

                    objTctransferts.ID_AGENCE = objRecuperationTransfert.ID_AGENCE;
                    objTctransferts.ID_TRANSFERTS = objRecuperationTransfert.ID_TRANSFERTS;
                    objTctransferts.ID_DEVICE = objRecuperationTransfert.ID_DEVICE;
                    objTctransferts.NOMPRENOMSEXPEDITEUR = objRecuperationTransfert.NOMPRENOMSEXPEDITEUR;
                    objTctransferts.TELEPHONEEXPEDITEUR = objRecuperationTransfert.TELEPHONEEXPEDITEUR;
                    objTctransferts.ID_TYPEPIECEEXPEDITEUR = objRecuperationTransfert.ID_TYPEPIECEEXPEDITEUR;
                    objTctransferts.NOMPRENOMSDESTINATAIRE = objRecuperationTransfert.NOMPRENOMSDESTINATAIRE;
                    objTctransferts.TELEPHONEDESTINATAIRE = objRecuperationTransfert.TELEPHONEDESTINATAIRE;
                    objTctransferts.ID_TYPEPIECEDESTINATAIRE = objRecuperationTransfert.ID_TYPEPIECEDESTINATAIRE;
                    objTctransferts.CODETRACKING = objRecuperationTransfert.CODETRACKING;
                    objTctransferts.ID_MODELIVRAISON = objRecuperationTransfert.ID_MODELIVRAISON;
                    // DateTime.Parse throws FormatException for text it cannot read under fr-FR.
                    // That aborts the rest of the batch through the general catch.
                    objTctransferts.DATE_SAISIETRANSFERT = DateTime.Parse(objRecuperationTransfert.DATE_SAISIETRANSFERT);
                    objTctransferts.DATE_DEPARTTRANSFERT = DateTime.Parse(objRecuperationTransfert.DATE_DEPARTTRANSFERT);
                    objTctransferts.DATE_ARRIVEETRANSFERT = DateTime.Parse(objRecuperationTransfert.DATE_ARRIVEETRANSFERT);
                    objTctransferts.DATE_RETRAITTRANSFERT = DateTime.Parse(objRecuperationTransfert.DATE_RETRAITTRANSFERT);
                    objTctransferts.STATUT_TRANSFERT = objRecuperationTransfert.STATUT_TRANSFERT;
                    objTctransferts.ID_COMMUNEDEPART = objRecuperationTransfert.ID_COMMUNEDEPART;
                    objTctransferts.ID_COMMUNEARRIVEE = objRecuperationTransfert.ID_COMMUNEARRIVEE;
                    objTctransferts.ADRESSE_LIVRAISON = objRecuperationTransfert.ADRESSE_LIVRAISON;
                    objTctransferts.ID_TRANSPORTEUR = objRecuperationTransfert.ID_TRANSPORTEUR;
                    // decimal.Parse under fr-FR reads "12,75" as 12.75. The same rule holds for
                    // the three dimensions and VOLUMECOLIS.
                    objTctransferts.POIDSCOLIS = decimal.Parse(objRecuperationTransfert.POIDSCOLIS);
                    objTctransferts.LONGUEUR = decimal.Parse(objRecuperationTransfert.LONGUEUR);
                    objTctransferts.LARGEUR = decimal.Parse(objRecuperationTransfert.LARGEUR);
                    objTctransferts.HAUTEUR = decimal.Parse(objRecuperationTransfert.HAUTEUR);
                    objTctransferts.ID_UTILISATEUR = objRecuperationTransfert.ID_UTILISATEUR;
                    // The input CL_IDCLIENT is replaced by numeroClient, so every item in the
                    // batch points to the same resolved client.
                    objTctransferts.CL_IDCLIENT = numeroClient;
                    objTctransferts.COMMENTAIRE_LIVRAISON = objRecuperationTransfert.COMMENTAIRE_LIVRAISON;
                    objTctransferts.REFERENCE_TRANSFERT = objRecuperationTransfert.REFERENCE_TRANSFERT;
                    objTctransferts.ST_CODESTATUTTRANSFERT = objRecuperationTransfert.ST_CODESTATUTTRANSFERT;
                    objTctransferts.VOLUMECOLIS = decimal.Parse(objRecuperationTransfert.VOLUMECOLIS);
                    // The cost becomes a double and is later passed unchanged as the email amount.
                    objTctransferts.COUT_TRANSFERT = double.Parse(objRecuperationTransfert.COUT_TRANSFERT);
                    objTctransferts.ADRESSE_DEPART = objRecuperationTransfert.ADRESSE_DEPART;
                    // The item's TYPEOPERATION is forwarded, so pvgMiseajour receives the same
                    // code that chose the validation rules above.
                    objTctransferts.TYPEOPERATION = objRecuperationTransfert.clsObjetEnvoi.TYPEOPERATION;
                    //                Enregistrement des TRANSFERTS
                    objRetour.SetValue(true,
                        objTctransfertsWsbll.pvgMiseajour(clsDonnee, objTctransferts, objEnvoi),
                        "Operation successfully completed !!!");

                    // Only items whose save leaves OR_BOOLEEN true get the reload, request record,
                    // email and success entry. Other items add nothing to lst.
                    if (objRetour.OR_BOOLEEN)
                    {
                        // Name, reference and amount are taken before the reload. The reference
                        // and the link may then be replaced by values from the saved row.
                        var emailDestinataireTransfert = strEmail;
                        var nomPrenomExpediteur = objTctransferts.NOMPRENOMSEXPEDITEUR;
                        var referenceTransfert = objTctransferts.REFERENCE_TRANSFERT;
                        var montantTransfert = objTctransferts.COUT_TRANSFERT;

                        //Chargement du transfert enregistré
                        var objEnvoiChargement = new clsObjetEnvoi();
                        // A fresh BLL instance performs the reload; the save above used the
                        // previous one.
                        objTctransfertsWsbll = new clsTctransfertsWSBLL();
                        // The reload is keyed on the agency and on objRetour.OR_STRING. That field
                        // still holds the transfer save's result here, before objRetour is reused
                        // for the request save.
                        objEnvoiChargement.OE_PARAM = new[] { objRecuperationTransfert.ID_AGENCE, objRetour.OR_STRING };
                        var objRetour2 = new clsObjetRetour();
                        objRetour2.SetValue(true,
                            objTctransfertsWsbll.pvgChargerDansDataSet(clsDonnee, objEnvoiChargement),
                            "Operation successfully completed !!!");

                        // The link stays empty if the reload returns no rows, and the email below
                        // is then sent with an empty link.
                        var urlLienPaiement = "";
                        // If several rows come back, the last row's URL and reference remain,
                        // since each pass overwrites them.
                        if (objRetour2.OR_BOOLEEN)
                        {
                            //                    Recuperation des données du recu
                            if (objRetour2.OR_DATASET.Tables[0].Rows.Count > 0)
                                foreach (DataRow dr in objRetour2.OR_DATASET.Tables[0].Rows)
                                {
                                    //Chargement des articles dans le dataset
                                    var objtransfertDto = new clsTctransferts();
                                    objtransfertDto.clsResultat = new clsResultat();
                                    // Every column read here must exist in the reloaded table. A
                                    // missing column makes the DataRow indexer throw
                                    // ArgumentException, which goes to the general catch.
                                    objtransfertDto.ID_TRANSFERTS = dr["ID_TRANSFERTS"].ToString();
                                    objtransfertDto.ID_DEVICE = dr["ID_DEVICE"].ToString();
                                    objtransfertDto.ID_AGENCE = dr["ID_AGENCE"].ToString();
                                    objtransfertDto.NOMPRENOMSEXPEDITEUR = dr["NOMPRENOMSEXPEDITEUR"].ToString();
                                    objtransfertDto.TELEPHONEEXPEDITEUR = dr["TELEPHONEEXPEDITEUR"].ToString();
                                    objtransfertDto.CL_EMAILCLIENT = dr["CL_EMAILCLIENT"].ToString();
                                    objtransfertDto.ID_TYPEPIECEEXPEDITEUR = dr["ID_TYPEPIECEEXPEDITEUR"].ToString();
                                    objtransfertDto.NOMPRENOMSDESTINATAIRE = dr["NOMPRENOMSDESTINATAIRE"].ToString();
                                    objtransfertDto.TELEPHONEDESTINATAIRE = dr["TELEPHONEDESTINATAIRE"].ToString();
                                    objtransfertDto.ID_TYPEPIECEDESTINATAIRE = dr["ID_TYPEPIECEDESTINATAIRE"].ToString();
                                    objtransfertDto.CODETRACKING = dr["CODETRACKING"].ToString();
                                    objtransfertDto.ID_MODELIVRAISON = dr["ID_MODELIVRAISON"].ToString();
                                    // pvgFormaterDate receives the column's ToString() text, which
                                    // at this point is produced under the fr-FR culture.
                                    objtransfertDto.DATE_SAISIETRANSFERT = ClasseDate.pvgFormaterDate(dr["DATE_SAISIETRANSFERT"].ToString());
                                    objtransfertDto.DATE_DEPARTTRANSFERT = ClasseDate.pvgFormaterDate(dr["DATE_DEPARTTRANSFERT"].ToString());
                                    objtransfertDto.DATE_ARRIVEETRANSFERT = ClasseDate.pvgFormaterDate(dr["DATE_ARRIVEETRANSFERT"].ToString());
                                    objtransfertDto.DATE_RETRAITTRANSFERT = ClasseDate.pvgFormaterDate(dr["DATE_RETRAITTRANSFERT"].ToString());
                                    objtransfertDto.STATUT_TRANSFERT = dr["STATUT_TRANSFERT"].ToString();
                                    objtransfertDto.ID_COMMUNEDEPART = dr["ID_COMMUNEDEPART"].ToString();
                                    objtransfertDto.ID_COMMUNEARRIVEE = dr["ID_COMMUNEARRIVEE"].ToString();
                                    objtransfertDto.ADRESSE_LIVRAISON = dr["ADRESSE_LIVRAISON"].ToString();
                                    objtransfertDto.ID_TRANSPORTEUR = dr["ID_TRANSPORTEUR"].ToString();
                                    objtransfertDto.LONGUEUR = dr["LONGUEUR"].ToString();
                                    objtransfertDto.LARGEUR = dr["LARGEUR"].ToString();
                                    objtransfertDto.HAUTEUR = dr["HAUTEUR"].ToString();
                                    objtransfertDto.ID_UTILISATEUR = dr["ID_UTILISATEUR"].ToString();
                                    objtransfertDto.REFERENCE_TRANSFERT = dr["REFERENCE_TRANSFERT"].ToString();
                                    // The link is the URL_PAYEMENT setting with the reference
                                    // appended and no separator added: a setting "P/" and
                                    // reference "R7" give "P/R7".
                                    objtransfertDto.URL_PAYEMENT =
                                        ConfigurationManager.AppSettings["URL_PAYEMENT"] + objtransfertDto.REFERENCE_TRANSFERT;
                                    objtransfertDto.LIBELLE_MODELIVRAISON = dr["LIBELLE_MODELIVRAISON"].ToString();
                                    objtransfertDto.ST_CODESTATUTTRANSFERT = dr["ST_CODESTATUTTRANSFERT"].ToString();
                                    objtransfertDto.ST_LIBELLESTATUTTRANSFERT = dr["ST_LIBELLESTATUTTRANSFERT"].ToString();
                                    objtransfertDto.NOMPRENOMS_TRANSPORTEUR = dr["NOMPRENOMS_TRANSPORTEUR"].ToString();
                                    objtransfertDto.CL_IDCLIENT = dr["CL_IDCLIENT"].ToString();
                                    objtransfertDto.CL_CODECLIENT = dr["CL_CODECLIENT"].ToString();
                                    objtransfertDto.CL_NOMPRENOMSCLIENT = dr["CL_NOMPRENOMSCLIENT"].ToString();
                                    // Copied out so the email below uses the stored link and
                                    // reference rather than the input values.
                                    urlLienPaiement = objtransfertDto.URL_PAYEMENT;
                                    referenceTransfert = objtransfertDto.REFERENCE_TRANSFERT;
                                }
                        }


                        //Enregistrer dans la table transfertsdemande pour traiter les paiements en ligne
                        var objTctrfDemandeWsbll = new clsTctransfertsdemandeWSBLL();
                        // Most fields of the request record are blank or zero. TYPEOPERATION "3"
                        // is passed to its pvgMiseajour.
                        var objTctransfertsdemande = new clsTctransfertsdemande();

                        objTctransfertsdemande.ID_AGENCE = objTctransferts.ID_AGENCE;
                        // ID_TRANSFERTSDEMANDE takes the input ID_TRANSFERTS, which a "0" item
                        // need not supply.
                        objTctransfertsdemande.ID_TRANSFERTSDEMANDE = strNumeroTransfert;
                        objTctransfertsdemande.NOMPRENOMSEXPEDITEUR = "";
                        objTctransfertsdemande.TELEPHONEEXPEDITEUR = "";
                        objTctransfertsdemande.EMAILEXPEDITEUR = "";
                        // This read of objRetour.OR_STRING, the id returned by the transfer save,
                        // must come before the SetValue below, which replaces objRetour's
                        // contents.
                        objTctransfertsdemande.NOMPRENOMSDESTINATAIRE = objRetour.OR_STRING;
                        objTctransfertsdemande.TELEPHONEDESTINATAIRE = "";
                        objTctransfertsdemande.TYPEDECOLIS = "";
                        objTctransfertsdemande.NBRECOLOIS = 0;
                        // Reuses the entry date already parsed for the transfer, so no second
                        // parse happens here.
                        objTctransfertsdemande.DATE_SAISIETRANSFERTSDEMANDE = objTctransferts.DATE_SAISIETRANSFERT;
                        objTctransfertsdemande.ADRESSE_LIVRAISON = "";
                        objTctransfertsdemande.POIDSCOLIS = 0;
                        objTctransfertsdemande.LONGUEUR = 0;
                        objTctransfertsdemande.LARGEUR = 0;
                        objTctransfertsdemande.HAUTEUR = 0;
                        objTctransfertsdemande.COMMENTAIRE_SPECIAL = "";
                        objTctransfertsdemande.VOLUMECOLIS = 0;
                        objTctransfertsdemande.ADRESSE_DEPART = "";
                        objTctransfertsdemande.TYPEOPERATION = "3";

                        // objRetour now reflects the request save, and this is the value finally
                        // reads. The flag passed to pvgTerminerTransaction therefore depends on
                        // the last request save and on lst.
                        objRetour.SetValue(true,
                            objTctrfDemandeWsbll.pvgMiseajour(clsDonnee, objTctransfertsdemande, objEnvoi),
                            "Operation successfully completed !!!");

                        var dateTimeEnvoi = DateTime.Now;
                        var messageErreurEnvoi = "";
                        // The email goes to strEmail, the last validated item's sender address.
                        // Text without "@" skips sending, and the item still gets its success
                        // entry.
                        if (emailDestinataireTransfert.Contains("@"))
                        {

                            // Any exception thrown while sending reaches the general catch, which
                            // puts a FALSE entry first.
                            var objEmail = new Utilities.EmailService();

                            //Envoi de message de paiement
                            objEmail.SendLienPaiementTransfertEmail(emailDestinataireTransfert, nomPrenomExpediteur,
                                referenceTransfert, montantTransfert,
                                urlLienPaiement);
                        }


                        // One success entry is added per saved transfer. With several items lst
                        // holds several, but only lst[0] is returned.
                        var objTransfertDto = new clsTctransferts();
                        objTransfertDto.clsResultat = new clsResultat();
                        objTransfertDto.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        objTransfertDto.clsResultat.SL_RESULTAT = "TRUE";
                        objTransfertDto.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        lst.Add(objTransfertDto);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Insert at index 0 makes the error the returned entry even after earlier items
                // succeeded. Example: item 1 saved and added SUCCESS, item 2 throws, so lst
                // becomes [FALSE, SUCCESS] and the caller gets FALSE.
                var objTransfertDto = new clsTctransferts();
                objTransfertDto.clsResultat = new clsResultat();
                objTransfertDto.clsResultat.SL_RESULTAT = "FALSE";
                objTransfertDto.clsResultat.SL_MESSAGE = ex.Message;
                lst.Insert(0, objTransfertDto);
            }
            catch (Exception Ex)
            {
                // Same handling as the SqlException case. It covers parse failures, missing
                // DataRow columns, mail errors and Objets[0] on an empty list.
                var objTransfertDto = new clsTctransferts();
                objTransfertDto.clsResultat = new clsResultat();
                objTransfertDto.clsResultat.SL_RESULTAT = "FALSE";
                objTransfertDto.clsResultat.SL_MESSAGE = Ex.Message;
                lst.Insert(0, objTransfertDto);
            }
            finally
            {
                // The flag is true when the last SetValue left objRetour.OR_BOOLEEN false or any
                // entry in lst says "FALSE". Each catch adds such an entry, so any caught
                // exception makes it true. Every entry carries a clsResultat, so the lambda reads
                // no null.
                clsDonnee.pvgTerminerTransaction(!objRetour.OR_BOOLEEN || lst.Exists(t => t.clsResultat.SL_RESULTAT == "FALSE"));
            }

            // The first entry decides the reply: an inserted error if one occurred, otherwise the
            // success entry of the first saved item.
            return lst[0];
        }

        #endregion
    }
}
