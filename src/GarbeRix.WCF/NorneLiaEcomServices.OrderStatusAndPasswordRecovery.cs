/*
 * Serves three operations: two read password-recovery rows through clsPasswordrecoverytableWSBLL,
 * and one writes order-status rows through clsOrderstatustableWSBLL. Each outcome is wrapped in
 * clsResultat entries: SUCCESS/TRUE, or an error code with FALSE. Every operation takes the same
 * path. It copies the OE_D and OE_X app settings onto clsDonnee, switches the thread culture to
 * fr-FR and validates every input item. It then opens a transaction, calls the BLL once per item,
 * and ends the transaction in finally. Because validation finishes before pvgDemarrerTransaction,
 * a rejected request never opens a transaction. Exceptions raised inside the transaction block are
 * caught and returned as result entries, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using GarbeRix.DTO.Common;
using GarbeRix.DTO;
using GarbeRix.WSTOOLS;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using clsOrderstatustable = GarbeRix.DTO.clsOrderstatustable;
using clsPasswordrecoverytable = GarbeRix.DTO.clsPasswordrecoverytable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        #region INorneLiaEcomServices

        /////FUNCTION AUTO GENERATE CODE START/////
        /// <summary>
        ///Description : Fonction qui retourne la ou les clsPasswordrecoverytable dont le champs PasswordRecoveryID respecte la condition
        /// </summary>
        /// <param name="Objets">Parametre interne</param>
        /// <returns></returns>
        public List<clsPasswordrecoverytable> pvgListePasswordRecovery(List<clsObjetEnvoiListe> Objets)
        {
            // clsSQLServeur receives each BLL result through SetValue. Its OR_BOOLEEN, as left by
            // the last item, becomes the argument passed to pvgTerminerTransaction in finally.
            clsObjetRetour clsSQLServeur = new clsObjetRetour();

            clsObjetEnvoi clsEnvoi = new clsObjetEnvoi();
            // These settings are stored on clsDonnee, which is not declared in this method, so
            // they remain there after the call and are what the BLL calls below receive.
            clsEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsEnvoi.OE_X;

            List<clsPasswordrecoverytable> vlListePasswordRecoverytable = new List<clsPasswordrecoverytable>();
            CultureInfo fr = new CultureInfo("fr-FR");
            // The culture is set on the current thread and stays set after return. It governs
            // every later ToString of DataRow values, including the expiry date read below.
            Thread.CurrentThread.CurrentCulture = fr;
            // Each item needs a clsObjetEnvoi and a non-empty TYPEOPERATION. The first item that
            // fails ends the call with a one-entry list coded GNE0001, and later items are not
            // checked. An empty list passes, and an empty list is returned.
            foreach (clsObjetEnvoiListe obj in Objets)
            {
                if (obj.clsObjetEnvoi == null)
                {
                    clsPasswordrecoverytable vlPasswordrecoverytable2 = new clsPasswordrecoverytable();
                    vlPasswordrecoverytable2.clsResultat = new clsResultat();
                    vlPasswordrecoverytable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlPasswordrecoverytable2.clsResultat.SL_RESULTAT = "FALSE";
                    vlPasswordrecoverytable2.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    vlListePasswordRecoverytable.Add(vlPasswordrecoverytable2);
                    return vlListePasswordRecoverytable;
                }
                else
                {

                    // IsNullOrEmpty rejects both null and "", so either one yields the
                    // TYPEOPERATION message.
                    if (string.IsNullOrEmpty(obj.clsObjetEnvoi.TYPEOPERATION))
                    {
                        clsPasswordrecoverytable vlPasswordrecoverytable2 = new clsPasswordrecoverytable();
                        vlPasswordrecoverytable2.clsResultat = new clsResultat();
                        vlPasswordrecoverytable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        vlPasswordrecoverytable2.clsResultat.SL_RESULTAT = "FALSE";
                        vlPasswordrecoverytable2.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                        vlListePasswordRecoverytable.Add(vlPasswordrecoverytable2);
                        return vlListePasswordRecoverytable;
                    }

                }

            }


            try

            {

                // The transaction opens only once every item has passed validation, so the loop
                // below can read obj.OE_PARAM without rechecking clsObjetEnvoi.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe obj in Objets)
                {

                    // A fresh clsEnvoi is built per item and only OE_PARAM is copied into it. The
                    // TYPEOPERATION checked above is not forwarded to the BLL here.
                    clsEnvoi = new clsObjetEnvoi();


                    clsPasswordrecoverytableWSBLL vlPasswordrecoverytableWSBLL = new clsPasswordrecoverytableWSBLL();
                    clsEnvoi.OE_PARAM = obj.OE_PARAM;
                    // The BLL's dataset is handed to clsSQLServeur with a success message.
                    // OR_BOOLEEN and OR_DATASET are then read back from clsSQLServeur, not from
                    // the BLL call.
                    clsSQLServeur.SetValue(true, vlPasswordrecoverytableWSBLL.pvgChargerDansDataSet(clsDonnee, clsEnvoi), "Operation successfully completed !!!");

                    if (clsSQLServeur.OR_BOOLEEN)
                    {



                        // Only the first table is read. If the dataset has no table, the index
                        // throws and the general catch below reports it.
                        if (clsSQLServeur.OR_DATASET.Tables[0].Rows.Count > 0)
                        {

                            // Each row becomes its own SUCCESS entry in one flat list shared by
                            // all items. For example, item A returning 2 rows and item B returning
                            // none gives three entries: two SUCCESS, then one GNE0280.
                            foreach (DataRow vlRowPasswordrecoverytable in clsSQLServeur.OR_DATASET.Tables[0].Rows)
                            {

                                clsPasswordrecoverytable vlPasswordrecoverytable = new clsPasswordrecoverytable();
                                vlPasswordrecoverytable.clsResultat = new clsResultat();
                                // ToString on a DBNull value yields "", so null columns come back
                                // as empty strings. A column missing from the result set throws
                                // ArgumentException, which the general catch turns into an error
                                // entry.
                                vlPasswordrecoverytable.PasswordRecoveryID = vlRowPasswordrecoverytable["PasswordRecoveryID"].ToString();
                                vlPasswordrecoverytable.UserID = vlRowPasswordrecoverytable["UserID"].ToString();
                                vlPasswordrecoverytable.RecoveryCode = vlRowPasswordrecoverytable["RecoveryCode"].ToString();
                                // The raw value is turned into text under the fr-FR culture set
                                // above before pvgFormaterDate receives it.
                                vlPasswordrecoverytable.RecoveryCodeExpiryDateTime = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(vlRowPasswordrecoverytable["RecoveryCodeExpiryDateTime"].ToString());
                                vlPasswordrecoverytable.RecoveryStatus = vlRowPasswordrecoverytable["RecoveryStatus"].ToString();
                                vlPasswordrecoverytable.OldPassword = vlRowPasswordrecoverytable["OldPassword"].ToString();
                                vlPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vlPasswordrecoverytable.clsResultat.SL_RESULTAT = "TRUE";
                                vlPasswordrecoverytable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlListePasswordRecoverytable.Add(vlPasswordrecoverytable);
                            }

                        }
                        else
                        {

                            // An empty result adds a GNE0280 marker, so every item that completes
                            // contributes at least one entry and the caller can tell which item
                            // found nothing.
                            clsPasswordrecoverytable vlPasswordrecoverytable = new clsPasswordrecoverytable();
                            vlPasswordrecoverytable.clsResultat = new clsResultat();
                            vlPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vlPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                            vlPasswordrecoverytable.clsResultat.SL_MESSAGE = "No items found !!!";


                            vlListePasswordRecoverytable.Add(vlPasswordrecoverytable);



                        }
                    }
                    else
                    {

                        // A false OR_BOOLEEN produces the same GNE0280 entry as an empty result,
                        // so the caller cannot distinguish the two.
                        clsPasswordrecoverytable vlPasswordrecoverytable = new clsPasswordrecoverytable();
                        vlPasswordrecoverytable.clsResultat = new clsResultat();
                        vlPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vlPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                        vlPasswordrecoverytable.clsResultat.SL_MESSAGE = "No items found !!!";


                        vlListePasswordRecoverytable.Add(vlPasswordrecoverytable);

                    }
                }
            }
            catch (SqlException e)
            {
                // An exception stops the remaining items. Entries already added for earlier items
                // stay in the list, and this entry goes last, carrying SL_RESULTAT FALSE and the
                // exception text but no SL_CODEMESSAGE.
                clsPasswordrecoverytable vlPasswordrecoverytable2 = new clsPasswordrecoverytable();
                vlPasswordrecoverytable2.clsResultat = new clsResultat();

                vlPasswordrecoverytable2.clsResultat.SL_RESULTAT = "FALSE";
                vlPasswordrecoverytable2.clsResultat.SL_MESSAGE = e.Message;

                vlListePasswordRecoverytable.Add(vlPasswordrecoverytable2);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a missing column or table, is reported in the same
                // shape as the SqlException case.
                clsPasswordrecoverytable vlPasswordrecoverytable2 = new clsPasswordrecoverytable();
                vlPasswordrecoverytable2.clsResultat = new clsResultat();

                vlPasswordrecoverytable2.clsResultat.SL_RESULTAT = "FALSE";
                vlPasswordrecoverytable2.clsResultat.SL_MESSAGE = ex.Message;

                vlListePasswordRecoverytable.Add(vlPasswordrecoverytable2);
            }
            finally
            {
                // The argument is true when OR_BOOLEEN is false. Since clsSQLServeur is reused
                // across items, only the state left by the last SetValue counts. If an exception
                // came before any SetValue, its initial state counts.
                clsDonnee.pvgTerminerTransaction((clsSQLServeur.OR_BOOLEEN == false));
            }




            // The list holds validation-free results only: row entries, GNE0280 markers, and at
            // most one trailing exception entry.
            return vlListePasswordRecoverytable;

        }

        /// <summary>
        ///Description : Fonction qui retourne la ou les clsPasswordrecoverytable dont le champs PasswordRecoveryID respecte la condition
        /// </summary>
        /// <param name="Objets">Parametre interne</param>
        /// <returns></returns>
        public List<clsPasswordrecoverytable> pvgListePasswordRecoveryCombo(List<clsObjetEnvoiListe> Objets)
        {
            // The flow matches pvgListePasswordRecovery step for step. Only the BLL method called
            // and the columns mapped from each row differ.
            clsObjetRetour clsSQLServeur = new clsObjetRetour();

            clsObjetEnvoi clsEnvoi = new clsObjetEnvoi();
            clsEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsEnvoi.OE_X;

            List<clsPasswordrecoverytable> vlListePasswordRecoverytable = new List<clsPasswordrecoverytable>();
            CultureInfo fr = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = fr;
            // The same validation rules apply: the first item lacking clsObjetEnvoi or
            // TYPEOPERATION ends the call with a single GNE0001 entry, before any transaction
            // opens.
            foreach (clsObjetEnvoiListe obj in Objets)
            {
                if (obj.clsObjetEnvoi == null)
                {
                    clsPasswordrecoverytable vlPasswordrecoverytable2 = new clsPasswordrecoverytable();
                    vlPasswordrecoverytable2.clsResultat = new clsResultat();
                    vlPasswordrecoverytable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlPasswordrecoverytable2.clsResultat.SL_RESULTAT = "FALSE";
                    vlPasswordrecoverytable2.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    vlListePasswordRecoverytable.Add(vlPasswordrecoverytable2);
                    return vlListePasswordRecoverytable;
                }
                else
                {

                    if (string.IsNullOrEmpty(obj.clsObjetEnvoi.TYPEOPERATION))
                    {
                        clsPasswordrecoverytable vlPasswordrecoverytable2 = new clsPasswordrecoverytable();
                        vlPasswordrecoverytable2.clsResultat = new clsResultat();
                        vlPasswordrecoverytable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        vlPasswordrecoverytable2.clsResultat.SL_RESULTAT = "FALSE";
                        vlPasswordrecoverytable2.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                        vlListePasswordRecoverytable.Add(vlPasswordrecoverytable2);
                        return vlListePasswordRecoverytable;
                    }

                }

            }


            try

            {

                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe obj in Objets)
                {

                    clsEnvoi = new clsObjetEnvoi();


                    clsPasswordrecoverytableWSBLL vlPasswordrecoverytableWSBLL = new clsPasswordrecoverytableWSBLL();
                    clsEnvoi.OE_PARAM = obj.OE_PARAM;
                    // pvgChargerDansDataSetPourCombo replaces pvgChargerDansDataSet. It still
                    // receives only the per-item OE_PARAM and the shared clsDonnee.
                    clsSQLServeur.SetValue(true, vlPasswordrecoverytableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsEnvoi), "Operation successfully completed !!!");

                    if (clsSQLServeur.OR_BOOLEEN)
                    {



                        if (clsSQLServeur.OR_DATASET.Tables[0].Rows.Count > 0)
                        {

                            foreach (DataRow vlRowPasswordrecoverytable in clsSQLServeur.OR_DATASET.Tables[0].Rows)
                            {

                                clsPasswordrecoverytable vlPasswordrecoverytable = new clsPasswordrecoverytable();
                                vlPasswordrecoverytable.clsResultat = new clsResultat();
                                // Only two columns are read, so the combo result set must contain
                                // PasswordRecoveryID and RecoveryCode. The other properties of
                                // each entry are left unset.
                                vlPasswordrecoverytable.PasswordRecoveryID = vlRowPasswordrecoverytable["PasswordRecoveryID"].ToString();
                                vlPasswordrecoverytable.RecoveryCode = vlRowPasswordrecoverytable["RecoveryCode"].ToString();
                                vlPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vlPasswordrecoverytable.clsResultat.SL_RESULTAT = "TRUE";
                                vlPasswordrecoverytable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlListePasswordRecoverytable.Add(vlPasswordrecoverytable);
                            }

                        }
                        else
                        {

                            // Empty results and a false OR_BOOLEEN both add the GNE0280 marker,
                            // exactly as in the list operation.
                            clsPasswordrecoverytable vlPasswordrecoverytable = new clsPasswordrecoverytable();
                            vlPasswordrecoverytable.clsResultat = new clsResultat();
                            vlPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vlPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                            vlPasswordrecoverytable.clsResultat.SL_MESSAGE = "No items found !!!";


                            vlListePasswordRecoverytable.Add(vlPasswordrecoverytable);



                        }
                    }
                    else
                    {

                        clsPasswordrecoverytable vlPasswordrecoverytable = new clsPasswordrecoverytable();
                        vlPasswordrecoverytable.clsResultat = new clsResultat();
                        vlPasswordrecoverytable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vlPasswordrecoverytable.clsResultat.SL_RESULTAT = "FALSE";
                        vlPasswordrecoverytable.clsResultat.SL_MESSAGE = "No items found !!!";


                        vlListePasswordRecoverytable.Add(vlPasswordrecoverytable);

                    }
                }
            }
            catch (SqlException e)
            {
                // As in the list operation, entries from items processed before the exception are
                // kept, and the error entry is appended after them.
                clsPasswordrecoverytable vlPasswordrecoverytable2 = new clsPasswordrecoverytable();
                vlPasswordrecoverytable2.clsResultat = new clsResultat();

                vlPasswordrecoverytable2.clsResultat.SL_RESULTAT = "FALSE";
                vlPasswordrecoverytable2.clsResultat.SL_MESSAGE = e.Message;

                vlListePasswordRecoverytable.Add(vlPasswordrecoverytable2);
            }
            catch (Exception ex)
            {
                clsPasswordrecoverytable vlPasswordrecoverytable2 = new clsPasswordrecoverytable();
                vlPasswordrecoverytable2.clsResultat = new clsResultat();

                vlPasswordrecoverytable2.clsResultat.SL_RESULTAT = "FALSE";
                vlPasswordrecoverytable2.clsResultat.SL_MESSAGE = ex.Message;

                vlListePasswordRecoverytable.Add(vlPasswordrecoverytable2);
            }
            finally
            {
                // The transaction-ending argument follows the same rule as in
                // pvgListePasswordRecovery: true only when OR_BOOLEEN is false.
                clsDonnee.pvgTerminerTransaction((clsSQLServeur.OR_BOOLEEN == false));
            }




            return vlListePasswordRecoverytable;

        }

        

        /// <summary>
        ///Description : Mise a jour des statuts de commande dans la base de données        
        /// </summary>
        /// <param name="Objets">liste de clsOrderstatustable a mettre a jour dans la base de données</param>
        /// <returns>objet clsOrderstatustable</returns>
        public clsOrderstatustable pvgMajOrderStatus(List<clsOrderstatustable> Objets)
        {
            
            // Entries are gathered in a list, but the caller receives one object: the list's first
            // element, or a default success object when the list is empty.
            clsObjetRetour clsSQLServeur = new clsObjetRetour();
            clsObjetEnvoi clsEnvoi = new clsObjetEnvoi();
            clsEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsEnvoi.OE_X;
            List<clsOrderstatustable> vlListeOrderstatustable = new List<clsOrderstatustable>();

            CultureInfo fr = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = fr;

            // Checks run in this order: clsObjetEnvoi, TYPEOPERATION, OrderStatusID,
            // OrderStatusTitle, StatusID, so only the first missing input is reported.
            // TYPEOPERATION "0" needs title and StatusID, "2" needs OrderStatusID, and "1" needs
            // all three. Any other non-empty value passes without field checks.
            foreach (clsOrderstatustable Obj in Objets)
            {
                if (Obj.clsObjetEnvoi == null)
                {
                    clsOrderstatustable vlOrderstatustable2 = new clsOrderstatustable();
                    vlOrderstatustable2.clsResultat = new clsResultat();
                    vlOrderstatustable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlOrderstatustable2.clsResultat.SL_RESULTAT = "FALSE";
                    vlOrderstatustable2.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlListeOrderstatustable.Add(vlOrderstatustable2);
                    // During validation the list is still empty before this Add, so index 0 is
                    // always the entry just created.
                    return vlListeOrderstatustable[0];
                }
                else
                {
                    if (string.IsNullOrEmpty(Obj.clsObjetEnvoi.TYPEOPERATION))
                    {
                        clsOrderstatustable vlOrderstatustable2 = new clsOrderstatustable();
                        vlOrderstatustable2.clsResultat = new clsResultat();
                        vlOrderstatustable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        vlOrderstatustable2.clsResultat.SL_RESULTAT = "FALSE";
                        vlOrderstatustable2.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                        vlListeOrderstatustable.Add(vlOrderstatustable2);
                        return vlListeOrderstatustable[0];
                    }
                  
                        
                    // For example, an item with TYPEOPERATION "2" and an empty OrderStatusID is
                    // rejected here, while the same item with "0" moves on to the title check.
                    if (string.IsNullOrEmpty(Obj.OrderStatusID) && (Obj.clsObjetEnvoi.TYPEOPERATION == "1" || Obj.clsObjetEnvoi.TYPEOPERATION == "2"))
                    {
                        clsOrderstatustable vlOrderstatustable2 = new clsOrderstatustable();
                        vlOrderstatustable2.clsResultat = new clsResultat();
                        vlOrderstatustable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        vlOrderstatustable2.clsResultat.SL_RESULTAT = "FALSE";
                        vlOrderstatustable2.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderStatusID";
                        vlListeOrderstatustable.Add(vlOrderstatustable2);
                        return vlListeOrderstatustable[0];

                    }

                }
                // This check sits outside the else branch, yet Obj.clsObjetEnvoi cannot be null
                // here, because the null case already returned.
                if (string.IsNullOrEmpty(Obj.OrderStatusTitle) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderstatustable vlOrderstatustable2 = new clsOrderstatustable();
                    vlOrderstatustable2.clsResultat = new clsResultat();
                    vlOrderstatustable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlOrderstatustable2.clsResultat.SL_RESULTAT = "FALSE";
                    vlOrderstatustable2.clsResultat.SL_MESSAGE = "Mandatory input !!! OrderStatusTitle";
                    vlListeOrderstatustable.Add(vlOrderstatustable2);
                    return vlListeOrderstatustable[0];
                    
                }
                if (string.IsNullOrEmpty(Obj.StatusID) && (Obj.clsObjetEnvoi.TYPEOPERATION == "0" || Obj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsOrderstatustable vlOrderstatustable2 = new clsOrderstatustable();
                    vlOrderstatustable2.clsResultat = new clsResultat();
                    vlOrderstatustable2.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlOrderstatustable2.clsResultat.SL_RESULTAT = "FALSE";
                    vlOrderstatustable2.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    vlListeOrderstatustable.Add(vlOrderstatustable2);
                    return vlListeOrderstatustable[0];

                }

               

            }

            // vlErreur records that an exception was caught. finally then passes true even if
            // OR_BOOLEEN had been set true by an earlier item.
            bool vlErreur = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach(clsOrderstatustable Obj in Objets) {
                    clsEnvoi = new clsObjetEnvoi();
                    clsOrderstatustableWSBLL vlOrderstatustableWSBLL = new clsOrderstatustableWSBLL();
                    // The BOJ request object receives the three DTO fields, and TYPEOPERATION is
                    // moved from the item's envelope onto the request itself.
                    BOJ.clsOrderstatustable vlREQORDER = new BOJ.clsOrderstatustable();
                    vlREQORDER.OrderStatusID = Obj.OrderStatusID;
                    vlREQORDER.OrderStatusTitle = Obj.OrderStatusTitle;
                    vlREQORDER.StatusID = Obj.StatusID;
                    vlREQORDER.TYPEOPERATION = Obj.clsObjetEnvoi.TYPEOPERATION;
                    // clsEnvoi is fresh and empty for each item; nothing from Obj is copied into
                    // it. All item data travels in vlREQORDER.
                    clsSQLServeur.SetValue(true, vlOrderstatustableWSBLL.pvgMiseajour(clsDonnee, vlREQORDER,clsEnvoi), "Operation successfully completed !!!");

                    // A SUCCESS entry is added only when OR_BOOLEEN is true. When it is false, the
                    // item adds nothing and the loop moves on.
                    if (clsSQLServeur.OR_BOOLEEN)
                    {

                        clsOrderstatustable vlOrderstatustable2SUCESS = new clsOrderstatustable();
                        vlOrderstatustable2SUCESS.clsResultat = new clsResultat();
                        vlOrderstatustable2SUCESS.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        vlOrderstatustable2SUCESS.clsResultat.SL_RESULTAT = "TRUE";
                        vlOrderstatustable2SUCESS.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        vlListeOrderstatustable.Add(vlOrderstatustable2SUCESS);
                        
                    }
                }

            }
            catch (SqlException ex)
            {
                vlErreur = true;
                // Clear discards the success entries of earlier items, so the error entry becomes
                // element 0, which is the one returned.
                vlListeOrderstatustable.Clear();
                clsOrderstatustable vlOrderstatustable2 = new clsOrderstatustable();
                vlOrderstatustable2.clsResultat = new clsResultat();

                vlOrderstatustable2.clsResultat.SL_RESULTAT = "FALSE";
                vlOrderstatustable2.clsResultat.SL_MESSAGE = ex.Message;

                vlListeOrderstatustable.Add(vlOrderstatustable2);
            }
            catch (Exception ex)
            {
                vlErreur = true;
                // Non-SQL exceptions are handled the same way: earlier entries are cleared and
                // only the message entry remains, without SL_CODEMESSAGE.
                vlListeOrderstatustable.Clear();
                clsOrderstatustable vlOrderstatustable2 = new clsOrderstatustable();
                vlOrderstatustable2.clsResultat = new clsResultat();

                vlOrderstatustable2.clsResultat.SL_RESULTAT = "FALSE";
                vlOrderstatustable2.clsResultat.SL_MESSAGE = ex.Message;

                vlListeOrderstatustable.Add(vlOrderstatustable2);

            }
            finally
            {

                // The transaction ends with true when the last SetValue left OR_BOOLEEN false or
                // when either catch ran, and with false otherwise.
                clsDonnee.pvgTerminerTransaction((clsSQLServeur.OR_BOOLEEN == false) || vlErreur);


            }




            // If three items all succeed, three identical SUCCESS entries exist and the first is
            // returned. If no entry was added, for instance with an empty input list, the inline
            // SUCCESS object is returned.
            return vlListeOrderstatustable.Count > 0 ? vlListeOrderstatustable[0] : new clsOrderstatustable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        

        /////FUNCTION AUTO GENERATE CODE END/////
        #endregion
    }
}
