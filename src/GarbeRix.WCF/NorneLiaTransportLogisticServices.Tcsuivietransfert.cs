/*
 * Exposes two service operations on the shared partial class: one writes a batch of
 * clsTcsuivietransfert records and returns one result, the other runs a batch of queries and
 * returns the rows. Both copy two configuration values onto clsDonnee and set the thread culture
 * to fr-FR. Both validate every input item before touching data, then open a transaction on
 * clsDonnee and call clsTcsuivietransfertWSBLL once per item, closing the transaction in a finally
 * block. Results travel back as clsTcsuivietransfert DTOs whose clsResultat carries a code, a
 * TRUE/FALSE string and a message. Exceptions inside the transaction are caught and turned into
 * FALSE entries rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using clsTcsuivietransfert = GarbeRix.DTO.clsTcsuivietransfert;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
       /// <summary>
       /// Writes each item in Objets through the business layer within one transaction and returns
       /// a single result DTO, not a list. The operation code TYPEOPERATION decides which fields
       /// are mandatory: "1" and "2" need NUMESEQUENCE, while "0" and "1" need every other data
       /// field. So "1" needs all of them, and any other non-empty code passes validation with no
       /// field checks.
       /// </summary>
       public clsTcsuivietransfert pvgMajTcsuivietransfert(List<clsTcsuivietransfert> Objets)
       {
           // OBJ is reused for every item, so after the loop OR_BOOLEEN reflects only the last
           // SetValue call, and the finally block relies on that value.
           clsObjetRetour OBJ = new clsObjetRetour();
           clsObjetEnvoi OE = new clsObjetEnvoi();

           // The two settings are read on every call and pushed onto clsDonnee before any data
           // access; the envoi objects built later in the loop do not carry them.
           OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
           OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
           clsDonnee.vogCleCryptage = OE.OE_D;
           clsDonnee.vogUtilisateur = OE.OE_X;

           // Collects one result per successfully processed item plus any exception entry; only
           // its last entry is returned.
           List<clsTcsuivietransfert> vLIST = new List<clsTcsuivietransfert>();

           // The culture is set on the current thread, so DateTime.Parse below reads DATESAISIE
           // with French day-first rules.
           System.Globalization.CultureInfo Ci = new System.Globalization.CultureInfo("fr-FR");            
           System.Threading.Thread.CurrentThread.CurrentCulture = Ci;

           #region 1.Contrôles sur les paramètres d'entrée
           // Every item is validated before any write. The first failing check on the first
           // failing item returns at once with a single GNE0001 result naming the missing field,
           // and no transaction is started. This loop runs outside the try block, so an exception
           // here reaches the caller instead of becoming a FALSE result.
           foreach (var item in Objets)
           {
               // This check comes first because every later test dereferences item.clsObjetEnvoi.
               if (item.clsObjetEnvoi == null)
               {
                    clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                    clsTcsuivietransfertErr.clsResultat = new clsResultat();
                    clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                   vLIST.Add(clsTcsuivietransfertErr);
                   // vLIST is still empty at this point, so vLIST[0] is the error just added.
                   return vLIST[0];
               }

               // An empty or null operation code is rejected before the code-specific checks,
               // which compare against "0", "1" and "2".
               if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }

               // Worked case: TYPEOPERATION "2" with NUMESEQUENCE set passes here and skips every
               // check below, since those apply only to "0" and "1".
               if (string.IsNullOrEmpty(item.NUMESEQUENCE) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2") )
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! NUMESEQUENCE";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               // From here on each check applies to codes "0" and "1" only, so with code "0" an
               // empty NUMESEQUENCE is accepted.
               if (string.IsNullOrEmpty(item.ID_TRANSFERTS) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TRANSFERTS";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               if (string.IsNullOrEmpty(item.ID_AGENCE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_AGENCE";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               if (string.IsNullOrEmpty(item.ID_DEVICE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_DEVICE";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               if (string.IsNullOrEmpty(item.LONGITUDE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! LONGITUDE";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               if (string.IsNullOrEmpty(item.LATITUDE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! LATITUDE";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               if (string.IsNullOrEmpty(item.TIMESTAMP) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! TIMESTAMP";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               // DATESAISIE is only checked for emptiness here. A non-empty value that
               // DateTime.Parse cannot read fails later, inside the transaction, and is reported
               // through the generic catch.
               if (string.IsNullOrEmpty(item.DATESAISIE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! DATESAISIE";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               if (string.IsNullOrEmpty(item.ST_CODESTATUTSUIVIETRANSFERT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_CODESTATUTSUIVIETRANSFERT";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
               if (string.IsNullOrEmpty(item.ID_COMMUNE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION =="1"))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNE";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST[0];
               }
           }
           #endregion

           try
           {
               // The transaction is opened only after the whole batch has passed validation, and
               // all items then share it.
               clsDonnee.pvgDemarrerTransaction();

               foreach (var item in Objets)
               {
                   // Each item gets a fresh, empty envoi object; the configured values set on the
                   // first OE are not copied to it.
                   OE = new clsObjetEnvoi();

                   clsTcsuivietransfertWSBLL ClasseTcsuivietransfertWSBLL = new clsTcsuivietransfertWSBLL();

                   // Copies the DTO's string fields onto the business entity; DATESAISIE is the
                   // only field that changes type.
                   GarbeRix.BOJ.clsTcsuivietransfert Ent = new GarbeRix.BOJ.clsTcsuivietransfert();
                   Ent.ID_AGENCE = item.ID_AGENCE;
                   Ent.NUMESEQUENCE = item.NUMESEQUENCE;
                   Ent.ID_TRANSFERTS = item.ID_TRANSFERTS;
                   Ent.ID_DEVICE = item.ID_DEVICE;
                   Ent.LONGITUDE = item.LONGITUDE;
                   Ent.LATITUDE = item.LATITUDE;
                   Ent.TIMESTAMP = item.TIMESTAMP;
                   // The value is parsed under the fr-FR culture set above. It is left at the
                   // entity's default when empty, which validation allows only for codes other
                   // than "0" and "1".
                   if (!string.IsNullOrEmpty(item.DATESAISIE)) Ent.DATESAISIE = DateTime.Parse(item.DATESAISIE);
                   Ent.ST_CODESTATUTSUIVIETRANSFERT = item.ST_CODESTATUTSUIVIETRANSFERT;
                   Ent.ID_COMMUNE = item.ID_COMMUNE;
                   
                   // The operation code travels on the entity, so pvgMiseajour receives it
                   // together with the field values.
                   Ent.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;

                   // The business layer's return value goes into OBJ through SetValue, and
                   // OR_BOOLEEN is read right after. An item for which it is false adds nothing to
                   // vLIST, and the loop moves on to the next item.
                   OBJ.SetValue(true, ClasseTcsuivietransfertWSBLL.pvgMiseajour(clsDonnee, Ent, OE), "Operation successfully completed !!!");

                   if (OBJ.OR_BOOLEEN)
                   {
                       clsTcsuivietransfert clsTcsuivietransfert = new clsTcsuivietransfert();

                       clsTcsuivietransfert.clsResultat = new clsResultat();
                       clsTcsuivietransfert.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                       clsTcsuivietransfert.clsResultat.SL_RESULTAT = "TRUE";
                       clsTcsuivietransfert.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                       vLIST.Add(clsTcsuivietransfert);
                   }
               }
           }
           catch (SqlException ex)
           {
               // A SQL exception stops the loop. Results for items already processed stay in
               // vLIST, and this error entry, which has no SL_CODEMESSAGE, is appended after them.
               clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();
               clsTcsuivietransfertErr.clsResultat = new clsResultat();
               clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
               clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = ex.Message;

               vLIST.Add(clsTcsuivietransfertErr);
           }
           catch (Exception ex)
           {
               // Any other exception, including a DateTime.Parse failure, is reported the same way
               // with its message.
               clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();
               clsTcsuivietransfertErr.clsResultat = new clsResultat();
               clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
               clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = ex.Message;

               vLIST.Add(clsTcsuivietransfertErr);
           }
           finally
           {
               // Passes true when the last SetValue left OR_BOOLEEN false or when any entry is
               // FALSE, and passes false only when neither holds. FALSE entries can come only from
               // the catch blocks here, since validation errors return before the try. With an
               // empty Objets list no SetValue runs, so the flag depends on OBJ's initial
               // OR_BOOLEEN.
               clsDonnee.pvgTerminerTransaction(!OBJ.OR_BOOLEEN || vLIST.Exists(e => e.clsResultat.SL_RESULTAT == "FALSE"));
           }

           // Returns the last entry, so an error appended by a catch outranks earlier successes.
           // When nothing was added, a new SUCCESS result is built.
           return vLIST.Count > 0 ? vLIST[vLIST.Count - 1] : new clsTcsuivietransfert { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
       }
       /// <summary>
       /// Runs one query per item in Objets inside one transaction, passing the item's OE_PARAM to
       /// pvgChargerDansDataSet, and returns the rows from all queries in one list. Each query adds
       /// either one success DTO per row of its first table or a single GNE0280 "No items found"
       /// entry. The caller must therefore read clsResultat on each entry to tell rows from misses.
       /// </summary>
       public List<clsTcsuivietransfert> pvgListeTcsuivietransfert(List<clsObjetEnvoiListe> Objets)
       {
           // Shared across items, so the finally block reads only the OR_BOOLEEN left by the last
           // query.
           clsObjetRetour OBJ = new clsObjetRetour();
           clsObjetEnvoi OE = new clsObjetEnvoi();

           OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
           OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
           clsDonnee.vogCleCryptage = OE.OE_D;
           clsDonnee.vogUtilisateur = OE.OE_X;

           List<clsTcsuivietransfert> vLIST = new List<clsTcsuivietransfert>();

           System.Globalization.CultureInfo Ci = new System.Globalization.CultureInfo("fr-FR");
           System.Threading.Thread.CurrentThread.CurrentCulture = Ci;

           #region 1.Contrôles sur les paramètres d'entrée
           // Uses the same early-return style as the write method, but only clsObjetEnvoi and a
           // non-empty TYPEOPERATION are required, and the error comes back as a one-entry list.
           foreach (var item in Objets)
           {
               if (item.clsObjetEnvoi == null)
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST;
               }

               if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
               {
                   clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                   clsTcsuivietransfertErr.clsResultat = new clsResultat();
                   clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                   clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                   clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                   vLIST.Add(clsTcsuivietransfertErr);
                   return vLIST;
               }
           }
           #endregion

           try
           {
               clsDonnee.pvgDemarrerTransaction();

               foreach (var item in Objets)
               {
                   OE = new clsObjetEnvoi();

                   clsTcsuivietransfertWSBLL ClasseTcsuivietransfertWSBLL = new clsTcsuivietransfertWSBLL();

                   // Only OE_PARAM is carried into the query; the configuration values were
                   // already set on clsDonnee above.
                   OE.OE_PARAM = item.OE_PARAM;

                   OBJ.SetValue(true, ClasseTcsuivietransfertWSBLL.pvgChargerDansDataSet(clsDonnee, OE), "Operation successfully completed !!!");

                   if (OBJ.OR_BOOLEEN)
                   {
                       // Only the first table of the DataSet is read, and an empty table yields
                       // the GNE0280 entry rather than no entry at all.
                       if (OBJ.OR_DATASET.Tables[0].Rows.Count > 0)
                       {
                           foreach (System.Data.DataRow dr in OBJ.OR_DATASET.Tables[0].Rows)
                           {
                               clsTcsuivietransfert classTcsuivietransfert = new clsTcsuivietransfert();

                               classTcsuivietransfert.clsResultat = new clsResultat();
                               // Each column is converted with ToString, so a database null
                               // becomes an empty string rather than null.
                               classTcsuivietransfert.NUMESEQUENCE = dr["NUMESEQUENCE"].ToString();
                               classTcsuivietransfert.ID_TRANSFERTS = dr["ID_TRANSFERTS"].ToString();
                               classTcsuivietransfert.ID_AGENCE = dr["ID_AGENCE"].ToString();
                               classTcsuivietransfert.ID_DEVICE = dr["ID_DEVICE"].ToString();
                               classTcsuivietransfert.LONGITUDE = dr["LONGITUDE"].ToString();
                               classTcsuivietransfert.LATITUDE = dr["LATITUDE"].ToString();
                               classTcsuivietransfert.TIMESTAMP = dr["TIMESTAMP"].ToString();
                               classTcsuivietransfert.ST_CODESTATUTSUIVIETRANSFERT = dr["ST_CODESTATUTSUIVIETRANSFERT"].ToString();
                               classTcsuivietransfert.ID_COMMUNE = dr["ID_COMMUNE"].ToString();
                               // DATESAISIE is the only column reformatted; its text form is
                               // passed through pvgFormaterDate.
                               classTcsuivietransfert.DATESAISIE = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dr["DATESAISIE"].ToString());

                               classTcsuivietransfert.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                               classTcsuivietransfert.clsResultat.SL_RESULTAT = "TRUE";
                               classTcsuivietransfert.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                               vLIST.Add(classTcsuivietransfert);
                           }
                       }
                       else
                       {
                           clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                           clsTcsuivietransfertErr.clsResultat = new clsResultat();
                           clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0280";
                           clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                           clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "No items found !!!";

                           vLIST.Add(clsTcsuivietransfertErr);
                       }
                   }
                   else
                   {
                       // A false OR_BOOLEEN is reported with the same GNE0280 code and message as
                       // an empty result, so the response does not tell the two cases apart.
                       clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();

                       clsTcsuivietransfertErr.clsResultat = new clsResultat();
                       clsTcsuivietransfertErr.clsResultat.SL_CODEMESSAGE = "GNE0280";
                       clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
                       clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = "No items found !!!";

                       vLIST.Add(clsTcsuivietransfertErr);
                   }
               }
           }
           catch (SqlException ex)
           {
               // An exception ends the loop. Entries from earlier queries stay in the returned
               // list, followed by this FALSE entry.
               clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();
               clsTcsuivietransfertErr.clsResultat = new clsResultat();
               clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
               clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = ex.Message;

               vLIST.Add(clsTcsuivietransfertErr);
           }
           catch (Exception ex)
           {
               clsTcsuivietransfert clsTcsuivietransfertErr = new clsTcsuivietransfert();
               clsTcsuivietransfertErr.clsResultat = new clsResultat();
               clsTcsuivietransfertErr.clsResultat.SL_RESULTAT = "FALSE";
               clsTcsuivietransfertErr.clsResultat.SL_MESSAGE = ex.Message;

               vLIST.Add(clsTcsuivietransfertErr);
           }
           finally
           {
               // Unlike the write method, the flag here depends only on the last query's
               // OR_BOOLEEN; FALSE entries from not-found results or exceptions do not change it.
               clsDonnee.pvgTerminerTransaction(!OBJ.OR_BOOLEEN);
           }

           // Returns the whole list, which may mix data rows, not-found entries and one trailing
           // exception entry.
           return vLIST;
       }
    }
}
