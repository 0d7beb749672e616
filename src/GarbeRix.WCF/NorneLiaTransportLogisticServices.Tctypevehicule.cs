/*
 * Validates client request lists for vehicle types, then forwards each item to
 * clsTctypevehiculeWSBLL to update or list vehicle-type records. The business calls run inside a
 * transaction opened and closed on the shared clsDonnee object. Every operation first copies two
 * application settings onto clsDonnee and switches the current thread culture to fr-FR, so these
 * steps come before any business call. The whole input is validated before the transaction starts,
 * and the first invalid item returns at once with code GNE0001. Results come back as
 * clsTctypevehicule objects whose clsResultat carries a code, a TRUE/FALSE flag and a message;
 * exceptions raised inside the try block are turned into such objects instead of being thrown.
 */
using System;
using System.Collections.Generic;
using GarbeRix.DTO;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;
using GarbeRix.WSBLL;
using GarbeRix.DTO.Common;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using System.Net;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Globalization;
using static System.Net.WebRequestMethods;
using System.Data;
using System.Web;
using System.Runtime.CompilerServices;
using clsTctypevehicule = GarbeRix.DTO.clsTctypevehicule;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    #region NorneLiaTransportLogisticServices Appel automatique

    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region Tctypevehicule

        #region Mise a jour Tctypevehicule
        /// <summary>
        /// Runs each item's operation, chosen by its TYPEOPERATION code, through pvgMiseajour
        /// inside one transaction. It returns a single status object: the first collected result,
        /// the error result after a caught exception, or a new success object when nothing was
        /// collected.
        /// </summary>
        public clsTctypevehicule pvgMajTctypevehicule(List<clsTctypevehicule> Objets)
        {
            // One clsRetour is reused across the whole loop, so the finally block sees only the
            // OR_BOOLEEN left by the last item.
            clsObjetRetour clsRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            // Both settings are read on every call and written onto clsDonnee, which the other
            // operations of this class also set and use.
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTctypevehicule> Resultats = new List<clsTctypevehicule>();
            // The culture applies to the current thread for the rest of the request, so
            // culture-sensitive formatting and parsing below (such as ToString on numbers or
            // dates) follows French conventions.
            CultureInfo myCIintl = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = myCIintl;
            #region Vérification des paramètres entrants
            // Checks every item before any database work, so an invalid third item means the first
            // two are never applied either.
            foreach (clsTctypevehicule Objet in Objets)
            {

                if (Objet.clsObjetEnvoi == null)
                {
                    clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                    TctTypeVehicule.clsResultat = new clsResultat();
                    TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                    TctTypeVehicule.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Resultats.Add(TctTypeVehicule);
                    // Resultats is still empty at this point, so index 0 is the error just added.
                    return Resultats[0];
                }

                if (String.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                    TctTypeVehicule.clsResultat = new clsResultat();
                    TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                    TctTypeVehicule.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Resultats.Add(TctTypeVehicule);
                    return Resultats[0];
                }

                // A code is required only for TYPEOPERATION "1" or "2"; for example, "0" with an
                // empty CODE_TYPEVEHICULE passes this check.
                if (string.IsNullOrEmpty(Objet.CODE_TYPEVEHICULE) && (Objet.clsObjetEnvoi.TYPEOPERATION == "1" || Objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                    TctTypeVehicule.clsResultat = new clsResultat();
                    TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                    TctTypeVehicule.clsResultat.SL_MESSAGE = "Mandatory input !!! CODE_TYPEVEHICULE";
                    Resultats.Add(TctTypeVehicule);
                    return Resultats[0];
                }

                // A label is required only for "0" or "1"; combined with the check above, "1"
                // needs both fields and "2" needs only the code.
                if (string.IsNullOrEmpty(Objet.LIBELLE_TYPEVEHICULE) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                    TctTypeVehicule.clsResultat = new clsResultat();
                    TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                    TctTypeVehicule.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_TYPEVEHICULE";
                    Resultats.Add(TctTypeVehicule);
                    return Resultats[0];
                }

            }
            #endregion
            // Set by either catch so that the finally block passes true even when the last
            // OR_BOOLEEN was true.
            bool vlbErreur = false;
            try
            {

                // The transaction starts only after validation, so early validation returns never
                // reach the finally block.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsTctypevehicule Objet in Objets)
                {
                    // Each item gets a fresh send object, and only its code, label and
                    // TYPEOPERATION are copied into the business object passed to pvgMiseajour.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    //Mise à jour ici 
                    clsTctypevehiculeWSBLL clsTctypevehiculeWSBLL = new clsTctypevehiculeWSBLL();
                    GarbeRix.BOJ.clsTctypevehicule clsTctypevehicule = new GarbeRix.BOJ.clsTctypevehicule();
                    //Les Champs
                    clsTctypevehicule.CODE_TYPEVEHICULE = Objet.CODE_TYPEVEHICULE;
                    clsTctypevehicule.LIBELLE_TYPEVEHICULE = Objet.LIBELLE_TYPEVEHICULE;

                    //Les children
                    clsTctypevehicule.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;
                    // The value returned by pvgMiseajour is handed to SetValue, and OR_BOOLEEN is
                    // read right after to decide whether a success entry is added.
                    clsRetour.SetValue(true, clsTctypevehiculeWSBLL.pvgMiseajour(clsDonnee, clsTctypevehicule, clsObjetEnvoi), "Operation successfully completed !!!");
                    // A success entry is appended for each successful item, but only index 0 is
                    // returned, so three successes give the same reply as one.
                    if (clsRetour.OR_BOOLEEN == true)
                    {
                        clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                        TctTypeVehicule.clsResultat = new clsResultat();
                        TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        TctTypeVehicule.clsResultat.SL_RESULTAT = "TRUE";
                        TctTypeVehicule.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        Resultats.Add(TctTypeVehicule);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException SqlError)
            {
                // This branch sets no SL_CODEMESSAGE. Clearing first puts the error at index 0 and
                // discards success entries from earlier items.
                vlbErreur = true;
                clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                TctTypeVehicule.clsResultat = new clsResultat();
                TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                TctTypeVehicule.clsResultat.SL_MESSAGE = SqlError.Message;
                Resultats.Clear();
                Resultats.Add(TctTypeVehicule);
            }
            catch (Exception ex)
            {

                // Any other exception is handled the same way as the SQL case: earlier results are
                // discarded and only the message is returned, with no code.
                clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                TctTypeVehicule.clsResultat = new clsResultat();
                TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                TctTypeVehicule.clsResultat.SL_MESSAGE = ex.Message;
                vlbErreur = true;
                Resultats.Clear();
                Resultats.Add(TctTypeVehicule);


            }
            finally
            {
                // The argument is true when the last item's OR_BOOLEEN is false or an exception
                // was caught. For example, if the first item succeeds and the second throws, true
                // is passed.
                clsDonnee.pvgTerminerTransaction(!clsRetour.OR_BOOLEEN || vlbErreur);
            }
            // Resultats is empty when no item ended with OR_BOOLEEN true and nothing was thrown,
            // including an empty input list. In that case a success object is built here.
            return Resultats.Count > 0 ? Resultats[0] : new clsTctypevehicule { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion
        #region Liste Tctypevehicule

        /// <summary>
        /// Loads vehicle types for each request through pvgChargerDansDataSet. The rows from all
        /// requests are returned in one flat list, mixed with status entries for empty or failed
        /// loads.
        /// </summary>
        public List<clsTctypevehicule> pvgListeTctypevehicule(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTctypevehicule> Resultats = new List<clsTctypevehicule>();
            CultureInfo myCIintl = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = myCIintl;
            #region Vérification des paramètres entrants
            // TYPEOPERATION is required here even though only OE_PARAM is forwarded to the
            // business layer below.
            foreach (clsObjetEnvoiListe Objet in Objets)
            {

                if (Objet.clsObjetEnvoi == null)
                {
                    clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                    TctTypeVehicule.clsResultat = new clsResultat();
                    TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                    TctTypeVehicule.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Resultats.Add(TctTypeVehicule);
                    // The error goes back as a one-entry list, and no transaction is started.
                    return Resultats;
                }

                if (String.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                    TctTypeVehicule.clsResultat = new clsResultat();
                    TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                    TctTypeVehicule.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Resultats.Add(TctTypeVehicule);
                    return Resultats;
                }

            }
            #endregion
            try
            {
                // The reads also run between pvgDemarrerTransaction and pvgTerminerTransaction on
                // the shared clsDonnee.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctypevehiculeWSBLL clsTctypevehiculeWSBLL = new clsTctypevehiculeWSBLL();
                    //Les children
                    clsObjetEnvoi.OE_PARAM = Objet.OE_PARAM;
                    clsRetour.SetValue(true, clsTctypevehiculeWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table of the returned DataSet is read, and each of its
                        // rows becomes one success entry.
                        if (clsRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dtrow in clsRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                                TctTypeVehicule.clsResultat = new clsResultat();
                                // ToString on a DBNull cell yields an empty string. A missing
                                // column throws, which the general catch below turns into an error
                                // entry.
                                TctTypeVehicule.CODE_TYPEVEHICULE = dtrow["CODE_TYPEVEHICULE"].ToString();
                                TctTypeVehicule.LIBELLE_TYPEVEHICULE = dtrow["LIBELLE_TYPEVEHICULE"].ToString();
                                TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                TctTypeVehicule.clsResultat.SL_RESULTAT = "TRUE";
                                TctTypeVehicule.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Resultats.Add(TctTypeVehicule);
                            }
                        }
                        else
                        {
                            // An empty table adds a GNE0280 placeholder. With two requests, where
                            // the first returns 3 rows and the second returns none, the list holds
                            // 4 entries and the last one is the failure.
                            clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                            TctTypeVehicule.clsResultat = new clsResultat();
                            TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                            TctTypeVehicule.clsResultat.SL_MESSAGE = "No items found !!!";
                            Resultats.Add(TctTypeVehicule);
                        }

                    }
                    else
                    {
                        // A false OR_BOOLEEN is reported with the same GNE0280 "No items found"
                        // entry as an empty table, so callers cannot tell the two cases apart.
                        clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                        TctTypeVehicule.clsResultat = new clsResultat();
                        TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                        TctTypeVehicule.clsResultat.SL_MESSAGE = "No items found !!!";
                        Resultats.Add(TctTypeVehicule);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException SqlError)
            {
                // Unlike the update method, Resultats is not cleared: rows gathered before the
                // exception stay and the error is appended last, without a code.
                clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                TctTypeVehicule.clsResultat = new clsResultat();
                TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                TctTypeVehicule.clsResultat.SL_MESSAGE = SqlError.Message;
                Resultats.Add(TctTypeVehicule);
            }
            catch (Exception ex)
            {

                // Other exceptions are handled like the SQL case: the message is appended after
                // any rows already collected.
                clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                TctTypeVehicule.clsResultat = new clsResultat();
                TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                TctTypeVehicule.clsResultat.SL_MESSAGE = ex.Message;
                Resultats.Add(TctTypeVehicule);
            }
            finally
            {
                // There is no exception flag here, so the argument depends only on the OR_BOOLEEN
                // left by the last completed call.
                clsDonnee.pvgTerminerTransaction(!clsRetour.OR_BOOLEEN);
            }
            // An empty input list skips the loop and returns an empty list.
            return Resultats;
        }
        #endregion
        #region Liste Tctypevehicule pour Combobox

        /// <summary>
        /// Follows the same validation, transaction and row-mapping flow as pvgListeTctypevehicule,
        /// but loads through pvgChargerDansDataSetPourCombo.
        /// </summary>
        public List<clsTctypevehicule> pvgListeTctypevehiculeCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTctypevehicule> Resultats = new List<clsTctypevehicule>();
            CultureInfo myCIintl = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = myCIintl;
            #region Vérification des paramètres entrants
            // The same two checks as the plain list apply, and the first failing request ends the
            // call before any database work.
            foreach (clsObjetEnvoiListe Objet in Objets)
            {

                if (Objet.clsObjetEnvoi == null)
                {
                    clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                    TctTypeVehicule.clsResultat = new clsResultat();
                    TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                    TctTypeVehicule.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Resultats.Add(TctTypeVehicule);
                    return Resultats;
                }

                if (String.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                    TctTypeVehicule.clsResultat = new clsResultat();
                    TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                    TctTypeVehicule.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Resultats.Add(TctTypeVehicule);
                    return Resultats;
                }

            }
            #endregion
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctypevehiculeWSBLL clsTctypevehiculeWSBLL = new clsTctypevehiculeWSBLL();
                    //Les children
                    clsObjetEnvoi.OE_PARAM = Objet.OE_PARAM;
                    // This call is the only step that differs from the plain list method; rows are
                    // still read by the same two column names.
                    clsRetour.SetValue(true, clsTctypevehiculeWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsRetour.OR_BOOLEEN == true)
                    {
                        // Each row of the first table becomes a success entry, and an empty table
                        // adds one GNE0280 placeholder for this request.
                        if (clsRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dtrow in clsRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                                TctTypeVehicule.clsResultat = new clsResultat();
                                TctTypeVehicule.CODE_TYPEVEHICULE = dtrow["CODE_TYPEVEHICULE"].ToString();
                                TctTypeVehicule.LIBELLE_TYPEVEHICULE = dtrow["LIBELLE_TYPEVEHICULE"].ToString();
                                TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                TctTypeVehicule.clsResultat.SL_RESULTAT = "TRUE";
                                TctTypeVehicule.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Resultats.Add(TctTypeVehicule);
                            }
                        }
                        else
                        {
                            clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                            TctTypeVehicule.clsResultat = new clsResultat();
                            TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                            TctTypeVehicule.clsResultat.SL_MESSAGE = "No items found !!!";
                            Resultats.Add(TctTypeVehicule);
                        }

                    }
                    else
                    {
                        clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                        TctTypeVehicule.clsResultat = new clsResultat();
                        TctTypeVehicule.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                        TctTypeVehicule.clsResultat.SL_MESSAGE = "No items found !!!";
                        Resultats.Add(TctTypeVehicule);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException SqlError)
            {
                // Rows already collected are kept, and the error is appended after them without a
                // code.
                clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                TctTypeVehicule.clsResultat = new clsResultat();
                TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                TctTypeVehicule.clsResultat.SL_MESSAGE = SqlError.Message;
                Resultats.Add(TctTypeVehicule);
            }
            catch (Exception ex)
            {

                clsTctypevehicule TctTypeVehicule = new clsTctypevehicule();
                TctTypeVehicule.clsResultat = new clsResultat();
                TctTypeVehicule.clsResultat.SL_RESULTAT = "FALSE";
                TctTypeVehicule.clsResultat.SL_MESSAGE = ex.Message;
                Resultats.Add(TctTypeVehicule);
            }
            finally
            {
                // The argument comes only from the last OR_BOOLEEN, as in the plain list method.
                clsDonnee.pvgTerminerTransaction(!clsRetour.OR_BOOLEEN);
            }
            // The list mixes rows and status entries in request order, so callers check each
            // entry's clsResultat.
            return Resultats;
        }
        #endregion

        #endregion


    }

    #endregion

}
