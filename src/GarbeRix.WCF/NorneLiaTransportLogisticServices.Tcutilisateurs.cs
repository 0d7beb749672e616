/*
 * Exposes two service operations on clsTcutilisateurs records. One validates a batch of DTOs and
 * writes each through clsTcutilisateursWSBLL.pvgMiseajour. The other runs pvgChargerDansDataSet
 * for each request and maps the rows of the first returned table back into DTOs. Both follow the
 * same order: copy the OE_D and OE_X app settings into the shared clsDonnee, switch the current
 * thread to fr-FR, validate every input item before touching the database, then start a
 * transaction, loop over the items and end the transaction in a finally block. Exceptions raised
 * inside that transaction come back to the caller as clsResultat entries rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using clsTcutilisateurs = GarbeRix.DTO.clsTcutilisateurs;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices
    {
        /// <summary>
        ///  Met a jour les objets clsTcutilisateurs et retourne le resultat de l'operation
        /// </summary>
        /// <param name="Objets"></param>
        public clsTcutilisateurs pvgMajTcutilisateurs(List<clsTcutilisateurs> Objets)
        {
            // pmlObjetRetour is kept across the whole batch, so after the loop its OR_BOOLEEN
            // reflects only the most recent pvgMiseajour call; the finally block reads it.
            clsObjetRetour pmlObjetRetour = new clsObjetRetour();
            clsObjetEnvoi pmlObjetEnvoi = new clsObjetEnvoi();

            // Both settings are read on every call, so a changed config value takes effect on the
            // next request; a missing key yields null.
            pmlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            pmlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // clsDonnee is shared instance state, not a local, so these assignments carry over to
            // later calls made through it on this instance.
            clsDonnee.vogCleCryptage = pmlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = pmlObjetEnvoi.OE_X;

            List<clsTcutilisateurs> lstResultat = new List<clsTcutilisateurs>();
            // The culture is set on the current thread and is not restored, so formatting and
            // parsing done later on this thread, even after return, uses fr-FR rules.
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;

            // This first pass only validates, so a bad item anywhere in the batch stops the call
            // before any item is written. A null Objets list throws here, outside any handler.
            foreach (clsTcutilisateurs item in Objets)
            {
                // A null envelope is checked first because every later check reads
                // item.clsObjetEnvoi.TYPEOPERATION and would otherwise throw.
                if (item.clsObjetEnvoi == null)
                {
                    clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
                }

                // Each failing check builds a single GNE0001 entry and returns it at once, so only
                // the first missing field of the first bad item is reported.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
                }

				// ID_UTILISATEUR is required only for TYPEOPERATION "1" or "2". With "0" an empty
				// ID passes this check.
				if(string.IsNullOrEmpty(item.ID_UTILISATEUR) && ( (item.clsObjetEnvoi.TYPEOPERATION == "1") || (item.clsObjetEnvoi.TYPEOPERATION == "2")))
                {
					clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_UTILISATEUR";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
				}

				// These field checks apply only to TYPEOPERATION "0" or "1". For example, an item
				// with TYPEOPERATION "2" and an empty ID_AGENCE passes all of them, while "0" with
				// an empty ID_AGENCE returns the ID_AGENCE error.
				if(string.IsNullOrEmpty(item.ID_AGENCE) && ( (item.clsObjetEnvoi.TYPEOPERATION == "0") || (item.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
					clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_AGENCE";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
				}

				if(string.IsNullOrEmpty(item.NOMPRENOMS_UTILISATEUR) && ( (item.clsObjetEnvoi.TYPEOPERATION == "0") || (item.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
					clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! NOMPRENOMS_UTILISATEUR";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
				}

				if(string.IsNullOrEmpty(item.TELEPHONE_UTILISATEUR) && ( (item.clsObjetEnvoi.TYPEOPERATION == "0") || (item.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
					clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONE_UTILISATEUR";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
				}

				if(string.IsNullOrEmpty(item.EMAIL_UTILISATEUR) && ( (item.clsObjetEnvoi.TYPEOPERATION == "0") || (item.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
					clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! EMAIL_UTILISATEUR";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
				}

				if(string.IsNullOrEmpty(item.LOGIN_UTILISATEUR) && ( (item.clsObjetEnvoi.TYPEOPERATION == "0") || (item.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
					clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! LOGIN_UTILISATEUR";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
				}

				if(string.IsNullOrEmpty(item.MOTDEPASSE_UTILISATEUR1) && ( (item.clsObjetEnvoi.TYPEOPERATION == "0") || (item.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
					clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! MOTDEPASSE_UTILISATEUR1";

                    lstResultat.Add(newItem);
                    return lstResultat[0];
				}
            }

            // Set by either catch block so the finally call also reports a failure when an
            // exception left OR_BOOLEEN unchanged.
            bool vlbEchec = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsTcutilisateurs item in Objets)
                {
                    // A fresh envelope is created per item so nothing set for one item reaches the
                    // next.
                    pmlObjetEnvoi = new clsObjetEnvoi();

                    clsTcutilisateursWSBLL clsLocal = new clsTcutilisateursWSBLL();

                    BOJ.clsTcutilisateurs clsLocalObjetMetier = new BOJ.clsTcutilisateurs();
                    clsLocalObjetMetier.ID_UTILISATEUR = item.ID_UTILISATEUR;
					clsLocalObjetMetier.ID_AGENCE = item.ID_AGENCE;
					clsLocalObjetMetier.NOMPRENOMS_UTILISATEUR = item.NOMPRENOMS_UTILISATEUR;
					clsLocalObjetMetier.TELEPHONE_UTILISATEUR = item.TELEPHONE_UTILISATEUR;
					clsLocalObjetMetier.EMAIL_UTILISATEUR = item.EMAIL_UTILISATEUR;
					clsLocalObjetMetier.LOGIN_UTILISATEUR = item.LOGIN_UTILISATEUR;
					clsLocalObjetMetier.MOTDEPASSE_UTILISATEUR1 = item.MOTDEPASSE_UTILISATEUR1;
                    // TYPEOPERATION is copied from the DTO's envelope onto the business object, so
                    // pvgMiseajour receives it on clsLocalObjetMetier rather than through
                    // pmlObjetEnvoi.
                    clsLocalObjetMetier.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;

                    pmlObjetRetour.SetValue(true, clsLocal.pvgMiseajour(clsDonnee, clsLocalObjetMetier, pmlObjetEnvoi), "Operation successfully completed !!!");

                    // A success entry is added only when OR_BOOLEEN is true. Otherwise nothing is
                    // recorded for this item and the loop moves on to the next.
                    if (pmlObjetRetour.OR_BOOLEEN)
                    {
                        clsTcutilisateurs newItem = new clsTcutilisateurs();
                        newItem.clsResultat = new DTO.Common.clsResultat();
                        newItem.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        newItem.clsResultat.SL_RESULTAT = "TRUE";
                        newItem.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        lstResultat.Add(newItem);
                    }
                }
            }

            catch (System.Data.SqlClient.SqlException sqlException)
            {
                vlbEchec = true;
                clsTcutilisateurs newItem = new clsTcutilisateurs();
                newItem.clsResultat = new DTO.Common.clsResultat();
                newItem.clsResultat.SL_RESULTAT = "FALSE";
                newItem.clsResultat.SL_MESSAGE = sqlException.Message;

                // Inserted at index 0, not appended, because the method returns only
                // lstResultat[0]. This puts the exception message ahead of any success entries
                // already added.
                lstResultat.Insert(0, newItem);
            }
            catch (Exception ex)
            {
                vlbEchec = true;
                clsTcutilisateurs newItem = new clsTcutilisateurs();
                newItem.clsResultat = new DTO.Common.clsResultat();
                newItem.clsResultat.SL_RESULTAT = "FALSE";
                newItem.clsResultat.SL_MESSAGE = ex.Message;

                lstResultat.Insert(0, newItem);
            }
            finally
            {
                // The argument is true when the last pvgMiseajour left OR_BOOLEEN false or any
                // exception was caught. It runs even after an exception, so the transaction opened
                // above is always ended.
                clsDonnee.pvgTerminerTransaction(pmlObjetRetour.OR_BOOLEEN == false || vlbEchec);
            }

            // The caller receives one result for the whole batch: the exception entry if one was
            // caught, otherwise the first success entry. If the list is empty, a new success
            // result is returned. For example, an empty Objets skips both loops and returns that
            // default success.
            return lstResultat.Count > 0 ? lstResultat[0] : new clsTcutilisateurs { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        ///  Retourne la liste de lensemble des objets clsTcutilisateurs
        /// </summary>
        /// <param name="Objets"></param>
        public List<clsTcutilisateurs> pvgListeTcutilisateurs(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour pmlObjetRetour = new clsObjetRetour();
            clsObjetEnvoi pmlObjetEnvoi = new clsObjetEnvoi();

            pmlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            pmlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // The same setup as the update method runs here, so clsDonnee and the thread culture
            // are left in the same state.
            clsDonnee.vogCleCryptage = pmlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = pmlObjetEnvoi.OE_X;

            List<clsTcutilisateurs> lstResultat = new List<clsTcutilisateurs>();
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Only the envelope and TYPEOPERATION are validated. The first failure returns a
            // one-entry list before any transaction starts.
            foreach (DTO.Common.clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    lstResultat.Add(newItem);
                    return lstResultat;
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcutilisateurs newItem = new clsTcutilisateurs();
                    newItem.clsResultat = new DTO.Common.clsResultat();
                    newItem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newItem.clsResultat.SL_RESULTAT = "FALSE";
                    newItem.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    lstResultat.Add(newItem);
                    return lstResultat;
                }
            }

            // Unlike the update method, there is no failure flag here; the finally argument
            // depends only on OR_BOOLEEN.
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (DTO.Common.clsObjetEnvoiListe item in Objets)
                {
                    pmlObjetEnvoi = new clsObjetEnvoi();

                    clsTcutilisateursWSBLL clsLocal = new clsTcutilisateursWSBLL();

                    // Only OE_PARAM is passed from each request into the fresh envelope, so it
                    // alone shapes what pvgChargerDansDataSet loads for that item.
                    pmlObjetEnvoi.OE_PARAM = item.OE_PARAM;

                    pmlObjetRetour.SetValue(true, clsLocal.pvgChargerDansDataSet(clsDonnee, pmlObjetEnvoi), "Operation successfully completed !!!");
                    if (pmlObjetRetour.OR_BOOLEEN)
                    {
                        // Only Tables[0] is read. Results from all items are appended in order.
                        // For example, two requests returning 3 rows and 0 rows give 4 entries:
                        // three SUCCESS rows followed by one GNE0280.
                        if (pmlObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow dtr in pmlObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcutilisateurs newItem = new clsTcutilisateurs();
                                newItem.clsResultat = new DTO.Common.clsResultat();
                                // ToString on a DBNull column value gives an empty string, so a
                                // NULL column reaches the caller as "" rather than null.
                                newItem.ID_UTILISATEUR = dtr["ID_UTILISATEUR"].ToString();
								newItem.ID_AGENCE = dtr["ID_AGENCE"].ToString();
								newItem.NOMPRENOMS_UTILISATEUR = dtr["NOMPRENOMS_UTILISATEUR"].ToString();
								newItem.TELEPHONE_UTILISATEUR = dtr["TELEPHONE_UTILISATEUR"].ToString();
								newItem.EMAIL_UTILISATEUR = dtr["EMAIL_UTILISATEUR"].ToString();
								newItem.LOGIN_UTILISATEUR = dtr["LOGIN_UTILISATEUR"].ToString();
								newItem.MOTDEPASSE_UTILISATEUR1 = dtr["MOTDEPASSE_UTILISATEUR1"].ToString();
                                newItem.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                newItem.clsResultat.SL_RESULTAT = "TRUE";
                                newItem.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                lstResultat.Add(newItem);
                            }
                        }
                        else
                        {
                            clsTcutilisateurs newItem = new clsTcutilisateurs();
                            newItem.clsResultat = new DTO.Common.clsResultat();
                            newItem.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            newItem.clsResultat.SL_RESULTAT = "FALSE";
                            newItem.clsResultat.SL_MESSAGE = "No items found !!!";

                            lstResultat.Add(newItem);
                        }
                    }
                    else
                    {
                        clsTcutilisateurs newItem = new clsTcutilisateurs();
                        newItem.clsResultat = new DTO.Common.clsResultat();
                        newItem.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        newItem.clsResultat.SL_RESULTAT = "FALSE";
                        newItem.clsResultat.SL_MESSAGE = "No items found !!!";

                        lstResultat.Add(newItem);
                    }
                }
            }

            catch (System.Data.SqlClient.SqlException sqlException)
            {
                clsTcutilisateurs newItem = new clsTcutilisateurs();
                newItem.clsResultat = new DTO.Common.clsResultat();
                newItem.clsResultat.SL_RESULTAT = "FALSE";
                newItem.clsResultat.SL_MESSAGE = sqlException.Message;

                // The exception entry is appended after any rows already mapped and has no
                // SL_CODEMESSAGE. Requests after the failing one are not processed.
                lstResultat.Add(newItem);
            }
            catch (Exception ex)
            {
                clsTcutilisateurs newItem = new clsTcutilisateurs();
                newItem.clsResultat = new DTO.Common.clsResultat();
                newItem.clsResultat.SL_RESULTAT = "FALSE";
                newItem.clsResultat.SL_MESSAGE = ex.Message;

                lstResultat.Add(newItem);
            }
            finally
            {
                // An exception does not change the argument here; it depends only on OR_BOOLEEN as
                // the last pvgChargerDansDataSet call left it.
                clsDonnee.pvgTerminerTransaction(pmlObjetRetour.OR_BOOLEEN == false);
            }

            // The full list is returned, holding mapped rows, GNE0280 entries and at most one
            // exception entry.
            return lstResultat;
        }
    }
}
