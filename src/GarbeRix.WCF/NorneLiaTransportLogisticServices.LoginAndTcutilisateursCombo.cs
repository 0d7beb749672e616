/*
 * Exposes two service operations that run a per-entry query through clsTcutilisateursWSBLL and
 * turn each result row into a clsTcutilisateurs item carrying a clsResultat status. Both
 * operations follow the same path. They first copy the OE_D and OE_X app settings onto the shared
 * clsDonnee and switch the thread culture to fr-FR. Then they check every input entry and open one
 * transaction covering all entries. Finally they close that transaction in a finally block, with
 * the flag derived from the last recorded clsRetour.OR_BOOLEEN. Results from all entries are
 * appended to one list, so callers must read each item's clsResultat rather than expect a single
 * status.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.Web;
using System.Web.Http;
using System.Globalization;
using System.Threading;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using Newtonsoft.Json;

using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;

using GarbeRix.DTO.Common;
using clsTcutilisateurs = GarbeRix.DTO.clsTcutilisateurs;


namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Returns ID and display-name pairs for a combo list, one item per row across all entries.
        /// Each entry whose query yields nothing adds a single GNE0280 item instead; for example,
        /// entries yielding 3 rows and then 0 rows give 4 items, the last being GNE0280.
        /// </summary>
        public List<clsTcutilisateurs> pvgListeTcutilisateursCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour       clsRetour     = new clsObjetRetour();
            clsObjetEnvoi        clsEnvoi      = new clsObjetEnvoi();

            // These settings reach the data layer only through clsDonnee; the per-entry request
            // objects built later do not carry them.
            clsEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsEnvoi.OE_X;

            List<clsTcutilisateurs> clsMonListe = new List<clsTcutilisateurs>();
            clsTcutilisateurs clsMon;

            // Row values are turned into text with ToString, so culture-sensitive values such as
            // dates or decimals come back in fr-FR format.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            // Every entry is checked before any query runs. The first entry lacking clsObjetEnvoi
            // or TYPEOPERATION makes the method return a one-item GNE0001 list, without starting a
            // transaction. TYPEOPERATION is only checked here and is not passed on.
            foreach (clsObjetEnvoiListe cdr in Objets){
                if (cdr.clsObjetEnvoi == null){
                    clsMon                          = new clsTcutilisateurs();
                    clsMon.clsResultat              = new clsResultat();
                    clsMon.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsMon.clsResultat.SL_RESULTAT    = "FALSE";
                    clsMon.clsResultat.SL_MESSAGE     = "Mandatory input !!! clsObjetEnvoi";
                    clsMonListe.Add(clsMon);
                    // Returning here, outside the try, skips the finally block, so no transaction
                    // is ended because none was started.
                    return clsMonListe;
                }
                else{
                    if (string.IsNullOrEmpty(cdr.clsObjetEnvoi.TYPEOPERATION)){
                        clsMon                          = new clsTcutilisateurs();
                        clsMon.clsResultat              = new clsResultat();
                        clsMon.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        clsMon.clsResultat.SL_RESULTAT    = "FALSE";
                        clsMon.clsResultat.SL_MESSAGE     = "Mandatory input !!! TYPEOPERATION";
                        clsMonListe.Add(clsMon);
                        return clsMonListe;

                    }
                }
            }

            try
            {
                // One transaction spans every entry. An empty Objets list still opens and closes
                // it and returns an empty list.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe cdrp in Objets){
                    // A fresh request object is used for each entry, holding only that entry's
                    // OE_PARAM, so parameters do not leak from one entry to the next.
                    clsEnvoi = new clsObjetEnvoi();
                    clsTcutilisateursWSBLL clsTableBLL = new clsTcutilisateursWSBLL();
                    clsEnvoi.OE_PARAM = cdrp.OE_PARAM;

                    // The first argument marks the return as successful, and the dataset from the
                    // BLL call is stored on clsRetour. The checks below read Tables[0] of that
                    // dataset.
                    clsRetour.SetValue(true, clsTableBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsEnvoi), "Operation successfully completed !!!");

                    if(clsRetour.OR_BOOLEEN){
                        // Each row becomes one SUCCESS item; only the ID and name columns are
                        // copied.
                        if(clsRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow cdr1 in clsRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsMon = new clsTcutilisateurs();
                                clsMon.clsResultat = new clsResultat();
                                clsMon.ID_UTILISATEUR = cdr1["ID_UTILISATEUR"].ToString();
                                clsMon.NOMPRENOMS_UTILISATEUR = cdr1["NOMPRENOMS_UTILISATEUR"].ToString();
                                clsMon.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsMon.clsResultat.SL_RESULTAT = "TRUE";
                                clsMon.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsMonListe.Add(clsMon);
                            }
                        }
                        else
                        {
                            // An empty table yields one FALSE placeholder item for this entry, and
                            // processing continues with the next entry.
                            clsMon = new clsTcutilisateurs();
                            clsMon.clsResultat = new clsResultat();
                            clsMon.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsMon.clsResultat.SL_RESULTAT = "FALSE";
                            clsMon.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsMonListe.Add(clsMon);
                        }
                    }
                    else{
                        // Handles a false OR_BOOLEEN with the same GNE0280 placeholder used for an
                        // empty result.
                        clsMon = new clsTcutilisateurs();
                        clsMon.clsResultat = new clsResultat();
                        clsMon.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsMon.clsResultat.SL_RESULTAT = "FALSE";
                        clsMon.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsMonListe.Add(clsMon);
                    }

                }

            }
            catch (SqlException cerr)
            {
                // Any failure stops the loop. Items already added for earlier entries stay in the
                // list, and one item holding the error message is appended. SL_CODEMESSAGE is not
                // set on error items.
                clsMon                            = new clsTcutilisateurs();
                clsMon.clsResultat                = new clsResultat();
                clsMon.clsResultat.SL_RESULTAT    = "FALSE";
                clsMon.clsResultat.SL_MESSAGE     = cerr.Message;
                clsMonListe.Add(clsMon);
            }
            catch (Exception er)
            {
                clsMon                            = new clsTcutilisateurs();
                clsMon.clsResultat                = new clsResultat();
                clsMon.clsResultat.SL_RESULTAT    = "FALSE";
                clsMon.clsResultat.SL_MESSAGE     = er.Message;
                clsMonListe.Add(clsMon);
            }
            finally
            {
                // Runs on both success and failure. It passes the negation of whatever OR_BOOLEEN
                // was last recorded on clsRetour, which is the only state linking the loop's
                // outcome to how the transaction ends.
                clsDonnee.pvgTerminerTransaction(!clsRetour.OR_BOOLEEN);
            }

           // The list holds either validation, data or error items; an exception here has already
           // been turned into an item rather than rethrown.
           return clsMonListe;
        }


        /// <summary>
        /// Uses the same validation, transaction and error handling as the combo operation. Each
        /// entry's OE_PARAM goes to clsTableBLL.pvgLogin, and each matching row is returned with
        /// the user's full profile fields.
        /// </summary>
        public List<clsTcutilisateurs> pvgLogin(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsRetour = new clsObjetRetour();
            clsObjetEnvoi clsEnvoi = new clsObjetEnvoi();

            clsEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsEnvoi.OE_X;

            List<clsTcutilisateurs> clsMonListe = new List<clsTcutilisateurs>();
            clsTcutilisateurs clsMon;

            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            foreach (clsObjetEnvoiListe cdr in Objets)
            {
                if (cdr.clsObjetEnvoi == null)
                {
                    clsMon = new clsTcutilisateurs();
                    clsMon.clsResultat = new clsResultat();
                    clsMon.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsMon.clsResultat.SL_RESULTAT = "FALSE";
                    clsMon.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsMonListe.Add(clsMon);
                    return clsMonListe;
                }
                else
                {
                    if (string.IsNullOrEmpty(cdr.clsObjetEnvoi.TYPEOPERATION))
                    {
                        clsMon = new clsTcutilisateurs();
                        clsMon.clsResultat = new clsResultat();
                        clsMon.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        clsMon.clsResultat.SL_RESULTAT = "FALSE";
                        clsMon.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                        clsMonListe.Add(clsMon);
                        return clsMonListe;

                    }
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe cdrp in Objets)
                {
                    clsEnvoi = new clsObjetEnvoi();
                    clsTcutilisateursWSBLL clsTableBLL = new clsTcutilisateursWSBLL();
                    clsEnvoi.OE_PARAM = cdrp.OE_PARAM;

                    // Stores the pvgLogin dataset on clsRetour in the same way as the combo query.
                    // An empty Tables[0] is treated here as failed credentials.
                    clsRetour.SetValue(true, clsTableBLL.pvgLogin(clsDonnee, clsEnvoi), "Operation successfully completed !!!");

                    if (clsRetour.OR_BOOLEEN)
                    {
                        if (clsRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow cdr1 in clsRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsMon = new clsTcutilisateurs();
                                clsMon.clsResultat = new clsResultat();
                                clsMon.ID_UTILISATEUR = cdr1["ID_UTILISATEUR"].ToString();
                                clsMon.ID_AGENCE = cdr1["ID_AGENCE"].ToString();
                                clsMon.NOMPRENOMS_UTILISATEUR = cdr1["NOMPRENOMS_UTILISATEUR"].ToString();
                                clsMon.TELEPHONE_UTILISATEUR = cdr1["TELEPHONE_UTILISATEUR"].ToString();
                                clsMon.EMAIL_UTILISATEUR = cdr1["EMAIL_UTILISATEUR"].ToString();
                                clsMon.LOGIN_UTILISATEUR = cdr1["LOGIN_UTILISATEUR"].ToString();
                                // The stored value is passed through unchanged as text, along with
                                // the profile code on the next line.
                                clsMon.MOTDEPASSE_UTILISATEUR1 = cdr1["MOTDEPASSE_UTILISATEUR1"].ToString();
                                clsMon.UP_CODETCUTILISATEURSPRIFILE = cdr1["UP_CODETCUTILISATEURSPRIFILE"].ToString();
                                // Prefixes the stored relative QR code path with the
                                // URL_ROOT_DOSSIER_SUJET setting. If the setting is missing, C#
                                // concatenation treats null as empty, and only the stored path
                                // remains.
                                clsMon.QR_URLQRCODE = ConfigurationManager.AppSettings["URL_ROOT_DOSSIER_SUJET"] + cdr1["QR_URLQRCODE"].ToString();
                                clsMon.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsMon.clsResultat.SL_RESULTAT = "TRUE";
                                clsMon.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsMonListe.Add(clsMon);
                            }
                        }
                        else
                        {
                            // Unlike the combo operation, zero rows are reported as invalid
                            // credentials. This uses the same GNE0280 code, so callers can tell
                            // the two cases apart only by SL_MESSAGE.
                            clsMon = new clsTcutilisateurs();
                            clsMon.clsResultat = new clsResultat();
                            clsMon.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsMon.clsResultat.SL_RESULTAT = "FALSE";
                            clsMon.clsResultat.SL_MESSAGE = "Invalid login or password !!!";
                            clsMonListe.Add(clsMon);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN still reports "No items found", not a credential
                        // message.
                        clsMon = new clsTcutilisateurs();
                        clsMon.clsResultat = new clsResultat();
                        clsMon.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsMon.clsResultat.SL_RESULTAT = "FALSE";
                        clsMon.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsMonListe.Add(clsMon);
                    }

                }

            }
            catch (SqlException cerr)
            {
                // Error items carry only SL_RESULTAT and the exception text, leaving every user
                // field unset.
                clsMon = new clsTcutilisateurs();
                clsMon.clsResultat = new clsResultat();
                clsMon.clsResultat.SL_RESULTAT = "FALSE";
                clsMon.clsResultat.SL_MESSAGE = cerr.Message;
                clsMonListe.Add(clsMon);
            }
            catch (Exception er)
            {
                clsMon = new clsTcutilisateurs();
                clsMon.clsResultat = new clsResultat();
                clsMon.clsResultat.SL_RESULTAT = "FALSE";
                clsMon.clsResultat.SL_MESSAGE = er.Message;
                clsMonListe.Add(clsMon);
            }
            finally
            {
                // The transaction is closed exactly as in the combo operation, using the last
                // OR_BOOLEEN recorded before any exception.
                clsDonnee.pvgTerminerTransaction(!clsRetour.OR_BOOLEEN);
            }

            return clsMonListe;
        }
    }
}
