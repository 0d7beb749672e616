/*
 * Saves and lists tariff records, converting between the service-side clsTctarification (string
 * fields plus a clsResultat status) and the business-layer clsTctarification that
 * clsTctarificationWSBLL handles. Each operation runs the same steps. It copies the OE_D and OE_X
 * app settings into the shared clsDonnee, switches the current thread to the fr-FR culture and
 * checks every request item before touching the database. Only then does it open a transaction
 * with pvgDemarrerTransaction, call the business layer once per item, and close with
 * pvgTerminerTransaction in a finally block. A failed check returns a single GNE0001 entry without
 * opening a transaction. Outcomes come back as clsResultat entries: "SUCCESS"/"TRUE" for completed
 * work, GNE0280 when a listing finds nothing, and "FALSE" with the exception message when the try
 * block throws.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Threading;
using clsTctarification = GarbeRix.DTO.clsTctarification;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Sends each item through pvgMiseajour inside one shared transaction and returns a single
        /// status object. The caller gets the last entry appended. After a clean run that is a
        /// success entry. After an exception it is the error entry, because the catch block appends
        /// after any success entries. With an empty list nothing is appended, and a newly built
        /// success object is returned instead.
        /// </summary>
        public clsTctarification pvgMajTctarification(List<clsTctarification> Objets)
        {
            //Variable
            clsObjetRetour VI_RETOUR = new clsObjetRetour();
            // Set only by the catch blocks, then combined with the last business-layer result to
            // build the flag passed to pvgTerminerTransaction.
            bool VI_ERREUR = false;
            clsObjetEnvoi VI_ENVOI = new clsObjetEnvoi();
            // The two settings are read once here and stored on clsDonnee; the clsObjetEnvoi
            // created for each item in the loop below does not carry them.
            VI_ENVOI.OE_D = ConfigurationManager.AppSettings["OE_D"];
            VI_ENVOI.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = VI_ENVOI.OE_D;
            clsDonnee.vogUtilisateur = VI_ENVOI.OE_X;
            List<clsTctarification> LI_LISTES = new List<clsTctarification>();
            var cultureInfo = new System.Globalization.CultureInfo("fr-FR");
            // The fr-FR culture governs double.Parse on MONTANT below, so an amount written as
            // "12,5" is read as 12.5.
            Thread.CurrentThread.CurrentCulture = cultureInfo;



            //Verifie les champs obligatoire en debut de fonction 

            foreach (var item in Objets)
            {
                // Every item is checked in this loop before the transaction opens, so one bad item
                // stops the whole batch before anything is written. The first failure found comes
                // back alone, with code GNE0001.
                if(item.clsObjetEnvoi == null)
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES[0];
                }
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES[0];
                }
                // Which fields are required depends on TYPEOPERATION. "1" and "2" need
                // ID_TARIFICATION; "0" and "1" need both communes, MONTANT and ID_MODELIVRAISON.
                // For example, an item with TYPEOPERATION "2" and only ID_TARIFICATION filled
                // passes. An item with "0" and an empty MONTANT stops at the MONTANT check. Any
                // other non-empty code passes with no field checks.
                if (String.IsNullOrEmpty(item.ID_TARIFICATION) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TARIFICATION";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES[0];
                }
                if (String.IsNullOrEmpty(item.ID_COMMUNEDEPART) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNEDEPART";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES[0];
                }
                if (String.IsNullOrEmpty(item.ID_COMMUNEARRIVEE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNEARRIVEE";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES[0];
                }
                if (String.IsNullOrEmpty(item.MONTANT) && ( item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! MONTANT";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES[0];
                }
                if (String.IsNullOrEmpty(item.ID_MODELIVRAISON) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_MODELIVRAISON";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES[0];
                }
            }



            //Navigation.
            try
            {
                // One transaction spans every item of the call, so all of its updates are ended
                // together by pvgTerminerTransaction in the finally block.
                clsDonnee.pvgDemarrerTransaction();


                foreach (var item in Objets)
                {
                    // A fresh clsObjetEnvoi is created per item; the item's data reaches the
                    // business layer only through the mapped VI_OBJET.
                    VI_ENVOI = new clsObjetEnvoi();
                    clsTctarificationWSBLL LI_BLL = new clsTctarificationWSBLL();
                    GarbeRix.BOJ.clsTctarification VI_OBJET = new GarbeRix.BOJ.clsTctarification();
                    VI_OBJET.ID_TARIFICATION = item.ID_TARIFICATION;
                    VI_OBJET.ID_COMMUNEDEPART = item.ID_COMMUNEDEPART;
                    VI_OBJET.ID_COMMUNEARRIVEE = item.ID_COMMUNEARRIVEE;
                    // An empty MONTANT becomes 0, which can only happen for codes other than "0"
                    // and "1", since validation requires it for those. A string not in fr-FR
                    // number format throws here and is reported by the generic catch block.
                    VI_OBJET.MONTANT = String.IsNullOrEmpty(item.MONTANT) ? default(double) : double.Parse(item.MONTANT);
                    VI_OBJET.ID_MODELIVRAISON = item.ID_MODELIVRAISON;
                    // TYPEOPERATION is copied onto VI_OBJET so that pvgMiseajour receives it
                    // together with the record data.
                    VI_OBJET.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;



                    // VI_RETOUR is reused for every item, so after the loop its OR_BOOLEEN
                    // reflects only the last item's result.
                    VI_RETOUR.SetValue(true, LI_BLL.pvgMiseajour(clsDonnee, VI_OBJET, VI_ENVOI), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, nothing is appended for this item.
                    if (VI_RETOUR.OR_BOOLEEN)
                    {
                        clsTctarification VI_VALEURLISTE = new clsTctarification();
                        VI_VALEURLISTE.clsResultat = new clsResultat();
                        VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        VI_VALEURLISTE.clsResultat.SL_RESULTAT = "TRUE";
                        VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        LI_LISTES.Add(VI_VALEURLISTE);
                    }
                }
            }
            catch (SqlException err)
            {
                // Marks the failure so that pvgTerminerTransaction receives true even if the last
                // business-layer result was true. The error entry carries the database message but
                // no SL_CODEMESSAGE.
                VI_ERREUR = true;
                clsTctarification VI_VALEURLISTE = new clsTctarification();
                VI_VALEURLISTE.clsResultat = new clsResultat();
                VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                VI_VALEURLISTE.clsResultat.SL_MESSAGE = err.Message;
                LI_LISTES.Add(VI_VALEURLISTE);
            }
            catch (Exception err)
            {
                // Any other failure, including a FormatException from parsing MONTANT, is recorded
                // the same way, without a message code.
                VI_ERREUR = true;
                clsTctarification VI_VALEURLISTE = new clsTctarification();
                VI_VALEURLISTE.clsResultat = new clsResultat();
                VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                VI_VALEURLISTE.clsResultat.SL_MESSAGE = err.Message;
                LI_LISTES.Add(VI_VALEURLISTE);
            }
            finally
            {
                // The flag is true when the last result was false or an exception was caught. It
                // is false only when the loop finished on a true result with no exception.
                clsDonnee.pvgTerminerTransaction(!VI_RETOUR.OR_BOOLEEN || VI_ERREUR);
            }
            // Returns the last entry. For example, three successful items produce three identical
            // success entries, and the third is returned.
            return LI_LISTES.Count > 0 ? LI_LISTES[LI_LISTES.Count - 1] : new clsTctarification { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Runs one listing query per request item, using that item's OE_PARAM, and concatenates
        /// the results. Each found row gives one entry; a request that finds nothing gives a single
        /// GNE0280 entry. For example, two requests where the first matches three rows and the
        /// second matches none give four entries, in that order.
        /// </summary>
        public List<clsTctarification> pvgListeTctarification(List<clsObjetEnvoiListe> Objets)
        {
            //Variable
            clsObjetRetour VI_RETOUR = new clsObjetRetour();
            clsObjetEnvoi VI_ENVOI = new clsObjetEnvoi();
            VI_ENVOI.OE_D = ConfigurationManager.AppSettings["OE_D"];
            VI_ENVOI.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = VI_ENVOI.OE_D;
            clsDonnee.vogUtilisateur = VI_ENVOI.OE_X;
            List<clsTctarification> LI_LISTES = new List<clsTctarification>();
            var cultureInfo = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;



            //Verifie les champs obligatoire en debut de fonction 
            foreach (var item in Objets)
            {
                // Only the envelope and the presence of TYPEOPERATION are checked. OE_PARAM is
                // passed on unchecked, and the TYPEOPERATION value is not used after this check.
                if (item.clsObjetEnvoi == null)
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES;
                }

                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES;
                }

            }



            //Navigation.
            try
            {
                // All listing queries of the call run inside one transaction opened here and ended
                // in the finally block.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var item in Objets)
                {
                    VI_ENVOI = new clsObjetEnvoi();
                    clsTctarificationWSBLL LI_BLL = new clsTctarificationWSBLL();

                    // Only OE_PARAM is carried to the business layer; the rest of the request item
                    // is not used.
                    VI_ENVOI.OE_PARAM = item.OE_PARAM;
                    // pvgChargerDansDataSet fills VI_RETOUR.OR_DATASET, and only the first table
                    // of that DataSet is read below.
                    VI_RETOUR.SetValue(true, LI_BLL.pvgChargerDansDataSet(clsDonnee, VI_ENVOI), "Operation successfully completed !!!");
                    if (VI_RETOUR.OR_BOOLEEN)
                    {
                        // Zero rows and a false OR_BOOLEEN produce the same GNE0280 entry, so the
                        // result alone does not tell the two cases apart.
                        if (VI_RETOUR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow VI_LIGNE in VI_RETOUR.OR_DATASET.Tables[0].Rows)
                            {
                                clsTctarification VI_VALEURLISTE = new clsTctarification();
                                VI_VALEURLISTE.clsResultat = new clsResultat();
                                // Each column is converted with ToString, so a DBNull value
                                // becomes an empty string rather than null.
                                VI_VALEURLISTE.ID_TARIFICATION = VI_LIGNE["ID_TARIFICATION"].ToString();
                                VI_VALEURLISTE.ID_COMMUNEDEPART = VI_LIGNE["ID_COMMUNEDEPART"].ToString();
                                VI_VALEURLISTE.ID_COMMUNEARRIVEE = VI_LIGNE["ID_COMMUNEARRIVEE"].ToString();
                                // If the column holds a number, ToString uses the fr-FR culture
                                // set above, so 12.5 comes back as "12,5".
                                VI_VALEURLISTE.MONTANT =  VI_LIGNE["MONTANT"].ToString();
                                VI_VALEURLISTE.ID_MODELIVRAISON = VI_LIGNE["ID_MODELIVRAISON"].ToString();
                                VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                VI_VALEURLISTE.clsResultat.SL_RESULTAT = "TRUE";
                                VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                LI_LISTES.Add(VI_VALEURLISTE);
                            }
                        }
                        else
                        {
                            clsTctarification VI_VALEURLISTE = new clsTctarification();
                            VI_VALEURLISTE.clsResultat = new clsResultat();
                            VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                            VI_VALEURLISTE.clsResultat.SL_MESSAGE = "No items found !!!";
                            LI_LISTES.Add(VI_VALEURLISTE);
                        }

                    }
                    else
                    {
                        clsTctarification VI_VALEURLISTE = new clsTctarification();
                        VI_VALEURLISTE.clsResultat = new clsResultat();
                        VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                        VI_VALEURLISTE.clsResultat.SL_MESSAGE = "No items found !!!";
                        LI_LISTES.Add(VI_VALEURLISTE);
                    }


                }

            }
            catch (SqlException err)
            {
                // The error entry is appended after any rows already gathered from earlier
                // requests, so the returned list can hold both data and the failure.
                clsTctarification VI_VALEURLISTE = new clsTctarification();
                VI_VALEURLISTE.clsResultat = new clsResultat();
                VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                VI_VALEURLISTE.clsResultat.SL_MESSAGE = err.Message;
                LI_LISTES.Add(VI_VALEURLISTE);
            }
            catch (Exception err)
            {
                clsTctarification VI_VALEURLISTE = new clsTctarification();
                VI_VALEURLISTE.clsResultat = new clsResultat();
                VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                VI_VALEURLISTE.clsResultat.SL_MESSAGE = err.Message;
                LI_LISTES.Add(VI_VALEURLISTE);
            }
            finally
            {
                // Only the last OR_BOOLEEN decides this flag; unlike the update method, an
                // exception does not change it.
                clsDonnee.pvgTerminerTransaction(!VI_RETOUR.OR_BOOLEEN);
            }

            // The list is empty only when Objets is empty, since every processed request, and
            // every exception, adds at least one entry.
            return LI_LISTES;

        }

        /// <summary>
        /// Follows the same flow as pvgListeTctarification, but calls
        /// pvgChargerDansDataSetPourCombo and fills only ID_TARIFICATION and ID_COMMUNEDEPART of
        /// each entry.
        /// </summary>
        public List<clsTctarification> pvgListeTctarificationCombo(List<clsObjetEnvoiListe> Objets)
        {
            //Variable
            clsObjetRetour VI_RETOUR = new clsObjetRetour();
            clsObjetEnvoi VI_ENVOI = new clsObjetEnvoi();
            VI_ENVOI.OE_D = ConfigurationManager.AppSettings["OE_D"];
            VI_ENVOI.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = VI_ENVOI.OE_D;
            clsDonnee.vogUtilisateur = VI_ENVOI.OE_X;
            List<clsTctarification> LI_LISTES = new List<clsTctarification>();
            var cultureInfo = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;



            //Verifie les champs obligatoire en debut de fonction 
            foreach (var item in Objets)
            {
                // The first item with a missing envelope or an empty TYPEOPERATION ends the call
                // with one GNE0001 entry, before any transaction opens.
                if (item.clsObjetEnvoi == null)
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES;
                }

                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctarification VI_VALEURLISTE = new clsTctarification();
                    VI_VALEURLISTE.clsResultat = new clsResultat();
                    VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                    VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    LI_LISTES.Add(VI_VALEURLISTE);
                    return LI_LISTES;
                }

            }



            //Navigation.
            try
            {
                // A single transaction covers every combo query of the call.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var item in Objets)
                {
                    VI_ENVOI = new clsObjetEnvoi();
                    clsTctarificationWSBLL LI_BLL = new clsTctarificationWSBLL();

                    VI_ENVOI.OE_PARAM = item.OE_PARAM;
                    // The combo query receives the same OE_PARAM input as the full listing, and
                    // its rows arrive in OR_DATASET's first table.
                    VI_RETOUR.SetValue(true, LI_BLL.pvgChargerDansDataSetPourCombo(clsDonnee, VI_ENVOI), "Operation successfully completed !!!");
                    if (VI_RETOUR.OR_BOOLEEN)
                    {
                        if (VI_RETOUR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow VI_LIGNE in VI_RETOUR.OR_DATASET.Tables[0].Rows)
                            {
                                clsTctarification VI_VALEURLISTE = new clsTctarification();
                                VI_VALEURLISTE.clsResultat = new clsResultat();
                                // Only these two columns are read, so the combo query has to
                                // provide just them; the other DTO fields stay unset.
                                VI_VALEURLISTE.ID_TARIFICATION = VI_LIGNE["ID_TARIFICATION"].ToString();
                                VI_VALEURLISTE.ID_COMMUNEDEPART = VI_LIGNE["ID_COMMUNEDEPART"].ToString();
                                VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                VI_VALEURLISTE.clsResultat.SL_RESULTAT = "TRUE";
                                VI_VALEURLISTE.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                LI_LISTES.Add(VI_VALEURLISTE);
                            }
                        }
                        else
                        {
                            // A request that succeeds but returns no rows is reported with
                            // GNE0280, like a failed one.
                            clsTctarification VI_VALEURLISTE = new clsTctarification();
                            VI_VALEURLISTE.clsResultat = new clsResultat();
                            VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                            VI_VALEURLISTE.clsResultat.SL_MESSAGE = "No items found !!!";
                            LI_LISTES.Add(VI_VALEURLISTE);
                        }

                    }
                    else
                    {
                        clsTctarification VI_VALEURLISTE = new clsTctarification();
                        VI_VALEURLISTE.clsResultat = new clsResultat();
                        VI_VALEURLISTE.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                        VI_VALEURLISTE.clsResultat.SL_MESSAGE = "No items found !!!";
                        LI_LISTES.Add(VI_VALEURLISTE);
                    }


                }

            }
            catch (SqlException err)
            {
                // Database errors are appended after any combo rows already collected, with
                // "FALSE" and the exception message but no code.
                clsTctarification VI_VALEURLISTE = new clsTctarification();
                VI_VALEURLISTE.clsResultat = new clsResultat();
                VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                VI_VALEURLISTE.clsResultat.SL_MESSAGE = err.Message;
                LI_LISTES.Add(VI_VALEURLISTE);
            }
            catch (Exception err)
            {
                clsTctarification VI_VALEURLISTE = new clsTctarification();
                VI_VALEURLISTE.clsResultat = new clsResultat();
                VI_VALEURLISTE.clsResultat.SL_RESULTAT = "FALSE";
                VI_VALEURLISTE.clsResultat.SL_MESSAGE = err.Message;
                LI_LISTES.Add(VI_VALEURLISTE);
            }
            finally
            {
                // As in the full listing, the flag depends only on the last OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(!VI_RETOUR.OR_BOOLEEN);
            }

            // Returns rows and status entries mixed in request order; callers must check each
            // entry's clsResultat to tell data from status.
            return LI_LISTES;

        }
    }
}
