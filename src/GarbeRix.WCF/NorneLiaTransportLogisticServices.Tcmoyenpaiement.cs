/*
 * Exposes two service operations that read payment-method rows and turn each row into a
 * clsTcmoyenpaiement entry whose clsResultat carries a code, a "TRUE"/"FALSE" flag and a message.
 * Both follow the same path: copy two app settings into the shared clsDonnee, switch the thread to
 * French culture, validate every request item, open a transaction, call a clsTcmoyenpaiementWSBLL
 * loader once per item, map the first table of the returned DataSet, then end the transaction in
 * finally. Exceptions raised inside the try become a "FALSE" entry in the returned list instead of
 * propagating. The two methods differ only in the loader they call and the columns they copy.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO.Common;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Globalization;
using System.Threading;
using clsTcmoyenpaiement = GarbeRix.DTO.clsTcmoyenpaiement;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Returns one flat list covering all request items: for each item, one entry per row
        /// found, or a single "No items found !!!" entry, and nothing in an entry tells which item
        /// produced it. A null Objets throws at the first foreach, outside the try, while an empty
        /// list passes validation, starts and ends a transaction and returns an empty list.
        /// </summary>
        public List<clsTcmoyenpaiement> pvgListeTcmoyenpaiement(List<clsObjetEnvoiListe> Objets)
        {
            //Présentation
            clsObjetRetour vpvgObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vpvgObjetEnvoi = new clsObjetEnvoi();
            //Récupérer la clé de cryptage définit dans le web config
            vpvgObjetEnvoi.OE_D = ConfigurationManager.AppSettings[Enumerator.enumAppConfig.OE_D.ToString()];
            vpvgObjetEnvoi.OE_X = ConfigurationManager.AppSettings[Enumerator.enumAppConfig.OE_X.ToString()];
            // These values go into clsDonnee, which is shared state of the service, so they must
            // be set before pvgDemarrerTransaction; the per-item clsObjetEnvoi built later does
            // not receive OE_D or OE_X.
            clsDonnee.vogCleCryptage = vpvgObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vpvgObjetEnvoi.OE_X;
            List<clsTcmoyenpaiement> vlstTcmoyenpaiement = new List<clsTcmoyenpaiement>();
            // Affects every ToString call that follows on this thread, so numeric or date column
            // values are formatted with French conventions; for example, a decimal 12.5 becomes
            // "12,5".
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            // The validation pass runs over all items before any database work, so one bad item
            // rejects the whole request and no transaction is opened.
            foreach (clsObjetEnvoiListe vpvgObjets in Objets)
            {

                // The TYPEOPERATION check below dereferences clsObjetEnvoi, so this null check has
                // to run first.
                if (vpvgObjets.clsObjetEnvoi == null)
                {
                    clsTcmoyenpaiement vlclsTcmoyenpaiement = new clsTcmoyenpaiement();
                    vlclsTcmoyenpaiement.clsResultat = new clsResultat();
                    vlclsTcmoyenpaiement.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.GNE0001.ToString();
                    vlclsTcmoyenpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    vlclsTcmoyenpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiement);
                    // Returns a list holding only this error entry, even if earlier items were
                    // valid.
                    return vlstTcmoyenpaiement;
                }

                // An item whose TYPEOPERATION is null or "" is rejected here, and the value is not
                // read again in this method.
                if (string.IsNullOrEmpty(vpvgObjets.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcmoyenpaiement vlclsTcmoyenpaiement = new clsTcmoyenpaiement();
                    vlclsTcmoyenpaiement.clsResultat = new clsResultat();
                    vlclsTcmoyenpaiement.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.GNE0001.ToString();
                    vlclsTcmoyenpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    vlclsTcmoyenpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiement);
                    return vlstTcmoyenpaiement;
                }
            }
            try
            {
                // Every item is loaded inside this one transaction, which is ended only in
                // finally.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe vpvgObjets in Objets)
                {
                    // A fresh request object per item, so only OE_PARAM reaches the loader and one
                    // item's parameters cannot carry over into the next.
                    vpvgObjetEnvoi = new clsObjetEnvoi();

                    clsTcmoyenpaiementWSBLL vlclsTcmoyenpaiement = new clsTcmoyenpaiementWSBLL();
                    vpvgObjetEnvoi.OE_PARAM = vpvgObjets.OE_PARAM;

                    // vpvgObjetRetour is reused across items, so after the loop it holds the
                    // result of the last item only, and the finally block reads it from there.
                    vpvgObjetRetour.SetValue(true, vlclsTcmoyenpaiement.pvgChargerDansDataSet(clsDonnee, vpvgObjetEnvoi),"Operation successfully completed !!!");
                    if (vpvgObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table is read; a DataSet with no tables, or a null
                        // OR_DATASET, throws here and ends up in the generic catch.
                        if(vpvgObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow vlLignes in vpvgObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                                vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                                // Column names must match the loader's result set; a missing
                                // column throws ArgumentException, which the generic catch
                                // handles. A DBNull value converts to an empty string.
                                vlclsTcmoyenpaiementTMP.ID_MOYENPAIEMENT = vlLignes["ID_MOYENPAIEMENT"].ToString();
                                vlclsTcmoyenpaiementTMP.LIBELLE_MOYENPAIEMENT = vlLignes["LIBELLE_MOYENPAIEMENT"].ToString();
                                vlclsTcmoyenpaiementTMP.STATUT_MOYENPAIEMENT = vlLignes["STATUT_MOYENPAIEMENT"].ToString();
                                vlclsTcmoyenpaiementTMP.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.SUCCESS.ToString();
                                vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "TRUE";
                                vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
                            }
                        }
                        else
                        {
                            // An empty table yields one entry coded GNE0280 with empty ID, label
                            // and status, so callers must check SL_RESULTAT rather than the list
                            // count.
                            clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                            vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                            vlclsTcmoyenpaiementTMP.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.GNE0280.ToString();
                            vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "FALSE";
                            vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
                        }
                        
                    }
                    else
                    {
                        // Produces the same entry as an empty table, so the caller cannot tell the
                        // two cases apart.
                        clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                        vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                        vlclsTcmoyenpaiementTMP.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.GNE0280.ToString();
                        vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "FALSE";
                        vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
                    }

                }

            }
            catch (SqlException ex)
            {
                // This catch must stay ahead of the Exception catch, because C# rejects a catch of
                // a derived type after its base. The loop stops at the failing item; entries
                // already added stay in the list, and this entry is appended with no
                // SL_CODEMESSAGE set.
                clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "FALSE";
                vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = ex.Message;
                vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
            }
            catch (Exception ex)
            {
                // Covers all other failures, such as missing columns, missing tables or loader
                // exceptions, and builds an entry of the same shape as the SQL case.
                clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "FALSE";
                vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = ex.Message;
                vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
            }
            finally
            {
                // The flag passed is the negation of OR_BOOLEEN as left by the last SetValue call,
                // or by the initial object if no item was processed, so it reflects the last item
                // and not the whole batch.
                clsDonnee.pvgTerminerTransaction(!vpvgObjetRetour.OR_BOOLEEN);
            }

            // Reached in every case except the early validation returns, which happen before the
            // transaction starts.
            return vlstTcmoyenpaiement;
        }

        /// <summary>
        /// Same flow as pvgListeTcmoyenpaiement, but rows come from pvgChargerDansDataSetPourCombo
        /// and only ID and label are mapped, so STATUT_MOYENPAIEMENT is never set on these entries.
        /// Validation, culture, the per-item request, the transaction and the error entries behave
        /// identically, so a change to one method usually has to be mirrored in the other.
        /// </summary>
        public List<clsTcmoyenpaiement> pvgListeTcmoyenpaiementCombo(List<clsObjetEnvoiListe> Objets)
        {
            //Présentation
            clsObjetRetour vpvgObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vpvgObjetEnvoi = new clsObjetEnvoi();
            //Récupérer la clé de cryptage définit dans le web config
            vpvgObjetEnvoi.OE_D = ConfigurationManager.AppSettings[Enumerator.enumAppConfig.OE_D.ToString()];
            vpvgObjetEnvoi.OE_X = ConfigurationManager.AppSettings[Enumerator.enumAppConfig.OE_X.ToString()];
            clsDonnee.vogCleCryptage = vpvgObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vpvgObjetEnvoi.OE_X;
            List<clsTcmoyenpaiement> vlstTcmoyenpaiement = new List<clsTcmoyenpaiement>();
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            foreach (clsObjetEnvoiListe vpvgObjets in Objets)
            {

                if (vpvgObjets.clsObjetEnvoi == null)
                {
                    clsTcmoyenpaiement vlclsTcmoyenpaiement = new clsTcmoyenpaiement();
                    vlclsTcmoyenpaiement.clsResultat = new clsResultat();
                    vlclsTcmoyenpaiement.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.GNE0001.ToString();
                    vlclsTcmoyenpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    vlclsTcmoyenpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiement);
                    return vlstTcmoyenpaiement;
                }

                if (string.IsNullOrEmpty(vpvgObjets.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcmoyenpaiement vlclsTcmoyenpaiement = new clsTcmoyenpaiement();
                    vlclsTcmoyenpaiement.clsResultat = new clsResultat();
                    vlclsTcmoyenpaiement.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.GNE0001.ToString();
                    vlclsTcmoyenpaiement.clsResultat.SL_RESULTAT = "FALSE";
                    vlclsTcmoyenpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiement);
                    return vlstTcmoyenpaiement;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe vpvgObjets in Objets)
                {
                    vpvgObjetEnvoi = new clsObjetEnvoi();

                    clsTcmoyenpaiementWSBLL vlclsTcmoyenpaiement = new clsTcmoyenpaiementWSBLL();
                    vpvgObjetEnvoi.OE_PARAM = vpvgObjets.OE_PARAM;

                    // The first table returned by the combo loader must provide ID_MOYENPAIEMENT
                    // and LIBELLE_MOYENPAIEMENT, otherwise the row mapping below throws into the
                    // generic catch.
                    vpvgObjetRetour.SetValue(true, vlclsTcmoyenpaiement.pvgChargerDansDataSetPourCombo(clsDonnee, vpvgObjetEnvoi), "Operation successfully completed !!!");
                    if (vpvgObjetRetour.OR_BOOLEEN)
                    {
                        if (vpvgObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow vlLignes in vpvgObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                                vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                                // No status column is read here, so a combo query can omit it
                                // without causing an error.
                                vlclsTcmoyenpaiementTMP.ID_MOYENPAIEMENT = vlLignes["ID_MOYENPAIEMENT"].ToString();
                                vlclsTcmoyenpaiementTMP.LIBELLE_MOYENPAIEMENT = vlLignes["LIBELLE_MOYENPAIEMENT"].ToString();
                                vlclsTcmoyenpaiementTMP.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.SUCCESS.ToString();
                                vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "TRUE";
                                vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
                            }
                        }
                        else
                        {
                            clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                            vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                            vlclsTcmoyenpaiementTMP.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.GNE0280.ToString();
                            vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "FALSE";
                            vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
                        }

                    }
                    else
                    {
                        clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                        vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                        vlclsTcmoyenpaiementTMP.clsResultat.SL_CODEMESSAGE = clsResultat.enumResultatCode.GNE0280.ToString();
                        vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "FALSE";
                        vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
                    }

                }

            }
            catch (SqlException ex)
            {
                clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "FALSE";
                vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = ex.Message;
                vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
            }
            catch (Exception ex)
            {
                clsTcmoyenpaiement vlclsTcmoyenpaiementTMP = new clsTcmoyenpaiement();
                vlclsTcmoyenpaiementTMP.clsResultat = new clsResultat();
                vlclsTcmoyenpaiementTMP.clsResultat.SL_RESULTAT = "FALSE";
                vlclsTcmoyenpaiementTMP.clsResultat.SL_MESSAGE = ex.Message;
                vlstTcmoyenpaiement.Add(vlclsTcmoyenpaiementTMP);
            }
            finally
            {
                // As in the other method, the flag comes from the last item's OR_BOOLEEN only.
                clsDonnee.pvgTerminerTransaction(!vpvgObjetRetour.OR_BOOLEEN);
            }

            // The list may mix success entries for earlier items with a trailing error entry if a
            // later item threw.
            return vlstTcmoyenpaiement;
        }
    }
}
