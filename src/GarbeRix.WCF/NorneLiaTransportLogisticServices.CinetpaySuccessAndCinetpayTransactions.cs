/*
 * Exposes service operations that read cinetpay_success rows and that insert, update or delete
 * cinetpay_transactions records, mapping between the service DTOs and the business objects handled
 * by the WSBLL classes. Each operation follows the same sequence. It copies the OE_D and OE_X
 * application settings into the shared clsDonnee and switches the current thread to the fr-FR
 * culture. It then validates every input object before touching the database, and processes all
 * objects inside one clsDonnee transaction opened by pvgDemarrerTransaction and closed in a
 * finally block by pvgTerminerTransaction. A validation failure returns at once with a GNE0001
 * result and never opens a transaction, while processing errors are reported through the
 * clsResultat attached to the returned DTOs rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using DTO = GarbeRix.DTO;
using WSBLL = GarbeRix.WSBLL;
using WSTOOLS = GarbeRix.WSTOOLS;
using BOJ = GarbeRix.BOJ;
using DTO_Commun = GarbeRix.DTO.Common;
using CRYSTALDECISIONS_SHARED = CrystalDecisions.Shared;
using System.IO.Ports;

using System.Net.Sockets;
using System.Globalization; //utilisé pour les formats de date
using System.Threading; //utilisé pour les formats de date

namespace GarbeRix.WCF
{
  public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
  {
    #region Interface Transactions
    #region cinetpay_success

    /// <summary>
    /// Returns the cinetpay_success rows matched for each input object as DTOs with every column as
    /// text, appended in input order to one list. An empty Objets list passes validation, opens and
    /// ends a transaction, and returns an empty list. A null Objets or a null element throws from
    /// the validation loop, which sits outside the try, so the caller gets the exception instead of
    /// a clsResultat.
    /// </summary>
    public List<DTO.clsCinetpay_success> pvgListeCinetpaySuccess(List<DTO.Common.clsObjetEnvoiListe> Objets)
    {
      // Declared once for the whole call, so the finally block sees the OR_BOOLEEN left by the
      // last SetValue, or the value of this freshly constructed instance if the first load throws
      // before SetValue runs.
      BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
      BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
      // These settings matter only through the shared clsDonnee below, because the clsObjetEnvoi
      // built here is replaced for each object inside the loop.
      clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
      clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
      clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
      clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

      List<DTO.clsCinetpay_success> listObjetclsCinetpay_success = new List<DTO.clsCinetpay_success>();
      // The fr-FR culture stays on the request thread after the method returns, and it governs how
      // DataRow values become text through ToString below; a decimal amount, for example, is
      // written with a comma as decimal separator.
      CultureInfo ci = new CultureInfo("fr-FR");
      Thread.CurrentThread.CurrentCulture = ci; //Pour les formats de date

      //Controle des objets en entrée 
      foreach (DTO.Common.clsObjetEnvoiListe objet in Objets)
      {
        // The first invalid object ends the call with a one-entry list, later objects are not
        // checked, and no transaction is started. A null clsObjetEnvoi is tested first because the
        // TYPEOPERATION check dereferences it.
        if (objet.clsObjetEnvoi == null)
        {
          DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
          clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_successR.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
          listObjetclsCinetpay_success.Add(clsCinetpay_successR);
          return listObjetclsCinetpay_success;
        }
        //Gestion du TYPEOPERATION
        if (String.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
        {
          // TYPEOPERATION is only checked for presence; its value is not used by the read, which
          // passes OE_PARAM alone to the business layer.
          DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
          clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_successR.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
          listObjetclsCinetpay_success.Add(clsCinetpay_successR);
          return listObjetclsCinetpay_success;
        }

      }

      try
      {
        // All objects share this one transaction, and the finally block ends it whether the loop
        // completes or a catch runs.
        clsDonnee.pvgDemarrerTransaction();
        foreach (DTO.Common.clsObjetEnvoiListe objet in Objets)
        {
          // A fresh clsObjetEnvoi per object carries only that object's OE_PARAM; the validated
          // TYPEOPERATION is not passed on.
          clsObjetEnvoi = new BOJ.clsObjetEnvoi();
          WSBLL.clsCinetpay_successWSBLL clsCinetpay_successWSBLL = new WSBLL.clsCinetpay_successWSBLL();

          //Chargement d'un parametre spécifique dans BOJ.clsObjetEnvoi.OE_PARAM
          clsObjetEnvoi.OE_PARAM = objet.OE_PARAM;

          // The DataSet from pvgChargerDansDataSet is handed to SetValue and read back through
          // OR_DATASET.Tables[0], so a result with no first table throws and is reported by the
          // generic catch.
          clsObjetRetour.SetValue(true, clsCinetpay_successWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
          if (clsObjetRetour.OR_BOOLEEN == true)
          {
            // Each input object contributes either one DTO per row or a single GNE0280 entry. With
            // two inputs where the first matches three rows and the second none, the list holds
            // four entries: three SUCCESS, then one GNE0280.
            if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
            {
              foreach (DataRow drcinetpay_success in clsObjetRetour.OR_DATASET.Tables[0].Rows)
              {
                // Every row carries its own SUCCESS clsResultat, so callers check each entry's
                // result rather than a single status for the list.
                DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
                clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
                // ToString on a DBNull column yields an empty string, so null database values
                // reach the caller as empty strings, not null.
                clsCinetpay_successR.id_cinsuc = drcinetpay_success["id_cinsuc"].ToString();
                clsCinetpay_successR.id_cinetrans = drcinetpay_success["id_cinetrans"].ToString();
                clsCinetpay_successR.id_utilisateur = drcinetpay_success["id_utilisateur"].ToString();
                clsCinetpay_successR.montant = drcinetpay_success["montant"].ToString();
                clsCinetpay_successR.id_transaction = drcinetpay_success["id_transaction"].ToString();
                clsCinetpay_successR.moyen_paiement = drcinetpay_success["moyen_paiement"].ToString();
                clsCinetpay_successR.id_operateur = drcinetpay_success["id_operateur"].ToString();
                clsCinetpay_successR.date_paiement = drcinetpay_success["date_paiement"].ToString();
                // Only created_at goes through pvgFormaterDate; date_paiement and the other
                // columns keep their plain ToString text under the fr-FR culture.
                clsCinetpay_successR.created_at = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(drcinetpay_success["created_at"].ToString());
                clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                clsCinetpay_successR.clsResultat.SL_RESULTAT = "TRUE";
                clsCinetpay_successR.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                listObjetclsCinetpay_success.Add(clsCinetpay_successR);
              }
            }
            else
            {
              // An empty first table becomes a FALSE entry with code GNE0280 rather than an empty
              // list, which lets the caller tell it apart from a call with no input objects.
              DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
              clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
              clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "GNE0280"; //No items found
              clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
              clsCinetpay_successR.clsResultat.SL_MESSAGE = "No items found !!!";
              listObjetclsCinetpay_success.Add(clsCinetpay_successR);
            }
          }
          else
          {
            // When the load is flagged unsuccessful, the same GNE0280 entry as for an empty table
            // is added and the loop moves on.
            DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
            clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
            clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "GNE0280"; //No items found
            clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
            clsCinetpay_successR.clsResultat.SL_MESSAGE = "No items found !!!";
            listObjetclsCinetpay_success.Add(clsCinetpay_successR);
          }
        }
      }
      catch (SqlException ex)
      {
        // An SQL error stops the loop at the failing object and appends one FALSE entry with the
        // exception message after any entries already built; no SL_CODEMESSAGE is set on it.
        DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
        clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
        clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
        clsCinetpay_successR.clsResultat.SL_MESSAGE = ex.Message;
        listObjetclsCinetpay_success.Add(clsCinetpay_successR);
      }
      catch (Exception ex)
      {
        // Any other exception, including a missing table or column in the DataSet, is reported the
        // same way as an SQL error.
        DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
        clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
        clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
        clsCinetpay_successR.clsResultat.SL_MESSAGE = ex.Message;
        listObjetclsCinetpay_success.Add(clsCinetpay_successR);
      }
      finally
      {
        // Runs after the try completes or a catch runs; the validation returns above never reach
        // it because no transaction had been started. The flag passed is the negation of the last
        // OR_BOOLEEN value.
        clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
      }
      return listObjetclsCinetpay_success;
    }

    /// <summary>
    /// Same flow as pvgListeCinetpaySuccess, but reads through pvgChargerDansDataSetPourCombo and
    /// fills only id_cinsuc and id_cinetrans in each DTO, leaving the other fields unset.
    /// Validation, error codes, transaction handling and list layout are identical.
    /// </summary>
    public List<DTO.clsCinetpay_success> pvgListeCinetpaySuccessCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
    {
      BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
      BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
      clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
      clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
      clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
      clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

      List<DTO.clsCinetpay_success> listObjetclsCinetpay_success = new List<DTO.clsCinetpay_success>();
      CultureInfo ci = new CultureInfo("fr-FR");
      Thread.CurrentThread.CurrentCulture = ci; //Pour les formats de date

      //Controle des objets en entrée 
      foreach (DTO.Common.clsObjetEnvoiListe objet in Objets)
      {
        // Same validation as the full listing: the first failure returns a single GNE0001 entry
        // before any transaction begins.
        if (objet.clsObjetEnvoi == null)
        {
          DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
          clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_successR.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
          listObjetclsCinetpay_success.Add(clsCinetpay_successR);
          return listObjetclsCinetpay_success;
        }
        //Gestion du TYPEOPERATION
        if (String.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
        {
          DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
          clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_successR.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
          listObjetclsCinetpay_success.Add(clsCinetpay_successR);
          return listObjetclsCinetpay_success;
        }

      }

      try
      {
        clsDonnee.pvgDemarrerTransaction();
        foreach (DTO.Common.clsObjetEnvoiListe objet in Objets)
        {
          clsObjetEnvoi = new BOJ.clsObjetEnvoi();
          WSBLL.clsCinetpay_successWSBLL clsCinetpay_successWSBLL = new WSBLL.clsCinetpay_successWSBLL();

          //Chargement d'un parametre spécifique dans BOJ.clsObjetEnvoi.OE_PARAM
          clsObjetEnvoi.OE_PARAM = objet.OE_PARAM;

          // Only the query differs from the full listing; OE_PARAM is again the sole value sent to
          // the business layer.
          clsObjetRetour.SetValue(true, clsCinetpay_successWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
          if (clsObjetRetour.OR_BOOLEEN == true)
          {
            if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
            {
              foreach (DataRow drcinetpay_success in clsObjetRetour.OR_DATASET.Tables[0].Rows)
              {
                DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
                clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
                // Only the two identifiers are copied, so any other column in the combo result is
                // ignored and the remaining DTO fields stay unset.
                clsCinetpay_successR.id_cinsuc = drcinetpay_success["id_cinsuc"].ToString();
                clsCinetpay_successR.id_cinetrans = drcinetpay_success["id_cinetrans"].ToString();
                clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                clsCinetpay_successR.clsResultat.SL_RESULTAT = "TRUE";
                clsCinetpay_successR.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                listObjetclsCinetpay_success.Add(clsCinetpay_successR);
              }
            }
            else
            {
              // No rows yields one GNE0280 entry, as in the full listing.
              DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
              clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
              clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "GNE0280"; //No items found
              clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
              clsCinetpay_successR.clsResultat.SL_MESSAGE = "No items found !!!";
              listObjetclsCinetpay_success.Add(clsCinetpay_successR);
            }
          }
          else
          {
            DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
            clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
            clsCinetpay_successR.clsResultat.SL_CODEMESSAGE = "GNE0280"; //No items found
            clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
            clsCinetpay_successR.clsResultat.SL_MESSAGE = "No items found !!!";
            listObjetclsCinetpay_success.Add(clsCinetpay_successR);
          }
        }
      }
      catch (SqlException ex)
      {
        // An error ends the loop and appends a FALSE entry with the exception text after any pairs
        // already added.
        DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
        clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
        clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
        clsCinetpay_successR.clsResultat.SL_MESSAGE = ex.Message;
        listObjetclsCinetpay_success.Add(clsCinetpay_successR);
      }
      catch (Exception ex)
      {
        DTO.clsCinetpay_success clsCinetpay_successR = new DTO.clsCinetpay_success();
        clsCinetpay_successR.clsResultat = new DTO_Commun.clsResultat();
        clsCinetpay_successR.clsResultat.SL_RESULTAT = "FALSE";
        clsCinetpay_successR.clsResultat.SL_MESSAGE = ex.Message;
        listObjetclsCinetpay_success.Add(clsCinetpay_successR);
      }
      finally
      {
        // Same closing rule as the full listing: the flag is the negation of the last OR_BOOLEEN.
        clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
      }
      return listObjetclsCinetpay_success;
    }
    #endregion

    #region cinetpay_transactions

    /// <summary>
    /// Inserts, updates or deletes cinetpay_transactions records, one per input DTO, all inside one
    /// transaction, with the operation chosen per object from clsObjetEnvoi.TYPEOPERATION. Only one
    /// DTO is returned, the first entry of the internal list. That is the error entry when
    /// validation or processing failed, and otherwise the result of the first object processed.
    /// </summary>
    public DTO.clsCinetpay_transactions pvgMajCinetpayTransactions(List<DTO.clsCinetpay_transactions> Objets)
    {
      BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
      BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
      clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
      clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
      clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
      clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

      // Gathers one success DTO per processed object, but only its first element leaves the
      // method, so results for later objects are not visible to the caller.
      List<DTO.clsCinetpay_transactions> listObjetclsCinetpay_transactions = new List<DTO.clsCinetpay_transactions>();
      CultureInfo ci = new CultureInfo("fr-FR");
      Thread.CurrentThread.CurrentCulture = ci; //Pour les formats de date

      //Controle des objets en entrée 
      foreach (DTO.clsCinetpay_transactions objet in Objets)
      {
        // All objects are validated before the transaction starts. The list is still empty here,
        // so the error added becomes element 0 and is the value returned.
        if (objet.clsObjetEnvoi == null)
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Gestion du TYPEOPERATION
        if (String.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
        {
          // TYPEOPERATION selects which later checks apply: "2" needs id_cinetrans, "0" and "1"
          // need the shared set of payment fields, and "0" alone also needs
          // ID_TYPESCHEMACOMPTABLE, payment_token and cel_phone_num. Any other value passes with
          // only these first two checks.
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }

        //Champs obligatoire pour la suppression
        if (String.IsNullOrEmpty(objet.id_cinetrans) && objet.clsObjetEnvoi.TYPEOPERATION == "2")
        {
          // Deletion ("2") requires only the record key. The payment fields may be empty, in which
          // case montant and created_at are left unparsed further down.
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! id_cinetrans";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.ID_TYPESCHEMACOMPTABLE) && objet.clsObjetEnvoi.TYPEOPERATION == "0")
        {
          // The checks run in a fixed order, and the message names the first missing field. For an
          // insert missing both ID_TYPESCHEMACOMPTABLE and id_cinetpay, only
          // ID_TYPESCHEMACOMPTABLE is reported.
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPESCHEMACOMPTABLE";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.id_cinetpay) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          // From here on most checks apply to both "0" and "1", so an update must resend the whole
          // payment record, not only the changed fields.
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! id_cinetpay";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.id_utilisateur) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! id_utilisateur";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.transaction_id) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          // transaction_id must be present for "0" as well as "1", although the mapping inside the
          // try keeps the sent value only for "1".
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! transaction_id";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.montant) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          // montant is checked only for presence here. Its numeric form is tested when it is
          // parsed inside the try, where a malformed amount is reported through the generic catch
          // instead of GNE0001.
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! montant";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.payment_token) && objet.clsObjetEnvoi.TYPEOPERATION == "0")
        {
          // Required only for inserts; an update may leave payment_token empty, and the empty
          // value is still copied to the business object.
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! payment_token";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.payment_url) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! payment_url";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.statuss) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! statuss";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.code) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! code";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.messagess) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! messagess";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.payment_method) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! payment_method";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.created_at) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          // Only presence is checked here. The text is parsed later by DateTime.Parse under the
          // fr-FR culture, which reads numeric dates with the day before the month.
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! created_at";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.operator_id) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! operator_id";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.api_response_id) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
        {
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! api_response_id";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }
        //Champs obligatoire pour l'insertion
        if (String.IsNullOrEmpty(objet.cel_phone_num) && objet.clsObjetEnvoi.TYPEOPERATION == "0")
        {
          // Like payment_token and ID_TYPESCHEMACOMPTABLE, cel_phone_num is demanded only for "0".
          DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
          clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
          clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "GNE0001";
          clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
          clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Mandatory input !!! cel_phone_num";
          listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          return listObjetclsCinetpay_transactions[0];
        }

      }
      // Records that a catch ran, so the flag passed at the end is true for any exception, even
      // when an earlier object had already set OR_BOOLEEN to true.
      bool vlbErreur = false;
      try
      {
        // One transaction covers every object, so the final flag applies to all the updates made
        // in the loop.
        clsDonnee.pvgDemarrerTransaction();
        foreach (DTO.clsCinetpay_transactions objet in Objets)
        {
          // The clsObjetEnvoi passed to pvgMiseajour is a new instance with nothing set here. The
          // operation code reaches the business layer through the business object instead.
          clsObjetEnvoi = new BOJ.clsObjetEnvoi();
          WSBLL.clsCinetpay_transactionsWSBLL clsCinetpay_transactionsWSBLL = new WSBLL.clsCinetpay_transactionsWSBLL();
          BOJ.clsCinetpay_transactions objclsCinetpay_transactions = new BOJ.clsCinetpay_transactions();
          objclsCinetpay_transactions.id_cinetrans = objet.id_cinetrans;
          objclsCinetpay_transactions.id_cinetpay = objet.id_cinetpay;
          objclsCinetpay_transactions.id_utilisateur = objet.id_utilisateur;
          // The dot is turned into a comma so the amount parses under the fr-FR culture: "1500.75"
          // becomes "1500,75" and parses as 1500.75. Text that still does not parse makes
          // Double.Parse throw, which the generic catch reports.
          if (!String.IsNullOrEmpty(objet.montant))
            objclsCinetpay_transactions.montant = Double.Parse(objet.montant.Replace(".", ","));
          // Only an update ("1") keeps the caller's transaction_id. Every other operation, inserts
          // and deletes included, gets a new GUID string, so an insert hands the business layer a
          // GUID rather than the value sent.
          if (objet.clsObjetEnvoi.TYPEOPERATION == "1")
          {
            objclsCinetpay_transactions.transaction_id = objet.transaction_id;
          }
          else
          {
            objclsCinetpay_transactions.transaction_id = Guid.NewGuid().ToString();
          }
          objclsCinetpay_transactions.payment_token = objet.payment_token;
          objclsCinetpay_transactions.payment_url = objet.payment_url;
          objclsCinetpay_transactions.statuss = objet.statuss;
          objclsCinetpay_transactions.code = objet.code;
          objclsCinetpay_transactions.operator_id = objet.operator_id;
          objclsCinetpay_transactions.cel_phone_num = objet.cel_phone_num;
          objclsCinetpay_transactions.api_response_id = objet.api_response_id;
          // ID_TRANSFERTS is copied without any check above, so it may be null or empty for any
          // operation.
          objclsCinetpay_transactions.ID_TRANSFERTS = objet.ID_TRANSFERTS;
          objclsCinetpay_transactions.ID_TYPESCHEMACOMPTABLE = objet.ID_TYPESCHEMACOMPTABLE;
          objclsCinetpay_transactions.payment_method = objet.payment_method;
          objclsCinetpay_transactions.messagess = objet.messagess;
          // Parsed with the thread's fr-FR culture. Unparseable text throws inside the try and
          // ends the loop through the generic catch.
          if (!String.IsNullOrEmpty(objet.created_at))
            objclsCinetpay_transactions.created_at = DateTime.Parse(objet.created_at);
          // The validated operation code reaches pvgMiseajour only through this property.
          objclsCinetpay_transactions.TYPEOPERATION = objet.clsObjetEnvoi.TYPEOPERATION;
          // The OR_STRING produced by this call is what the caller receives as transaction_id.
          clsObjetRetour.SetValue(true, clsCinetpay_transactionsWSBLL.pvgMiseajour(clsDonnee, objclsCinetpay_transactions, clsObjetEnvoi), "Operation successfully completed !!!");
          if (clsObjetRetour.OR_BOOLEEN == true)
          {
            // Only a call leaving OR_BOOLEEN true adds an entry. Otherwise nothing is added and
            // the loop continues, and only the last object's OR_BOOLEEN reaches the finally block.
            DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
            //retourne l'id utilisé lors de l'insertion
            clsCinetpay_transactionsR.transaction_id = clsObjetRetour.OR_STRING;
            clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
            clsCinetpay_transactionsR.clsResultat.SL_CODEMESSAGE = "SUCCESS";
            clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "TRUE";
            clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
            listObjetclsCinetpay_transactions.Add(clsCinetpay_transactionsR);
          }
        }
      }
      catch (SqlException ex)
      {
        // Insert at index 0, not Add, so the error is the element returned even when earlier
        // objects already added success entries. With two objects where the second throws, the
        // list is [error, success] and the error is returned.
        vlbErreur = true;
        DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
        clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
        clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
        clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = ex.Message;
        listObjetclsCinetpay_transactions.Insert(0, clsCinetpay_transactionsR);
      }
      catch (Exception ex)
      {
        // Handled like an SQL error, including Double.Parse and DateTime.Parse failures on montant
        // or created_at.
        vlbErreur = true;
        DTO.clsCinetpay_transactions clsCinetpay_transactionsR = new DTO.clsCinetpay_transactions();
        clsCinetpay_transactionsR.clsResultat = new DTO_Commun.clsResultat();
        clsCinetpay_transactionsR.clsResultat.SL_RESULTAT = "FALSE";
        clsCinetpay_transactionsR.clsResultat.SL_MESSAGE = ex.Message;
        listObjetclsCinetpay_transactions.Insert(0, clsCinetpay_transactionsR);
      }
      finally
      {
        // True when any exception was caught or when the last pvgMiseajour call left OR_BOOLEEN
        // false.
        clsDonnee.pvgTerminerTransaction(vlbErreur || !clsObjetRetour.OR_BOOLEEN);
      }
      // An empty list means no object added a result and no exception occurred, as with an empty
      // Objets list or every call leaving OR_BOOLEEN false. In that case a new SUCCESS result
      // without a transaction_id is returned.
      return listObjetclsCinetpay_transactions.Count > 0 ? listObjetclsCinetpay_transactions[0] : new DTO.clsCinetpay_transactions { clsResultat = new DTO_Commun.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
    }
    #endregion




    #endregion

  }
}
