/*
 * Validates and forwards work-day (Journeetravail) and company (Tcsociete) requests to their WSBLL
 * business classes, and turns each outcome into clsResultat entries with a code, a TRUE/FALSE flag
 * and a message. Every method first copies two app settings onto the shared clsDonnee and sets the
 * thread culture to fr-FR. It then checks all input items before touching the database, so one bad
 * item stops the whole batch. Only after that does it open a transaction on clsDonnee, call the
 * business layer for each item in turn, and end the transaction in a finally block. The update
 * methods return one result, the first in their list, while the list methods return every row they
 * built.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using GarbeRix.DTO.Common;
using clsJourneetravail = GarbeRix.DTO.clsJourneetravail;
using clsTcsociete = GarbeRix.DTO.clsTcsociete;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
		#region Métier Journeetravail
        /// <summary>
        /// Runs in two passes: a validation loop that may return early, then a transactional loop
        /// that calls pvgMiseajour once per item. Which fields are required depends on
        /// TYPEOPERATION. "1" and "2" need AN_CODEANTENNE, and "0" and "1" need the date, status
        /// and agent. For example, TYPEOPERATION "0" with an empty AN_CODEANTENNE still passes
        /// validation. Any other TYPEOPERATION value skips every field check except the one on
        /// TYPEOPERATION itself.
        /// </summary>
        public clsJourneetravail pvgMajJourneeTravail(List<clsJourneetravail> Objets)
        {
			clsObjetRetour vlsPB = new clsObjetRetour();
            clsObjetEnvoi vlsOE = new clsObjetEnvoi();
			// These settings only reach clsDonnee as vogCleCryptage and vogUtilisateur, because
			// vlsOE is replaced with a fresh object for each item in the processing loop below.
			vlsOE.OE_D = ConfigurationManager.AppSettings["OE_D"];
			vlsOE.OE_X = ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = vlsOE.OE_D;
			clsDonnee.vogUtilisateur = vlsOE.OE_X;

			List<clsJourneetravail> liste = new List<clsJourneetravail>();
            // The culture is changed on the current thread and not restored afterwards. Under
            // fr-FR, DateTime.Parse below reads dates day-first, so a string beginning "13/" is
            // accepted as the thirteenth day.
            var culture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            // Stops at the first invalid item. Since liste is still empty at that point, liste[0]
            // is exactly that item's GNE0001 result, which names the missing field.
            foreach (var vltObjetEnvoi in Objets)
            {
                if (vltObjetEnvoi.clsObjetEnvoi == null)
                {
                    clsJourneetravail p = new clsJourneetravail();
                    p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
                    p.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					liste.Add(p);
					return liste[0];
                }

				if (string.IsNullOrEmpty(vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION))
				{
					clsJourneetravail p = new clsJourneetravail();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					liste.Add(p);
					return liste[0];
				}
				// A null AN_CODEANTENNE counts as missing here only for TYPEOPERATION "1" or "2".
				if (string.IsNullOrEmpty(vltObjetEnvoi.AN_CODEANTENNE) && (vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1" || vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "2"))
				{
					clsJourneetravail p = new clsJourneetravail();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! AN_CODEANTENNE";
					liste.Add(p);
					return liste[0];
				}
				if (string.IsNullOrEmpty(vltObjetEnvoi.JT_DATEJOURNEETRAVAIL) && (vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsJourneetravail p = new clsJourneetravail();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! JT_DATEJOURNEETRAVAIL";
					liste.Add(p);
					return liste[0];
				}
				if (string.IsNullOrEmpty(vltObjetEnvoi.JT_STATUT) && (vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsJourneetravail p = new clsJourneetravail();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! JT_STATUT";
					liste.Add(p);
					return liste[0];
				}
				if (string.IsNullOrEmpty(vltObjetEnvoi.AG_CODEAGENT) && (vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsJourneetravail p = new clsJourneetravail();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! AG_CODEAGENT";
					liste.Add(p);
					return liste[0];
				}
			}
            try
            {
				// The transaction is opened only after every item has passed validation, so a
				// single invalid item means no business call is made for any item.
				clsDonnee.pvgDemarrerTransaction();
                foreach (var vltObjetEnvoi in Objets)
                {
      				// Each item gets a new clsObjetEnvoi whose OE_PARAM holds the antenna code and
      				// the raw date string, in that order.
      				vlsOE = new clsObjetEnvoi();
					clsJourneetravailWSBLL vlcJourneetravailWSBLL = new clsJourneetravailWSBLL();

				    BOJ.clsJourneetravail vlsJourneetravail = new BOJ.clsJourneetravail(); 
				    vlsJourneetravail.AN_CODEANTENNE=vltObjetEnvoi.AN_CODEANTENNE;
				    vlsJourneetravail.JT_DATEJOURNEETRAVAIL=DateTime.Parse(vltObjetEnvoi.JT_DATEJOURNEETRAVAIL);
				    vlsJourneetravail.JT_STATUT=vltObjetEnvoi.JT_STATUT;
				    vlsJourneetravail.AG_CODEAGENT=vltObjetEnvoi.AG_CODEAGENT;
					vlsJourneetravail.TYPEOPERATION=vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION;
                    vlsOE.OE_PARAM = new string[] { vlsJourneetravail.AN_CODEANTENNE,vltObjetEnvoi.JT_DATEJOURNEETRAVAIL };
					// vlsPB is reused across items, so after the loop OR_BOOLEEN reflects only the
					// last item's call. When a call yields false, no entry is added for that item
					// and the loop simply moves on to the next one.
					vlsPB.SetValue(true, vlcJourneetravailWSBLL.pvgMiseajour(clsDonnee, vlsJourneetravail, vlsOE), "Operation successfully completed !!!");
                    if (vlsPB.OR_BOOLEEN)
                    {
                        clsJourneetravail p = new clsJourneetravail();
                        p.clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE" };
                        p.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        liste.Add(p);
                    }
                }
            }
            catch (SqlException ex)
            {
                clsJourneetravail p = new clsJourneetravail();
                p.clsResultat = new clsResultat { SL_RESULTAT = "FALSE" };
                p.clsResultat.SL_MESSAGE = ex.Message;
                // Clearing first puts the exception message at index 0, which is the entry
                // returned. Any success entries from earlier items are discarded.
                liste.Clear();
                liste.Add(p);
            }
            catch (Exception ex)
            {
                clsJourneetravail p = new clsJourneetravail();
                p.clsResultat = new clsResultat { SL_RESULTAT = "FALSE" };
                p.clsResultat.SL_MESSAGE = ex.Message;
				liste.Clear();
				liste.Add(p);
            }
            finally
            {
				// The flag is true when the last call reported false or the first entry is a
				// failure. For example, if an exception follows two successful items, OR_BOOLEEN
				// is still true but liste[0] now holds the FALSE result, so the flag is true.
				clsDonnee.
				pvgTerminerTransaction (!vlsPB.OR_BOOLEEN || liste[0].clsResultat.SL_RESULTAT == "FALSE");
            }
            // When no entry was added, as with an empty Objets list, a SUCCESS result is built
            // here instead of indexing the list.
            return liste.Count > 0 ? liste[0] : new clsJourneetravail { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        /// <summary>
        /// Only clsObjetEnvoi and TYPEOPERATION are checked, and each item's OE_PARAM is passed to
        /// pvgChargerDansDataSet as given. The result list can mix entry kinds: one SUCCESS entry
        /// per row found, one GNE0280 entry for each request that returned false or no rows, and an
        /// exception entry appended after whatever was already gathered.
        /// </summary>
        public List<clsJourneetravail> pvgListeJourneeTravail(List<clsObjetEnvoiListe> Objets)
        {
			clsObjetRetour vlsPB = new clsObjetRetour();
            clsObjetEnvoi vlsOE = new clsObjetEnvoi();
			vlsOE.OE_D = ConfigurationManager.AppSettings["OE_D"];
			vlsOE.OE_X = ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = vlsOE.OE_D;
			clsDonnee.vogUtilisateur = vlsOE.OE_X;

			List<clsJourneetravail> liste = new List<clsJourneetravail>();
            var culture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            foreach (var vltObjetEnvoi in Objets)
            {
                if (vltObjetEnvoi.clsObjetEnvoi == null)
                {
                    clsJourneetravail p = new clsJourneetravail();
                    p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
                    p.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					liste.Add(p);
					// Unlike the update methods, the whole list is returned here. It holds just
					// this one GNE0001 entry.
					return liste;
                }

				if (string.IsNullOrEmpty(vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION))
				{
					clsJourneetravail p = new clsJourneetravail();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					liste.Add(p);
					return liste;
				}
            }
            try
            {
				clsDonnee.pvgDemarrerTransaction();
                foreach (var vltObjetEnvoi in Objets)
                {
      				vlsOE = new clsObjetEnvoi();
					clsJourneetravailWSBLL vlcJourneetravailWSBLL = new clsJourneetravailWSBLL();

                    // The caller's parameter array is handed through unchanged, so its order and
                    // meaning are fixed by pvgChargerDansDataSet.
                    vlsOE.OE_PARAM = vltObjetEnvoi.OE_PARAM;
                    vlsPB.SetValue(true, vlcJourneetravailWSBLL.pvgChargerDansDataSet(clsDonnee, vlsOE), "Operation successfully completed !!!");
                    if (vlsPB.OR_BOOLEEN)
                    {
						// Only the first table of the returned DataSet is read. Each of its rows
						// becomes one entry carrying the antenna code, the date and the status.
						if (vlsPB.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow vlsLigne in vlsPB.OR_DATASET.Tables[0].Rows)
							{
								clsJourneetravail p = new clsJourneetravail();
								p.clsResultat = new clsResultat();
								p.AN_CODEANTENNE = vlsLigne["AN_CODEANTENNE"].ToString();
								// The date column is turned into text first and then passed
								// through the clsDate formatter in WEB.WSTOOLS, rather than being
								// parsed with DateTime.
								p.JT_DATEJOURNEETRAVAIL = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(vlsLigne["JT_DATEJOURNEETRAVAIL"].ToString());
								p.JT_STATUT = vlsLigne["JT_STATUT"].ToString();
								p.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								p.clsResultat.SL_RESULTAT = "TRUE";
								p.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								liste.Add(p);
							}
						}
						else
						{
							// A request that succeeds with zero rows still adds an entry, so one
							// result per request is guaranteed even when nothing is found.
							clsJourneetravail p = new clsJourneetravail();
							p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0280", SL_RESULTAT = "FALSE" };
							p.clsResultat.SL_MESSAGE = "No items found !!!";
							liste.Add(p);
						}
                    }
                    else
                    {
						clsJourneetravail p = new clsJourneetravail();
						p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0280", SL_RESULTAT = "FALSE" };
						p.clsResultat.SL_MESSAGE = "No items found !!!";
						liste.Add(p);
					}
                }
            }
            catch (SqlException ex)
            {
                clsJourneetravail p = new clsJourneetravail();
                p.clsResultat = new clsResultat { SL_RESULTAT = "FALSE" };
                p.clsResultat.SL_MESSAGE = ex.Message;
                // There is no Clear here, so rows from requests that succeeded before the
                // exception stay in the list ahead of the error entry.
                liste.Add(p);
            }
            catch (Exception ex)
            {
                clsJourneetravail p = new clsJourneetravail();
                p.clsResultat = new clsResultat { SL_RESULTAT = "FALSE" };
                p.clsResultat.SL_MESSAGE = ex.Message;
				liste.Add(p);
            }
            finally
            {
				// The flag depends only on OR_BOOLEEN from the last request. An exception thrown
				// after a successful call therefore leaves it false.
				clsDonnee.
				pvgTerminerTransaction (!vlsPB.OR_BOOLEEN);
            }
            return liste;
        }

        /// <summary>
        /// Follows the same flow as pvgListeJourneeTravail but calls
        /// pvgChargerDansDataSetPourCombo. Each returned row keeps only the date and the status,
        /// with no antenna code.
        /// </summary>
        public List<clsJourneetravail> pvgListeJourneeTravailCombo(List<clsObjetEnvoiListe> Objets)
        {
			clsObjetRetour vlsPB = new clsObjetRetour();
            clsObjetEnvoi vlsOE = new clsObjetEnvoi();
			vlsOE.OE_D = ConfigurationManager.AppSettings["OE_D"];
			vlsOE.OE_X = ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = vlsOE.OE_D;
			clsDonnee.vogUtilisateur = vlsOE.OE_X;

			List<clsJourneetravail> liste = new List<clsJourneetravail>();
            var culture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            foreach (var vltObjetEnvoi in Objets)
            {
                if (vltObjetEnvoi.clsObjetEnvoi == null)
                {
                    clsJourneetravail p = new clsJourneetravail();
                    p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
                    p.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					liste.Add(p);
					return liste;
                }

				if (string.IsNullOrEmpty(vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION))
				{
					clsJourneetravail p = new clsJourneetravail();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					liste.Add(p);
					return liste;
				}
            }
            try
            {
				clsDonnee.pvgDemarrerTransaction();
                foreach (var vltObjetEnvoi in Objets)
                {
      				vlsOE = new clsObjetEnvoi();
					clsJourneetravailWSBLL vlcJourneetravailWSBLL = new clsJourneetravailWSBLL();

                    vlsOE.OE_PARAM = vltObjetEnvoi.OE_PARAM;
                    vlsPB.SetValue(true, vlcJourneetravailWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, vlsOE), "Operation successfully completed !!!");
                    if (vlsPB.OR_BOOLEEN)
                    {
						if (vlsPB.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow vlsLigne in vlsPB.OR_DATASET.Tables[0].Rows)
							{
								clsJourneetravail p = new clsJourneetravail();
								p.clsResultat = new clsResultat();
								// The date text is parsed under the fr-FR culture set above and
								// written back with ToShortDateString, giving the fr-FR short
								// pattern dd/MM/yyyy. A value that cannot be parsed throws and
								// lands in the general catch block.
								p.JT_DATEJOURNEETRAVAIL = DateTime.Parse(vlsLigne["JT_DATEJOURNEETRAVAIL"].ToString()).ToShortDateString();
								p.JT_STATUT = vlsLigne["JT_STATUT"].ToString();
								p.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								p.clsResultat.SL_RESULTAT = "TRUE";
								p.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								liste.Add(p);
							}
						}
						else
						{
							clsJourneetravail p = new clsJourneetravail();
							p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0280", SL_RESULTAT = "FALSE" };
							p.clsResultat.SL_MESSAGE = "No items found !!!";
							liste.Add(p);
						}
                    }
                    else
                    {
						clsJourneetravail p = new clsJourneetravail();
						p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0280", SL_RESULTAT = "FALSE" };
						p.clsResultat.SL_MESSAGE = "No items found !!!";
						liste.Add(p);
					}
                }
            }
            catch (SqlException ex)
            {
                clsJourneetravail p = new clsJourneetravail();
                p.clsResultat = new clsResultat { SL_RESULTAT = "FALSE" };
                p.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(p);
            }
            catch (Exception ex)
            {
                clsJourneetravail p = new clsJourneetravail();
                p.clsResultat = new clsResultat { SL_RESULTAT = "FALSE" };
                p.clsResultat.SL_MESSAGE = ex.Message;
				liste.Add(p);
            }
            finally
            {
				clsDonnee.
				pvgTerminerTransaction (!vlsPB.OR_BOOLEEN);
            }
            return liste;
        }
		#endregion
		#region Métier Tcsociete
        /// <summary>
        /// Follows the same two-pass shape as pvgMajJourneeTravail. ID_SOCIETE is required for
        /// TYPEOPERATION "1" and "2", and LIBELLE_SOCIETE for "0" and "1". So an insert with
        /// TYPEOPERATION "0" can omit ID_SOCIETE.
        /// </summary>
        public clsTcsociete pvgMajTcsociete(List<clsTcsociete> Objets)
        {
			clsObjetRetour vlsPB = new clsObjetRetour();
            clsObjetEnvoi vlsOE = new clsObjetEnvoi();
			vlsOE.OE_D = ConfigurationManager.AppSettings["OE_D"];
			vlsOE.OE_X = ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = vlsOE.OE_D;
			clsDonnee.vogUtilisateur = vlsOE.OE_X;

			List<clsTcsociete> liste = new List<clsTcsociete>();
            var culture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            foreach (var vltObjetEnvoi in Objets)
            {
                if (vltObjetEnvoi.clsObjetEnvoi == null)
                {
                    clsTcsociete p = new clsTcsociete();
                    p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
                    p.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					liste.Add(p);
					// Returns the first invalid item's GNE0001 result, before any transaction has
					// been opened.
					return liste[0];
                }

				if (string.IsNullOrEmpty(vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION))
				{
					clsTcsociete p = new clsTcsociete();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					liste.Add(p);
					return liste[0];
				}
				if (string.IsNullOrEmpty(vltObjetEnvoi.ID_SOCIETE) && (vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1" || vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "2"))
				{
					clsTcsociete p = new clsTcsociete();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_SOCIETE";
					liste.Add(p);
					return liste[0];
				}
				if (string.IsNullOrEmpty(vltObjetEnvoi.LIBELLE_SOCIETE) && (vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsTcsociete p = new clsTcsociete();
					p.clsResultat = new clsResultat { SL_CODEMESSAGE = "GNE0001", SL_RESULTAT = "FALSE" };
					p.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_SOCIETE";
					liste.Add(p);
					return liste[0];
				}
			}
            try
            {
				clsDonnee.pvgDemarrerTransaction();
                foreach (var vltObjetEnvoi in Objets)
                {
      				// The new clsObjetEnvoi goes to pvgMiseajour with no OE_PARAM set. Only the
      				// business object carries the company fields and TYPEOPERATION.
      				vlsOE = new clsObjetEnvoi();
					clsTcsocieteWSBLL vlcTcsocieteWSBLL = new clsTcsocieteWSBLL();

				    BOJ.clsTcsociete vlsTcsociete = new BOJ.clsTcsociete(); 
				    vlsTcsociete.ID_SOCIETE=vltObjetEnvoi.ID_SOCIETE;
				    vlsTcsociete.LIBELLE_SOCIETE=vltObjetEnvoi.LIBELLE_SOCIETE;
					vlsTcsociete.TYPEOPERATION=vltObjetEnvoi.clsObjetEnvoi.TYPEOPERATION;
                    // As in the work-day update, vlsPB is overwritten for each item. A false
                    // result adds no entry, and processing continues with the next company.
                    vlsPB.SetValue(true, vlcTcsocieteWSBLL.pvgMiseajour(clsDonnee, vlsTcsociete, vlsOE), "Operation successfully completed !!!");
                    if (vlsPB.OR_BOOLEEN)
                    {
                        clsTcsociete p = new clsTcsociete();
                        p.clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE" };
                        p.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        liste.Add(p);
                    }
                }
            }
            catch (SqlException ex)
            {
                clsTcsociete p = new clsTcsociete();
                p.clsResultat = new clsResultat { SL_RESULTAT = "FALSE" };
                p.clsResultat.SL_MESSAGE = ex.Message;
                // Clearing makes the exception message the single entry, so the caller sees the
                // failure instead of an earlier success.
                liste.Clear();
                liste.Add(p);
            }
            catch (Exception ex)
            {
                clsTcsociete p = new clsTcsociete();
                p.clsResultat = new clsResultat { SL_RESULTAT = "FALSE" };
                p.clsResultat.SL_MESSAGE = ex.Message;
				liste.Clear();
				liste.Add(p);
            }
            finally
            {
				// The flag is true if the last call returned false or the first entry is FALSE.
				// This covers an exception raised after some companies were already processed.
				clsDonnee.
				pvgTerminerTransaction (!vlsPB.OR_BOOLEEN || liste[0].clsResultat.SL_RESULTAT == "FALSE");
            }
            // If no entry was ever added, for example when Objets is empty, a synthesized SUCCESS
            // result is returned instead.
            return liste.Count > 0 ? liste[0] : new clsTcsociete { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
		#endregion
    }
}
