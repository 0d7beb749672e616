/*
 * Serves Tcmodelivraison lookups and Tcmoyenpaiement updates through one shared pattern. Each
 * operation copies two app settings onto the shared clsDonnee field, sets the thread culture to
 * fr-FR, and validates every input item before touching data. It then passes each item to a WSBLL
 * call inside one transaction, opened by pvgDemarrerTransaction and always closed in finally by
 * pvgTerminerTransaction. Outcomes come back as DTOs whose clsResultat carries a code, a
 * "TRUE"/"FALSE" flag and a message. The two list operations return one DTO per fetched row, while
 * the update folds its per-item results into a single DTO.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Configuration;
using clsTcmodelivraison = GarbeRix.DTO.clsTcmodelivraison;
using clsTcmoyenpaiement = GarbeRix.DTO.clsTcmoyenpaiement;
namespace GarbeRix.WCF
{
	public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
	{

		/// <summary>
		/// Builds one flat list from every input item's query: the first pass only validates, and
		/// the second calls pvgChargerDansDataSet once per item. Example: two items returning 3
		/// rows and 0 rows give four elements, three SUCCESS followed by one GNE0280.
		/// </summary>
		public List<clsTcmodelivraison> pvgListeTcmodelivraison(List<clsObjetEnvoiListe> Objets)
		{
			clsObjetRetour clsObjetRetour = new clsObjetRetour();
			clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
			// Both values are written onto clsDonnee, a field shared by every method of this
			// class, so they stay set on it after this call returns.
			clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
			clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
			this.clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
			this.clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
			List<clsTcmodelivraison> list = new List<clsTcmodelivraison>();
			// Assigning the culture to the current thread outlasts this method, so later parsing
			// and formatting on the same thread also use fr-FR.
			CultureInfo cultureInfo = new CultureInfo("fr-FR");
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			// Validation pass: the first item with a null clsObjetEnvoi or an empty TYPEOPERATION
			// ends the call with a single GNE0001 element, before any transaction starts. A null
			// Objets or a null element throws here, outside the try below, so the caller gets the
			// exception instead of a result DTO. An empty list passes and yields an empty result.
			foreach (clsObjetEnvoiListe current in Objets)
			{
				if (current.clsObjetEnvoi == null)
				{
					clsTcmodelivraison clsTcmodelivraison = new clsTcmodelivraison();
					clsTcmodelivraison.clsResultat = new clsResultat();
					clsTcmodelivraison.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmodelivraison.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmodelivraison.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					list.Add(clsTcmodelivraison);
					return list;
				}
				if (string.IsNullOrEmpty(current.clsObjetEnvoi.TYPEOPERATION))
				{
					clsTcmodelivraison clsTcmodelivraison2 = new clsTcmodelivraison();
					clsTcmodelivraison2.clsResultat = new clsResultat();
					clsTcmodelivraison2.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmodelivraison2.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmodelivraison2.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					list.Add(clsTcmodelivraison2);
					return list;
				}
			}
			try
			{
				// Everything up to the end of the loop runs in one transaction, and the finally
				// block ends it on every path, including after an exception.
				this.clsDonnee.pvgDemarrerTransaction();
				foreach (clsObjetEnvoiListe current2 in Objets)
				{
					// Each item gets a fresh clsObjetEnvoi that carries only the item's OE_PARAM.
					// The app-setting values set on the earlier instance and the item's validated
					// TYPEOPERATION are not sent along.
					clsObjetEnvoi = new clsObjetEnvoi();
					clsTcmodelivraisonWSBLL clsTcmodelivraisonWSBLL = new clsTcmodelivraisonWSBLL();
					clsObjetEnvoi.OE_PARAM = current2.OE_PARAM;
					// The single clsObjetRetour is reused for every item, so after the loop it
					// holds only the last item's outcome, which the finally block reads.
					clsObjetRetour.SetValue(true, clsTcmodelivraisonWSBLL.pvgChargerDansDataSet(this.clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
					if (clsObjetRetour.OR_BOOLEEN)
					{
						// Only the first table of the returned DataSet is read.
						if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
							{
								clsTcmodelivraison clsTcmodelivraison3 = new clsTcmodelivraison();
								clsTcmodelivraison3.clsResultat = new clsResultat();
								// ToString on a DBNull column value yields an empty string, so a
								// null column becomes "" instead of failing.
								clsTcmodelivraison3.ID_MODELIVRAISON = row["ID_MODELIVRAISON"].ToString();
								clsTcmodelivraison3.LIBELLE_MODELIVRAISON = row["LIBELLE_MODELIVRAISON"].ToString();
								clsTcmodelivraison3.STATUT_MODELIVRAISON = row["STATUT_MODELIVRAISON"].ToString();
								clsTcmodelivraison3.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								clsTcmodelivraison3.clsResultat.SL_RESULTAT = "TRUE";
								clsTcmodelivraison3.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								list.Add(clsTcmodelivraison3);
							}
						}
						else
						{
							// An item whose query returns no rows still adds one GNE0280 element,
							// so a normal run can mix SUCCESS and FALSE entries in the same list.
							clsTcmodelivraison clsTcmodelivraison4 = new clsTcmodelivraison();
							clsTcmodelivraison4.clsResultat = new clsResultat();
							clsTcmodelivraison4.clsResultat.SL_CODEMESSAGE = "GNE0280";
							clsTcmodelivraison4.clsResultat.SL_RESULTAT = "FALSE";
							clsTcmodelivraison4.clsResultat.SL_MESSAGE = "No items found !!!";
							list.Add(clsTcmodelivraison4);
						}
					}
					else
					{
						// Reported exactly like the empty-result case, with the same code and
						// message.
						clsTcmodelivraison clsTcmodelivraison5 = new clsTcmodelivraison();
						clsTcmodelivraison5.clsResultat = new clsResultat();
						clsTcmodelivraison5.clsResultat.SL_CODEMESSAGE = "GNE0280";
						clsTcmodelivraison5.clsResultat.SL_RESULTAT = "FALSE";
						clsTcmodelivraison5.clsResultat.SL_MESSAGE = "No items found !!!";
						list.Add(clsTcmodelivraison5);
					}
				}
			}
			catch (SqlException ex)
			{
				// Elements already added for earlier items stay in the list, and this error is
				// appended after them. Unlike the other results, it leaves SL_CODEMESSAGE unset.
				clsTcmodelivraison clsTcmodelivraison6 = new clsTcmodelivraison();
				clsTcmodelivraison6.clsResultat = new clsResultat();
				clsTcmodelivraison6.clsResultat.SL_RESULTAT = "FALSE";
				clsTcmodelivraison6.clsResultat.SL_MESSAGE = ex.Message;
				list.Add(clsTcmodelivraison6);
			}
			catch (Exception ex2)
			{
				clsTcmodelivraison clsTcmodelivraison7 = new clsTcmodelivraison();
				clsTcmodelivraison7.clsResultat = new clsResultat();
				clsTcmodelivraison7.clsResultat.SL_RESULTAT = "FALSE";
				clsTcmodelivraison7.clsResultat.SL_MESSAGE = ex2.Message;
				list.Add(clsTcmodelivraison7);
			}
			finally
			{
				// The argument is the negation of the OR_BOOLEEN left by the last completed
				// SetValue. A caught exception does not change that flag.
				this.clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
			}
			return list;
		}

		/// <summary>
		/// Same two-pass flow as pvgListeTcmodelivraison, but it loads through
		/// pvgChargerDansDataSetPourCombo and fills only the ID and label columns.
		/// STATUT_MODELIVRAISON stays unset on every element.
		/// </summary>
		public List<clsTcmodelivraison> pvgListeTcmodelivraisonCombo(List<clsObjetEnvoiListe> Objets)
		{
			clsObjetRetour clsObjetRetour = new clsObjetRetour();
			clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
			clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
			clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
			this.clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
			this.clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
			List<clsTcmodelivraison> list = new List<clsTcmodelivraison>();
			CultureInfo cultureInfo = new CultureInfo("fr-FR");
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			// Validation stops at the first bad item with a single GNE0001 element. A null list or
			// element throws here, outside the try.
			foreach (clsObjetEnvoiListe current in Objets)
			{
				if (current.clsObjetEnvoi == null)
				{
					clsTcmodelivraison clsTcmodelivraison = new clsTcmodelivraison();
					clsTcmodelivraison.clsResultat = new clsResultat();
					clsTcmodelivraison.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmodelivraison.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmodelivraison.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					list.Add(clsTcmodelivraison);
					return list;
				}
				if (string.IsNullOrEmpty(current.clsObjetEnvoi.TYPEOPERATION))
				{
					clsTcmodelivraison clsTcmodelivraison2 = new clsTcmodelivraison();
					clsTcmodelivraison2.clsResultat = new clsResultat();
					clsTcmodelivraison2.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmodelivraison2.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmodelivraison2.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					list.Add(clsTcmodelivraison2);
					return list;
				}
			}
			try
			{
				this.clsDonnee.pvgDemarrerTransaction();
				foreach (clsObjetEnvoiListe current2 in Objets)
				{
					// Only the item's OE_PARAM reaches the load call, as in the full list.
					clsObjetEnvoi = new clsObjetEnvoi();
					clsTcmodelivraisonWSBLL clsTcmodelivraisonWSBLL = new clsTcmodelivraisonWSBLL();
					clsObjetEnvoi.OE_PARAM = current2.OE_PARAM;
					// clsObjetRetour keeps only the latest item's outcome, which decides the
					// argument passed in finally.
					clsObjetRetour.SetValue(true, clsTcmodelivraisonWSBLL.pvgChargerDansDataSetPourCombo(this.clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
					if (clsObjetRetour.OR_BOOLEEN)
					{
						if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
							{
								clsTcmodelivraison clsTcmodelivraison3 = new clsTcmodelivraison();
								clsTcmodelivraison3.clsResultat = new clsResultat();
								clsTcmodelivraison3.ID_MODELIVRAISON = row["ID_MODELIVRAISON"].ToString();
								clsTcmodelivraison3.LIBELLE_MODELIVRAISON = row["LIBELLE_MODELIVRAISON"].ToString();
								clsTcmodelivraison3.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								clsTcmodelivraison3.clsResultat.SL_RESULTAT = "TRUE";
								clsTcmodelivraison3.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								list.Add(clsTcmodelivraison3);
							}
						}
						else
						{
							// An empty query result still contributes one GNE0280 element for that
							// item.
							clsTcmodelivraison clsTcmodelivraison4 = new clsTcmodelivraison();
							clsTcmodelivraison4.clsResultat = new clsResultat();
							clsTcmodelivraison4.clsResultat.SL_CODEMESSAGE = "GNE0280";
							clsTcmodelivraison4.clsResultat.SL_RESULTAT = "FALSE";
							clsTcmodelivraison4.clsResultat.SL_MESSAGE = "No items found !!!";
							list.Add(clsTcmodelivraison4);
						}
					}
					else
					{
						clsTcmodelivraison clsTcmodelivraison5 = new clsTcmodelivraison();
						clsTcmodelivraison5.clsResultat = new clsResultat();
						clsTcmodelivraison5.clsResultat.SL_CODEMESSAGE = "GNE0280";
						clsTcmodelivraison5.clsResultat.SL_RESULTAT = "FALSE";
						clsTcmodelivraison5.clsResultat.SL_MESSAGE = "No items found !!!";
						list.Add(clsTcmodelivraison5);
					}
				}
			}
			catch (SqlException ex)
			{
				// Results from earlier items are kept, followed by this element, which has no
				// SL_CODEMESSAGE.
				clsTcmodelivraison clsTcmodelivraison6 = new clsTcmodelivraison();
				clsTcmodelivraison6.clsResultat = new clsResultat();
				clsTcmodelivraison6.clsResultat.SL_RESULTAT = "FALSE";
				clsTcmodelivraison6.clsResultat.SL_MESSAGE = ex.Message;
				list.Add(clsTcmodelivraison6);
			}
			catch (Exception ex2)
			{
				clsTcmodelivraison clsTcmodelivraison7 = new clsTcmodelivraison();
				clsTcmodelivraison7.clsResultat = new clsResultat();
				clsTcmodelivraison7.clsResultat.SL_RESULTAT = "FALSE";
				clsTcmodelivraison7.clsResultat.SL_MESSAGE = ex2.Message;
				list.Add(clsTcmodelivraison7);
			}
			finally
			{
				// The argument depends only on the last SetValue, not on whether an exception was
				// caught above.
				this.clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
			}
			return list;
		}

		/// <summary>
		/// Sends each Tcmoyenpaiement item through pvgMiseajour in one transaction. It returns a
		/// single DTO: the first validation failure, the error from a caught exception, or the last
		/// success.
		/// </summary>
		public clsTcmoyenpaiement pvgMajTcmoyenpaiement(List<clsTcmoyenpaiement> Objets)
		{
			clsObjetRetour clsObjetRetour = new clsObjetRetour();
			clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
			clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
			clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
			this.clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
			this.clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
			List<clsTcmoyenpaiement> list = new List<clsTcmoyenpaiement>();
			CultureInfo cultureInfo = new CultureInfo("fr-FR");
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			// Required fields depend on TYPEOPERATION: ID_MOYENPAIEMENT for "1" and "2", and
			// LIBELLE and STATUT for "0" and "1". Any other non-empty value, such as "3", skips
			// all field checks. Example: "2" with an empty label passes, and so does "0" with an
			// empty ID.
			foreach (clsTcmoyenpaiement current in Objets)
			{
				if (current.clsObjetEnvoi == null)
				{
					clsTcmoyenpaiement clsTcmoyenpaiement = new clsTcmoyenpaiement();
					clsTcmoyenpaiement.clsResultat = new clsResultat();
					clsTcmoyenpaiement.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmoyenpaiement.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmoyenpaiement.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					list.Add(clsTcmoyenpaiement);
					// The list is still empty before this Add, so list[0] is the error just
					// created. The same holds for each return in this loop.
					return list[0];
				}
				if (string.IsNullOrEmpty(current.clsObjetEnvoi.TYPEOPERATION))
				{
					clsTcmoyenpaiement clsTcmoyenpaiement2 = new clsTcmoyenpaiement();
					clsTcmoyenpaiement2.clsResultat = new clsResultat();
					clsTcmoyenpaiement2.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmoyenpaiement2.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmoyenpaiement2.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					list.Add(clsTcmoyenpaiement2);
					return list[0];
				}
				if (string.IsNullOrEmpty(current.ID_MOYENPAIEMENT) && (current.clsObjetEnvoi.TYPEOPERATION == "1" || current.clsObjetEnvoi.TYPEOPERATION == "2"))
				{
					clsTcmoyenpaiement clsTcmoyenpaiement3 = new clsTcmoyenpaiement();
					clsTcmoyenpaiement3.clsResultat = new clsResultat();
					clsTcmoyenpaiement3.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmoyenpaiement3.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmoyenpaiement3.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_MOYENPAIEMENT";
					list.Add(clsTcmoyenpaiement3);
					return list[0];
				}
				if (string.IsNullOrEmpty(current.LIBELLE_MOYENPAIEMENT) && (current.clsObjetEnvoi.TYPEOPERATION == "0" || current.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsTcmoyenpaiement clsTcmoyenpaiement4 = new clsTcmoyenpaiement();
					clsTcmoyenpaiement4.clsResultat = new clsResultat();
					clsTcmoyenpaiement4.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmoyenpaiement4.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmoyenpaiement4.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_MOYENPAIEMENT";
					list.Add(clsTcmoyenpaiement4);
					return list[0];
				}
				if (string.IsNullOrEmpty(current.STATUT_MOYENPAIEMENT) && (current.clsObjetEnvoi.TYPEOPERATION == "0" || current.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsTcmoyenpaiement clsTcmoyenpaiement5 = new clsTcmoyenpaiement();
					clsTcmoyenpaiement5.clsResultat = new clsResultat();
					clsTcmoyenpaiement5.clsResultat.SL_CODEMESSAGE = "GNE0001";
					clsTcmoyenpaiement5.clsResultat.SL_RESULTAT = "FALSE";
					clsTcmoyenpaiement5.clsResultat.SL_MESSAGE = "Mandatory input !!! STATUT_MOYENPAIEMENT";
					list.Add(clsTcmoyenpaiement5);
					return list[0];
				}
			}
			// vlpEchec records a caught exception, which clsObjetRetour alone would not reflect.
			// The finally block can then report a failure even when the last SetValue succeeded.
			bool vlpEchec = false;
			try
			{
				this.clsDonnee.pvgDemarrerTransaction();
				foreach (clsTcmoyenpaiement current2 in Objets)
				{
					clsObjetEnvoi = new clsObjetEnvoi();
					clsTcmoyenpaiementWSBLL clsTcmoyenpaiementWSBLL = new clsTcmoyenpaiementWSBLL();
					// The DTO fields are copied into the BOJ type that pvgMiseajour takes.
					// TYPEOPERATION moves from the nested clsObjetEnvoi onto the object itself,
					// and the clsObjetEnvoi passed alongside is a fresh one.
					GarbeRix.BOJ.clsTcmoyenpaiement clsTcmoyenpaiement6 = new GarbeRix.BOJ.clsTcmoyenpaiement();
					clsTcmoyenpaiement6.ID_MOYENPAIEMENT = current2.ID_MOYENPAIEMENT;
					clsTcmoyenpaiement6.LIBELLE_MOYENPAIEMENT = current2.LIBELLE_MOYENPAIEMENT;
					clsTcmoyenpaiement6.STATUT_MOYENPAIEMENT = current2.STATUT_MOYENPAIEMENT;
					clsTcmoyenpaiement6.TYPEOPERATION = current2.clsObjetEnvoi.TYPEOPERATION;
					clsObjetRetour.SetValue(true, clsTcmoyenpaiementWSBLL.pvgMiseajour(this.clsDonnee, clsTcmoyenpaiement6, clsObjetEnvoi), "Operation successfully completed !!!");
					// Only successes are appended. An item whose OR_BOOLEEN is false adds nothing,
					// and the loop goes on with the next item.
					if (clsObjetRetour.OR_BOOLEEN)
					{
						clsTcmoyenpaiement clsTcmoyenpaiement7 = new clsTcmoyenpaiement();
						clsTcmoyenpaiement7.clsResultat = new clsResultat();
						clsTcmoyenpaiement7.clsResultat.SL_CODEMESSAGE = "SUCCESS";
						clsTcmoyenpaiement7.clsResultat.SL_RESULTAT = "TRUE";
						clsTcmoyenpaiement7.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
						list.Add(clsTcmoyenpaiement7);
					}
				}
			}
			catch (SqlException ex)
			{
				// Any success elements already added stay in the list, but this error is appended
				// last, so it is the one returned.
				vlpEchec = true;
				clsTcmoyenpaiement clsTcmoyenpaiement8 = new clsTcmoyenpaiement();
				clsTcmoyenpaiement8.clsResultat = new clsResultat();
				clsTcmoyenpaiement8.clsResultat.SL_RESULTAT = "FALSE";
				clsTcmoyenpaiement8.clsResultat.SL_MESSAGE = ex.Message;
				list.Add(clsTcmoyenpaiement8);
			}
			catch (Exception ex2)
			{
				vlpEchec = true;
				clsTcmoyenpaiement clsTcmoyenpaiement9 = new clsTcmoyenpaiement();
				clsTcmoyenpaiement9.clsResultat = new clsResultat();
				clsTcmoyenpaiement9.clsResultat.SL_RESULTAT = "FALSE";
				clsTcmoyenpaiement9.clsResultat.SL_MESSAGE = ex2.Message;
				list.Add(clsTcmoyenpaiement9);
			}
			finally
			{
				// Passes true when an exception was caught or the last item's OR_BOOLEEN was
				// false. A false result from an earlier item is not seen here if a later item
				// succeeded.
				this.clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlpEchec);
			}
			// Returns the last appended element: the error after an exception, otherwise the last
			// success. An empty list yields a newly built SUCCESS result. The list is empty when
			// Objets is empty or when no item left OR_BOOLEEN true.
			return list.Count > 0 ? list[list.Count - 1] : new clsTcmoyenpaiement { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
		}
	}
}
