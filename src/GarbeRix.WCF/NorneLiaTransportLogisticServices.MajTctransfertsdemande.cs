/*
 * Validates a batch of transfer-request records, saves them in one database transaction and sends
 * notification emails for operation type "0". A first pass checks every item and returns at the
 * first missing field, before any database work starts. A second pass, inside the transaction,
 * converts each item's string fields into the typed business object and calls pvgMiseajour with
 * the shared clsDonnee container. The finally block then ends the transaction, passing true when
 * an exception was caught or OR_BOOLEEN is false. The caller receives only the first result entry,
 * not one per item.
 */
using GarbeRix.BOJ;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace GarbeRix.WCF
{
public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
{

/// <summary>
/// TRANSFERT DEMANDES
/// </summary>

public DTO.clsTctransfertsdemande pvgMajTctransfertsdemande(List<DTO.clsTctransfertsdemande> Objets)
{

    clsObjetRetour clsObjetRetour = new clsObjetRetour();
    clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
    // The two settings are copied into clsDonnee, the container that the transaction calls and
    // pvgMiseajour use later in this method.
    clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
    clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];


    //AFFECTATION DES VALEURS AU CONTENEUR DE DONNEE
    clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
    clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

    List<DTO.clsTctransfertsdemande> Resultat = new List<DTO.clsTctransfertsdemande>();
    // Later DateTime.Parse and decimal.Parse calls use the thread culture, so they expect French
    // formats: "12,5" parses as 12.5, and dates are read day first. The setting stays on the
    // thread after the method returns.
    CultureInfo culture = new CultureInfo("fr-FR");
    System.Threading.Thread.CurrentThread.CurrentCulture = culture;


    // Validation covers the whole batch before the transaction starts, so one invalid item rejects
    // the batch and nothing is saved. Each failure returns a single entry with code GNE0001 naming
    // the first missing field. If the list is empty, both loops are skipped and the default
    // success result at the end is returned.
    foreach (var item in Objets)
    {
        // TYPEOPERATION is read from the per-item clsObjetEnvoi, so every check below depends on
        // this one.
        if (item.clsObjetEnvoi == null)
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
            Resultat.Add(tc);
            return Resultat[0];
        }
        if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
            Resultat.Add(tc);
            return Resultat[0];
        }
        // The record id is required only for types "1" and "2"; type "0" may leave it empty.
        if (String.IsNullOrEmpty(item.ID_TRANSFERTSDEMANDE) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TRANSFERTSDEMANDE";
            Resultat.Add(tc);
            return Resultat[0];
        }



        // From here on, the fields are required only for types "0" and "1". Type "2" needs just
        // the id, and any other type value passes the remaining checks.
        if (String.IsNullOrEmpty(item.ID_AGENCE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_AGENCE";
            Resultat.Add(tc);
            return Resultat[0];
        }

        if (String.IsNullOrEmpty(item.NOMPRENOMSEXPEDITEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! NOMPRENOMSEXPEDITEUR";
            Resultat.Add(tc);
            return Resultat[0];
        }
        if (String.IsNullOrEmpty(item.TELEPHONEEXPEDITEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONEEXPEDITEUR";
            Resultat.Add(tc);
            return Resultat[0];
        }       

        // This check only requires a non-empty value; the "@" test is made later, just before the
        // client email is sent.
        if (String.IsNullOrEmpty(item.EMAILEXPEDITEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! EMAILEXPEDITEUR";
            Resultat.Add(tc);
            return Resultat[0];
        }        
        
        if (String.IsNullOrEmpty(item.NOMPRENOMSDESTINATAIRE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! NOMPRENOMSDESTINATAIRE";
            Resultat.Add(tc);
            return Resultat[0];
        }        
        
        if (String.IsNullOrEmpty(item.TELEPHONEDESTINATAIRE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONEDESTINATAIRE";
            Resultat.Add(tc);
            return Resultat[0];
        }        

		// This field must be present for types "0" and "1" because the second loop parses it for
		// every type except "2".
		if (String.IsNullOrEmpty(item.DATE_SAISIETRANSFERTSDEMANDE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! DATE_SAISIETRANSFERTSDEMANDE";
            Resultat.Add(tc);
            return Resultat[0];
        }        

		if (String.IsNullOrEmpty(item.ADRESSE_LIVRAISON) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! ADRESSE_LIVRAISON";
            Resultat.Add(tc);
            return Resultat[0];
        }
		
		if (String.IsNullOrEmpty(item.ADRESSE_DEPART) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
            DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
            tc.clsResultat = new DTO.Common.clsResultat();
            tc.clsResultat.SL_CODEMESSAGE = "GNE0001";
            tc.clsResultat.SL_RESULTAT = "FALSE";
            tc.clsResultat.SL_MESSAGE = "Mandatory input !!! ADRESSE_DEPART";
            Resultat.Add(tc);
            return Resultat[0];
        }
		 
    }

    // Records that an exception was caught, so the finally block ends the transaction as failed
    // even when OR_BOOLEEN is true.
    bool vlpErreur = false;
    try
    {
        //DEMARRER LA TRANSACTION
        clsDonnee.pvgDemarrerTransaction();
        
        foreach (var item in Objets)
        {
            // A fresh envoi object is passed to each save, so the OE_D and OE_X values set above
            // travel only through clsDonnee.
            clsObjetEnvoi = new clsObjetEnvoi();
            
            WSBLL.clsTctransfertsdemandeWSBLL clsTctransfertsdemandeWSBLL = new WSBLL.clsTctransfertsdemandeWSBLL();
            BOJ.clsTctransfertsdemande clsTctransfertsdemande = new BOJ.clsTctransfertsdemande();

            //AFFECTATION DES VALEURS SOURCES
clsTctransfertsdemande.ID_AGENCE = item.ID_AGENCE;          


clsTctransfertsdemande.ID_TRANSFERTSDEMANDE = item.ID_TRANSFERTSDEMANDE;


clsTctransfertsdemande.NOMPRENOMSEXPEDITEUR = item.NOMPRENOMSEXPEDITEUR;        


clsTctransfertsdemande.TELEPHONEEXPEDITEUR = item.TELEPHONEEXPEDITEUR;        


clsTctransfertsdemande.EMAILEXPEDITEUR = item.EMAILEXPEDITEUR;        


clsTctransfertsdemande.NOMPRENOMSDESTINATAIRE = item.NOMPRENOMSDESTINATAIRE;        


clsTctransfertsdemande.TELEPHONEDESTINATAIRE = item.TELEPHONEDESTINATAIRE;

	
clsTctransfertsdemande.TYPEDECOLIS = item.TYPEDECOLIS;


// An empty count becomes 0. A non-numeric value throws FormatException, which the general catch
// turns into a failure for the whole batch.
if (!String.IsNullOrEmpty(item.NBRECOLOIS)) clsTctransfertsdemande.NBRECOLOIS = Int32.Parse(item.NBRECOLOIS); else clsTctransfertsdemande.NBRECOLOIS = 0;        


// For type "2", the date keeps the business object's default because no date is required for that
// type.
if (item.clsObjetEnvoi.TYPEOPERATION != "2") clsTctransfertsdemande.DATE_SAISIETRANSFERTSDEMANDE = DateTime.Parse(item.DATE_SAISIETRANSFERTSDEMANDE);        


clsTctransfertsdemande.ADRESSE_LIVRAISON = item.ADRESSE_LIVRAISON;

	
// Weight and the three dimensions are parsed under fr-FR the same way; an empty string gives
// decimal.Zero.
if (!String.IsNullOrEmpty(item.POIDSCOLIS)) clsTctransfertsdemande.POIDSCOLIS = decimal.Parse(item.POIDSCOLIS); else clsTctransfertsdemande.POIDSCOLIS = decimal.Zero;

	
if (!String.IsNullOrEmpty(item.LONGUEUR)) clsTctransfertsdemande.LONGUEUR = decimal.Parse(item.LONGUEUR); else clsTctransfertsdemande.LONGUEUR = decimal.Zero;
			
if (!String.IsNullOrEmpty(item.LARGEUR)) clsTctransfertsdemande.LARGEUR = decimal.Parse(item.LARGEUR); else clsTctransfertsdemande.LARGEUR = decimal.Zero;
			
if (!String.IsNullOrEmpty(item.HAUTEUR)) clsTctransfertsdemande.HAUTEUR = decimal.Parse(item.HAUTEUR); else clsTctransfertsdemande.HAUTEUR = decimal.Zero;

	
clsTctransfertsdemande.COMMENTAIRE_SPECIAL = item.COMMENTAIRE_SPECIAL;


// The volume is taken as sent, not computed from length, width and height.
if (!String.IsNullOrEmpty(item.VOLUMECOLIS)) clsTctransfertsdemande.VOLUMECOLIS = decimal.Parse(item.VOLUMECOLIS); else clsTctransfertsdemande.VOLUMECOLIS = decimal.Zero;        


clsTctransfertsdemande.ADRESSE_DEPART = item.ADRESSE_DEPART;

	
// The email conditions below read the operation type from the business object.
clsTctransfertsdemande.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;



            //MISE A JOUR
            clsObjetRetour.SetValue(true, clsTctransfertsdemandeWSBLL.pvgMiseajour(clsDonnee, clsTctransfertsdemande, clsObjetEnvoi), "Operation successfully completed !!!");
            // A success entry is added and emails are sent only when OR_BOOLEEN is true after the
            // save. A false value adds no entry for the item, and the loop moves on.
            if (clsObjetRetour.OR_BOOLEEN == true)
            {
                // send email to client and admin

                DateTime dt = DateTime.Now;
                string toEmail = "";

                // Emails go out while the transaction is still open, so if a later item throws,
                // emails already sent for earlier items are not recalled.
                WCF.Utilities.EmailService emailService = new WCF.Utilities.EmailService();

                // The client notification is sent only for type "0", and only when the sender
                // email contains "@". Validation has already ensured the field is non-empty for
                // that type.
                if (clsTctransfertsdemande.TYPEOPERATION == "0" && item.EMAILEXPEDITEUR.Contains("@"))
                {
                    toEmail = item.EMAILEXPEDITEUR;
                    var SenderName = item.NOMPRENOMSEXPEDITEUR;
                    var RequesterName = item.NOMPRENOMSEXPEDITEUR;
                    var datetime = dt;

                    emailService.SendAlertclientReceptionDemandeTransfertEmail(toEmail, SenderName, RequesterName, datetime);

                }

                // The admin address comes from configuration and is also used only for type "0".
                // Both emails share the same timestamp dt.
                toEmail = ConfigurationManager.AppSettings["EmailAdmin"];
                if (toEmail.Contains("@") && clsTctransfertsdemande.TYPEOPERATION == "0")
                {
                    var SenderName1 = "Admin";
                    var RequesterName1 = item.NOMPRENOMSEXPEDITEUR;
                    var datetime2 = dt;

                    emailService.SendAlertDemandeTransfertEmail(toEmail, SenderName1, RequesterName1, datetime2);

                }


                // One success entry is added per saved item, but the final return hands back only
                // the first one.
                DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
                tc.clsResultat = new DTO.Common.clsResultat();
                tc.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                tc.clsResultat.SL_RESULTAT = "TRUE";
                tc.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                Resultat.Add(tc);
            }
        }
    }
    catch (SqlException erc)
    {
        // Clearing removes the success entries of earlier items, so the caller sees only the
        // database error message. SL_CODEMESSAGE is left unset in this path.
        vlpErreur = true;
        Resultat.Clear();
        DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
        tc.clsResultat = new DTO.Common.clsResultat();
        tc.clsResultat.SL_RESULTAT = "FALSE";
        tc.clsResultat.SL_MESSAGE = erc.Message;
        Resultat.Add(tc);
    }
    catch (System.Exception erg)
    {
        // Covers every other failure, including parse errors from the conversions above, in the
        // same way as the database case.
        vlpErreur = true;
        Resultat.Clear();
        DTO.clsTctransfertsdemande tc = new DTO.clsTctransfertsdemande();
        tc.clsResultat = new DTO.Common.clsResultat();
        tc.clsResultat.SL_RESULTAT = "FALSE";
        tc.clsResultat.SL_MESSAGE = erg.Message;
        Resultat.Add(tc);
    }
    finally
    {
        //FERMER LA TRANSACTION
        //EN CAS D'ERREUR EFFECTUER CA
        clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlpErreur);
    }

    // Returns the first entry: the first item's success or the caught error. When no entry exists
    // (an empty list, or no item with OR_BOOLEEN true), a success object is built and returned
    // instead.
    return Resultat.Count > 0 ? Resultat[0] : new DTO.clsTctransfertsdemande { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
}

}

}
