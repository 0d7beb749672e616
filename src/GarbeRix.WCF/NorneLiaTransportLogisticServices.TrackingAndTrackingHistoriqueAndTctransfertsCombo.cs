/*
 * Serves three read-only lookups: transfers for a combo, GPS tracking statuses and tracking
 * history. Each method takes a batch of request envelopes and first sets the shared clsDonnee from
 * application settings. It then forces the fr-FR culture on the current thread and validates every
 * envelope before any database work. After that it starts a transaction, asks a business-layer
 * class for a DataSet per envelope using only its OE_PARAM, and maps the first table's rows into
 * result objects that each carry a clsResultat status. Failures come back as entries in the
 * returned list rather than as thrown exceptions, and the finally block ends the transaction from
 * the last recorded status.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.DTO;
using GarbeRix.WSTOOLS;
using System;
using System.Web.Http;
using System.Globalization;
using System.Configuration;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ServiceModel;
using Newtonsoft.Json;
using System.ServiceModel.Activation;
using WEB.WSTOOLS.clsDate;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.ServiceModel.Configuration;
using System.Data;
using System.Web.UI.WebControls;
using System.Threading;
using System.Data.SqlTypes;
using System.Web.UI;
using System.Net.Cache;
using System.Net.NetworkInformation;
using clsTctransferts = GarbeRix.DTO.clsTctransferts;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        /*------------------------------DEBUT : LISTES DES COMBOS-------------------------------*/
        /*----------------Table : TCTRANSFERTS-Code Complet de la table---------------*/
        /// <summary>
        ///  Méthode permettant de lire une liste d'objet TCTRANSFERTS
        ///  Elle doit impérativement recevoir en entrée un objet contenant la méthode à appeler et l'objet à lire
        /// </summary>
        public List<clsTctransferts> pvgListeTctransfertsCombo(List<clsObjetEnvoiListe> Objets)
        {
            // One clsObjetRetour serves every item in the batch, so after the loop it holds only
            // the last item's status, and that is what the finally block reads.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // The key and user from configuration are written onto clsDonnee; the envelope built
            // here is replaced for each item further down, so these two values reach the business
            // layer only through clsDonnee.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTctransferts> List_clsTctransferts = new List<clsTctransferts>();
            clsTctransferts clsTctransfertsRetour;
            // Switching the current thread to fr-FR changes culture-sensitive parsing and
            // formatting for the rest of this call, and nothing in this method restores the
            // previous culture afterwards.
            var newCulture = new CultureInfo("fr-FR"); Thread.CurrentThread.CurrentCulture = newCulture;

            #region Verification des parametres d'entree

            //Chaque objet envoyé sur le reseau est contenu dans une liste, je vérifie le contenu de chacun des objects
            foreach (var item in Objets)
            {
                // Validation covers the whole batch before any transaction: the first envelope
                // lacking clsObjetEnvoi stops the call with a single GNE0001 entry, so no item is
                // loaded, not even a valid earlier one; a null Objets list throws at the loop,
                // outside the try, and reaches the caller.
                if(item.clsObjetEnvoi == null)
                {
                    clsTctransferts clsExceptionpvgLire = new clsTctransferts();
                    clsExceptionpvgLire.clsResultat = new clsResultat
                    {
                        SL_CODEMESSAGE = "GNE0001",
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                    };
                    List_clsTctransferts.Add(clsExceptionpvgLire);
                    // Returning here leaves before the try, so pvgTerminerTransaction is not
                    // called, which matches pvgDemarrerTransaction never having run.
                    return List_clsTctransferts;
                }
              // A null or empty TYPEOPERATION is rejected the same way; beyond this check, only
              // OE_PARAM from each item is carried forward.
              if(string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
              {
                  clsTctransferts clsExceptionpvgLire = new clsTctransferts();
                  clsExceptionpvgLire.clsResultat = new clsResultat
                  {
                      SL_CODEMESSAGE = "GNE0001",
                      SL_RESULTAT = "FALSE",
                      SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                  };
                  List_clsTctransferts.Add(clsExceptionpvgLire);
                  return List_clsTctransferts;
              }
            }
            #endregion

            try
            {
                #region Entrée dans le bloc Try

                // The transaction is started inside the try, so the finally block ends it whatever
                // happens in the loop, including an exception raised by the start itself.
                clsDonnee.pvgDemarrerTransaction();
                //Je fais un traitement par lot d'objets recu sur le reseau
                foreach (var item in Objets)
                {
                    // A fresh envelope per item carries only that item's OE_PARAM to the business
                    // layer.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctransfertsWSBLL clsTctransfertsWSBLL = new clsTctransfertsWSBLL();
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // SetValue stores the DataSet and the status that the next check reads; if the
                    // business call throws, SetValue is skipped and the flag keeps the previous
                    // item's value, or its initial value on the first item.
                    clsObjetRetour.SetValue(true, clsTctransfertsWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    #region suite au traitement dans la BDD
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the DataSet is read; a DataSet with no tables
                        // makes Tables[0] throw, and the general catch turns that into an error
                        // entry.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row becomes one entry, and rows from successive items are
                            // appended to the same list in item order, so two items returning 3
                            // and 2 rows give 5 entries.
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                #region je remplis la liste à retourner
                                clsTctransfertsRetour = new clsTctransferts();
                                clsTctransfertsRetour.clsResultat = new clsResultat();

                                // ToString on a DBNull value yields an empty string, so null
                                // columns arrive as ""; a column missing from the result set
                                // throws and ends the batch through the general catch.
                                clsTctransfertsRetour.ID_TRANSFERTS = row["ID_TRANSFERTS"].ToString();
                                clsTctransfertsRetour.NOMPRENOMSEXPEDITEUR = row["NOMPRENOMSEXPEDITEUR"].ToString();
                                clsTctransfertsRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTctransfertsRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsTctransfertsRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                List_clsTctransferts.Add(clsTctransfertsRetour);
                                #endregion
                            }
                        }
                        else
                        {
                            // An item whose query returns no rows still contributes one GNE0280
                            // entry, so a batch can mix success entries with these markers, and
                            // the caller must check clsResultat on each entry.
                            clsTctransfertsRetour = new clsTctransferts();
                            clsTctransfertsRetour.clsResultat = new clsResultat();

                            clsTctransfertsRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTctransfertsRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsTctransfertsRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            List_clsTctransferts.Add(clsTctransfertsRetour);
                        }
                    }
                    else
                    {
                        // A false status produces the same GNE0280 entry as an empty result, so
                        // the two cases cannot be told apart from the returned code.
                        clsTctransfertsRetour = new clsTctransferts();
                        clsTctransfertsRetour.clsResultat = new clsResultat();

                        clsTctransfertsRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTctransfertsRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsTctransfertsRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        List_clsTctransferts.Add(clsTctransfertsRetour);
                    }
                    #endregion
                }

                #endregion
            }
            #region Les exceptions executées dans le bloc try
            catch (SqlException sqlException)
            {
                // A SQL error stops the loop: entries already added for earlier items stay in the
                // list, and this entry is appended after them with SL_CODEMESSAGE left unset.
                clsTctransfertsRetour = new clsTctransferts();
                clsTctransfertsRetour.clsResultat = new clsResultat();

                clsTctransfertsRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransfertsRetour.clsResultat.SL_MESSAGE = sqlException.Message;
                List_clsTctransferts.Add(clsTctransfertsRetour);
            }
            catch (Exception exception)
            {
                // Any other exception, such as a missing column or a bad table index, is reported
                // as one more entry instead of being rethrown.
                clsTctransfertsRetour = new clsTctransferts();
                clsTctransfertsRetour.clsResultat = new clsResultat();

                clsTctransfertsRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransfertsRetour.clsResultat.SL_MESSAGE = exception.Message;
                List_clsTctransferts.Add(clsTctransfertsRetour);
            }
            #endregion
            finally
            {
                // The argument is the negation of the last status stored in clsObjetRetour, so how
                // the transaction ends follows the final item only, not the whole batch.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // The list is never null here: it holds per-row entries, per-item markers and at most
            // one exception entry, or nothing at all when Objets was empty.
            return List_clsTctransferts;
        }
        /*----------------Table : TCTRANSFERTS-Code Complet de la table---------------*/


        /*---------------------DEBUT : FORMULAIRE DE CONSULTATION-------------------------*/
        /*----------------Table : TCGPSTRACKING-Code Complet de la table---------------*/
        /// <summary>
        ///  Méthode permettant de lire une liste d'objet TCGPSTRACKING
        ///  Elle doit impérativement recevoir en entrée un objet contenant la méthode à appeler et l'objet à lire
        /// </summary>
        public List<clsTcgpstrackingStatus> pvgChargerDansDataSetTracking(List<clsObjetEnvoiListe> Objets)
        {
            // As in the combo lookup, one clsObjetRetour collects the status for every item, and
            // only its last value survives to the finally block.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // clsDonnee is the same object the other lookups configure, so each call simply
            // overwrites the key and user set by any earlier call.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcgpstrackingStatus> List_clsTcgpstrackingStatus = new List<clsTcgpstrackingStatus>();
            clsTcgpstrackingStatus clsTcgpstrackingStatusRetour;
            // fr-FR is forced here as well; it matters below only where a non-string column is
            // turned into text through ToString.
            var newCulture = new CultureInfo("fr-FR"); Thread.CurrentThread.CurrentCulture = newCulture;

            #region Verification des parametres d'entree

            //Chaque objet envoyé sur le reseau est contenu dans une liste, je vérifie le contenu de chacun des objects
            foreach (var item in Objets)
            {
                // An envelope without clsObjetEnvoi aborts the batch before the database is
                // touched, and the returned list then holds exactly one GNE0001 entry.
                if(item.clsObjetEnvoi == null)
                {
                    clsTcgpstrackingStatus clsExceptionpvgLire = new clsTcgpstrackingStatus();
                    clsExceptionpvgLire.clsResultat = new clsResultat
                    {
                        SL_CODEMESSAGE = "GNE0001",
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                    };
                    List_clsTcgpstrackingStatus.Add(clsExceptionpvgLire);
                    return List_clsTcgpstrackingStatus;
                }
              // The TYPEOPERATION check follows the same rule, returning one GNE0001 entry for the
              // first envelope that fails it.
              if(string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
              {
                  clsTcgpstrackingStatus clsExceptionpvgLire = new clsTcgpstrackingStatus();
                  clsExceptionpvgLire.clsResultat = new clsResultat
                  {
                      SL_CODEMESSAGE = "GNE0001",
                      SL_RESULTAT = "FALSE",
                      SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                  };
                  List_clsTcgpstrackingStatus.Add(clsExceptionpvgLire);
                  return List_clsTcgpstrackingStatus;
              }
            }
            #endregion

            try
            {
                #region Entrée dans le bloc Try

                // Starting inside the try ties this transaction to the finally block that ends it.
                clsDonnee.pvgDemarrerTransaction();
                //Je fais un traitement par lot d'objets recu sur le reseau
                foreach (var item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    // The tracker business class is created per item; the history lookup uses the
                    // same class but calls a different query on it.
                    clsTcgpstrackerWSBLL clsTcgpstrackerWSBLL = new clsTcgpstrackerWSBLL();
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // The status query receives the shared clsDonnee plus this item's envelope,
                    // and its DataSet decides which branch below runs.
                    clsObjetRetour.SetValue(true, clsTcgpstrackerWSBLL.pvgChargerDansDataSetTracking(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    #region suite au traitement dans la BDD
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                #region je remplis la liste à retourner
                                clsTcgpstrackingStatusRetour = new clsTcgpstrackingStatus();
                                clsTcgpstrackingStatusRetour.clsResultat = new clsResultat();

                                // Three status columns are copied as text; a null value becomes an
                                // empty string rather than an error.
                                clsTcgpstrackingStatusRetour.ST_CODESTATUTTRANSFERT = row["ST_CODESTATUTTRANSFERT"].ToString();
                                clsTcgpstrackingStatusRetour.ST_LIBELLESTATUTTRANSFERT = row["ST_LIBELLESTATUTTRANSFERT"].ToString();
                                clsTcgpstrackingStatusRetour.ST_STATUT = row["ST_STATUT"].ToString();
                                clsTcgpstrackingStatusRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcgpstrackingStatusRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcgpstrackingStatusRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                List_clsTcgpstrackingStatus.Add(clsTcgpstrackingStatusRetour);
                                #endregion
                            }
                        }
                        else
                        {
                            // No rows gives one GNE0280 entry for this item, and processing moves
                            // on to the next item in the batch.
                            clsTcgpstrackingStatusRetour = new clsTcgpstrackingStatus();
                            clsTcgpstrackingStatusRetour.clsResultat = new clsResultat();

                            clsTcgpstrackingStatusRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcgpstrackingStatusRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcgpstrackingStatusRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            List_clsTcgpstrackingStatus.Add(clsTcgpstrackingStatusRetour);
                        }
                    }
                    else
                    {
                        // A false status is reported with the same GNE0280 code and message as an
                        // empty result.
                        clsTcgpstrackingStatusRetour = new clsTcgpstrackingStatus();
                        clsTcgpstrackingStatusRetour.clsResultat = new clsResultat();

                        clsTcgpstrackingStatusRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcgpstrackingStatusRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcgpstrackingStatusRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        List_clsTcgpstrackingStatus.Add(clsTcgpstrackingStatusRetour);
                    }
                    #endregion
                }

                #endregion
            }
            #region Les exceptions executées dans le bloc try
            catch (SqlException sqlException)
            {
                // A SQL error ends the loop early; entries already built for earlier items are
                // kept and this one is appended last, with no SL_CODEMESSAGE.
                clsTcgpstrackingStatusRetour = new clsTcgpstrackingStatus();
                clsTcgpstrackingStatusRetour.clsResultat = new clsResultat();

                clsTcgpstrackingStatusRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstrackingStatusRetour.clsResultat.SL_MESSAGE = sqlException.Message;
                List_clsTcgpstrackingStatus.Add(clsTcgpstrackingStatusRetour);
            }
            catch (Exception exception)
            {
                // Other exceptions are caught the same way, so the caller always gets a list back
                // once the transaction has started.
                clsTcgpstrackingStatusRetour = new clsTcgpstrackingStatus();
                clsTcgpstrackingStatusRetour.clsResultat = new clsResultat();

                clsTcgpstrackingStatusRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstrackingStatusRetour.clsResultat.SL_MESSAGE = exception.Message;
                List_clsTcgpstrackingStatus.Add(clsTcgpstrackingStatusRetour);
            }
            #endregion
            finally
            {
                // Ending the transaction depends only on the status of the last item processed,
                // negated before it is passed.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // The result can be empty, one error entry after partial results, or one entry per row
            // and per empty item.
            return List_clsTcgpstrackingStatus;
        }
        /*----------------Table : TCGPSTRACKING-Code Complet de la table---------------*/

        /*----------------Table :TCGPSTRACKING-Historique-Code Complet de la table---------------*/
        /// <summary>
        ///  Méthode permettant de lire une liste d'objet TCGPSTRACKING-Historique
        ///  Elle doit impérativement recevoir en entrée un objet contenant la méthode à appeler et l'objet à lire
        /// </summary>
        public List<clsTcgpstrackingStatusHistorique> pvgChargerDansDataSetTrackingHistorique(List<clsObjetEnvoiListe> Objets)
        {
            // The history lookup follows the same shape, with one clsObjetRetour reused across the
            // batch.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // The configuration values again go onto the shared clsDonnee before any validation,
            // so even a rejected batch leaves it updated.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcgpstrackingStatusHistorique> List_clsTcgpstrackingStatusHistorique = new List<clsTcgpstrackingStatusHistorique>();
            clsTcgpstrackingStatusHistorique clsTcgpstrackingStatusHistoriqueRetour;
            // DateTime.Parse below relies on this culture: under fr-FR a numeric date string is
            // read day first, so the same text can give a different date than under an English
            // culture.
            var newCulture = new CultureInfo("fr-FR"); Thread.CurrentThread.CurrentCulture = newCulture;

            #region Verification des parametres d'entree

            //Chaque objet envoyé sur le reseau est contenu dans une liste, je vérifie le contenu de chacun des objects
            foreach (var item in Objets)
            {
                // A missing clsObjetEnvoi in any envelope returns a single GNE0001 entry and skips
                // all database work for the batch.
                if(item.clsObjetEnvoi == null)
                {
                    clsTcgpstrackingStatusHistorique clsExceptionpvgLire = new clsTcgpstrackingStatusHistorique();
                    clsExceptionpvgLire.clsResultat = new clsResultat
                    {
                        SL_CODEMESSAGE = "GNE0001",
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                    };
                    List_clsTcgpstrackingStatusHistorique.Add(clsExceptionpvgLire);
                    return List_clsTcgpstrackingStatusHistorique;
                }
              // An empty TYPEOPERATION is rejected with the same code, stopping at the first
              // offending envelope.
              if(string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
              {
                  clsTcgpstrackingStatusHistorique clsExceptionpvgLire = new clsTcgpstrackingStatusHistorique();
                  clsExceptionpvgLire.clsResultat = new clsResultat
                  {
                      SL_CODEMESSAGE = "GNE0001",
                      SL_RESULTAT = "FALSE",
                      SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                  };
                  List_clsTcgpstrackingStatusHistorique.Add(clsExceptionpvgLire);
                  return List_clsTcgpstrackingStatusHistorique;
              }
            }
            #endregion

            try
            {
                #region Entrée dans le bloc Try

                // The transaction begins only after the whole batch has passed validation.
                clsDonnee.pvgDemarrerTransaction();
                //Je fais un traitement par lot d'objets recu sur le reseau
                foreach (var item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTcgpstrackerWSBLL clsTcgpstrackerWSBLL = new clsTcgpstrackerWSBLL();
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // This calls the history query of the tracker business class, whose first
                    // table supplies the columns read below.
                    clsObjetRetour.SetValue(true, clsTcgpstrackerWSBLL.pvgChargerDansDataSetTrackingHistorique(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    #region suite au traitement dans la BDD
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                #region je remplis la liste à retourner
                                clsTcgpstrackingStatusHistoriqueRetour = new clsTcgpstrackingStatusHistorique();
                                clsTcgpstrackingStatusHistoriqueRetour.clsResultat = new clsResultat();

                                clsTcgpstrackingStatusHistoriqueRetour.REFERENCE_TRANSFERT = row["REFERENCE_TRANSFERT"].ToString();
                                // DATESAISIE and DATE_DEPARTTRANSFERT are passed as text through
                                // pvgFormaterDate, whereas the planned delivery date is parsed
                                // into a DateTime.
                                clsTcgpstrackingStatusHistoriqueRetour.DATESAISIE = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(row["DATESAISIE"].ToString());
                                clsTcgpstrackingStatusHistoriqueRetour.ST_LIBELLESTATUTSUIVIETRANSFERT = row["ST_LIBELLESTATUTSUIVIETRANSFERT"].ToString();
                                clsTcgpstrackingStatusHistoriqueRetour.DESCRIPTION_SUIVIE = row["DESCRIPTION_SUIVIE"].ToString();
                                clsTcgpstrackingStatusHistoriqueRetour.LIBELLE_COMMUNE = row["LIBELLE_COMMUNE"].ToString();
                                clsTcgpstrackingStatusHistoriqueRetour.ID_TRANSFERTS = row["ID_TRANSFERTS"].ToString();
                                clsTcgpstrackingStatusHistoriqueRetour.ADRESSE_DEPART = row["ADRESSE_DEPART"].ToString();
                                clsTcgpstrackingStatusHistoriqueRetour.ADRESSE_LIVRAISON = row["ADRESSE_LIVRAISON"].ToString();
                                clsTcgpstrackingStatusHistoriqueRetour.DATE_DEPARTTRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(row["DATE_DEPARTTRANSFERT"].ToString());
                                // DateTime.Parse throws on an empty string, so a null
                                // DATE_LIVRAISON_PREVUE_TRANSFERT in any row sends control to the
                                // general catch and ends the batch, leaving entries already added
                                // in place.
                                clsTcgpstrackingStatusHistoriqueRetour.DATE_LIVRAISON_PREVUE_TRANSFERT = DateTime.Parse(row["DATE_LIVRAISON_PREVUE_TRANSFERT"].ToString());
                                // If these columns are numeric, ToString uses the fr-FR culture
                                // set above, so a value such as 5.25 comes out as "5,25".
                                clsTcgpstrackingStatusHistoriqueRetour.LONGITUDE = row["LONGITUDE"].ToString();
                                clsTcgpstrackingStatusHistoriqueRetour.LATITUDE = row["LATITUDE"].ToString();
                                clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                List_clsTcgpstrackingStatusHistorique.Add(clsTcgpstrackingStatusHistoriqueRetour);
                                #endregion
                            }
                        }
                        else
                        {
                            // An item with no history rows adds one GNE0280 entry, and the loop
                            // continues with the next item.
                            clsTcgpstrackingStatusHistoriqueRetour = new clsTcgpstrackingStatusHistorique();
                            clsTcgpstrackingStatusHistoriqueRetour.clsResultat = new clsResultat();

                            clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            List_clsTcgpstrackingStatusHistorique.Add(clsTcgpstrackingStatusHistoriqueRetour);
                        }
                    }
                    else
                    {
                        // A false status gives the same GNE0280 entry as an empty history.
                        clsTcgpstrackingStatusHistoriqueRetour = new clsTcgpstrackingStatusHistorique();
                        clsTcgpstrackingStatusHistoriqueRetour.clsResultat = new clsResultat();

                        clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        List_clsTcgpstrackingStatusHistorique.Add(clsTcgpstrackingStatusHistoriqueRetour);
                    }
                    #endregion
                }

                #endregion
            }
            #region Les exceptions executées dans le bloc try
            catch (SqlException sqlException)
            {
                // A SQL error stops the batch; history entries for earlier items and rows stay in
                // the list, followed by this entry without a code.
                clsTcgpstrackingStatusHistoriqueRetour = new clsTcgpstrackingStatusHistorique();
                clsTcgpstrackingStatusHistoriqueRetour.clsResultat = new clsResultat();

                clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_MESSAGE = sqlException.Message;
                List_clsTcgpstrackingStatusHistorique.Add(clsTcgpstrackingStatusHistoriqueRetour);
            }
            catch (Exception exception)
            {
                // A parse failure from the planned delivery date, or any other exception, lands
                // here and is returned as an entry, not thrown.
                clsTcgpstrackingStatusHistoriqueRetour = new clsTcgpstrackingStatusHistorique();
                clsTcgpstrackingStatusHistoriqueRetour.clsResultat = new clsResultat();

                clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstrackingStatusHistoriqueRetour.clsResultat.SL_MESSAGE = exception.Message;
                List_clsTcgpstrackingStatusHistorique.Add(clsTcgpstrackingStatusHistoriqueRetour);
            }
            #endregion
            finally
            {
                // The last item's status, negated, decides how the transaction is ended for the
                // whole batch.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // Callers read the list entry by entry, because success rows, GNE0280 markers and an
            // exception entry can appear together.
            return List_clsTcgpstrackingStatusHistorique;
        }
        /*----------------Table :TCGPSTRACKING-Historique-Code Complet de la table---------------*/
        /*----------------------FIN : FORMULAIRE DE CONSULTATION--------------------------*/
        /*-------------------------------FIN : LISTES DES COMBOS------------------------------*/
    }
}
