/*
 * Exposes two service operations that check a list of request items, then pass each one to a
 * business-layer call inside one transaction on the class-level clsDonnee.
 * pvgListeShippingFeeCombo loads rows for each item and turns every row into a result object.
 * pvgMajUserAddress copies each address into a BOJ object for an update call and returns a single
 * result. Both copy the OE_D and OE_X app settings into clsDonnee first and switch the thread
 * culture to fr-FR. Both end the transaction in finally, with a flag built from the last stored
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using GarbeRix.DTO;
using Common = GarbeRix.DTO.Common;

namespace GarbeRix.WCF
{
	public partial class NorneLiaEcomServices : INorneLiaEcomServices
	{
		/// <summary>
		/// Des:pvgListeShippingFeeCombo
		/// </summary>
		public List<clsShippingfeetable> pvgListeShippingFeeCombo(List<Common.clsObjetEnvoiListe> Objets)
		{
			BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
			BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
			// OE_D and OE_X are read from app settings on every call and copied into clsDonnee, so
			// the data layer's key and user come from configuration rather than from the request.
			clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
			clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
			clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
			List<clsShippingfeetable> List = new List<clsShippingfeetable>();
			CultureInfo culture = new CultureInfo("fr-FR");
			// The culture is not restored afterwards. The ToString calls below therefore format
			// numeric columns the French way, e.g. a decimal 12.5 becomes "12,5".
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;

			// Every item is checked before the transaction opens. The first item lacking
			// clsObjetEnvoi or TYPEOPERATION ends the call with a one-entry error list, and no
			// database work is done. An empty Objets list passes these checks and yields an empty
			// result.
			foreach (var item in Objets)
			{
				if (item.clsObjetEnvoi == null)
				{
					clsShippingfeetable obj = new clsShippingfeetable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					List.Add(obj);

					return List;
				}
				else if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
				{
					clsShippingfeetable obj = new clsShippingfeetable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					List.Add(obj);

					return List;
				}
			}

			try
			{
				clsDonnee.pvgDemarrerTransaction();
				// Only OE_PARAM goes to the load call; TYPEOPERATION is checked above but not
				// forwarded. A fresh clsObjetEnvoi for each item keeps one item's parameter from
				// carrying into the next.
				foreach (var item in Objets)
				{
					clsObjetEnvoi = new BOJ.clsObjetEnvoi();
					WSBLL.clsShippingfeetableWSBLL objWSBLL = new WSBLL.clsShippingfeetableWSBLL();
					clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
					// OR_BOOLEEN and OR_DATASET, read below, are taken from clsObjetRetour after
					// this call.
					clsObjetRetour.SetValue(true, objWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
					if (clsObjetRetour.OR_BOOLEEN)
					{
						// Each data row becomes its own success entry, so one input item can yield
						// several entries. An item with no rows, or a false OR_BOOLEEN, adds one
						// GNE0280 entry instead. For example, two items returning 3 and 0 rows
						// give 4 entries.
						if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow item_Loopvogtable in clsObjetRetour.OR_DATASET.Tables[0].Rows)
							{
								clsShippingfeetable obj = new clsShippingfeetable();
								obj.clsResultat = new Common.clsResultat();
								obj.ShippingFeeID = item_Loopvogtable["ShippingFeeID"].ToString();
								obj.ShippingFee = item_Loopvogtable["ShippingFee"].ToString();
								obj.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								obj.clsResultat.SL_RESULTAT = "TRUE";
								obj.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								List.Add(obj);
							}
						}
						else
						{
							clsShippingfeetable obj = new clsShippingfeetable();
							obj.clsResultat = new Common.clsResultat();
							obj.clsResultat.SL_CODEMESSAGE = "GNE0280";
							obj.clsResultat.SL_RESULTAT = "FALSE";
							obj.clsResultat.SL_MESSAGE = "No items found !!!";
							List.Add(obj);
						}
					}
					else
					{
						clsShippingfeetable obj = new clsShippingfeetable();
						obj.clsResultat = new Common.clsResultat();
						obj.clsResultat.SL_CODEMESSAGE = "GNE0280";
						obj.clsResultat.SL_RESULTAT = "FALSE";
						obj.clsResultat.SL_MESSAGE = "No items found !!!";
						List.Add(obj);
					}
				}
			}
			catch (SqlException ex)
			{
				clsShippingfeetable obj = new clsShippingfeetable();
				obj.clsResultat = new Common.clsResultat();
				obj.clsResultat.SL_RESULTAT = "FALSE";
				obj.clsResultat.SL_MESSAGE = ex.Message;
				List.Add(obj);
			}
			catch (Exception ex)
			{
				clsShippingfeetable obj = new clsShippingfeetable();
				obj.clsResultat = new Common.clsResultat();
				obj.clsResultat.SL_RESULTAT = "FALSE";
				obj.clsResultat.SL_MESSAGE = ex.Message;
				List.Add(obj);
			}
			finally
			{
				// The flag passed is the negation of the last OR_BOOLEEN value stored by SetValue.
				clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
			}

			return List;
		}

		/// <summary>
		/// Des:pvgMajUserAddress
		/// </summary>
		public clsUseraddresstable pvgMajUserAddress(List<clsUseraddresstable> Objets)
		{
			BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
			BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
			clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
			clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
			clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
			clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
			List<clsUseraddresstable> List = new List<clsUseraddresstable>();
			bool vlpEchec = false;
			CultureInfo culture = new CultureInfo("fr-FR");
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;

			// Checks run in a fixed order, and the first missing field is the one reported.
			// TYPEOPERATION "2" needs only UserAddressID, "0" needs every field except
			// UserAddressID, and "1" needs all of them. Any other non-empty value passes with no
			// field checks. For example, a "1" item missing both UserID and CityID reports UserID.
			foreach (var item in Objets)
			{
				if (item.clsObjetEnvoi == null)
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
					List.Add(obj);

					// The list is still empty at this point, so List[0] is the error just added.
					return List[0];
				}
				else if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
					List.Add(obj);

					return List[0];
				}
				else if (String.IsNullOrEmpty(item.UserAddressID) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! UserAddressID";
					List.Add(obj);

					return List[0];
				}
				else if (String.IsNullOrEmpty(item.UserID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! UserID";
					List.Add(obj);

					return List[0];
				}
				else if (String.IsNullOrEmpty(item.AddressTypeID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! AddressTypeID";
					List.Add(obj);

					return List[0];
				}
				else if (String.IsNullOrEmpty(item.FullAddress) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! FullAddress";
					List.Add(obj);

					return List[0];
				}
				else if (String.IsNullOrEmpty(item.CityID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! CityID";
					List.Add(obj);

					return List[0];
				}
				else if (String.IsNullOrEmpty(item.PostalCode) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! PostalCode";
					List.Add(obj);

					return List[0];
				}
				else if (String.IsNullOrEmpty(item.ContactNo) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! ContactNo";
					List.Add(obj);

					return List[0];
				}
				else if (String.IsNullOrEmpty(item.StatusID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
				{
					clsUseraddresstable obj = new clsUseraddresstable();
					obj.clsResultat = new Common.clsResultat();
					obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
					obj.clsResultat.SL_RESULTAT = "FALSE";
					obj.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
					List.Add(obj);

					return List[0];
				}
			}

			try
			{
				clsDonnee.pvgDemarrerTransaction();
				foreach (var item in Objets)
				{
					clsObjetEnvoi = new BOJ.clsObjetEnvoi();
					WSBLL.clsUseraddresstableWSBLL objWSBLL = new WSBLL.clsUseraddresstableWSBLL();
					// Every request field plus TYPEOPERATION is copied onto a BOJ object. The
					// update call receives it together with clsDonnee and a freshly created
					// clsObjetEnvoi.
					BOJ.clsUseraddresstable objBOJ = new BOJ.clsUseraddresstable(); ;
					objBOJ.UserAddressID = item.UserAddressID;
					objBOJ.UserID = item.UserID;
					objBOJ.AddressTypeID = item.AddressTypeID;
					objBOJ.FullAddress = item.FullAddress;
					objBOJ.CityID = item.CityID;
					objBOJ.PostalCode = item.PostalCode;
					objBOJ.ContactNo = item.ContactNo;
					objBOJ.StatusID = item.StatusID;
					objBOJ.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;
					clsObjetRetour.SetValue(true, objWSBLL.pvgMiseajour(clsDonnee, objBOJ, clsObjetEnvoi), "Operation successfully completed !!!");
					// A success entry is added only when OR_BOOLEEN is true; a false value adds
					// nothing and the loop moves on.
					if (clsObjetRetour.OR_BOOLEEN)
					{
						clsUseraddresstable obj = new clsUseraddresstable();
						obj.clsResultat = new Common.clsResultat();
						obj.clsResultat.SL_CODEMESSAGE = "SUCCESS";
						obj.clsResultat.SL_RESULTAT = "TRUE";
						obj.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
						List.Add(obj);
					}
				}
			}
			catch (SqlException ex)
			{
				// vlpEchec marks the failure for the finally block. Insert(0) puts the error ahead
				// of any earlier success entries, since only List[0] is returned.
				vlpEchec = true;
				clsUseraddresstable obj = new clsUseraddresstable();
				obj.clsResultat = new Common.clsResultat();
				obj.clsResultat.SL_RESULTAT = "FALSE";
				obj.clsResultat.SL_MESSAGE = ex.Message;
				List.Insert(0, obj);
			}
			catch (Exception ex)
			{
				vlpEchec = true;
				clsUseraddresstable obj = new clsUseraddresstable();
				obj.clsResultat = new Common.clsResultat();
				obj.clsResultat.SL_RESULTAT = "FALSE";
				obj.clsResultat.SL_MESSAGE = ex.Message;
				List.Insert(0, obj);
			}
			finally
			{
				// The flag is true when the last OR_BOOLEEN is false or an exception was caught,
				// so a throw after a successful item still sets it.
				clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlpEchec);
			}

			// When no entry was added, e.g. Objets is empty or no item reported OR_BOOLEEN true, a
			// success result is built here. Otherwise the first entry is returned and the rest are
			// dropped.
			return List.Count > 0 ? List[0] : new clsUseraddresstable { clsResultat = new Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
		}
	}
}
