/*
 * Exposes three service operations over the shared clsDonnee connection. Two read
 * transaction-payment rows into DTO lists, one with every column and one with two values per row;
 * the third writes Cinetpay settings and returns a single result. Each operation copies the OE_D
 * and OE_X settings onto clsDonnee, switches the thread culture to fr-FR and validates every
 * request item before any database work. It then runs all items inside one clsDonnee transaction
 * and ends that transaction in finally. Outcomes are reported through clsResultat on the returned
 * DTOs instead of thrown exceptions, except a null input list, which throws during validation.
 */
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using System.Collections.Generic;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using GarbeRix.DTO.Common;
using System.Data.SqlClient;
using System;
using System.Data;
using System.Configuration;
using System.Threading;
using System.Globalization;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
		/// <summary>
		/// Validates all items first, then loads a DataSet per item through
		/// clsTctransactionpaiementWSBLL, passing only that item's OE_PARAM, and maps every row of
		/// its first table into one DTO. The output concatenates the per-item results in input
		/// order. For example, if the first item returns 3 rows and the second none, the list has 4
		/// entries: 3 successes, then one GNE0280. An empty Objets list returns an empty list.
		/// </summary>
		public System.Collections.Generic.List<GarbeRix.DTO.clsTctransactionpaiement> pvgListeTctransactionpaiement(List<clsObjetEnvoiListe> Objets)
		{
			GarbeRix.BOJ.clsObjetRetour vobjRetour = new clsObjetRetour();
			GarbeRix.BOJ.clsObjetEnvoi vobjEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();

			// The settings land on clsDonnee, which the operations share; the per-item vobjEnvoi
			// created later does not carry them.
			vobjEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
			vobjEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = vobjEnvoi.OE_D;
			clsDonnee.vogUtilisateur = vobjEnvoi.OE_X;
			List<GarbeRix.DTO.clsTctransactionpaiement> vList = new List<GarbeRix.DTO.clsTctransactionpaiement>();

			// This is set before any row is converted, so the ToString calls below use French
			// formatting: a decimal 1234.5 becomes "1234,5". The culture stays on the thread after
			// the method returns.
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
			System.Threading.Thread.CurrentThread.CurrentCulture = ci;

			// This validation pass runs before the transaction, so no database work starts for a
			// bad batch. The first item lacking clsObjetEnvoi or TYPEOPERATION ends the call with
			// a single GNE0001 entry, even if earlier items were valid. A null Objets throws here,
			// outside the try.
			foreach (clsObjetEnvoiListe Obj in Objets)
			{
				if (Obj.clsObjetEnvoi == null)
				{
					GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					vList.Add(vEntityBase);
					return vList;
				}

				// Only presence is checked here; the value is not passed on to the load, which
				// receives OE_PARAM alone.
				if (string.IsNullOrEmpty(Obj.clsObjetEnvoi.TYPEOPERATION))
				{
					GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					vList.Add(vEntityBase);
					return vList;
				}
			}

			try
			{
				// One transaction covers every item, so all loads share it and it is closed once
				// in finally.
				clsDonnee.pvgDemarrerTransaction();

				foreach (clsObjetEnvoiListe Obj in Objets)
				{
					// A fresh request object per item stops one item's OE_PARAM from leaking into
					// the next; only OE_PARAM is copied onto it.
					vobjEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
					GarbeRix.WSBLL.clsTctransactionpaiementWSBLL vclsTctransactionpaiementWSBLL = new clsTctransactionpaiementWSBLL();

					vobjEnvoi.OE_PARAM = Obj.OE_PARAM;
					// vobjRetour is reused across items, so after the loop it holds the last
					// item's status, which finally relies on.
					vobjRetour.SetValue(true, vclsTctransactionpaiementWSBLL.pvgChargerDansDataSet(clsDonnee, vobjEnvoi), "Operation successfully completed !!!");

					if (vobjRetour.OR_BOOLEEN)
					{
						// Only the first table is read; any other tables in the DataSet are
						// ignored.
						if (vobjRetour.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow dr in vobjRetour.OR_DATASET.Tables[0].Rows)
							{
								GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
								vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

								// Every column is copied as text through ToString, so a DBNull
								// value becomes an empty string rather than null.
								vEntityBase.ID_TRANSACTION = dr["ID_TRANSACTION"].ToString();
								vEntityBase.ID_TRANSFERTS = dr["ID_TRANSFERTS"].ToString();
								vEntityBase.NUMEROPIECETRANSACTION = dr["NUMEROPIECETRANSACTION"].ToString();
								vEntityBase.NUMEROSEQUENCETRANSACTION = dr["NUMEROSEQUENCETRANSACTION"].ToString();
								vEntityBase.REFTRANSACTION = dr["REFTRANSACTION"].ToString();
								// Only the date passes through pvgFormaterDate, which receives the
								// column's fr-FR text form.
								vEntityBase.DATESAISIETRANSACTION = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(dr["DATESAISIETRANSACTION"].ToString());
								vEntityBase.ID_TYPESCHEMACOMPTABLE = dr["ID_TYPESCHEMACOMPTABLE"].ToString();
								vEntityBase.LIBELLE_TRANSACTION = dr["LIBELLE_TRANSACTION"].ToString();
								vEntityBase.MONTANTDEBITTRANSACTION = dr["MONTANTDEBITTRANSACTION"].ToString();
								vEntityBase.MONTANTCREDITTRANSACTION = dr["MONTANTCREDITTRANSACTION"].ToString();
								vEntityBase.STATUTTRANSACTION = dr["STATUTTRANSACTION"].ToString();
								vEntityBase.ID_PLANCOMPTABLE = dr["ID_PLANCOMPTABLE"].ToString();
								vEntityBase.ID_MOYENPAIEMENT = dr["ID_MOYENPAIEMENT"].ToString();
								vEntityBase.ID_UTILISATEUR = dr["ID_UTILISATEUR"].ToString();
								// Each mapped row carries its own success result, so callers must
								// check clsResultat per entry rather than once per call.
								vEntityBase.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								vEntityBase.clsResultat.SL_RESULTAT = "TRUE";
								vEntityBase.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								vList.Add(vEntityBase);
							}
						}
						else
						{
							// An empty table still produces one entry, so the caller can see that
							// this item yielded nothing. In a multi-item call these markers sit
							// between other items' rows.
							GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
							vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

							vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0280";
							vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
							vEntityBase.clsResultat.SL_MESSAGE = "No items found !!!";
							vList.Add(vEntityBase);
						}
					}
					else
					{
						// This uses the same GNE0280 code as an empty table, so the code alone
						// does not tell a failed load from an empty one.
						GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
						vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

						vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0280";
						vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
						vEntityBase.clsResultat.SL_MESSAGE = "No items found !!!";
						vList.Add(vEntityBase);
					}
				}
			}
			catch (SqlException ex)
			{
				// An exception ends the loop. The error entity is appended after any rows already
				// collected, and unlike the other results it leaves SL_CODEMESSAGE unset.
				GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
				vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

				vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
				vEntityBase.clsResultat.SL_MESSAGE = ex.Message;
				vList.Add(vEntityBase);
			}
			catch (Exception ex)
			{
				GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
				vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

				vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
				vEntityBase.clsResultat.SL_MESSAGE = ex.Message;
				vList.Add(vEntityBase);
			}
			finally
			{
				// This runs on success and on error. The flag is the negation of the last
				// OR_BOOLEEN, so it reflects only the final item's status, or whatever vobjRetour
				// held when an exception interrupted the loop.
				clsDonnee.pvgTerminerTransaction(!vobjRetour.OR_BOOLEEN);
			}

			return vList;
		}
        /// <summary>
        /// Follows the same flow as pvgListeTctransactionpaiement, but loads through
        /// pvgChargerDansDataSetPourCombo and fills only two fields per row, leaving the other DTO
        /// properties at their defaults. Validation, per-item result entries, error handling and
        /// the transaction flag are the same.
        /// </summary>
        public List<GarbeRix.DTO.clsTctransactionpaiement> pvgListeTctransactionpaiementCombo(List<clsObjetEnvoiListe> Objets)
		{
			GarbeRix.BOJ.clsObjetRetour vobjRetour = new clsObjetRetour();
			GarbeRix.BOJ.clsObjetEnvoi vobjEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();

			vobjEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
			vobjEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = vobjEnvoi.OE_D;
			clsDonnee.vogUtilisateur = vobjEnvoi.OE_X;
			List<GarbeRix.DTO.clsTctransactionpaiement> vList = new List<GarbeRix.DTO.clsTctransactionpaiement>();

			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
			System.Threading.Thread.CurrentThread.CurrentCulture = ci;

			// As in the full listing, the whole batch is validated before any database work, and
			// the first bad item returns a single GNE0001 entry.
			foreach (clsObjetEnvoiListe Obj in Objets)
			{
				if (Obj.clsObjetEnvoi == null)
				{
					GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					vList.Add(vEntityBase);
					return vList;
				}

				if (string.IsNullOrEmpty(Obj.clsObjetEnvoi.TYPEOPERATION))
				{
					GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					vList.Add(vEntityBase);
					return vList;
				}
			}

			try
			{
				clsDonnee.pvgDemarrerTransaction();

				foreach (clsObjetEnvoiListe Obj in Objets)
				{
					vobjEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
					GarbeRix.WSBLL.clsTctransactionpaiementWSBLL vclsTctransactionpaiementWSBLL = new clsTctransactionpaiementWSBLL();

					vobjEnvoi.OE_PARAM = Obj.OE_PARAM;
					// Only OE_PARAM reaches the combo load, just as in the full listing.
					vobjRetour.SetValue(true, vclsTctransactionpaiementWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, vobjEnvoi), "Operation successfully completed !!!");

					if (vobjRetour.OR_BOOLEEN)
					{
						if (vobjRetour.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow dr in vobjRetour.OR_DATASET.Tables[0].Rows)
							{
								GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
								vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

								// Each row yields an entry with just two values set, so the
								// payload stays small compared with the full listing.
								vEntityBase.ID_TRANSACTION = dr["ID_TRANSACTION"].ToString();
								vEntityBase.NUMEROSEQUENCETRANSACTION = dr["LIBELLE_TRANSACTION"].ToString();
								vEntityBase.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								vEntityBase.clsResultat.SL_RESULTAT = "TRUE";
								vEntityBase.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								vList.Add(vEntityBase);
							}
						}
						else
						{
							GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
							vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

							vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0280";
							vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
							vEntityBase.clsResultat.SL_MESSAGE = "No items found !!!";
							vList.Add(vEntityBase);
						}
					}
					else
					{
						GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
						vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

						vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0280";
						vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
						vEntityBase.clsResultat.SL_MESSAGE = "No items found !!!";
						vList.Add(vEntityBase);
					}
				}
			}
			catch (SqlException ex)
			{
				GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
				vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

				vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
				vEntityBase.clsResultat.SL_MESSAGE = ex.Message;
				vList.Add(vEntityBase);
			}
			catch (Exception ex)
			{
				GarbeRix.DTO.clsTctransactionpaiement vEntityBase = new GarbeRix.DTO.clsTctransactionpaiement();
				vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

				vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
				vEntityBase.clsResultat.SL_MESSAGE = ex.Message;
				vList.Add(vEntityBase);
			}
			finally
			{
				// The flag follows the same rule as the full listing: it is the negation of the
				// status left by the last item.
				clsDonnee.pvgTerminerTransaction(!vobjRetour.OR_BOOLEEN);
			}

			return vList;
		}
        /// <summary>
        /// Validates every Cinetpay item, sends each one through clsCinetpayWSBLL.pvgMiseajour in
        /// one transaction, and returns one DTO rather than a list. vList collects the results
        /// internally, and the caller receives its first element. That element is the error if an
        /// exception was caught, otherwise the first success.
        /// </summary>
        public GarbeRix.DTO.clsCinetpay pvgMajCinetpay(List<GarbeRix.DTO.clsCinetpay> Objets)
		{
			GarbeRix.BOJ.clsObjetRetour vobjRetour = new clsObjetRetour();
			GarbeRix.BOJ.clsObjetEnvoi vobjEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();

			vobjEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
			vobjEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = vobjEnvoi.OE_D;
			clsDonnee.vogUtilisateur = vobjEnvoi.OE_X;
			List<GarbeRix.DTO.clsCinetpay> vList = new List<GarbeRix.DTO.clsCinetpay>();

			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
			System.Threading.Thread.CurrentThread.CurrentCulture = ci;

			// The checks run in a fixed order and the first failure returns. For example, an item
			// with TYPEOPERATION "0" missing both apikey and currency reports apikey.
			foreach (GarbeRix.DTO.clsCinetpay Obj in Objets)
			{
				if (Obj.clsObjetEnvoi == null)
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					vList.Add(vEntityBase);
					return vList[0];
				}

				if (string.IsNullOrEmpty(Obj.clsObjetEnvoi.TYPEOPERATION))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					vList.Add(vEntityBase);
					return vList[0];
				}

				// id_cinetpay is required for TYPEOPERATION "1" and "2" but not "0". A "0" item
				// may omit it, while a "2" item needs only it among the fields checked here.
				if (string.IsNullOrEmpty(Obj.id_cinetpay) && (Obj.clsObjetEnvoi.TYPEOPERATION == "1" || Obj.clsObjetEnvoi.TYPEOPERATION == "2"))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! id_cinetpay";
					vList.Add(vEntityBase);
					return vList[0];
				}

				// CountryID through customer_zip_code are required only for TYPEOPERATION "0" and
				// "1". A value such as "3" skips every field check in this loop.
				if (string.IsNullOrEmpty(Obj.CountryID) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! CountryID";
					vList.Add(vEntityBase);
					return vList[0];
				}

				if (string.IsNullOrEmpty(Obj.apikey) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! apikey";
					vList.Add(vEntityBase);
					return vList[0];
				}

				if (string.IsNullOrEmpty(Obj.site_id) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! site_id";
					vList.Add(vEntityBase);
					return vList[0];
				}

				if (string.IsNullOrEmpty(Obj.currency) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! currency";
					vList.Add(vEntityBase);
					return vList[0];
				}

				if (string.IsNullOrEmpty(Obj.customer_country) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! customer_country";
					vList.Add(vEntityBase);
					return vList[0];
				}

				if (string.IsNullOrEmpty(Obj.customer_state) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! customer_state";
					vList.Add(vEntityBase);
					return vList[0];
				}

				if (string.IsNullOrEmpty(Obj.customer_zip_code) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
					vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

					vEntityBase.clsResultat.SL_CODEMESSAGE = "GNE0001";
					vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
					vEntityBase.clsResultat.SL_MESSAGE = "Mandatory input !!! customer_zip_code";
					vList.Add(vEntityBase);
					return vList[0];
				}
			}

			// vErreur records a caught exception, so finally passes the error flag even when the
			// last OR_BOOLEEN was true.
			bool vErreur = false;
			try
			{
				clsDonnee.pvgDemarrerTransaction();

				foreach (GarbeRix.DTO.clsCinetpay Obj in Objets)
				{
					vobjEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
					GarbeRix.WSBLL.clsCinetpayWSBLL vclsCinetpayWSBLL = new clsCinetpayWSBLL();

					// The DTO is copied field by field into the BOJ type the business layer takes.
					// TYPEOPERATION moves from the nested clsObjetEnvoi onto the BOJ itself.
					// vobjEnvoi is passed freshly created, with no fields set here.
					GarbeRix.BOJ.clsCinetpay vBOJ = new GarbeRix.BOJ.clsCinetpay();

					vBOJ.id_cinetpay = Obj.id_cinetpay;
					vBOJ.CountryID = Obj.CountryID;
					vBOJ.apikey = Obj.apikey;
					vBOJ.currency = Obj.currency;
					vBOJ.site_id = Obj.site_id;
					vBOJ.customer_country = Obj.customer_country;
					vBOJ.customer_state = Obj.customer_state;
					vBOJ.customer_zip_code = Obj.customer_zip_code;
					vBOJ.TYPEOPERATION = Obj.clsObjetEnvoi.TYPEOPERATION;
					vobjRetour.SetValue(true, vclsCinetpayWSBLL.pvgMiseajour(clsDonnee, vBOJ, vobjEnvoi), "Operation successfully completed !!!");

					// Only successes add an entry; an item whose call leaves OR_BOOLEEN false adds
					// nothing to vList.
					if (vobjRetour.OR_BOOLEEN)
					{
						GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
						vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();
						vEntityBase.clsResultat.SL_CODEMESSAGE = "SUCCESS";
						vEntityBase.clsResultat.SL_RESULTAT = "TRUE";
						vEntityBase.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
						vList.Add(vEntityBase);
					}
				}
			}
			catch (SqlException ex)
			{
				GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
				vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

				vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
				vEntityBase.clsResultat.SL_MESSAGE = ex.Message;
				// The error is inserted at index 0, so it is returned instead of a success from an
				// earlier item.
				vList.Insert(0, vEntityBase);
				vErreur = true;
			}
			catch (Exception ex)
			{
				GarbeRix.DTO.clsCinetpay vEntityBase = new GarbeRix.DTO.clsCinetpay();
				vEntityBase.clsResultat = new GarbeRix.DTO.Common.clsResultat();

				vEntityBase.clsResultat.SL_RESULTAT = "FALSE";
				vEntityBase.clsResultat.SL_MESSAGE = ex.Message;
				vList.Insert(0, vEntityBase);
				vErreur = true;
			}
			finally
			{
				// The flag is true when the last status was false or when any exception was
				// caught.
				clsDonnee.pvgTerminerTransaction(!vobjRetour.OR_BOOLEEN || vErreur);
			}

			// Returns the first collected entity. When nothing was collected, as with an empty
			// Objets list, a success entity is built on the spot.
			return vList.Count > 0 ? vList[0] : new GarbeRix.DTO.clsCinetpay { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
		}
    }
}
