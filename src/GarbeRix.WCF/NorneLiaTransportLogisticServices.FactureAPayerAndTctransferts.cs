/*
 * Exposes two service operations that turn a list of request items into a flat list of
 * clsTctransferts records. They differ only in which clsTctransfertsWSBLL query they run:
 * pvgChargerDansDataSet or pvgChargerDansDataSetFactureAPayer. Each copies the OE_D and OE_X app
 * settings onto clsDonnee, switches the thread to fr-FR and checks every item before any database
 * work. All queries then run inside one transaction opened on clsDonnee and closed in a finally
 * block. Every outcome, whether rows, an empty result or an exception, comes back as list entries
 * whose clsResultat carries the status instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using System.ServiceModel.Activation;
using System.Data;
using WEB.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;
using System.Configuration;
using Newtonsoft.Json;
using GarbeRix.DTO.Common;
using clsTctransferts = GarbeRix.DTO.clsTctransferts;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
		/// <summary>
		/// Returns one entry per row found for each request item, in input order; the SL_RESULTAT
		/// and SL_CODEMESSAGE of each entry tell a row apart from an error placeholder.
		/// </summary>
		public List<clsTctransferts> pvgListeTctransferts(List<clsObjetEnvoiListe> Objets)
        {
			clsObjetRetour vlo_cloR = new clsObjetRetour();
			clsObjetEnvoi vlo_cloE = new clsObjetEnvoi();
			// These two settings are placed on clsDonnee before the transaction opens, so the
			// database session sees them; vlo_cloE is rebuilt per item later and does not carry
			// them.
			vlo_cloE.OE_D = ConfigurationManager.AppSettings["OE_D"];
			vlo_cloE.OE_X = ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = vlo_cloE.OE_D;
			clsDonnee.vogUtilisateur = vlo_cloE.OE_X;
			List<clsTctransferts> lst_Result = new List<clsTctransferts>();
			// The culture is set on the current thread and stays set after return; Double.Parse
			// and ToString below both follow it, so numbers use a comma as decimal separator.
			CultureInfo ci = new CultureInfo("fr-FR");
			Thread.CurrentThread.CurrentCulture = ci;

			// Validation runs as a separate pass so that no query is started when any item is
			// invalid; the first bad item ends the call with a single GNE0001 entry.
			foreach (clsObjetEnvoiListe vlo_obj in Objets)
			{
				if (vlo_obj.clsObjetEnvoi == null)
				{
					var objCls = new clsTctransferts();
					objCls.clsResultat = new clsResultat();
					objCls.clsResultat.SL_CODEMESSAGE = "GNE0001";
					objCls.clsResultat.SL_RESULTAT = "FALSE";
					objCls.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					lst_Result.Add(objCls);
					return lst_Result;
				}
				// TYPEOPERATION is only required to be non-empty here; the query loop below passes
				// just OE_PARAM to the business layer.
				if (String.IsNullOrEmpty(vlo_obj.clsObjetEnvoi.TYPEOPERATION))
				{
					var objCls = new clsTctransferts();
					objCls.clsResultat = new clsResultat();
					objCls.clsResultat.SL_CODEMESSAGE = "GNE0001";
					objCls.clsResultat.SL_RESULTAT = "FALSE";
					objCls.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					lst_Result.Add(objCls);
					return lst_Result;
				}
			}
			try
			{
				// The transaction spans all items, so every query in one call shares it; it is
				// closed in the finally block whatever happens in the loop.
				clsDonnee.pvgDemarrerTransaction();
				foreach (clsObjetEnvoiListe vlo_obj in Objets)
				{
					// A fresh request object per item means only OE_PARAM reaches the business
					// layer, never the nested clsObjetEnvoi.
					vlo_cloE = new clsObjetEnvoi();
					clsTctransfertsWSBLL vlo_objTctransfertsWSBLL = new clsTctransfertsWSBLL();
					vlo_cloE.OE_PARAM = vlo_obj.OE_PARAM;
					// vlo_cloR is reused across items, so OR_BOOLEEN after the loop reflects the
					// last SetValue that completed; an exception inside the business call leaves
					// the previous value in place.
					vlo_cloR.SetValue(true, vlo_objTctransfertsWSBLL.pvgChargerDansDataSet(clsDonnee, vlo_cloE), "Operation successfully completed !!!");
					if (vlo_cloR.OR_BOOLEEN)
					{
						// Only the first table of the dataset is read. With two items giving 3
						// rows and 0 rows, the list holds three SUCCESS entries then one GNE0280
						// entry.
						if (vlo_cloR.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow dtr in vlo_cloR.OR_DATASET.Tables[0].Rows)
							{
								var objCls = new clsTctransferts();
								objCls.clsResultat = new clsResultat();
								// Column lookups by name throw if the query omits a column; that
								// exception lands in the general catch, keeping the rows already
								// added.
								objCls.ID_TRANSFERTS = dtr["ID_TRANSFERTS"].ToString();
								objCls.ID_DEVICE = dtr["ID_DEVICE"].ToString();
								objCls.ID_AGENCE = dtr["ID_AGENCE"].ToString();
								objCls.NOMPRENOMSEXPEDITEUR = dtr["NOMPRENOMSEXPEDITEUR"].ToString();
								objCls.TELEPHONEEXPEDITEUR = dtr["TELEPHONEEXPEDITEUR"].ToString();
                                objCls.CL_EMAILCLIENT = dtr["CL_EMAILCLIENT"].ToString();
								objCls.ID_TYPEPIECEEXPEDITEUR = dtr["ID_TYPEPIECEEXPEDITEUR"].ToString();
								objCls.NOMPRENOMSDESTINATAIRE = dtr["NOMPRENOMSDESTINATAIRE"].ToString();
								objCls.TELEPHONEDESTINATAIRE = dtr["TELEPHONEDESTINATAIRE"].ToString();
								objCls.ID_TYPEPIECEDESTINATAIRE = dtr["ID_TYPEPIECEDESTINATAIRE"].ToString();
								objCls.CODETRACKING = dtr["CODETRACKING"].ToString();
								objCls.ID_MODELIVRAISON = dtr["ID_MODELIVRAISON"].ToString();
								// Date columns are turned into strings with the fr-FR culture
								// before formatting; a DBNull value becomes an empty string.
								objCls.DATE_SAISIETRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dtr["DATE_SAISIETRANSFERT"].ToString());
								objCls.DATE_DEPARTTRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dtr["DATE_DEPARTTRANSFERT"].ToString());
								objCls.DATE_ARRIVEETRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dtr["DATE_ARRIVEETRANSFERT"].ToString());
								objCls.DATE_RETRAITTRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dtr["DATE_RETRAITTRANSFERT"].ToString());
								objCls.STATUT_TRANSFERT = dtr["STATUT_TRANSFERT"].ToString();
								objCls.ID_COMMUNEDEPART = dtr["ID_COMMUNEDEPART"].ToString();
								objCls.ID_COMMUNEARRIVEE = dtr["ID_COMMUNEARRIVEE"].ToString();
								objCls.ADRESSE_LIVRAISON = dtr["ADRESSE_LIVRAISON"].ToString();
								objCls.ID_TRANSPORTEUR = dtr["ID_TRANSPORTEUR"].ToString();
								objCls.LONGUEUR = dtr["LONGUEUR"].ToString();
								objCls.LARGEUR = dtr["LARGEUR"].ToString();
								objCls.HAUTEUR = dtr["HAUTEUR"].ToString();
								objCls.ID_UTILISATEUR = dtr["ID_UTILISATEUR"].ToString();
                                objCls.REFERENCE_TRANSFERT = dtr["REFERENCE_TRANSFERT"].ToString();
                                // String concatenation treats a missing URL_PAYEMENT setting as
                                // empty, so the URL would then be just the transfer reference.
                                objCls.URL_PAYEMENT = ConfigurationManager.AppSettings["URL_PAYEMENT"] + objCls.REFERENCE_TRANSFERT;
                                objCls.LIBELLE_MODELIVRAISON = dtr["LIBELLE_MODELIVRAISON"].ToString();
                                objCls.ST_CODESTATUTTRANSFERT = dtr["ST_CODESTATUTTRANSFERT"].ToString();
                                objCls.ST_LIBELLESTATUTTRANSFERT = dtr["ST_LIBELLESTATUTTRANSFERT"].ToString();
                                objCls.NOMPRENOMS_TRANSPORTEUR = dtr["NOMPRENOMS_TRANSPORTEUR"].ToString();
                                objCls.CL_IDCLIENT = dtr["CL_IDCLIENT"].ToString();
                                objCls.CL_CODECLIENT = dtr["CL_CODECLIENT"].ToString();
                                objCls.CL_NOMPRENOMSCLIENT = dtr["CL_NOMPRENOMSCLIENT"].ToString();
                                // A DBNull value renders as an empty string and becomes "0".
                                // Otherwise the text is parsed and re-rendered, so a decimal 12.50
                                // shown as "12,50" comes back as "12,5"; text that does not parse
                                // throws a FormatException caught below.
                                if (dtr["COUT_TRANSFERT"].ToString() != "") objCls.COUT_TRANSFERT = Double.Parse(dtr["COUT_TRANSFERT"].ToString()).ToString();
                                else objCls.COUT_TRANSFERT = "0";

                                if (dtr["VOLUMECOLIS"].ToString() != "") objCls.VOLUMECOLIS = Double.Parse(dtr["VOLUMECOLIS"].ToString()).ToString();
                                else objCls.VOLUMECOLIS = "0";

                                if (dtr["POIDSCOLIS"].ToString() != "") objCls.POIDSCOLIS = Double.Parse(dtr["POIDSCOLIS"].ToString()).ToString();
                                else objCls.POIDSCOLIS = "0";

                                objCls.ADRESSE_DEPART = dtr["ADRESSE_DEPART"].ToString();
                                objCls.COMMENTAIRE_LIVRAISON = dtr["COMMENTAIRE_LIVRAISON"].ToString();
                                // Each mapped row carries its own success status, so callers check
                                // every entry rather than one overall flag.
                                objCls.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								objCls.clsResultat.SL_RESULTAT = "TRUE";
								objCls.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								lst_Result.Add(objCls);
							}
						}
						else
						{
							// An item with no rows still adds exactly one placeholder entry,
							// keeping each input item visible in the output.
							var objCls = new clsTctransferts();
							objCls.clsResultat = new clsResultat();
							objCls.clsResultat.SL_CODEMESSAGE = "GNE0280";
							objCls.clsResultat.SL_RESULTAT = "FALSE";
							objCls.clsResultat.SL_MESSAGE = "No items found !!!";
							lst_Result.Add(objCls);
						}
					}
					else
					{
						// A false OR_BOOLEEN is reported with the same code and message as an
						// empty table, so callers cannot tell the two apart.
						var objCls = new clsTctransferts();
						objCls.clsResultat = new clsResultat();
						objCls.clsResultat.SL_CODEMESSAGE = "GNE0280";
						objCls.clsResultat.SL_RESULTAT = "FALSE";
						objCls.clsResultat.SL_MESSAGE = "No items found !!!";
						lst_Result.Add(objCls);
					}
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// Exception entries set no SL_CODEMESSAGE and are appended after any rows already
				// mapped, so a call can return partial results followed by one error.
				var objCls = new clsTctransferts();
				objCls.clsResultat = new clsResultat();
				objCls.clsResultat.SL_RESULTAT = "FALSE";
				objCls.clsResultat.SL_MESSAGE = ex.Message;
				lst_Result.Add(objCls);
			}
			catch (Exception ex)
			{
				// Any other exception, such as a parse failure or missing column, produces the
				// same shape of entry as a SQL error.
				var objCls = new clsTctransferts();
				objCls.clsResultat = new clsResultat();
				objCls.clsResultat.SL_RESULTAT = "FALSE";
				objCls.clsResultat.SL_MESSAGE = ex.Message;
				lst_Result.Add(objCls);
			}
			finally
			{
				// The argument is the negation of the last OR_BOOLEEN stored by SetValue, which
				// the exception paths do not change.
				clsDonnee.pvgTerminerTransaction(!vlo_cloR.OR_BOOLEEN);
			}
			// The list is never empty when at least one item was given; with an empty input it
			// comes back empty.
			return lst_Result;
		}

        /// <summary>
        /// Follows the same steps as pvgListeTctransferts, with the same checks, transaction,
        /// mapping and error entries; only the business call differs.
        /// </summary>
        public List<clsTctransferts> pvgChargerDansDataSetFactureAPayer(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vlo_cloR = new clsObjetRetour();
            clsObjetEnvoi vlo_cloE = new clsObjetEnvoi();
            // As in the method above, these settings go onto clsDonnee before the transaction and
            // are not copied into the per-item request objects.
            vlo_cloE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlo_cloE.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlo_cloE.OE_D;
            clsDonnee.vogUtilisateur = vlo_cloE.OE_X;
            List<clsTctransferts> lst_Result = new List<clsTctransferts>();
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            // Every item is checked before the transaction starts; the first one missing
            // clsObjetEnvoi or TYPEOPERATION ends the call with a single GNE0001 entry.
            foreach (clsObjetEnvoiListe vlo_obj in Objets)
            {
                if (vlo_obj.clsObjetEnvoi == null)
                {
                    var objCls = new clsTctransferts();
                    objCls.clsResultat = new clsResultat();
                    objCls.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objCls.clsResultat.SL_RESULTAT = "FALSE";
                    objCls.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lst_Result.Add(objCls);
                    return lst_Result;
                }
                if (String.IsNullOrEmpty(vlo_obj.clsObjetEnvoi.TYPEOPERATION))
                {
                    var objCls = new clsTctransferts();
                    objCls.clsResultat = new clsResultat();
                    objCls.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objCls.clsResultat.SL_RESULTAT = "FALSE";
                    objCls.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lst_Result.Add(objCls);
                    return lst_Result;
                }
            }
            try
            {
                // One transaction covers the queries for all items and is closed in the finally
                // block below.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe vlo_obj in Objets)
                {
                    vlo_cloE = new clsObjetEnvoi();
                    clsTctransfertsWSBLL vlo_objTctransfertsWSBLL = new clsTctransfertsWSBLL();
                    vlo_cloE.OE_PARAM = vlo_obj.OE_PARAM;
                    // Only the first table of the returned dataset is read below. An exception
                    // here leaves OR_BOOLEEN as the previous SetValue stored it.
                    vlo_cloR.SetValue(true, vlo_objTctransfertsWSBLL.pvgChargerDansDataSetFactureAPayer(clsDonnee, vlo_cloE), "Operation successfully completed !!!");
                    if (vlo_cloR.OR_BOOLEEN)
                    {
                        if (vlo_cloR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dtr in vlo_cloR.OR_DATASET.Tables[0].Rows)
                            {
                                var objCls = new clsTctransferts();
                                objCls.clsResultat = new clsResultat();
                                objCls.ID_TRANSFERTS = dtr["ID_TRANSFERTS"].ToString();
                                objCls.ID_DEVICE = dtr["ID_DEVICE"].ToString();
                                objCls.ID_AGENCE = dtr["ID_AGENCE"].ToString();
                                objCls.NOMPRENOMSEXPEDITEUR = dtr["NOMPRENOMSEXPEDITEUR"].ToString();
                                objCls.TELEPHONEEXPEDITEUR = dtr["TELEPHONEEXPEDITEUR"].ToString();
                                objCls.CL_EMAILCLIENT = dtr["CL_EMAILCLIENT"].ToString();
                                objCls.ID_TYPEPIECEEXPEDITEUR = dtr["ID_TYPEPIECEEXPEDITEUR"].ToString();
                                objCls.NOMPRENOMSDESTINATAIRE = dtr["NOMPRENOMSDESTINATAIRE"].ToString();
                                objCls.TELEPHONEDESTINATAIRE = dtr["TELEPHONEDESTINATAIRE"].ToString();
                                objCls.ID_TYPEPIECEDESTINATAIRE = dtr["ID_TYPEPIECEDESTINATAIRE"].ToString();
                                objCls.CODETRACKING = dtr["CODETRACKING"].ToString();
                                objCls.ID_MODELIVRAISON = dtr["ID_MODELIVRAISON"].ToString();
                                objCls.DATE_SAISIETRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dtr["DATE_SAISIETRANSFERT"].ToString());
                                objCls.DATE_DEPARTTRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dtr["DATE_DEPARTTRANSFERT"].ToString());
                                objCls.DATE_ARRIVEETRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dtr["DATE_ARRIVEETRANSFERT"].ToString());
                                objCls.DATE_RETRAITTRANSFERT = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dtr["DATE_RETRAITTRANSFERT"].ToString());
                                objCls.STATUT_TRANSFERT = dtr["STATUT_TRANSFERT"].ToString();
                                objCls.ID_COMMUNEDEPART = dtr["ID_COMMUNEDEPART"].ToString();
                                objCls.ID_COMMUNEARRIVEE = dtr["ID_COMMUNEARRIVEE"].ToString();
                                objCls.ADRESSE_LIVRAISON = dtr["ADRESSE_LIVRAISON"].ToString();
                                objCls.ID_TRANSPORTEUR = dtr["ID_TRANSPORTEUR"].ToString();
                                objCls.LONGUEUR = dtr["LONGUEUR"].ToString();
                                objCls.LARGEUR = dtr["LARGEUR"].ToString();
                                objCls.HAUTEUR = dtr["HAUTEUR"].ToString();
                                objCls.ID_UTILISATEUR = dtr["ID_UTILISATEUR"].ToString();
                                objCls.REFERENCE_TRANSFERT = dtr["REFERENCE_TRANSFERT"].ToString();
                                // The payment URL is the configured prefix followed by the
                                // transfer reference, rebuilt for each row.
                                objCls.URL_PAYEMENT = ConfigurationManager.AppSettings["URL_PAYEMENT"] + objCls.REFERENCE_TRANSFERT;
                                objCls.LIBELLE_MODELIVRAISON = dtr["LIBELLE_MODELIVRAISON"].ToString();
                                objCls.ST_CODESTATUTTRANSFERT = dtr["ST_CODESTATUTTRANSFERT"].ToString();
                                objCls.ST_LIBELLESTATUTTRANSFERT = dtr["ST_LIBELLESTATUTTRANSFERT"].ToString();
                                objCls.NOMPRENOMS_TRANSPORTEUR = dtr["NOMPRENOMS_TRANSPORTEUR"].ToString();
                                objCls.CL_IDCLIENT = dtr["CL_IDCLIENT"].ToString();
                                objCls.CL_CODECLIENT = dtr["CL_CODECLIENT"].ToString();
                                objCls.CL_NOMPRENOMSCLIENT = dtr["CL_NOMPRENOMSCLIENT"].ToString();
                                // Empty text, as a DBNull renders, becomes "0"; other values are
                                // parsed and re-rendered in fr-FR, dropping trailing zeros.
                                if (dtr["COUT_TRANSFERT"].ToString() != "") objCls.COUT_TRANSFERT = Double.Parse(dtr["COUT_TRANSFERT"].ToString()).ToString();
                                else objCls.COUT_TRANSFERT = "0";

                                if (dtr["VOLUMECOLIS"].ToString() != "") objCls.VOLUMECOLIS = Double.Parse(dtr["VOLUMECOLIS"].ToString()).ToString();
                                else objCls.VOLUMECOLIS = "0";

                                if (dtr["POIDSCOLIS"].ToString() != "") objCls.POIDSCOLIS = Double.Parse(dtr["POIDSCOLIS"].ToString()).ToString();
                                else objCls.POIDSCOLIS = "0";

                                objCls.ADRESSE_DEPART = dtr["ADRESSE_DEPART"].ToString();
                                objCls.COMMENTAIRE_LIVRAISON = dtr["COMMENTAIRE_LIVRAISON"].ToString();
                                objCls.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objCls.clsResultat.SL_RESULTAT = "TRUE";
                                objCls.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lst_Result.Add(objCls);
                            }
                        }
                        else
                        {
                            // One GNE0280 placeholder per item with no rows keeps that item
                            // visible in the output.
                            var objCls = new clsTctransferts();
                            objCls.clsResultat = new clsResultat();
                            objCls.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objCls.clsResultat.SL_RESULTAT = "FALSE";
                            objCls.clsResultat.SL_MESSAGE = "No items found !!!";
                            lst_Result.Add(objCls);
                        }
                    }
                    else
                    {
                        // This branch reports a false OR_BOOLEEN with the same code as an empty
                        // table.
                        var objCls = new clsTctransferts();
                        objCls.clsResultat = new clsResultat();
                        objCls.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objCls.clsResultat.SL_RESULTAT = "FALSE";
                        objCls.clsResultat.SL_MESSAGE = "No items found !!!";
                        lst_Result.Add(objCls);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Rows mapped before the exception stay in the list, with this entry, which has no
                // SL_CODEMESSAGE, appended after them.
                var objCls = new clsTctransferts();
                objCls.clsResultat = new clsResultat();
                objCls.clsResultat.SL_RESULTAT = "FALSE";
                objCls.clsResultat.SL_MESSAGE = ex.Message;
                lst_Result.Add(objCls);
            }
            catch (Exception ex)
            {
                var objCls = new clsTctransferts();
                objCls.clsResultat = new clsResultat();
                objCls.clsResultat.SL_RESULTAT = "FALSE";
                objCls.clsResultat.SL_MESSAGE = ex.Message;
                lst_Result.Add(objCls);
            }
            finally
            {
                // Passes the negation of the last stored OR_BOOLEEN, just as in
                // pvgListeTctransferts.
                clsDonnee.pvgTerminerTransaction(!vlo_cloR.OR_BOOLEEN);
            }
            return lst_Result;
        }
    }
}
