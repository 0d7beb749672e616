/*
 * Exposes service operations for cities and communes. Two read operations turn each request item's
 * OE_PARAM into a city query and map the returned rows to clsTcville results. One write operation
 * validates a batch of clsTccommune records and passes each one to the commune business layer. All
 * three copy the OE_D and OE_X app settings into the shared clsDonnee, set the thread culture to
 * fr-FR, check every input item before opening a transaction, and then run all items inside one
 * pvgDemarrerTransaction/pvgTerminerTransaction pair. Failures are not thrown to the caller; they
 * come back as entities whose clsResultat carries SL_RESULTAT "FALSE" and a message.
 */
namespace GarbeRix.WCF
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Threading;
    using GarbeRix.DTO;
    using GarbeRix.WSBLL;
    using GarbeRix.WSTOOLS;
    using GarbeRix.DTO.Common;

    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region Gestion des outils

        /// <summary>
        /// Returns one flat list for the whole batch, in input order. Each item adds the rows found
        /// for it, or a single GNE0280 entity when it finds none. Example: item A with 2 rows and
        /// item B with 0 rows give three entities: two SUCCESS, then one GNE0280.
        /// </summary>
        public List<clsTcville> pvgListeTcville(List<clsObjetEnvoiListe> Objets)
        {
            // Declared outside the try because finally reads its OR_BOOLEEN after the loop.
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            // The configured values reach the data layer only through clsDonnee below. The
            // clsObjetEnvoi built here is replaced inside the loop and never passed on.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcville> ListeEntity = new List<clsTcville>();

            // Set on the current thread before any query, so culture-sensitive conversions made
            // while loading use French formatting. The culture is not restored afterwards.
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Validation pass over every item before any transaction is opened. The first bad item
            // ends the call with a list holding only its GNE0001 entity, so the valid items before
            // it are not run either.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var clsEntity = new clsTcville();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    ListeEntity.Add(clsEntity);

                    // Returning here, before the try, means neither pvgDemarrerTransaction nor
                    // pvgTerminerTransaction is called for rejected input.
                    return ListeEntity;
                }

                // IsNullOrEmpty rejects both null and "", but whitespace-only values pass.
                // TYPEOPERATION is only checked here; the query below does not read it.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsEntity = new clsTcville();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    ListeEntity.Add(clsEntity);

                    return ListeEntity;
                }
            }

            try
            {
                // From here on every exit goes through finally, so pvgTerminerTransaction runs
                // once for this pvgDemarrerTransaction. An empty Objets list still opens and ends
                // the transaction and returns an empty list.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe item in Objets)
                {
                    // A fresh request object per item carries only that item's OE_PARAM to the
                    // business layer.
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    clsTcvilleWSBLL clsTcvilleWSBLL = new clsTcvilleWSBLL();

                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;

                    // clsObjetRetour is reused across items, so after the loop OR_BOOLEEN reflects
                    // the last item that reached SetValue.
                    clsObjetRetour.SetValue(true, clsTcvilleWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow ligneData in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcville clsEntity = new clsTcville();
                                clsEntity.clsResultat = new clsResultat();

                                // ToString on a DBNull column value gives an empty string, so null
                                // columns come back as "" rather than null.
                                clsEntity.ID_VILLE = ligneData["ID_VILLE"].ToString();
                                clsEntity.LIBELLE_VILLE = ligneData["LIBELLE_VILLE"].ToString();
                                clsEntity.ID_PAYS = ligneData["ID_PAYS"].ToString();

                                // Each row carries its own SUCCESS result, so callers check
                                // clsResultat per entity rather than once per list.
                                clsEntity.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsEntity.clsResultat.SL_RESULTAT = "TRUE";
                                clsEntity.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                ListeEntity.Add(clsEntity);
                            }
                        }
                        else
                        {
                            var clsEntity = new clsTcville();
                            clsEntity.clsResultat = new clsResultat();

                            clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                            clsEntity.clsResultat.SL_MESSAGE = "No items found !!!";

                            ListeEntity.Add(clsEntity);
                        }
                    }
                    else
                    {
                        // Reached when OR_BOOLEEN is false. It is reported with the same GNE0280
                        // code and message as an empty result.
                        var clsEntity = new clsTcville();
                        clsEntity.clsResultat = new clsResultat();

                        clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                        clsEntity.clsResultat.SL_MESSAGE = "No items found !!!";

                        ListeEntity.Add(clsEntity);
                    }
                }
            }
            catch (SqlException sqlException)
            {
                // A caught error stops the remaining items and is appended after any entities
                // already produced. It has no SL_CODEMESSAGE, only the exception message.
                var clsEntity = new clsTcville();
                clsEntity.clsResultat = new clsResultat();

                clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                clsEntity.clsResultat.SL_MESSAGE = sqlException.Message;

                ListeEntity.Add(clsEntity);
            }
            catch (Exception exception)
            {
                // Handled the same way as the SqlException case, so the caller sees no difference
                // between the two kinds of failure.
                var clsEntity = new clsTcville();
                clsEntity.clsResultat = new clsResultat();

                clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                clsEntity.clsResultat.SL_MESSAGE = exception.Message;

                ListeEntity.Add(clsEntity);
            }
            finally
            {
                // The flag depends only on OR_BOOLEEN, which an exception does not change. After a
                // failure it holds the value from the last completed SetValue, or the object's
                // initial value if none ran.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return ListeEntity;
        }

        /// <summary>
        /// Same flow as pvgListeTcville, but it uses the business layer's combo query and maps only
        /// ID_VILLE and LIBELLE_VILLE. ID_PAYS is left unset on every entity.
        /// </summary>
        public List<clsTcville> pvgListeTcvilleCombo(List<clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcville> ListeEntity = new List<clsTcville>();

            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var clsEntity = new clsTcville();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    ListeEntity.Add(clsEntity);

                    return ListeEntity;
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsEntity = new clsTcville();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    ListeEntity.Add(clsEntity);

                    return ListeEntity;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe item in Objets)
                {
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    clsTcvilleWSBLL clsTcvilleWSBLL = new clsTcvilleWSBLL();

                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;

                    // Only this loading call differs from pvgListeTcville. The transaction, error
                    // and empty-result handling are identical.
                    clsObjetRetour.SetValue(true, clsTcvilleWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow ligneData in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcville clsEntity = new clsTcville();
                                clsEntity.clsResultat = new clsResultat();

                                clsEntity.ID_VILLE = ligneData["ID_VILLE"].ToString();
                                clsEntity.LIBELLE_VILLE = ligneData["LIBELLE_VILLE"].ToString();

                                clsEntity.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsEntity.clsResultat.SL_RESULTAT = "TRUE";
                                clsEntity.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                ListeEntity.Add(clsEntity);
                            }
                        }
                        else
                        {
                            var clsEntity = new clsTcville();
                            clsEntity.clsResultat = new clsResultat();

                            clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                            clsEntity.clsResultat.SL_MESSAGE = "No items found !!!";

                            ListeEntity.Add(clsEntity);
                        }
                    }
                    else
                    {
                        var clsEntity = new clsTcville();
                        clsEntity.clsResultat = new clsResultat();

                        clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                        clsEntity.clsResultat.SL_MESSAGE = "No items found !!!";

                        ListeEntity.Add(clsEntity);
                    }
                }
            }
            catch (SqlException sqlException)
            {
                var clsEntity = new clsTcville();
                clsEntity.clsResultat = new clsResultat();

                clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                clsEntity.clsResultat.SL_MESSAGE = sqlException.Message;

                ListeEntity.Add(clsEntity);
            }
            catch (Exception exception)
            {
                var clsEntity = new clsTcville();
                clsEntity.clsResultat = new clsResultat();

                clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                clsEntity.clsResultat.SL_MESSAGE = exception.Message;

                ListeEntity.Add(clsEntity);
            }
            finally
            {
                // Same rule as in pvgListeTcville: the argument comes from the last OR_BOOLEEN
                // set, not from whether an exception was caught.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return ListeEntity;
        }

        /// <summary>
        /// Applies a batch of commune changes and returns a single entity. It is the first entry of
        /// the result list: the error when something failed, otherwise the first success.
        /// </summary>
        public clsTccommune pvgMajTccommune(List<clsTccommune> Objets)
        {
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTccommune> ListeEntity = new List<clsTccommune>();

            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            #region Verifications

            // Required fields depend on TYPEOPERATION: ID_COMMUNE for "1" and "2", and
            // LIBELLE_COMMUNE and ID_VILLE for "0" and "1". Example: "2" with only ID_COMMUNE set
            // passes, and "0" with an empty ID_COMMUNE passes. Any other non-empty code skips the
            // field checks entirely.
            foreach (clsTccommune item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var clsEntity = new clsTccommune();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    ListeEntity.Add(clsEntity);

                    // ListeEntity is still empty here, so index 0 is the entity just added. The
                    // check runs before the transaction, so no item of the batch is processed.
                    return ListeEntity[0];
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsEntity = new clsTccommune();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    ListeEntity.Add(clsEntity);

                    return ListeEntity[0];
                }
                if (string.IsNullOrEmpty(item.ID_COMMUNE) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var clsEntity = new clsTccommune();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNE";

                    ListeEntity.Add(clsEntity);

                    return ListeEntity[0];
                }
                if (string.IsNullOrEmpty(item.LIBELLE_COMMUNE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsEntity = new clsTccommune();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_COMMUNE";

                    ListeEntity.Add(clsEntity);

                    return ListeEntity[0];
                }
                if (string.IsNullOrEmpty(item.ID_VILLE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsEntity = new clsTccommune();
                    clsEntity.clsResultat = new clsResultat();

                    clsEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_VILLE";

                    ListeEntity.Add(clsEntity);

                    return ListeEntity[0];
                }
            }

            #endregion

            // Set by both catch blocks so the transaction end receives true on any exception,
            // whatever OR_BOOLEEN holds at that moment.
            bool vlpEchec = false;

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsTccommune item in Objets)
                {
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    clsTccommuneWSBLL clsTccommuneWSBLL = new clsTccommuneWSBLL();
                    // The data-layer record gets the three fields plus the operation code copied
                    // from the item's clsObjetEnvoi. The new clsObjetEnvoi passed alongside
                    // carries nothing from the item.
                    BOJ.clsTccommune clsTccommune = new BOJ.clsTccommune();

                    clsTccommune.ID_COMMUNE = item.ID_COMMUNE;
                    clsTccommune.LIBELLE_COMMUNE = item.LIBELLE_COMMUNE;
                    clsTccommune.ID_VILLE = item.ID_VILLE;
                    clsTccommune.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;

                    clsObjetRetour.SetValue(true, clsTccommuneWSBLL.pvgMiseajour(clsDonnee, clsTccommune, clsObjetEnvoi), "Operation successfully completed !!!");

                    // When OR_BOOLEEN is false no entity is added, and the loop moves on to the
                    // next item.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        var clsEntity = new clsTccommune();
                        clsEntity.clsResultat = new clsResultat();

                        clsEntity.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsEntity.clsResultat.SL_RESULTAT = "TRUE";
                        clsEntity.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        ListeEntity.Add(clsEntity);
                    }
                }
            }
            catch (SqlException sqlException)
            {
                vlpEchec = true;
                var clsEntity = new clsTccommune();
                clsEntity.clsResultat = new clsResultat();

                clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                clsEntity.clsResultat.SL_MESSAGE = sqlException.Message;

                // Inserted at index 0 rather than appended, so the return statement picks this
                // error over any successes added earlier. Example: items 1 and 2 succeed and item
                // 3 throws; the list becomes [error, success, success] and the error is returned.
                ListeEntity.Insert(0, clsEntity);
            }
            catch (Exception exception)
            {
                vlpEchec = true;
                var clsEntity = new clsTccommune();
                clsEntity.clsResultat = new clsResultat();

                clsEntity.clsResultat.SL_RESULTAT = "FALSE";
                clsEntity.clsResultat.SL_MESSAGE = exception.Message;

                // Also inserted first, for the same reason as the SqlException case.
                ListeEntity.Insert(0, clsEntity);
            }
            finally
            {
                // True when the last SetValue left OR_BOOLEEN false or when any exception was
                // caught.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlpEchec);
            }

            // An empty list means no entity was produced, for example with an empty Objets list or
            // when every item left OR_BOOLEEN false. Both cases are reported as a new SUCCESS
            // entity.
            return ListeEntity.Count > 0 ? ListeEntity[0] : new clsTccommune { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        #endregion
    }
}
