/*
 * Validates product-feature requests, runs them against the data layer inside one transaction, and
 * turns the outcome into DTO objects carrying a clsResultat status. Each public method follows the
 * same path: copy the OE_D and OE_X settings onto the shared clsDonnee, set the thread culture,
 * check every input before any data call, then start a transaction, loop over the inputs and call
 * a clsProductfeaturetableWSBLL method for each one. Exceptions are caught and returned as a FALSE
 * result instead of being thrown. The finally block always ends the transaction, passing a flag
 * built from the last clsObjetRetour state.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using clsProductfeaturetable = GarbeRix.DTO.clsProductfeaturetable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
		#region Metod's
		/// <summary>
		/// Writes a batch of features and returns one status object: the last entry collected, or a
		/// default success entry when none was collected. Objets must not be null, because the
		/// validation loop reads it outside the try block.
		/// </summary>
		public clsProductfeaturetable pvgMajProductFeature(List<clsProductfeaturetable> Objets)

		{
			// One instance is shared by every item in the batch, so the finally flag reflects only
			// the last data-layer call.
			clsObjetRetour TmpObjetRetour = new clsObjetRetour();
			clsObjetEnvoi TmpEnvoi = new clsObjetEnvoi();
			TmpEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
			TmpEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
			// These settings go on clsDonnee before any data call, so every later call made
			// through clsDonnee works with them.
			clsDonnee.vogCleCryptage = TmpEnvoi.OE_D;
			clsDonnee.vogUtilisateur = TmpEnvoi.OE_X;
			List<clsProductfeaturetable> TmpDonnee = new List<clsProductfeaturetable>();
			System.Globalization.CultureInfo cInfo = new System.Globalization.CultureInfo("fr-FR");
			// The current thread is set to fr-FR before any data work, so culture-sensitive
			// parsing and formatting that runs later on this thread uses French rules. The loop
			// checks the whole batch before a transaction opens, so the first invalid item returns
			// a single GNE0001 error and no item is written.
			Thread.CurrentThread.CurrentCulture = cInfo;			foreach (clsProductfeaturetable TmpObjet in Objets)
			{
				if (TmpObjet.clsObjetEnvoi == null)
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee[0] ;
				}
				if (string.IsNullOrEmpty(TmpObjet.clsObjetEnvoi.TYPEOPERATION))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee[0] ;
				}
				// ProductFeatureID is required only when TYPEOPERATION is "1" or "2". For example,
				// an item with TYPEOPERATION "2" and only ProductFeatureID set passes every check.
				// A value such as "3" skips all field checks.
				if (string.IsNullOrEmpty(TmpObjet.ProductFeatureID) 
			&& (TmpObjet.clsObjetEnvoi.TYPEOPERATION == "1" || TmpObjet.clsObjetEnvoi.TYPEOPERATION == "2"))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductFeatureID";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee[0] ;
				}
				// This check and the four that follow apply only when TYPEOPERATION is "0" or "1",
				// so TYPEOPERATION "0" does not need ProductFeatureID.
				if (string.IsNullOrEmpty(TmpObjet.ProductHeaderID) && (TmpObjet.clsObjetEnvoi.TYPEOPERATION == "0" || TmpObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderID";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee[0] ;
				}
				if (string.IsNullOrEmpty(TmpObjet.ProductFeature) && (TmpObjet.clsObjetEnvoi.TYPEOPERATION == "0" || TmpObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductFeature";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee[0] ;
				}
				if (string.IsNullOrEmpty(TmpObjet.CreatedBy_UserID) && (TmpObjet.clsObjetEnvoi.TYPEOPERATION == "0" || TmpObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee[0] ;
				}
				if (string.IsNullOrEmpty(TmpObjet.UpdatedBy_UserID) && (TmpObjet.clsObjetEnvoi.TYPEOPERATION == "0" || TmpObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! UpdatedBy_UserID";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee[0] ;
				}
				if (string.IsNullOrEmpty(TmpObjet.StatusID) && (TmpObjet.clsObjetEnvoi.TYPEOPERATION == "0" || TmpObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee[0] ;
				}
			}
			try
			{
				// The transaction opens only after the whole batch has passed validation.
				clsDonnee.pvgDemarrerTransaction();
				foreach (clsProductfeaturetable TmpObjet in Objets)

				{
					// A fresh clsObjetEnvoi is created for each item without OE_D or OE_X, because
					// those values already sit on clsDonnee.
					TmpEnvoi = new clsObjetEnvoi();
					clsProductfeaturetableWSBLL TmpProxy = new clsProductfeaturetableWSBLL();
					// The DTO fields are copied onto the business object, and TYPEOPERATION moves
					// from the request envelope onto the object itself.
					GarbeRix.BOJ.clsProductfeaturetable Tmp = new GarbeRix.BOJ.clsProductfeaturetable();
					Tmp.ProductFeatureID = TmpObjet.ProductFeatureID;
					Tmp.ProductHeaderID = TmpObjet.ProductHeaderID;
					Tmp.ProductFeature = TmpObjet.ProductFeature;
					Tmp.StatusID = TmpObjet.StatusID;
					Tmp.UpdatedBy_UserID = TmpObjet.UpdatedBy_UserID;
					Tmp.CreatedBy_UserID = TmpObjet.CreatedBy_UserID;
					Tmp.TYPEOPERATION = TmpObjet.clsObjetEnvoi.TYPEOPERATION;
					// The return value of pvgMiseajour is stored in TmpObjetRetour, and OR_BOOLEEN
					// is read from it right after.
					TmpObjetRetour.SetValue(true, TmpProxy.pvgMiseajour(clsDonnee, Tmp, TmpEnvoi), "Operation successfully completed !!!");
					// A success entry is added only when OR_BOOLEEN is true. When it is false,
					// nothing is added and the loop goes on to the next item.
					if (TmpObjetRetour.OR_BOOLEEN == true)
					{
						clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
						TmpResultat.clsResultat = new clsResultat();
						TmpResultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
						TmpResultat.clsResultat.SL_RESULTAT = "TRUE";
						TmpResultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
						TmpDonnee.Add(TmpResultat);
					}
				}
			}
			catch (global::System.Data.SqlClient.SqlException ex)
			{
				// An exception stops the loop. This entry has no SL_CODEMESSAGE and is added after
				// any success entries, so it becomes the last element and is what the method
				// returns.
				clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
				TmpResultat.clsResultat = new clsResultat();
				TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
				TmpResultat.clsResultat.SL_MESSAGE = ex.Message;
				TmpDonnee.Add(TmpResultat);
			}
			catch (Exception ex)
			{
				// This produces the same result shape as the SqlException branch.
				clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
				TmpResultat.clsResultat = new clsResultat();
				TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
				TmpResultat.clsResultat.SL_MESSAGE = ex.Message;
				TmpDonnee.Add(TmpResultat);
			}
			finally
			{
				// The flag is true when the last call left OR_BOOLEEN false or when the last entry
				// is FALSE. Example: three items where the second throws give entries [TRUE,
				// FALSE], so the flag is true. Three clean items give [TRUE, TRUE, TRUE] with
				// OR_BOOLEEN true, so the flag is false.
				clsDonnee.pvgTerminerTransaction(!TmpObjetRetour.OR_BOOLEEN || (TmpDonnee.Count > 0 && TmpDonnee[TmpDonnee.Count - 1].clsResultat.SL_RESULTAT == "FALSE"));
			}

			// Only the last entry is returned, so the earlier per-item results are dropped. An
			// empty Objets list leaves TmpDonnee empty and yields the built-in success object.
			return TmpDonnee.Count > 0 ? TmpDonnee[TmpDonnee.Count - 1] : new clsProductfeaturetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
		}

		#region pvgListeProductFeature

		/// <summary>
		/// Runs one lookup per request and adds the rows from all requests to one list, in request
		/// order. The list holds status-only entries where a lookup found nothing or failed.
		/// </summary>
		public List<clsProductfeaturetable> pvgListeProductFeature(List<clsObjetEnvoiListe> Objets)
		{
			clsObjetRetour TmpObjetRetour = new clsObjetRetour();
			clsObjetEnvoi TmpEnvoi = new clsObjetEnvoi();
			TmpEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
			TmpEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = TmpEnvoi.OE_D;
			clsDonnee.vogUtilisateur = TmpEnvoi.OE_X;
			List<clsProductfeaturetable> TmpDonnee = new List<clsProductfeaturetable>();
			System.Globalization.CultureInfo cInfo = new System.Globalization.CultureInfo("fr-FR");
			Thread.CurrentThread.CurrentCulture = cInfo;			foreach (clsObjetEnvoiListe TmpObjet in Objets)
			{
				// Only the envelope and TYPEOPERATION are checked here. The first failure returns
				// a one-element list before the transaction starts.
				if (TmpObjet.clsObjetEnvoi == null)
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee;
				}
				if (string.IsNullOrEmpty(TmpObjet.clsObjetEnvoi.TYPEOPERATION))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee;
				}
			}
			try
			{
				clsDonnee.pvgDemarrerTransaction();
				foreach (clsObjetEnvoiListe TmpObjet in Objets)

				{
					// Only OE_PARAM is passed from the request into the data-layer call.
					TmpEnvoi = new clsObjetEnvoi();
					clsProductfeaturetableWSBLL TmpProxy = new clsProductfeaturetableWSBLL();
					TmpEnvoi.OE_PARAM = TmpObjet.OE_PARAM;
					TmpObjetRetour.SetValue(true, TmpProxy.pvgChargerDansDataSet(clsDonnee, TmpEnvoi), "Operation successfully completed !!!");
					if (TmpObjetRetour.OR_BOOLEEN == true)
					{
						// Tables[0] is read without checking the table count, so the returned
						// DataSet must contain at least one table.
						if (TmpObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (System.Data.DataRow TmpRow in TmpObjetRetour.OR_DATASET.Tables[0].Rows)
							{
								clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
								TmpResultat.clsResultat = new clsResultat();
								// Each column value is turned into a string. A database null
								// becomes an empty string through DBNull.ToString().
								TmpResultat.ProductFeatureID = TmpRow["ProductFeatureID"].ToString();
								TmpResultat.ProductHeaderID = TmpRow["ProductHeaderID"].ToString();
								TmpResultat.ProductFeature = TmpRow["ProductFeature"].ToString();
								TmpResultat.CreatedBy_UserID = TmpRow["CreatedBy_UserID"].ToString();
								TmpResultat.UpdatedBy_UserID = TmpRow["UpdatedBy_UserID"].ToString();
								TmpResultat.StatusID = TmpRow["StatusID"].ToString();
								TmpResultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								TmpResultat.clsResultat.SL_RESULTAT = "TRUE";
								TmpResultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								TmpDonnee.Add(TmpResultat);
							}
						}
						else
						{
							// An empty result adds one GNE0280 entry and does not stop the loop.
							// Example: two requests returning 3 rows and then 0 rows give four
							// entries, three TRUE rows followed by one GNE0280.
							clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
							TmpResultat.clsResultat = new clsResultat();
							TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
							TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
							TmpResultat.clsResultat.SL_MESSAGE = "No items found !!!";
							TmpDonnee.Add(TmpResultat);
						}
					}
					else
					{
						// A false OR_BOOLEEN produces the same GNE0280 entry as an empty table, so
						// callers cannot tell the two cases apart.
						clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
						TmpResultat.clsResultat = new clsResultat();
						TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
						TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
						TmpResultat.clsResultat.SL_MESSAGE = "No items found !!!";
						TmpDonnee.Add(TmpResultat);
					}
				}
			}
			catch (global::System.Data.SqlClient.SqlException ex)
			{
				// The exception entry is added after any rows already collected, and the remaining
				// requests are not run.
				clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
				TmpResultat.clsResultat = new clsResultat();
				TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
				TmpResultat.clsResultat.SL_MESSAGE = ex.Message;
				TmpDonnee.Add(TmpResultat);
			}
			catch (Exception ex)
			{
				clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
				TmpResultat.clsResultat = new clsResultat();
				TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
				TmpResultat.clsResultat.SL_MESSAGE = ex.Message;
				TmpDonnee.Add(TmpResultat);
			}
			finally
			{
				// Unlike the write method, this flag depends only on the last OR_BOOLEEN and not
				// on the FALSE entries in the list.
				clsDonnee.pvgTerminerTransaction(!TmpObjetRetour.OR_BOOLEEN);
			}
			// The whole list is returned, so callers must check clsResultat on each element rather
			// than on the first one only.
			return TmpDonnee;
		}

		/// <summary>
		/// Follows the same steps as pvgListeProductFeature but calls the combo loader and fills
		/// only the ID and label of each feature.
		/// </summary>
		public List<clsProductfeaturetable> pvgListeProductFeatureCombo(List<clsObjetEnvoiListe> Objets)
		{
			clsObjetRetour TmpObjetRetour = new clsObjetRetour();
			clsObjetEnvoi TmpEnvoi = new clsObjetEnvoi();
			TmpEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
			TmpEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = TmpEnvoi.OE_D;
			clsDonnee.vogUtilisateur = TmpEnvoi.OE_X;
			List<clsProductfeaturetable> TmpDonnee = new List<clsProductfeaturetable>();
			System.Globalization.CultureInfo cInfo = new System.Globalization.CultureInfo("fr-FR");
			Thread.CurrentThread.CurrentCulture = cInfo;			foreach (clsObjetEnvoiListe TmpObjet in Objets)
			{
				if (TmpObjet.clsObjetEnvoi == null)
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee;
				}
				if (string.IsNullOrEmpty(TmpObjet.clsObjetEnvoi.TYPEOPERATION))
				{
					clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
					TmpResultat.clsResultat = new clsResultat();
					TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
					TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
					TmpResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					TmpDonnee.Add(TmpResultat);
					return TmpDonnee;
				}
			}
			try
			{
				clsDonnee.pvgDemarrerTransaction();
				foreach (clsObjetEnvoiListe TmpObjet in Objets)

				{
					TmpEnvoi = new clsObjetEnvoi();
					clsProductfeaturetableWSBLL TmpProxy = new clsProductfeaturetableWSBLL();
					TmpEnvoi.OE_PARAM = TmpObjet.OE_PARAM;
					// pvgChargerDansDataSetPourCombo is expected to return ProductFeatureID and
					// ProductFeature columns. A missing column throws, and the exception is caught
					// below.
					TmpObjetRetour.SetValue(true, TmpProxy.pvgChargerDansDataSetPourCombo(clsDonnee, TmpEnvoi), "Operation successfully completed !!!");
					if (TmpObjetRetour.OR_BOOLEEN == true)
					{
						if (TmpObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (System.Data.DataRow TmpRow in TmpObjetRetour.OR_DATASET.Tables[0].Rows)
							{
								clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
								TmpResultat.clsResultat = new clsResultat();
								// ProductHeaderID, the user IDs and StatusID are not set on these
								// entries.
								TmpResultat.ProductFeatureID = TmpRow["ProductFeatureID"].ToString();
								TmpResultat.ProductFeature = TmpRow["ProductFeature"].ToString();
								TmpResultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								TmpResultat.clsResultat.SL_RESULTAT = "TRUE";
								TmpResultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								TmpDonnee.Add(TmpResultat);
							}
						}
						else
						{
							clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
							TmpResultat.clsResultat = new clsResultat();
							// An empty result here gives the same GNE0280 entry as in the full
							// listing.
							TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
							TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
							TmpResultat.clsResultat.SL_MESSAGE = "No items found !!!";
							TmpDonnee.Add(TmpResultat);
						}
					}
					else
					{
						clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
						TmpResultat.clsResultat = new clsResultat();
						TmpResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
						TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
						TmpResultat.clsResultat.SL_MESSAGE = "No items found !!!";
						TmpDonnee.Add(TmpResultat);
					}
				}
			}
			catch (global::System.Data.SqlClient.SqlException ex)
			{
				clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
				TmpResultat.clsResultat = new clsResultat();
				TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
				TmpResultat.clsResultat.SL_MESSAGE = ex.Message;
				TmpDonnee.Add(TmpResultat);
			}
			catch (Exception ex)
			{
				clsProductfeaturetable TmpResultat = new clsProductfeaturetable();
				TmpResultat.clsResultat = new clsResultat();
				TmpResultat.clsResultat.SL_RESULTAT = "FALSE";
				TmpResultat.clsResultat.SL_MESSAGE = ex.Message;
				TmpDonnee.Add(TmpResultat);
			}
			finally
			{
				// Only the last lookup's OR_BOOLEEN sets this flag.
				clsDonnee.pvgTerminerTransaction(!TmpObjetRetour.OR_BOOLEEN);
			}
			// Rows from all requests are returned together, mixed with any status-only entries.
			return TmpDonnee;
		}

		#endregion

		#endregion

	}
}
