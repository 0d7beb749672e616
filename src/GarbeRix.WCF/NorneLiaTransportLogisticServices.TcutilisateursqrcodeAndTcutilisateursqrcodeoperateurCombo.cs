/*
 * Exposes two service operations over QR-code data: a lookup that lists QR-code operators for a
 * combo, and a batch update of user QR-code records. Each one reads two app settings into
 * clsDonnee, sets the thread to fr-FR culture, and checks every input item before it opens a
 * transaction. Outcomes are reported through clsResultat fields rather than thrown exceptions. The
 * lookup turns each item's OE_PARAM into a dataset query and flattens the returned rows. The
 * update copies each DTO into a BOJ object, passes it to pvgMiseajour, and reduces the per-item
 * results to one return value, closing the transaction in its finally block.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsObjetRetour = GarbeRix.BOJ.clsObjetRetour;
using clsTcutilisateursqrcode = GarbeRix.DTO.clsTcutilisateursqrcode;
using clsTcutilisateursqrcodeoperateur = GarbeRix.DTO.clsTcutilisateursqrcodeoperateur;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Returns one flat list for the whole batch: one entry per dataset row across all request
        /// items, plus one GNE0280 entry for each item that yields nothing, so the caller cannot
        /// tell which request item produced which entry. For example, two items returning 3 rows
        /// and 0 rows give four entries, the last being "No items found".
        /// </summary>
        public List<clsTcutilisateursqrcodeoperateur> pvgListeTcutilisateursqrcodeoperateurCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour olsRetour = new clsObjetRetour();
            clsObjetEnvoi olsEnvoi = new clsObjetEnvoi();
            // OE_D and OE_X are stored on clsDonnee before any database work; the per-item
            // olsEnvoi built later carries only OE_PARAM, so these two values reach the data layer
            // only through clsDonnee.
            olsEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            olsEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = olsEnvoi.OE_D;
            clsDonnee.vogUtilisateur = olsEnvoi.OE_X;

            List<clsTcutilisateursqrcodeoperateur> olRetour = new List<clsTcutilisateursqrcodeoperateur> { };
            // Sets the culture of the whole current thread, not just this call, so every
            // culture-sensitive ToString that runs afterward on that thread, including the row
            // conversions below, uses French formatting.
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Every item is checked before the transaction starts, so one bad item stops the whole
            // batch with no database call, and the first failure comes back as a one-element list.
            // A null Objets throws here, outside the try block, and reaches the caller. An empty
            // list skips both loops and returns an empty list.
            foreach (clsObjetEnvoiListe itemObjet in Objets)
            {

                // This check must come first because the TYPEOPERATION check below dereferences
                // clsObjetEnvoi.
                if (itemObjet.clsObjetEnvoi == null)
                {
                    clsTcutilisateursqrcodeoperateur olItemRetour = new clsTcutilisateursqrcodeoperateur();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    olRetour.Add(olItemRetour);
                    return olRetour;
                }

                if (string.IsNullOrEmpty(itemObjet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcutilisateursqrcodeoperateur olItemRetour = new clsTcutilisateursqrcodeoperateur();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    olRetour.Add(olItemRetour);
                    return olRetour;
                }

            }
            try
            {
                // Opened only after validation passes; from here every path, including the catch
                // blocks, goes through the finally block that ends it.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe itemObjet in Objets)
                {
                    // A fresh olsEnvoi per item keeps one item's OE_PARAM from carrying over into
                    // the next query.
                    olsEnvoi = new clsObjetEnvoi();
					clsTcutilisateursqrcodeoperateurWSBLL olTcutilisateursqrcodeoperateurs = new clsTcutilisateursqrcodeoperateurWSBLL();
					olsEnvoi.OE_PARAM = itemObjet.OE_PARAM;
					// The dataset from pvgChargerDansDataSetPourCombo is handed to SetValue and
					// then read back through OR_DATASET, with OR_BOOLEEN choosing the branch
					// below.
					olsRetour.SetValue(true,olTcutilisateursqrcodeoperateurs.pvgChargerDansDataSetPourCombo(clsDonnee,olsEnvoi),"Operation successfully completed !!!");

					if (olsRetour.OR_BOOLEEN)
					{
						// Only the first table of the dataset is read.
						if (olsRetour.OR_DATASET.Tables[0].Rows.Count > 0)
						{
							foreach (DataRow Rowclstcutilisateursqrcodeoperateurs in olsRetour.OR_DATASET.Tables[0].Rows)
							{
								clsTcutilisateursqrcodeoperateur olItemRetour = new clsTcutilisateursqrcodeoperateur();
								olItemRetour.clsResultat = new clsResultat();
								// Columns are read by name and converted with ToString, so the
								// first table must contain both OP_IDOPERATEURQRCODE and
								// OP_NOMOPERATEURQRCODE; a missing column raises an exception that
								// the catch blocks turn into a FALSE entry.
								olItemRetour.OP_IDOPERATEURQRCODE= Rowclstcutilisateursqrcodeoperateurs["OP_IDOPERATEURQRCODE"].ToString();
								olItemRetour.OP_NOMOPERATEURQRCODE= Rowclstcutilisateursqrcodeoperateurs["OP_NOMOPERATEURQRCODE"].ToString();

								olItemRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
								olItemRetour.clsResultat.SL_RESULTAT = "TRUE";
								olItemRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
								olRetour.Add(olItemRetour);
							}
						}
						else
						{
							clsTcutilisateursqrcodeoperateur olItemRetour = new clsTcutilisateursqrcodeoperateur();
							olItemRetour.clsResultat = new clsResultat();

							olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
							olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
							olItemRetour.clsResultat.SL_MESSAGE = "No items found !!!";
							olRetour.Add(olItemRetour);
						}
					}
					else
					{
						// Same GNE0280 entry as the empty-table case, so a false OR_BOOLEEN and
						// zero rows look identical to the caller.
						clsTcutilisateursqrcodeoperateur olItemRetour = new clsTcutilisateursqrcodeoperateur();
						olItemRetour.clsResultat = new clsResultat();

						olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
						olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
						olItemRetour.clsResultat.SL_MESSAGE = "No items found !!!";
						olRetour.Add(olItemRetour);
					}
               }

            }
            catch (SqlException ex)
            {
                // Error entries from the catch blocks carry only the exception message, with no
                // SL_CODEMESSAGE. Entries already added for earlier items stay in the list, and
                // later items are not processed.
                clsTcutilisateursqrcodeoperateur olItemRetour = new clsTcutilisateursqrcodeoperateur();
                olItemRetour.clsResultat = new clsResultat();
                olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                olItemRetour.clsResultat.SL_MESSAGE = ex.Message;
                olRetour.Add(olItemRetour);
            }
            catch (Exception ex)
            {
                clsTcutilisateursqrcodeoperateur olItemRetour = new clsTcutilisateursqrcodeoperateur();
                olItemRetour.clsResultat = new clsResultat();
                olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                olItemRetour.clsResultat.SL_MESSAGE = ex.Message;
                olRetour.Add(olItemRetour);
            }
            finally
            {
                // The flag passed is true only when olsRetour.OR_BOOLEEN is false. It does not
                // look at entries added by the catch blocks, unlike the update method below, which
                // also checks for any FALSE entry.
                clsDonnee.pvgTerminerTransaction(!olsRetour.OR_BOOLEEN);
            }
            return olRetour;
        }

		/// <summary>
		/// Checks and applies a batch of user QR-code changes inside one transaction, but returns a
		/// single object. It returns the first FALSE entry if there is one, otherwise the first
		/// success entry, otherwise a default SUCCESS object.
		/// </summary>
		public clsTcutilisateursqrcode pvgMajTcutilisateursqrcode(List<clsTcutilisateursqrcode> Objets)
        {
            clsObjetRetour olsRetour = new clsObjetRetour();
            clsObjetEnvoi olsEnvoi = new clsObjetEnvoi();
            olsEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            olsEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = olsEnvoi.OE_D;
            clsDonnee.vogUtilisateur = olsEnvoi.OE_X;

            List<clsTcutilisateursqrcode> olRetour = new List<clsTcutilisateursqrcode> { };
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Which fields are required depends on TYPEOPERATION: ID_QRCODE for "1", "2" and "3",
            // and ID_UTILISATEUR, QR_URLQRCODE, QR_STATUTQRCODE and OP_IDOPERATEURQRCODE for "0"
            // and "1". For example, "2" with an empty ID_UTILISATEUR passes, while "0" needs those
            // four fields but not ID_QRCODE. Any other non-empty value passes every field check.
            foreach (clsTcutilisateursqrcode itemObjet in Objets)
            {

                if (itemObjet.clsObjetEnvoi == null)
                {
                    clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    olRetour.Add(olItemRetour);
                    // The list holds only this entry at this point, so olRetour[0] is the error
                    // just built.
                    return olRetour[0];
                }
                
				if (string.IsNullOrEmpty(itemObjet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    olRetour.Add(olItemRetour);
                    return olRetour[0];
                }

				if (string.IsNullOrEmpty(itemObjet.ID_QRCODE) && (itemObjet.clsObjetEnvoi.TYPEOPERATION == "1" || itemObjet.clsObjetEnvoi.TYPEOPERATION == "2" || itemObjet.clsObjetEnvoi.TYPEOPERATION == "3"))
                {
                    clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_QRCODE";
                    olRetour.Add(olItemRetour);
                    return olRetour[0];
                }
				if (string.IsNullOrEmpty(itemObjet.ID_UTILISATEUR) && (itemObjet.clsObjetEnvoi.TYPEOPERATION == "0" || itemObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_UTILISATEUR";
                    olRetour.Add(olItemRetour);
                    return olRetour[0];
                }
				if (string.IsNullOrEmpty(itemObjet.QR_URLQRCODE) && (itemObjet.clsObjetEnvoi.TYPEOPERATION == "0" || itemObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! QR_URLQRCODE";
                    olRetour.Add(olItemRetour);
                    return olRetour[0];
                }
				if (string.IsNullOrEmpty(itemObjet.QR_STATUTQRCODE) && (itemObjet.clsObjetEnvoi.TYPEOPERATION == "0" || itemObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! QR_STATUTQRCODE";
                    olRetour.Add(olItemRetour);
                    return olRetour[0];
                }
				if (string.IsNullOrEmpty(itemObjet.OP_IDOPERATEURQRCODE) && (itemObjet.clsObjetEnvoi.TYPEOPERATION == "0" || itemObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                    olItemRetour.clsResultat = new clsResultat();
                    olItemRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                    olItemRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! OP_IDOPERATEURQRCODE";
                    olRetour.Add(olItemRetour);
                    return olRetour[0];
                }

			}
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsTcutilisateursqrcode itemObjet in Objets)
                {
                    // olsEnvoi is passed empty here; the record's data travels in
                    // olTcutilisateursqrcode, whose TYPEOPERATION comes from the item's
                    // clsObjetEnvoi.
                    olsEnvoi = new clsObjetEnvoi();
                    clsTcutilisateursqrcodeWSBLL olTcutilisateursqrcodes = new clsTcutilisateursqrcodeWSBLL();
                    // The DTO and BOJ types share the name clsTcutilisateursqrcode, and the alias
                    // at the top binds the short name to the DTO, so the BOJ one needs its full
                    // name.
                    GarbeRix.BOJ.clsTcutilisateursqrcode olTcutilisateursqrcode = new GarbeRix.BOJ.clsTcutilisateursqrcode();
                    olTcutilisateursqrcode.ID_UTILISATEUR = itemObjet.ID_UTILISATEUR;
                    olTcutilisateursqrcode.OP_IDOPERATEURQRCODE = itemObjet.OP_IDOPERATEURQRCODE;
                    olTcutilisateursqrcode.ID_QRCODE = itemObjet.ID_QRCODE;
                    olTcutilisateursqrcode.QR_URLQRCODE = itemObjet.QR_URLQRCODE;
                    olTcutilisateursqrcode.QR_STATUTQRCODE = itemObjet.QR_STATUTQRCODE;
                    olTcutilisateursqrcode.TYPEOPERATION = itemObjet.clsObjetEnvoi.TYPEOPERATION;
                    olsRetour.SetValue(true,olTcutilisateursqrcodes.pvgMiseajour(clsDonnee,olTcutilisateursqrcode,olsEnvoi),"Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, no entry is added for this item, so the list can
                    // end up with fewer entries than inputs.
                    if (olsRetour.OR_BOOLEEN)
                    {
                        clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                        olItemRetour.clsResultat = new clsResultat();
                        // The value read back from OR_STRING after SetValue is returned to the
                        // caller as ID_QRCODE.
                        olItemRetour.ID_QRCODE = olsRetour.OR_STRING;
                        olItemRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        olItemRetour.clsResultat.SL_RESULTAT = "TRUE";
                        olItemRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        olRetour.Add(olItemRetour);
                    }

                }
			
            }
            catch (SqlException ex)
            {
                // The error entry is added after any success entries from earlier items, and the
                // loop does not resume, so later items are not processed.
                clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                olItemRetour.clsResultat = new clsResultat();
                olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                olItemRetour.clsResultat.SL_MESSAGE = ex.Message;
                olRetour.Add(olItemRetour);
            }
            catch (Exception ex)
            {
                clsTcutilisateursqrcode olItemRetour = new clsTcutilisateursqrcode();
                olItemRetour.clsResultat = new clsResultat();
                olItemRetour.clsResultat.SL_RESULTAT = "FALSE";
                olItemRetour.clsResultat.SL_MESSAGE = ex.Message;
                olRetour.Add(olItemRetour);
            }
            finally
            {
                // Passes true when the last SetValue left OR_BOOLEEN false or when any entry is
                // FALSE, which covers the catch blocks. For example, with three items where the
                // second throws, the list holds one success and one FALSE entry, so true is
                // passed.
                clsDonnee.pvgTerminerTransaction(!olsRetour.OR_BOOLEEN || olRetour.Exists(x => x.clsResultat.SL_RESULTAT == "FALSE"));
            }
            // In the three-item example above, Find returns the FALSE entry. When all items
            // succeed, only the first entry and its ID_QRCODE come back, and later IDs are
            // dropped. With an empty Objets, or when no entry was added, a new SUCCESS object is
            // returned.
            return olRetour.Find(x => x.clsResultat.SL_RESULTAT == "FALSE") ?? (olRetour.Count > 0 ? olRetour[0] : new clsTcutilisateursqrcode { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }

    }
}
