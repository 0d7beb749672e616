/*
 * Exposes two service operations that read transfer-request records for a batch of request entries
 * and return them as a flat list of result objects. Each call first reads two appSettings values
 * into the shared clsDonnee object and switches the thread culture to fr-FR. It then checks every
 * entry before querying anything. Next it starts a transaction on clsDonnee, runs one
 * business-layer load per entry, and ends the transaction in a finally block. Data rows, "no
 * items" markers and exception messages all go into the same returned list, each tagged through
 * its clsResultat.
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
using System.Globalization;
using System.Threading;
using System.Web;
using WEB.WSTOOLS.clsDate;
using clsTctransfertsdemande = GarbeRix.DTO.clsTctransfertsdemande;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region tctransfertsdemande

        /// <summary>
        /// Returns the full detail of each matching record. Results for all entries are appended in
        /// input order, so a batch of two entries where the first yields three rows and the second
        /// none returns four items: three SUCCESS items followed by one GNE0280 marker.
        /// </summary>
        public List<clsTctransfertsdemande> pvgListeTctransfertsdemande(List<clsObjetEnvoiListe> Objets)
        {
            // Created once and reused across all loop iterations. Its OR_BOOLEEN after the last
            // SetValue call is what the finally block reads.
            clsObjetRetour vLocObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vLocObjetEnvoi = new clsObjetEnvoi();
            // Lecture des Parametres STANDARS 
            vLocObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            // The two configuration values are stored only on clsDonnee. vLocObjetEnvoi is
            // replaced inside the loop, so they never reach the business-layer calls through this
            // object.
            vLocObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vLocObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vLocObjetEnvoi.OE_X;
            // Fin Lecture des Parametres STANDARDS 
            List<clsTctransfertsdemande> vLocTctransfertsdemande = new List<clsTctransfertsdemande>();
            // Setting fr-FR here governs decimal.Parse and decimal.ToString further down for the
            // rest of this call on the current thread. For example, "12,5" parses as twelve and a
            // half, while "12.5" does not parse as that value.
            CultureInfo vlocCult = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = vlocCult;

            // Verification avant d'ecxecuter
            foreach (clsObjetEnvoiListe _Objets in Objets)
            {
                // Validation is all or nothing. The first entry that fails returns a list holding
                // only that single error, before any transaction is started or any query runs.
                if (_Objets.clsObjetEnvoi == null)
                {
                    clsTctransfertsdemande vLocTctransfersdemande1 = new clsTctransfertsdemande();
                    vLocTctransfersdemande1.clsResultat = new clsResultat();
                    vLocTctransfersdemande1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vLocTctransfersdemande1.clsResultat.SL_RESULTAT = "FALSE";
                    vLocTctransfersdemande1.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vLocTctransfertsdemande.Add(vLocTctransfersdemande1);
                    return vLocTctransfertsdemande;
                }

                // TYPEOPERATION must be present here, but the loop below forwards only OE_PARAM to
                // the business layer.
                if (string.IsNullOrEmpty(_Objets.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransfertsdemande vLocTctransfersdemande1 = new clsTctransfertsdemande();
                    vLocTctransfersdemande1.clsResultat = new clsResultat();
                    vLocTctransfersdemande1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vLocTctransfersdemande1.clsResultat.SL_RESULTAT = "FALSE";
                    vLocTctransfersdemande1.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vLocTctransfertsdemande.Add(vLocTctransfersdemande1);
                    return vLocTctransfertsdemande;
                }
            }
            // Fin Verification avant d'ecxecuter
            try
            {
                // The transaction is started inside the try so that the finally block ends it even
                // when an entry's load throws. An empty input list passes validation, starts and
                // ends the transaction, and returns an empty list.
                this.clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe _Objets in Objets)
                {
                    // A fresh request object per entry keeps one entry's OE_PARAM from leaking
                    // into the next entry's query.
                    vLocObjetEnvoi = new clsObjetEnvoi();
                    clsTctransfertsdemandeWSBLL vLocTctransfertsdemandeWSBLL = new clsTctransfertsdemandeWSBLL();

                    vLocObjetEnvoi.OE_PARAM = _Objets.OE_PARAM;
                    // The first argument to SetValue is always true. The dataset returned by
                    // pvgChargerDansDataSet is wrapped so that OR_DATASET can be read below. An
                    // exception thrown by the load skips the remaining entries and lands in the
                    // catch blocks.
                    vLocObjetRetour.SetValue(true, vLocTctransfertsdemandeWSBLL.pvgChargerDansDataSet(this.clsDonnee, vLocObjetEnvoi), "Operation successfully completed !!!");
                    if (vLocObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned dataset is read.
                        if (vLocObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow vLocDataRow in vLocObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // Each data row becomes one result item carrying its own SUCCESS
                                // status, so callers can check every item's clsResultat regardless
                                // of which entry produced it.
                                clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                                vLocTctransfertsdemande1.clsResultat = new clsResultat();
                                vLocTctransfertsdemande1.ID_TRANSFERTSDEMANDE = vLocDataRow["ID_TRANSFERTSDEMANDE"].ToString();
                                vLocTctransfertsdemande1.ID_AGENCE = vLocDataRow["ID_AGENCE"].ToString();
                                vLocTctransfertsdemande1.NOMPRENOMSEXPEDITEUR = vLocDataRow["NOMPRENOMSEXPEDITEUR"].ToString();
                                vLocTctransfertsdemande1.TELEPHONEEXPEDITEUR = vLocDataRow["TELEPHONEEXPEDITEUR"].ToString();
                                vLocTctransfertsdemande1.EMAILEXPEDITEUR = vLocDataRow["EMAILEXPEDITEUR"].ToString();
                                vLocTctransfertsdemande1.NOMPRENOMSDESTINATAIRE = vLocDataRow["NOMPRENOMSDESTINATAIRE"].ToString();
                                vLocTctransfertsdemande1.TELEPHONEDESTINATAIRE = vLocDataRow["TELEPHONEDESTINATAIRE"].ToString();
                                vLocTctransfertsdemande1.TYPEDECOLIS = vLocDataRow["TYPEDECOLIS"].ToString();
                                vLocTctransfertsdemande1.NBRECOLOIS = vLocDataRow["NBRECOLOIS"].ToString();
                                // The date column passes through ClasseDate.pvgFormaterDate as
                                // text; all other text columns are copied with ToString.
                                vLocTctransfertsdemande1.DATE_SAISIETRANSFERTSDEMANDE = ClasseDate.pvgFormaterDate(vLocDataRow["DATE_SAISIETRANSFERTSDEMANDE"].ToString());
                                vLocTctransfertsdemande1.ADRESSE_LIVRAISON = vLocDataRow["ADRESSE_LIVRAISON"].ToString();
                                vLocTctransfertsdemande1.LONGUEUR = vLocDataRow["LONGUEUR"].ToString();
                                vLocTctransfertsdemande1.LARGEUR = vLocDataRow["LARGEUR"].ToString();
                                vLocTctransfertsdemande1.HAUTEUR = vLocDataRow["HAUTEUR"].ToString();
                                // A database null converts to an empty string through ToString,
                                // which leads to "0". Any other text is parsed and re-printed
                                // under the fr-FR culture. Text that is not a valid decimal throws
                                // FormatException, which the general catch turns into an error
                                // item.
                                if (vLocDataRow["VOLUMECOLIS"].ToString() != "") vLocTctransfertsdemande1.VOLUMECOLIS = decimal.Parse(vLocDataRow["VOLUMECOLIS"].ToString()).ToString();
                                else vLocTctransfertsdemande1.VOLUMECOLIS = "0";
                                // Same null-to-"0" and parse rule as VOLUMECOLIS.
                                if (vLocDataRow["POIDSCOLIS"].ToString() != "") vLocTctransfertsdemande1.POIDSCOLIS = decimal.Parse(vLocDataRow["POIDSCOLIS"].ToString()).ToString();
                                else vLocTctransfertsdemande1.POIDSCOLIS = "0";
                                vLocTctransfertsdemande1.ADRESSE_DEPART = vLocDataRow["ADRESSE_DEPART"].ToString();
                                vLocTctransfertsdemande1.COMMENTAIRE_SPECIAL = vLocDataRow["COMMENTAIRE_SPECIAL"].ToString();

                                // The status is set after the columns are mapped. A row that
                                // throws during mapping therefore never gets added, and the
                                // exception becomes a separate error item.
                                vLocTctransfertsdemande1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "TRUE";
                                vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
                            }
                        }
                        else
                        {
                            // An entry with no rows still adds one GNE0280 marker. The batch keeps
                            // going, so markers and data items can be interleaved in the result.
                            clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                            vLocTctransfertsdemande1.clsResultat = new clsResultat();
                            vLocTctransfertsdemande1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "FALSE";
                            vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = "No items found !!!";
                            vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
                        }
                    }
                    else
                    {
                        // This branch produces the same GNE0280 marker as the empty-table case, so
                        // a caller cannot tell the two apart from the result.
                        clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                        vLocTctransfertsdemande1.clsResultat = new clsResultat();
                        vLocTctransfertsdemande1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "FALSE";
                        vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = "No items found !!!";
                        vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
                    }
                }
            }
            catch (SqlException oExecp)
            {
                // No SL_CODEMESSAGE is set for caught exceptions, only SL_RESULTAT and the
                // exception text. Items already collected for earlier entries stay in the list
                // ahead of this one.
                clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                vLocTctransfertsdemande1.clsResultat = new clsResultat();
                vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "FALSE";
                vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = oExecp.Message;
                vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
            }
            catch (Exception oExecp)
            {
                // Catches everything not handled above, including the FormatException from
                // decimal.Parse and an exception from a missing column name.
                clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                vLocTctransfertsdemande1.clsResultat = new clsResultat();
                vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "FALSE";
                vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = oExecp.Message;
                vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
            }
            finally
            {
                // Passes the negation of the last OR_BOOLEEN to pvgTerminerTransaction. With at
                // least one completed SetValue, whose first argument is always true, this passes
                // false.
                this.clsDonnee.pvgTerminerTransaction(!vLocObjetRetour.OR_BOOLEEN);
            }
            // The list returned here can mix data items, GNE0280 markers and at most one exception
            // item, which is always the last one.
            return vLocTctransfertsdemande;
        }

        /// <summary>
        /// Uses the same validation, transaction and error handling as pvgListeTctransfertsdemande.
        /// It calls the combo loader and fills only the identifier and sender-name fields of each
        /// item.
        /// </summary>
        public List<clsTctransfertsdemande> pvgListeTctransfertsdemandeCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vLocObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vLocObjetEnvoi = new clsObjetEnvoi();
            // Lecture des Parametres STANDARS 
            vLocObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            // As in the detailed listing, these values reach later calls only through clsDonnee.
            vLocObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vLocObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vLocObjetEnvoi.OE_X;
            // Fin Lecture des Parametres STANDARDS 
            List<clsTctransfertsdemande> vLocTctransfertsdemande = new List<clsTctransfertsdemande>();
            // No decimal parsing happens in this method; the culture still applies to any
            // culture-sensitive work done during the call on this thread.
            CultureInfo vlocCult = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = vlocCult;

            // Verification avant d'ecxecuter
            foreach (clsObjetEnvoiListe _Objets in Objets)
            {
                // The first entry with no clsObjetEnvoi or no TYPEOPERATION returns a single-error
                // list, before the transaction starts.
                if (_Objets.clsObjetEnvoi == null)
                {
                    clsTctransfertsdemande vLocTctransfersdemande1 = new clsTctransfertsdemande();
                    vLocTctransfersdemande1.clsResultat = new clsResultat();
                    vLocTctransfersdemande1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vLocTctransfersdemande1.clsResultat.SL_RESULTAT = "FALSE";
                    vLocTctransfersdemande1.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vLocTctransfertsdemande.Add(vLocTctransfersdemande1);
                    return vLocTctransfertsdemande;
                }

                if (string.IsNullOrEmpty(_Objets.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransfertsdemande vLocTctransfersdemande1 = new clsTctransfertsdemande();
                    vLocTctransfersdemande1.clsResultat = new clsResultat();
                    vLocTctransfersdemande1.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vLocTctransfersdemande1.clsResultat.SL_RESULTAT = "FALSE";
                    vLocTctransfersdemande1.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vLocTctransfertsdemande.Add(vLocTctransfersdemande1);
                    return vLocTctransfertsdemande;
                }
            }
            // Fin Verification avant d'ecxecuter
            try
            {
                // Started inside the try so that the finally block always reaches
                // pvgTerminerTransaction once the transaction has begun.
                this.clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe _Objets in Objets)
                {
                    vLocObjetEnvoi = new clsObjetEnvoi();
                    clsTctransfertsdemandeWSBLL vLocTctransfertsdemandeWSBLL = new clsTctransfertsdemandeWSBLL();

                    // Only OE_PARAM is copied from the entry into the request passed to the combo
                    // loader.
                    vLocObjetEnvoi.OE_PARAM = _Objets.OE_PARAM;
                    // This calls pvgChargerDansDataSetPourCombo rather than pvgChargerDansDataSet.
                    // As in the detailed listing, the first argument is always true, and
                    // OR_DATASET.Tables[0] is read next.
                    vLocObjetRetour.SetValue(true, vLocTctransfertsdemandeWSBLL.pvgChargerDansDataSetPourCombo(this.clsDonnee, vLocObjetEnvoi), "Operation successfully completed !!!");
                    if (vLocObjetRetour.OR_BOOLEEN)
                    {
                        if (vLocObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow vLocDataRow in vLocObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // The combo items carry two fields. The other properties of
                                // clsTctransfertsdemande are left as the constructor sets them.
                                clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                                vLocTctransfertsdemande1.clsResultat = new clsResultat();
                                vLocTctransfertsdemande1.ID_TRANSFERTSDEMANDE = vLocDataRow["ID_TRANSFERTSDEMANDE"].ToString();
                                // Only ID_TRANSFERTSDEMANDE and NOMPRENOMSEXPEDITEUR are read, so
                                // the combo loader's table needs just these two columns; a missing
                                // one throws and is caught below.
                                vLocTctransfertsdemande1.NOMPRENOMSEXPEDITEUR = vLocDataRow["NOMPRENOMSEXPEDITEUR"].ToString();

                                vLocTctransfertsdemande1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "TRUE";
                                vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
                            }
                        }
                        else
                        {
                            // An entry with zero rows adds a single GNE0280 marker, and the loop
                            // moves on to the next entry.
                            clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                            vLocTctransfertsdemande1.clsResultat = new clsResultat();
                            vLocTctransfertsdemande1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "FALSE";
                            vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = "No items found !!!";
                            vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
                        }
                    }
                    else
                    {
                        clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                        vLocTctransfertsdemande1.clsResultat = new clsResultat();
                        vLocTctransfertsdemande1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "FALSE";
                        vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = "No items found !!!";
                        vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
                    }
                }
            }
            catch (SqlException oExecp)
            {
                // As in the detailed listing, exception items have no SL_CODEMESSAGE, and
                // processing of later entries stops.
                clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                vLocTctransfertsdemande1.clsResultat = new clsResultat();
                vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "FALSE";
                vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = oExecp.Message;
                vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
            }
            catch (Exception oExecp)
            {
                clsTctransfertsdemande vLocTctransfertsdemande1 = new clsTctransfertsdemande();
                vLocTctransfertsdemande1.clsResultat = new clsResultat();
                vLocTctransfertsdemande1.clsResultat.SL_RESULTAT = "FALSE";
                vLocTctransfertsdemande1.clsResultat.SL_MESSAGE = oExecp.Message;
                vLocTctransfertsdemande.Add(vLocTctransfertsdemande1);
            }
            finally
            {
                // Same flag rule as the detailed listing: the negation of the last OR_BOOLEEN.
                this.clsDonnee.pvgTerminerTransaction(!vLocObjetRetour.OR_BOOLEEN);
            }
            // Returns items in entry order, with any exception item placed after the items
            // collected before the failure.
            return vLocTctransfertsdemande;
        }

        #endregion
    }
}
