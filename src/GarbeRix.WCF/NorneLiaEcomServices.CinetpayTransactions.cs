/*
 * Stores payment transaction records and lists them back, turning service DTOs into business
 * objects and DataSet rows back into DTOs. The update method validates every incoming DTO against
 * its operation type and stops at the first missing field. It then opens one database transaction
 * through the shared clsDonnee, converts each DTO and passes it to
 * clsCinetpay_transactionsWSBLL.pvgMiseajour. The list method checks only the sending object and
 * operation type, then loads a DataSet per request and turns each row into a DTO of strings. Both
 * methods copy the OE_D and OE_X app settings onto clsDonnee and set the fr-FR culture on the
 * thread before parsing or formatting. Both end the transaction in a finally block driven by the
 * last clsObjetRetour.OR_BOOLEEN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using System.Globalization;
using System.Threading;

using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;

using clsCinetpay_transactions = GarbeRix.DTO.clsCinetpay_transactions;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        #region clsCinetpay_transactions

        /// <summary>
        /// Procédure de mise à jour clsCinetpay_transactions
        /// </summary>
        /// <param name="Objets">Liste d'objetss métiers à mettre à jour</param>
        /// <returns>Liste d'objetss métiers à mettre à jour</returns>
        public clsCinetpay_transactions pvgMajCinetpayTransactions(List<clsCinetpay_transactions> Objets)
        {
            // clsObjetRetour holds the outcome of each business-layer call. Its OR_BOOLEEN is also
            // read in the finally block to decide how the transaction ends, so it must exist
            // before the try starts, even when Objets is empty.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            // AppSettings returns null for a missing key, and that null is then copied unchanged
            // onto clsDonnee.
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            // clsDonnee is shared instance state used later by pvgDemarrerTransaction,
            // pvgMiseajour and pvgTerminerTransaction, so these two values are set before any of
            // them runs.
            this.clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // Holds a single error DTO when validation fails, or one success DTO per saved object;
            // only its first element is ever returned.
            List<clsCinetpay_transactions> listeObjets = new List<clsCinetpay_transactions>();

            // The fr-FR culture governs the Double.Parse and DateTime.Parse calls below, and it
            // stays on the current thread after this method returns.
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Every object is validated before any database work starts, so one invalid entry
            // anywhere in the list stops all of them from being saved. The checks run in a fixed
            // order, and the first failure ends the method with a GNE0001 result naming the
            // missing input.
            foreach (clsCinetpay_transactions objetDTO in Objets)
            {
                // Checked first because every later test reads TYPEOPERATION from this object;
                // without it those tests would throw a NullReferenceException outside the try
                // block.
                if (objetDTO.clsObjetEnvoi ==  null)
                {
                    // Type de l'objet = clsObjetEnvoi
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                // A null or empty TYPEOPERATION is rejected here. A non-empty value other than 0,
                // 1 or 2 passes every field check below, because none of them applies to it.
                if (string.IsNullOrEmpty(objetDTO.clsObjetEnvoi.TYPEOPERATION))
                {
                    // Type de l'objet = TYPEOPERATION
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                // id_cinetrans is required only for types 1 and 2, while the remaining checks
                // apply to types 0 and 1. So type 2 needs only id_cinetrans, type 0 needs every
                // field except id_cinetrans, and type 1 needs all of them.
                if (string.IsNullOrEmpty(objetDTO.id_cinetrans) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "1" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                // Type de l'objet = id_cinetrans
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! id_cinetrans";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                // From here on each check has the same shape: the field must be non-empty when
                // TYPEOPERATION is 0 or 1.
                if (string.IsNullOrEmpty(objetDTO.ID_TYPESCHEMACOMPTABLE) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = ID_TYPESCHEMACOMPTABLE
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPESCHEMACOMPTABLE";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.id_cinetpay) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = id_cinetpay
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! id_cinetpay";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.id_utilisateur) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = id_utilisateur
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! id_utilisateur";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                // transaction_id must be supplied for type 0 as well, even though the conversion
                // below replaces it with a new GUID for every type except 1.
                if (string.IsNullOrEmpty(objetDTO.transaction_id) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = transaction_id
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! transaction_id";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                // montant is only tested for presence here. A non-numeric value passes, then fails
                // in Double.Parse inside the try block, where it becomes a FALSE result carrying
                // the exception message.
                if (string.IsNullOrEmpty(objetDTO.montant) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = montant
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! montant";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.payment_token) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = payment_token
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! payment_token";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.payment_url) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = payment_url
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! payment_url";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.statuss) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = statuss
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! statuss";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.code) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = code
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! code";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.messagess) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = messagess
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! messagess";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.payment_method) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = payment_method
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! payment_method";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                // created_at is likewise checked only for presence; its format is first tested by
                // DateTime.Parse in the conversion loop.
                if (string.IsNullOrEmpty(objetDTO.created_at) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = created_at
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! created_at";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.operator_id) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = operator_id
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! operator_id";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                if (string.IsNullOrEmpty(objetDTO.api_response_id) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = api_response_id
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! api_response_id";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }

                // Last check; an object that reaches the end of this loop body is complete for its
                // operation type.
                if (string.IsNullOrEmpty(objetDTO.cel_phone_num) && (objetDTO.clsObjetEnvoi.TYPEOPERATION == "0" || objetDTO.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // Type de l'objet = cel_phone_num
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! cel_phone_num";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets[0];
                }
            }

            // Exceptions raised from here on, including parsing errors, are caught below and
            // returned as a FALSE result instead of reaching the caller.
            try
            {
                // All objects are saved inside this one transaction, which the finally block ends
                // on every path.
                this.clsDonnee.pvgDemarrerTransaction();

                // Second pass over the same list; each object here has passed validation, so
                // objetDTO.clsObjetEnvoi is not null.
                foreach (clsCinetpay_transactions objetDTO in Objets)
                {
                    // A fresh clsObjetEnvoi goes to pvgMiseajour for each object, so the OE_D and
                    // OE_X values read at the start are not in it; they reach the business layer
                    // only through clsDonnee.
                    clsObjetEnvoi = new clsObjetEnvoi();

                    clsCinetpay_transactionsWSBLL clsCinetpay_transactionsWSBLL = new clsCinetpay_transactionsWSBLL();

                    // Conversion DTO ===> BOJ

                    GarbeRix.BOJ.clsCinetpay_transactions clsCinetpay_transactions = new GarbeRix.BOJ.clsCinetpay_transactions();

                    // Identifier and text fields are copied as strings; only montant and
                    // created_at are converted to other types.
                    clsCinetpay_transactions.id_cinetrans = objetDTO.id_cinetrans;
                    clsCinetpay_transactions.id_cinetpay = objetDTO.id_cinetpay;
                    clsCinetpay_transactions.id_utilisateur = objetDTO.id_utilisateur;
                    // The dot is turned into a comma so that, under fr-FR, an input such as
                    // 1500.50 becomes 1500,50 and parses as 1500.5. An empty montant leaves the
                    // business object's default in place.
                    if (!string.IsNullOrEmpty(objetDTO.montant))
                        clsCinetpay_transactions.montant = Double.Parse(objetDTO.montant.Replace(".", ","));

                    // Type 1 keeps the caller's transaction_id. Type 0, type 2 or any other value
                    // gets a new GUID string, such as a 36-character hyphenated value.
                    if (objetDTO.clsObjetEnvoi.TYPEOPERATION == "1")
                    {
                        clsCinetpay_transactions.transaction_id = objetDTO.transaction_id;
                    }
                    else
                    {
                        clsCinetpay_transactions.transaction_id = Guid.NewGuid().ToString();
                    }

                    clsCinetpay_transactions.payment_token = objetDTO.payment_token;
                    clsCinetpay_transactions.payment_url = objetDTO.payment_url;
                    clsCinetpay_transactions.statuss = objetDTO.statuss;
                    clsCinetpay_transactions.code = objetDTO.code;
                    clsCinetpay_transactions.operator_id = objetDTO.operator_id;
                    clsCinetpay_transactions.cel_phone_num = objetDTO.cel_phone_num;
                    clsCinetpay_transactions.api_response_id = objetDTO.api_response_id;
                    clsCinetpay_transactions.ID_TYPESCHEMACOMPTABLE = objetDTO.ID_TYPESCHEMACOMPTABLE;
                    clsCinetpay_transactions.payment_method = objetDTO.payment_method;
                    clsCinetpay_transactions.messagess = objetDTO.messagess;
                    // Parsed under the fr-FR culture set above, so a slash-separated date is read
                    // day first. An empty value leaves created_at at its default.
                    if (!string.IsNullOrEmpty(objetDTO.created_at))
                        clsCinetpay_transactions.created_at = DateTime.Parse(objetDTO.created_at);
                    // The operation type travels on the business object itself, so pvgMiseajour
                    // receives it together with the data.
                    clsCinetpay_transactions.TYPEOPERATION = objetDTO.clsObjetEnvoi.TYPEOPERATION;
                    // Proceder à la mise à jour
                    clsObjetRetour.SetValue(true,
                                            clsCinetpay_transactionsWSBLL.pvgMiseajour(this.clsDonnee,
                                                                                           clsCinetpay_transactions,
                                                                                           clsObjetEnvoi),
                                                                                           "Operation successfully completed !!!");

                    // Only when SetValue has left OR_BOOLEEN true is a success DTO recorded for
                    // this object.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                        // The caller gets back whatever pvgMiseajour's result placed in OR_STRING,
                        // not the transaction_id it sent.
                        EnrObjetDTO.transaction_id = clsObjetRetour.OR_STRING;
                        EnrObjetDTO.clsResultat = new clsResultat();
                        EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        EnrObjetDTO.clsResultat.SL_RESULTAT = "TRUE";
                        EnrObjetDTO.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        listeObjets.Add(EnrObjetDTO);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Replacing clsObjetRetour makes the finally block read the OR_BOOLEEN of a new
                // object, not the value left by the last successful call.
                clsObjetRetour = new clsObjetRetour();
                // Success DTOs added for earlier objects are dropped, so the error DTO becomes the
                // first element, the only one returned.
                listeObjets.Clear();
                clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                EnrObjetDTO.clsResultat = new clsResultat();
                EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                EnrObjetDTO.clsResultat.SL_MESSAGE = ex.Message;
                listeObjets.Add(EnrObjetDTO);
            }
            catch (Exception ex)
            {
                // Any other exception, including a FormatException from Double.Parse or
                // DateTime.Parse, is handled the same way. Neither catch sets SL_CODEMESSAGE on
                // its error result.
                clsObjetRetour = new clsObjetRetour();
                listeObjets.Clear();
                clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                EnrObjetDTO.clsResultat = new clsResultat();
                EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                EnrObjetDTO.clsResultat.SL_MESSAGE = ex.Message;
                listeObjets.Add(EnrObjetDTO);
            }
            finally
            {
                // Runs on every path through the try, including when pvgDemarrerTransaction itself
                // throws. The argument is the negation of OR_BOOLEEN, so the last recorded outcome
                // decides how the transaction is ended.
                this.clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            // With several saved objects only the first success DTO is returned. An empty list
            // gives a default success result with no transaction_id: this happens when Objets has
            // no elements, or when no call left OR_BOOLEEN true.
            return listeObjets.Count > 0 ? listeObjets[0] : new clsCinetpay_transactions { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Procédure de chargement de la liste des clsCinetpay_transactions
        /// </summary>
        /// <param name="Objets">Liste d'objets métiers à mettre à jour</param>
        /// <returns>Objets métiers avec exception</returns>
        public List<clsCinetpay_transactions> pvgListeCinetpayTransactions(List<clsObjetEnvoiListe> Objets)
        {
            // Same setup as the update method: an outcome holder, app-setting values copied onto
            // clsDonnee, and the fr-FR culture on the thread.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            this.clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsCinetpay_transactions> listeObjets = new List<clsCinetpay_transactions>();

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Only the sending object and its TYPEOPERATION are checked here. The first failure
            // returns a list holding just that GNE0001 error DTO, before any transaction starts.
            foreach (clsObjetEnvoiListe objetDTO in Objets)
            {
                if (objetDTO.clsObjetEnvoi == null)
                {
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets;
                }

                // TYPEOPERATION must be non-empty, but its value is not read anywhere else in this
                // method.
                if (string.IsNullOrEmpty(objetDTO.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                    EnrObjetDTO.clsResultat = new clsResultat();
                    EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                    EnrObjetDTO.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    listeObjets.Add(EnrObjetDTO);
                    return listeObjets;
                }
            }

            try
            {
                // One transaction wraps the loads for every request in Objets and is ended in the
                // finally block.
                this.clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe objetDTO in Objets)
                {
                    // A new clsObjetEnvoi per request, carrying only OE_PARAM, keeps one request's
                    // parameters from reaching the next.
                    clsObjetEnvoi = new clsObjetEnvoi();

                    clsCinetpay_transactionsWSBLL clsCinetpay_transactionsWSBLL = new clsCinetpay_transactionsWSBLL();

                    clsObjetEnvoi.OE_PARAM = objetDTO.OE_PARAM;
                    // Récupérer la liste d'objets souhaitée
                    clsObjetRetour.SetValue(true,
                                            clsCinetpay_transactionsWSBLL.pvgChargerDansDataSet(this.clsDonnee,
                                                                                           clsObjetEnvoi),
                                                                                           "Operation successfully completed !!!");
                    // A false OR_BOOLEEN and a result without rows both produce the same GNE0280
                    // 'No items found' entry.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read, one DTO per row.
                        // Results from several requests are appended one after another to the same
                        // list.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow EnrDataSet in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                                EnrObjetDTO.clsResultat = new clsResultat();
                                // Each column is read by name and turned into a string. A DBNull
                                // value becomes an empty string, while a missing column throws and
                                // is caught below.
                                EnrObjetDTO.id_cinetrans = EnrDataSet["id_cinetrans"].ToString();
                                EnrObjetDTO.id_cinetpay = EnrDataSet["id_cinetpay"].ToString();
                                EnrObjetDTO.id_utilisateur = EnrDataSet["id_utilisateur"].ToString();
                                // The value becomes text under the fr-FR culture, so a numeric
                                // column uses a comma separator: 1500.5 becomes 1500,5. The update
                                // method's dot-to-comma step accepts that text again.
                                EnrObjetDTO.montant = EnrDataSet["montant"].ToString();
                                EnrObjetDTO.transaction_id = EnrDataSet["transaction_id"].ToString();
                                EnrObjetDTO.payment_token = EnrDataSet["payment_token"].ToString();
                                EnrObjetDTO.payment_url = EnrDataSet["payment_url"].ToString();
                                EnrObjetDTO.statuss = EnrDataSet["statuss"].ToString();
                                EnrObjetDTO.code = EnrDataSet["code"].ToString();
                                EnrObjetDTO.messagess = EnrDataSet["messagess"].ToString();
                                EnrObjetDTO.payment_method = EnrDataSet["payment_method"].ToString();
                                EnrObjetDTO.operator_id = EnrDataSet["operator_id"].ToString();
                                EnrObjetDTO.cel_phone_num = EnrDataSet["cel_phone_num"].ToString();
                                EnrObjetDTO.api_response_id = EnrDataSet["api_response_id"].ToString();
                                // created_at goes through pvgFormaterDate instead of a plain
                                // ToString, so its text takes the format that helper produces.
                                EnrObjetDTO.created_at = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(EnrDataSet["created_at"].ToString());
                                EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                EnrObjetDTO.clsResultat.SL_RESULTAT = "TRUE";
                                EnrObjetDTO.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                listeObjets.Add(EnrObjetDTO);
                            }
                        }
                        else
                        {
                            // An empty result still adds one entry, so each processed request
                            // contributes at least one element to the output.
                            clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                            EnrObjetDTO.clsResultat = new clsResultat();
                            EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                            EnrObjetDTO.clsResultat.SL_MESSAGE = "No items found !!!";
                            listeObjets.Add(EnrObjetDTO);
                        }
                    }
                    else
                    {
                        clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                        EnrObjetDTO.clsResultat = new clsResultat();
                        EnrObjetDTO.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                        EnrObjetDTO.clsResultat.SL_MESSAGE = "No items found !!!";
                        listeObjets.Add(EnrObjetDTO);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Unlike the update method, the list is not cleared here. DTOs already built for
                // earlier rows or requests stay, and the error entry is appended after them, so
                // callers must look for a FALSE result rather than rely on the first element.
                clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                EnrObjetDTO.clsResultat = new clsResultat();
                EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                EnrObjetDTO.clsResultat.SL_MESSAGE = ex.Message;
                listeObjets.Add(EnrObjetDTO);
            }
            catch (Exception ex)
            {
                // Any other exception is reported the same way, appended after the results already
                // collected.
                clsCinetpay_transactions EnrObjetDTO = new clsCinetpay_transactions();
                EnrObjetDTO.clsResultat = new clsResultat();
                EnrObjetDTO.clsResultat.SL_RESULTAT = "FALSE";
                EnrObjetDTO.clsResultat.SL_MESSAGE = ex.Message;
                listeObjets.Add(EnrObjetDTO);
            }
            finally
            {
                // clsObjetRetour is not replaced in the catch blocks here. The finally block
                // therefore uses the OR_BOOLEEN left by the last completed pvgChargerDansDataSet
                // call, or the initial object's value if none completed.
                this.clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            // Holds one entry per row or per empty or failed request, plus an error entry if an
            // exception occurred. An empty Objets gives an empty list.
            return listeObjets;
        }

        #endregion
    }
}
