/*
 * Provides service operations that read company records and write agency records. They translate
 * between the request and response DTO lists and the WSBLL business classes. Each operation runs
 * in the same order: copy two app settings into the shared clsDonnee field, switch the current
 * thread to fr-FR, check every request item, open a transaction on clsDonnee, call the WSBLL class
 * once per item, and close the transaction in finally. Outcomes, including caught exceptions, go
 * back to the caller inside the clsResultat attached to each returned entity, with SL_RESULTAT set
 * to the string "TRUE" or "FALSE".
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Data;
using System.Threading;
using clsTcsociete = GarbeRix.DTO.clsTcsociete;
using clsTcagence = GarbeRix.DTO.clsTcagence;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region Methodes

        #region Societe
        /// <summary>
        /// Returns one flat list for all request items. Each item adds one entity per company row
        /// found, or a single GNE0280 entity when its query gives no rows. Entities are not tagged
        /// with the item that produced them, so a caller sending two items cannot tell which rows
        /// came from which. An empty Objets skips validation, opens and closes a transaction, and
        /// returns an empty list.
        /// </summary>
        public List<clsTcsociete> pvgListeTcsociete(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour _clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi Var_clsObjetEnvoi = new clsObjetEnvoi();
            // These two settings are written into clsDonnee, which is shared by every operation of
            // this service instance. They must be set before the transaction opens so that
            // clsDonnee carries them for the WSBLL call.
            Var_clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            Var_clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = Var_clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = Var_clsObjetEnvoi.OE_X;
            List<clsTcsociete> oblList = new List<clsTcsociete>();
            // Later ToString calls on row values use the current thread culture, so numbers and
            // dates come back in fr-FR form, for example 12,5 rather than 12.5.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            // All items are checked before any transaction starts. A failing item makes the method
            // return a list holding only that error entity, and no item is queried, including
            // items that passed.
            foreach (clsObjetEnvoiListe clsObj in Objets)
            {
                if (clsObj.clsObjetEnvoi == null)
                {
                    clsTcsociete entity = new clsTcsociete();
                    entity.clsResultat = new clsResultat();
                    entity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entity.clsResultat.SL_RESULTAT = "FALSE";
                    entity.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    oblList.Add(entity);
                    return oblList;
                }

                // Only the presence of TYPEOPERATION is checked. Its value is not used by this
                // method, and any non-empty string passes.
                if (string.IsNullOrEmpty(clsObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcsociete entity = new clsTcsociete();
                    entity.clsResultat = new clsResultat();
                    entity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entity.clsResultat.SL_RESULTAT = "FALSE";
                    entity.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    oblList.Add(entity);
                    return oblList;
                }
            }
            try
            {
                // The transaction is opened inside try so that the finally block always closes it,
                // whether the loop completes or throws.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObj2 in Objets)
                {
                    // A fresh request object is built per item, so only OE_PARAM from the list
                    // item reaches the business layer. The configuration values set earlier on the
                    // first request object do not travel with it; they reach the call only through
                    // clsDonnee.
                    Var_clsObjetEnvoi = new clsObjetEnvoi();
                    clsTcsocieteWSBLL _clsTcsocieteWSBLL = new clsTcsocieteWSBLL();
                    Var_clsObjetEnvoi.OE_PARAM = clsObj2.OE_PARAM;
                    // The dataset from the business call is stored in _clsObjetRetour together
                    // with the success message. OR_BOOLEEN and OR_DATASET are then read from that
                    // object rather than from the call directly.
                    _clsObjetRetour.SetValue(true, _clsTcsocieteWSBLL.pvgChargerDansDataSet(this.clsDonnee, Var_clsObjetEnvoi), "Operation successfully completed !!!");

                    if (_clsObjetRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table of the returned dataset is read. Every row there
                        // must have ID_SOCIETE and LIBELLE_SOCIETE columns, or the indexer below
                        // throws and the catch handles it.
                        if (_clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in _clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcsociete entity = new clsTcsociete();
                                entity.clsResultat = new clsResultat();
                                // Each row becomes its own success entity carrying the same fixed
                                // SUCCESS message.
                                entity.ID_SOCIETE = row["ID_SOCIETE"].ToString();
                                entity.LIBELLE_SOCIETE = row["LIBELLE_SOCIETE"].ToString();
                                entity.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                entity.clsResultat.SL_RESULTAT = "TRUE";
                                entity.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                oblList.Add(entity);
                            }
                        }
                        else
                        {
                            // An empty result is not treated as an exception. It adds a FALSE
                            // entity and the loop goes on to the next request item.
                            clsTcsociete entity = new clsTcsociete();
                            entity.clsResultat = new clsResultat();
                            entity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            entity.clsResultat.SL_RESULTAT = "FALSE";
                            entity.clsResultat.SL_MESSAGE = "No items found !!!";
                            oblList.Add(entity);
                        }
                    }
                    else
                    {
                        // This branch produces the same GNE0280 entity as the empty-table case, so
                        // callers cannot tell the two apart.
                        clsTcsociete entity = new clsTcsociete();
                        entity.clsResultat = new clsResultat();
                        entity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        entity.clsResultat.SL_RESULTAT = "FALSE";
                        entity.clsResultat.SL_MESSAGE = "No items found !!!";
                        oblList.Add(entity);
                    }
                }
            }
            catch (SqlException sqle)
            {
                // Entities already added for earlier items stay in the list, and this error entity
                // is appended after them with no SL_CODEMESSAGE. A caller therefore has to scan
                // the whole list to notice a failure.
                clsTcsociete entity = new clsTcsociete();
                entity.clsResultat = new clsResultat();
                entity.clsResultat.SL_RESULTAT = "FALSE";
                entity.clsResultat.SL_MESSAGE = sqle.Message;
                oblList.Add(entity);
            }
            catch (Exception eee)
            {
                clsTcsociete entity = new clsTcsociete();
                entity.clsResultat = new clsResultat();
                entity.clsResultat.SL_RESULTAT = "FALSE";
                entity.clsResultat.SL_MESSAGE = eee.Message;
                oblList.Add(entity);
            }
            finally
            {
                // Passes the negation of OR_BOOLEEN as the last SetValue left it. A caught
                // exception does not change that flag here.
                clsDonnee.pvgTerminerTransaction(!_clsObjetRetour.OR_BOOLEEN);
            }
            // Returns the accumulated list whether the loop completed or was interrupted by an
            // exception.
            return oblList;
        }

        /// <summary>
        /// Follows pvgListeTcsociete step for step, including validation, transaction handling and
        /// the error entities. The only difference is the WSBLL method called, and it reads the
        /// same two columns from the result.
        /// </summary>
        public List<clsTcsociete> pvgListeTcsocieteCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour _clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi Var_clsObjetEnvoi = new clsObjetEnvoi();
            Var_clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            Var_clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = Var_clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = Var_clsObjetEnvoi.OE_X;
            List<clsTcsociete> oblList = new List<clsTcsociete>();
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            foreach (clsObjetEnvoiListe clsObj in Objets)
            {
                if (clsObj.clsObjetEnvoi == null)
                {
                    clsTcsociete entity = new clsTcsociete();
                    entity.clsResultat = new clsResultat();
                    entity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entity.clsResultat.SL_RESULTAT = "FALSE";
                    entity.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    oblList.Add(entity);
                    return oblList;
                }

                if (string.IsNullOrEmpty(clsObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcsociete entity = new clsTcsociete();
                    entity.clsResultat = new clsResultat();
                    entity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    entity.clsResultat.SL_RESULTAT = "FALSE";
                    entity.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    oblList.Add(entity);
                    return oblList;
                }
            }
            try
            {
                // Same transaction scope as the list variant: opened once for all items and closed
                // in finally.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe clsObj2 in Objets)
                {
                    Var_clsObjetEnvoi = new clsObjetEnvoi();
                    clsTcsocieteWSBLL _clsTcsocieteWSBLL = new clsTcsocieteWSBLL();
                    Var_clsObjetEnvoi.OE_PARAM = clsObj2.OE_PARAM;
                    // Uses the combo-specific loader. The dataset must still expose ID_SOCIETE and
                    // LIBELLE_SOCIETE in its first table.
                    _clsObjetRetour.SetValue(true, _clsTcsocieteWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, Var_clsObjetEnvoi), "Operation successfully completed !!!");

                    if (_clsObjetRetour.OR_BOOLEEN == true)
                    {
                        if (_clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in _clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcsociete entity = new clsTcsociete();
                                entity.clsResultat = new clsResultat();
                                entity.ID_SOCIETE = row["ID_SOCIETE"].ToString();
                                entity.LIBELLE_SOCIETE = row["LIBELLE_SOCIETE"].ToString();
                                entity.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                entity.clsResultat.SL_RESULTAT = "TRUE";
                                entity.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                oblList.Add(entity);
                            }
                        }
                        else
                        {
                            clsTcsociete entity = new clsTcsociete();
                            entity.clsResultat = new clsResultat();
                            entity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            entity.clsResultat.SL_RESULTAT = "FALSE";
                            entity.clsResultat.SL_MESSAGE = "No items found !!!";
                            oblList.Add(entity);
                        }
                    }
                    else
                    {
                        clsTcsociete entity = new clsTcsociete();
                        entity.clsResultat = new clsResultat();
                        entity.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        entity.clsResultat.SL_RESULTAT = "FALSE";
                        entity.clsResultat.SL_MESSAGE = "No items found !!!";
                        oblList.Add(entity);
                    }
                }
            }
            catch (SqlException sqle)
            {
                clsTcsociete entity = new clsTcsociete();
                entity.clsResultat = new clsResultat();
                entity.clsResultat.SL_RESULTAT = "FALSE";
                entity.clsResultat.SL_MESSAGE = sqle.Message;
                oblList.Add(entity);
            }
            catch (Exception eee)
            {
                clsTcsociete entity = new clsTcsociete();
                entity.clsResultat = new clsResultat();
                entity.clsResultat.SL_RESULTAT = "FALSE";
                entity.clsResultat.SL_MESSAGE = eee.Message;
                oblList.Add(entity);
            }

            finally
            {
                // Same closing rule as the list variant: it depends only on OR_BOOLEEN and not on
                // whether an exception was caught.
                clsDonnee.pvgTerminerTransaction(!_clsObjetRetour.OR_BOOLEEN);
            }
            return oblList;
        }
        #endregion

        #region Agence
        /// <summary>
        /// Sends each agency in Objets to the business layer inside one transaction and returns a
        /// single entity that summarises the whole batch. The name clsTcagence here means the DTO
        /// type through the using alias. The business-layer type is always written with its full
        /// GarbeRix.BOJ name.
        /// </summary>
        public clsTcagence pvgMajTcagence(List<clsTcagence> Objets)
        {
            clsObjetRetour _clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi Var_clsObjetEnvoi = new clsObjetEnvoi();
            Var_clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            Var_clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = Var_clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = Var_clsObjetEnvoi.OE_X;
            List<clsTcagence> oblList = new List<clsTcagence>();
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            // The required fields depend on TYPEOPERATION. With "0", ID_AGENCE is not checked but
            // the company, label, phone and email are. With "1", all five are required. With "2",
            // only ID_AGENCE is required. Any other non-empty value passes with no field checks.
            // The first failing item ends the method before any item is written.
            foreach (clsTcagence clsObj in Objets)
            {
                if (clsObj.clsObjetEnvoi == null)
                {
                    clsTcagence clsTcagenceEntity = new clsTcagence();
                    clsTcagenceEntity.clsResultat = new clsResultat();
                    clsTcagenceEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    oblList.Add(clsTcagenceEntity);
                    // The error entity is returned on its own, so the caller gets only the first
                    // problem found.
                    return oblList[0];
                }

                if (string.IsNullOrEmpty(clsObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcagence clsTcagenceEntity = new clsTcagence();
                    clsTcagenceEntity.clsResultat = new clsResultat();
                    clsTcagenceEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    oblList.Add(clsTcagenceEntity);
                    return oblList[0];
                }

                // Example: an item with TYPEOPERATION "2" and only ID_AGENCE filled passes every
                // check below, because those checks apply only to "0" and "1".
                if (string.IsNullOrEmpty(clsObj.ID_AGENCE) && (clsObj.clsObjetEnvoi.TYPEOPERATION == "1" || clsObj.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTcagence clsTcagenceEntity = new clsTcagence();
                    clsTcagenceEntity.clsResultat = new clsResultat();
                    clsTcagenceEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_AGENCE";
                    oblList.Add(clsTcagenceEntity);
                    return oblList[0];
                }

                if (string.IsNullOrEmpty(clsObj.ID_SOCIETE) && (clsObj.clsObjetEnvoi.TYPEOPERATION == "0" || clsObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcagence clsTcagenceEntity = new clsTcagence();
                    clsTcagenceEntity.clsResultat = new clsResultat();
                    clsTcagenceEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_SOCIETE";
                    oblList.Add(clsTcagenceEntity);
                    return oblList[0];
                }

                if (string.IsNullOrEmpty(clsObj.LIBELLE_AGENCE) && (clsObj.clsObjetEnvoi.TYPEOPERATION == "0" || clsObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcagence clsTcagenceEntity = new clsTcagence();
                    clsTcagenceEntity.clsResultat = new clsResultat();
                    clsTcagenceEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_AGENCE";
                    oblList.Add(clsTcagenceEntity);
                    return oblList[0];
                }

                if (string.IsNullOrEmpty(clsObj.TELEPHONE_AGENCE) && (clsObj.clsObjetEnvoi.TYPEOPERATION == "0" || clsObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcagence clsTcagenceEntity = new clsTcagence();
                    clsTcagenceEntity.clsResultat = new clsResultat();
                    clsTcagenceEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONE_AGENCE";
                    oblList.Add(clsTcagenceEntity);
                    return oblList[0];
                }

                if (string.IsNullOrEmpty(clsObj.EMAIL_AGENCE) && (clsObj.clsObjetEnvoi.TYPEOPERATION == "0" || clsObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcagence clsTcagenceEntity = new clsTcagence();
                    clsTcagenceEntity.clsResultat = new clsResultat();
                    clsTcagenceEntity.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceEntity.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceEntity.clsResultat.SL_MESSAGE = "Mandatory input !!! EMAIL_AGENCE";
                    oblList.Add(clsTcagenceEntity);
                    return oblList[0];
                }
            }
            // All items share this one transaction, so how the batch ends is decided once, in
            // finally, for every item together.
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsTcagence OblEnvoi in Objets)
                {
                    Var_clsObjetEnvoi = new clsObjetEnvoi();
                    clsTcagenceWSBLL _clsTcagenceWSBLL = new clsTcagenceWSBLL();
                    // Maps the DTO onto the business-layer entity field by field. The operation
                    // code is taken from the item's request object, not from a property of the
                    // DTO.
                    GarbeRix.BOJ.clsTcagence clsTcagenceEntity = new GarbeRix.BOJ.clsTcagence();

                    clsTcagenceEntity.ID_AGENCE = OblEnvoi.ID_AGENCE;
                    clsTcagenceEntity.ID_SOCIETE = OblEnvoi.ID_SOCIETE;
                    clsTcagenceEntity.ID_SOCIETE = OblEnvoi.ID_SOCIETE;
                    clsTcagenceEntity.LIBELLE_AGENCE = OblEnvoi.LIBELLE_AGENCE;
                    clsTcagenceEntity.TELEPHONE_AGENCE = OblEnvoi.TELEPHONE_AGENCE;
                    clsTcagenceEntity.EMAIL_AGENCE = OblEnvoi.EMAIL_AGENCE;

                    clsTcagenceEntity.TYPEOPERATION = OblEnvoi.clsObjetEnvoi.TYPEOPERATION;

                    // The business request object is new and empty, so the data reaches
                    // pvgMiseajour only through clsTcagenceEntity and clsDonnee.
                    _clsObjetRetour.SetValue(true,_clsTcagenceWSBLL.pvgMiseajour(this.clsDonnee, clsTcagenceEntity, Var_clsObjetEnvoi), "Operation successfully completed !!!");

                    if (_clsObjetRetour.OR_BOOLEEN == true)
                    {
                        // Adds one success entity per item when OR_BOOLEEN is true. When it is
                        // false, nothing is added for that item.
                        clsTcagence entity = new clsTcagence();
                        entity.clsResultat = new clsResultat();
                        entity.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        entity.clsResultat.SL_RESULTAT = "TRUE";
                        entity.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        oblList.Add(entity);
                    }
                }
            }
            catch (SqlException sqle)
            {
                clsTcagence entity = new clsTcagence();
                entity.clsResultat = new clsResultat();
                entity.clsResultat.SL_RESULTAT = "FALSE";
                entity.clsResultat.SL_MESSAGE = sqle.Message;
                // Inserting at index 0 puts the error ahead of any success entities already added,
                // so the single returned entity is the failure. Example: three items where the
                // third throws leave [error, success, success], and the error is returned.
                oblList.Insert(0, entity);
            }
            catch (Exception eee)
            {
                clsTcagence entity = new clsTcagence();
                entity.clsResultat = new clsResultat();
                entity.clsResultat.SL_RESULTAT = "FALSE";
                entity.clsResultat.SL_MESSAGE = eee.Message;
                oblList.Insert(0, entity);
            }
            finally
            {
                // Passes true when the last OR_BOOLEEN was false or any entity carries "FALSE". A
                // caught exception therefore always counts, unlike the company methods, which look
                // only at OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(!_clsObjetRetour.OR_BOOLEEN || oblList.Exists(e => e.clsResultat.SL_RESULTAT == "FALSE"));
            }
            // An empty list, from empty input or from no item setting OR_BOOLEEN, yields a new
            // success entity. Otherwise the first entry is returned, which is the error entity
            // whenever an exception was caught.
            return oblList.Count > 0 ? oblList[0] : new clsTcagence { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion

        #endregion

    }
}
