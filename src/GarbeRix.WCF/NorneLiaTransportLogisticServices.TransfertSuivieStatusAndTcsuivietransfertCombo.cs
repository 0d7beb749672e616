/*
 * Fills two drop-down lists for a service: one with transfer tracking entries (sequence number and
 * transfer id), and one with tracking statuses (code, label and order number). Both methods follow
 * the same path. They copy the OE_D and OE_X app settings into the shared clsDonnee, switch the
 * thread to fr-FR, validate every request entry, then open one transaction and call a
 * clsTcsuivietransfertWSBLL loader with each entry's OE_PARAM. Rows of the first returned table
 * become items marked SUCCESS, and empty results and caught exceptions become items marked FALSE.
 * Callers therefore read clsResultat on each element to tell data from errors.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsTcsuivietransfert = GarbeRix.DTO.clsTcsuivietransfert;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region Suivie de transfert

        #region Chargement
        /// <summary>
        /// Returns one flat list for all of Objets, in request order. Each entry adds either one
        /// item per row or a single GNE0280 item, so rows can only be matched to their request by
        /// position. An empty Objets list skips validation, opens and closes a transaction, and
        /// returns an empty list. A null Objets throws from the first foreach, which is outside the
        /// try.
        /// </summary>
        public List<clsTcsuivietransfert> pvgListeTcsuivietransfertCombo(List<clsObjetEnvoiListe> Objets)
        {
            #region Declarations des variables et instances

            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoiTemp = new clsObjetEnvoi();
            // The settings are read on every call and written into clsDonnee, which belongs to the
            // class rather than this method, before the transaction is opened.
            clsObjetEnvoiTemp.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoiTemp.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoiTemp.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoiTemp.OE_X;
            List<clsTcsuivietransfert> lstclsTcsuivietransfert = new List<clsTcsuivietransfert>();
            // The culture is set on the whole current thread and is not restored afterwards, so
            // later culture-sensitive ToString calls on this thread use French formatting; for
            // example, a decimal 1.5 becomes "1,5".
            CultureInfo cltCtlInf = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cltCtlInf;

            #endregion


            #region Vérification des paramètres d'entrée

            // All entries are checked before any database work. The first bad entry ends the call
            // with a one-element list, even if valid entries come before it.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListeTemp in Objets)
            {
                if (clsObjetEnvoiListeTemp.clsObjetEnvoi == null)
                {
                    clsTcsuivietransfert socGenerique = new clsTcsuivietransfert();
                    socGenerique.clsResultat = new clsResultat();
                    socGenerique.clsResultat.SL_CODEMESSAGE = ("GNE0001");
                    socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                    socGenerique.clsResultat.SL_MESSAGE = string.Concat("Mandatory input !!! clsObjetEnvoi");
                    lstclsTcsuivietransfert.Add(socGenerique);
                    return lstclsTcsuivietransfert;
                }

                // TYPEOPERATION is only tested for null or empty here; the loader below receives
                // OE_PARAM alone.
                if (String.IsNullOrEmpty(clsObjetEnvoiListeTemp.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcsuivietransfert socGenerique = new clsTcsuivietransfert();
                    socGenerique.clsResultat = new clsResultat();
                    socGenerique.clsResultat.SL_CODEMESSAGE = ("GNE0001");
                    socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                    socGenerique.clsResultat.SL_MESSAGE = string.Concat("Mandatory input !!! TYPEOPERATION");
                    lstclsTcsuivietransfert.Add(socGenerique);
                    return lstclsTcsuivietransfert;
                }
            }
            #endregion
            try
            {
                // One transaction covers the loads of every entry, and it is closed once in
                // finally.
                clsDonnee.pvgDemarrerTransaction();
                #region Executions des fonctions
                foreach (clsObjetEnvoiListe clsObjetEnvoiListeTemp in Objets)
                {
                    // The fresh clsObjetEnvoi carries only OE_PARAM; OE_D and OE_X have already
                    // reached clsDonnee above.
                    clsObjetEnvoiTemp = new clsObjetEnvoi();
                    clsTcsuivietransfertWSBLL clsTcsuivietransfertWSBLLTemp = new clsTcsuivietransfertWSBLL();
                    clsObjetEnvoiTemp.OE_PARAM = clsObjetEnvoiListeTemp.OE_PARAM;
                    // The loader's result goes to clsObjetRetour.SetValue. The checks below, and
                    // finally, read OR_BOOLEEN and OR_DATASET from this same object, which is
                    // reused for every entry.
                    clsObjetRetour.SetValue(true, clsTcsuivietransfertWSBLLTemp.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoiTemp), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table is read. A null OR_DATASET or a missing table
                        // throws into the generic catch, and items already added for earlier
                        // entries stay in the list.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow dataRowTemp in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcsuivietransfert clsTcsuivietransfertTemp = new clsTcsuivietransfert();
                                clsTcsuivietransfertTemp.clsResultat = new clsResultat();

                                // A DBNull column becomes an empty string through ToString. A
                                // missing column name throws into the generic catch.
                                clsTcsuivietransfertTemp.NUMESEQUENCE = dataRowTemp["NUMESEQUENCE"].ToString();
                                clsTcsuivietransfertTemp.ID_TRANSFERTS = dataRowTemp["ID_TRANSFERTS"].ToString();
                            
                                clsTcsuivietransfertTemp.clsResultat.SL_CODEMESSAGE = ("SUCCESS");
                                clsTcsuivietransfertTemp.clsResultat.SL_RESULTAT = ("TRUE");
                                clsTcsuivietransfertTemp.clsResultat.SL_MESSAGE = string.Concat("Operation successfully completed !!!");
                                lstclsTcsuivietransfert.Add(clsTcsuivietransfertTemp);
                            }
                        }
                        else
                        {
                            // An entry with no rows adds exactly one GNE0280 item. With three
                            // entries where the second finds nothing, the list is entry one's
                            // rows, one marker, then entry three's rows.
                            clsTcsuivietransfert socGenerique = new clsTcsuivietransfert();
                            socGenerique.clsResultat = new clsResultat();
                            socGenerique.clsResultat.SL_CODEMESSAGE = ("GNE0280");
                            socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                            socGenerique.clsResultat.SL_MESSAGE = string.Concat("No items found !!!");
                            lstclsTcsuivietransfert.Add(socGenerique);
                        }
                    }
                    else
                    {
                        // The same GNE0280 code and message are used when OR_BOOLEEN is false, so
                        // this case cannot be told apart from an empty result by its content.
                        clsTcsuivietransfert socGenerique = new clsTcsuivietransfert();
                        socGenerique.clsResultat = new clsResultat();
                        socGenerique.clsResultat.SL_CODEMESSAGE = ("GNE0280");
                        socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                        socGenerique.clsResultat.SL_MESSAGE = string.Concat("No items found !!!");
                        lstclsTcsuivietransfert.Add(socGenerique);
                    }

                }
                #endregion
            }

            catch (SqlException excSql)
            {
                // SQL errors add an item with no SL_CODEMESSAGE and the exception text. The loop
                // stops at the failing entry, but items from earlier entries remain.
                clsTcsuivietransfert socGenerique = new clsTcsuivietransfert();
                socGenerique.clsResultat = new clsResultat();
                socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                socGenerique.clsResultat.SL_MESSAGE = string.Concat(excSql.Message);
                lstclsTcsuivietransfert.Add(socGenerique);

            }
            catch (Exception exc)
            {
                // Any other exception, including those from the row mapping, is reported the same
                // way, so nothing thrown inside the try leaves the method.
                clsTcsuivietransfert socGenerique = new clsTcsuivietransfert();
                socGenerique.clsResultat = new clsResultat();
                socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                socGenerique.clsResultat.SL_MESSAGE = string.Concat(exc.Message);
                lstclsTcsuivietransfert.Add(socGenerique);
            }
            finally
            {
                // The transaction is closed on every path after it opens, with the negation of
                // OR_BOOLEEN as last set. If an exception came before the first SetValue, the
                // value is whatever a new clsObjetRetour holds.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // Success items and error items share this list, so each element's SL_RESULTAT must be
            // checked.
            return lstclsTcsuivietransfert;

        }


        #endregion

        #endregion


        #region Suivie de transfert Status

        #region Chargement
        /// <summary>
        /// Works like pvgListeTcsuivietransfertCombo, but calls the status loader and maps three
        /// status columns into clsSuivieTctransfertstatut. Validation codes, markers and
        /// transaction handling are written out again here, so a change to those shared steps in
        /// one method is not picked up by the other.
        /// </summary>
        public List<clsSuivieTctransfertstatut> pvgChargerDansDataSetPourComboTransfertSuivieStatus(List<clsObjetEnvoiListe> Objets)
        {
            #region Declarations des variables et instances

            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoiTemp = new clsObjetEnvoi();
            // These settings are overwritten in clsDonnee on every call, as in the tracking list.
            clsObjetEnvoiTemp.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoiTemp.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoiTemp.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoiTemp.OE_X;
            List<clsSuivieTctransfertstatut> lstclsSuivieTctransfertstatut = new List<clsSuivieTctransfertstatut>();
            CultureInfo cltCtlInf = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cltCtlInf;

            #endregion


            #region Vérification des paramètres d'entrée

            // A missing clsObjetEnvoi or empty TYPEOPERATION in any entry returns a single GNE0001
            // item before the transaction starts.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListeTemp in Objets)
            {
                if (clsObjetEnvoiListeTemp.clsObjetEnvoi == null)
                {
                    clsSuivieTctransfertstatut socGenerique = new clsSuivieTctransfertstatut();
                    socGenerique.clsResultat = new clsResultat();
                    socGenerique.clsResultat.SL_CODEMESSAGE = ("GNE0001");
                    socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                    socGenerique.clsResultat.SL_MESSAGE = string.Concat("Mandatory input !!! clsObjetEnvoi");
                    lstclsSuivieTctransfertstatut.Add(socGenerique);
                    return lstclsSuivieTctransfertstatut;
                }

                if (String.IsNullOrEmpty(clsObjetEnvoiListeTemp.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSuivieTctransfertstatut socGenerique = new clsSuivieTctransfertstatut();
                    socGenerique.clsResultat = new clsResultat();
                    socGenerique.clsResultat.SL_CODEMESSAGE = ("GNE0001");
                    socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                    socGenerique.clsResultat.SL_MESSAGE = string.Concat("Mandatory input !!! TYPEOPERATION");
                    lstclsSuivieTctransfertstatut.Add(socGenerique);
                    return lstclsSuivieTctransfertstatut;
                }
            }
            #endregion
            try
            {
                // A single transaction spans every entry's status load.
                clsDonnee.pvgDemarrerTransaction();
                #region Executions des fonctions
                foreach (clsObjetEnvoiListe clsObjetEnvoiListeTemp in Objets)
                {
                    clsObjetEnvoiTemp = new clsObjetEnvoi();
                    clsTcsuivietransfertWSBLL clsTcsuivietransfertWSBLLTemp = new clsTcsuivietransfertWSBLL();
                    clsObjetEnvoiTemp.OE_PARAM = clsObjetEnvoiListeTemp.OE_PARAM;
                    // This uses the same clsTcsuivietransfertWSBLL class as the tracking list, but
                    // its status method, and only OE_PARAM reaches it.
                    clsObjetRetour.SetValue(true, clsTcsuivietransfertWSBLLTemp.pvgChargerDansDataSetPourComboTransfertSuivieStatus(clsDonnee, clsObjetEnvoiTemp), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow dataRowTemp in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsSuivieTctransfertstatut clsSuivieTctransfertstatutTemp = new clsSuivieTctransfertstatut();
                                clsSuivieTctransfertstatutTemp.clsResultat = new clsResultat();

                                // All three values, including ST_NUMEROORDRE, are kept as text
                                // formatted under the fr-FR culture set above. The list keeps the
                                // row order of the table.
                                clsSuivieTctransfertstatutTemp.ST_CODESTATUTSUIVIETRANSFERT = dataRowTemp["ST_CODESTATUTSUIVIETRANSFERT"].ToString();
                                clsSuivieTctransfertstatutTemp.ST_LIBELLESTATUTSUIVIETRANSFERT = dataRowTemp["ST_LIBELLESTATUTSUIVIETRANSFERT"].ToString();
                                clsSuivieTctransfertstatutTemp.ST_NUMEROORDRE = dataRowTemp["ST_NUMEROORDRE"].ToString();
                              
                                clsSuivieTctransfertstatutTemp.clsResultat.SL_CODEMESSAGE = ("SUCCESS");
                                clsSuivieTctransfertstatutTemp.clsResultat.SL_RESULTAT = ("TRUE");
                                clsSuivieTctransfertstatutTemp.clsResultat.SL_MESSAGE = string.Concat("Operation successfully completed !!!");
                                lstclsSuivieTctransfertstatut.Add(clsSuivieTctransfertstatutTemp);
                            }
                        }
                        else
                        {
                            // When an entry returns no status rows, one GNE0280 item stands in for
                            // it and the loop continues with the next entry.
                            clsSuivieTctransfertstatut socGenerique = new clsSuivieTctransfertstatut();
                            socGenerique.clsResultat = new clsResultat();
                            socGenerique.clsResultat.SL_CODEMESSAGE = ("GNE0280");
                            socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                            socGenerique.clsResultat.SL_MESSAGE = string.Concat("No items found !!!");
                            lstclsSuivieTctransfertstatut.Add(socGenerique);
                        }
                    }
                    else
                    {
                        clsSuivieTctransfertstatut socGenerique = new clsSuivieTctransfertstatut();
                        socGenerique.clsResultat = new clsResultat();
                        socGenerique.clsResultat.SL_CODEMESSAGE = ("GNE0280");
                        socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                        socGenerique.clsResultat.SL_MESSAGE = string.Concat("No items found !!!");
                        lstclsSuivieTctransfertstatut.Add(socGenerique);
                    }

                }
                #endregion
            }

            catch (SqlException excSql)
            {
                // SQL failures leave SL_CODEMESSAGE unset and append after any status items
                // already collected.
                clsSuivieTctransfertstatut socGenerique = new clsSuivieTctransfertstatut();
                socGenerique.clsResultat = new clsResultat();
                socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                socGenerique.clsResultat.SL_MESSAGE = string.Concat(excSql.Message);
                lstclsSuivieTctransfertstatut.Add(socGenerique);

            }
            catch (Exception exc)
            {
                clsSuivieTctransfertstatut socGenerique = new clsSuivieTctransfertstatut();
                socGenerique.clsResultat = new clsResultat();
                socGenerique.clsResultat.SL_RESULTAT = ("FALSE");
                socGenerique.clsResultat.SL_MESSAGE = string.Concat(exc.Message);
                lstclsSuivieTctransfertstatut.Add(socGenerique);
            }
            finally
            {
                // The transaction is ended here whether the loads succeeded or failed, using the
                // last OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return lstclsSuivieTctransfertstatut;

        }


        #endregion

        #endregion
    }
}
