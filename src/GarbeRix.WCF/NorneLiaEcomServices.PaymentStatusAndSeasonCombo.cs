/*
 * Exposes three service operations that move season and payment status data between service
 * callers and the BLL classes, reporting each outcome through a clsResultat holding a code, a
 * "TRUE"/"FALSE" flag and a message, and turning caught exceptions into result entries. Each
 * operation reads OE_D and OE_X from application settings into clsDonnee, a member shared by all
 * three, then checks every input item before the try block, so a rejected request never reaches
 * pvgDemarrerTransaction. The two list operations turn each row of the first DataTable loaded for
 * each request item into one result object. The update operation sends each item to pvgMiseajour
 * and returns a single result. Each pvgDemarrerTransaction call is paired with a
 * pvgTerminerTransaction call in a finally block, whose flag comes from the last clsObjetRetour
 * state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSTOOLS;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsSeasontable = GarbeRix.DTO.clsSeasontable;
using clsPaymentstatustable = GarbeRix.DTO.clsPaymentstatustable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        /// <summary>
        /// Propriété : clsDonnee
        /// </summary>

        #region pvgListeSeasonCombo

        ///<summary>
        ///Description : Permet de charger les Seasons dans une Liste 
        ///<para>Projet : NorneLiaEcomIP </para>
        ///<para>Version : *(OE_V) - 2024  </para> 
        ///<para>Created on: 2025-08-28  </para>  
        ///<para>Update on: *  </para>  
        ///<para>Status : RUNNING </para> 
        ///</summary>
        ///<param name="Objets"> Type : <see cref="List{clsObjetEnvoiListe}"/> - (required) </param>
        ///<returns><see cref="List{clsSeasontable}"/></returns>
        public List<clsSeasontable> pvgListeSeasonCombo(List<clsObjetEnvoiListe> Objets)
        {


            // clsObjetRetour is created once and reused for every request item, so after the loop
            // its OR_BOOLEEN holds only the last item's outcome, and that is what the finally
            // block reads.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            // The key and user read here reach the BLL through clsDonnee. The clsObjetEnvoi built
            // per item in the loop below gets only OE_PARAM. Because clsDonnee is a member and not
            // a local, these assignments remain on it after the call returns.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsSeasontable> vlstObjetSeasonWCF = new List<clsSeasontable>();

            // CurrentCulture drives how drw[...].ToString() formats numeric and date columns
            // below, so a decimal 1.5 comes back as "1,5". The setting stays on this thread after
            // the method returns.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            #region Mandatory
            // Every item is checked before any data access. The first item with a null
            // clsObjetEnvoi or an empty TYPEOPERATION makes the method return a one-entry GNE0001
            // list, and since the try block is never entered, no transaction is started or ended.
            // An empty input list passes this check and loads nothing.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {

                // The null test has to come first, because the TYPEOPERATION test below
                // dereferences clsObjetEnvoi.
                if ((clsObjetEnvoiListe.clsObjetEnvoi == null))
                {
                    clsSeasontable vmocSeasontableWCF = new clsSeasontable();
                    vmocSeasontableWCF.clsResultat = new clsResultat();
                    vmocSeasontableWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vmocSeasontableWCF.clsResultat.SL_RESULTAT = "FALSE";
                    vmocSeasontableWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlstObjetSeasonWCF.Add(vmocSeasontableWCF);

                    return vlstObjetSeasonWCF;
                }

                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSeasontable vmocSeasontableWCF = new clsSeasontable();
                    vmocSeasontableWCF.clsResultat = new clsResultat();
                    vmocSeasontableWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vmocSeasontableWCF.clsResultat.SL_RESULTAT = "FALSE";
                    vmocSeasontableWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlstObjetSeasonWCF.Add(vmocSeasontableWCF);

                    return vlstObjetSeasonWCF;
                }
            }
            #endregion


            #region Chargement de données
            try
            {
                // If starting the transaction throws, the catch blocks still add an error entry
                // and the finally block still calls pvgTerminerTransaction.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // A fresh clsObjetEnvoi per item carries only that item's OE_PARAM to the
                    // loader, with no OE_D or OE_X set on it.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsSeasontableWSBLL clsSeasontableWSBLL = new clsSeasontableWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;

                    // The dataset from pvgChargerDansDataSetPourCombo is handed to SetValue and
                    // its rows are read back from OR_DATASET. Only Tables[0] is used, so a dataset
                    // with no table makes the index throw, and the general catch reports it.
                    clsObjetRetour.SetValue(true, clsSeasontableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Results of all items go into one list in input order. For two items
                        // where the first yields three rows and the second none, the caller gets
                        // three SUCCESS entries followed by one GNE0280 entry.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drw in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsSeasontable vmocSeasontableWCF = new clsSeasontable();
                                vmocSeasontableWCF.clsResultat = new clsResultat();
                                // A DBNull value becomes an empty string through ToString, so a
                                // missing ID or title arrives as "" rather than null.
                                vmocSeasontableWCF.SeasonID = drw["SeasonID"].ToString();
                                vmocSeasontableWCF.SeasonTitle = drw["SeasonTitle"].ToString();

                                vmocSeasontableWCF.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vmocSeasontableWCF.clsResultat.SL_RESULTAT = "TRUE";
                                vmocSeasontableWCF.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlstObjetSeasonWCF.Add(vmocSeasontableWCF);
                            }
                        }
                        else
                        {
                            // The empty-table branch and the OR_BOOLEEN-false branch below add the
                            // same GNE0280 entry, so the caller cannot tell them apart from the
                            // result.
                            clsSeasontable vmocSeasontableWCF = new clsSeasontable();
                            vmocSeasontableWCF.clsResultat = new clsResultat();
                            vmocSeasontableWCF.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vmocSeasontableWCF.clsResultat.SL_RESULTAT = "FALSE";
                            vmocSeasontableWCF.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlstObjetSeasonWCF.Add(vmocSeasontableWCF);

                        }


                    }
                    else
                    {
                        clsSeasontable vmocSeasontableWCF = new clsSeasontable();
                        vmocSeasontableWCF.clsResultat = new clsResultat();
                        vmocSeasontableWCF.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vmocSeasontableWCF.clsResultat.SL_RESULTAT = "FALSE";
                        vmocSeasontableWCF.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlstObjetSeasonWCF.Add(vmocSeasontableWCF);
                    }


                }

            }
            catch (SqlException eSQLE)
            {
                // SqlException is caught before Exception, since C# requires the more specific
                // type first. The entry gets the message but no SL_CODEMESSAGE. Entries added for
                // earlier items stay ahead of it, and later items are not processed.
                clsSeasontable vmocSeasontableWCF = new clsSeasontable();
                vmocSeasontableWCF.clsResultat = new clsResultat();
                vmocSeasontableWCF.clsResultat.SL_RESULTAT = "FALSE";
                vmocSeasontableWCF.clsResultat.SL_MESSAGE = eSQLE.Message;
                vlstObjetSeasonWCF.Add(vmocSeasontableWCF);
            }
            catch (Exception eE)
            {
                // Any other exception lands here with the same shape, including the
                // ArgumentException that drw[...] throws when a column name is absent from the
                // table.
                clsSeasontable vmocSeasontableWCF = new clsSeasontable();
                vmocSeasontableWCF.clsResultat = new clsResultat();
                vmocSeasontableWCF.clsResultat.SL_RESULTAT = "FALSE";
                vmocSeasontableWCF.clsResultat.SL_MESSAGE = eE.Message;
                vlstObjetSeasonWCF.Add(vmocSeasontableWCF);
            }
            finally
            {
                // The flag is the negation of the last OR_BOOLEEN. After an exception it still
                // holds whatever the last completed SetValue left, or the value clsObjetRetour was
                // created with if none ran.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            #endregion

            // The list holds one entry per row, or per item with nothing to show, and ends with an
            // error entry if the loop was interrupted.
            return vlstObjetSeasonWCF;

        }

        #endregion


        #region pvgMajPaymentStatus

        ///<summary>
        ///Description : Permet de Maj PaymentStatus 
        ///<para>Projet : NorneLiaEcomIP </para>
        ///<para>Version : *(OE_V) - 2024  </para> 
        ///<para>Created on: 2025-08-28  </para>  
        ///<para>Update on: *  </para>  
        ///<para>Status : RUNNING </para> 
        ///</summary>
        ///<param name="Objets"> Type : <see cref="List{clsPaymentstatustable}"/> - (required) </param>
        ///<returns><see cref="clsPaymentstatustable"/></returns>
        public clsPaymentstatustable pvgMajPaymentStatus(List<clsPaymentstatustable> Objets)
        {


            // Each input item here is a clsPaymentstatustable carrying its own clsObjetEnvoi, and
            // the method returns one clsPaymentstatustable rather than a list. The list built
            // below only collects per-item results so that the last one can be returned.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            #region Mandatory
            List<clsPaymentstatustable> vlstObjetPaymentstatusWCF = new List<clsPaymentstatustable>();

            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            #region Mandatory
            // Every item is checked before any update, so one bad item rejects the whole batch.
            // The list is still empty at this point, so index 0 is the error entry just added.
            // Which fields are required depends on TYPEOPERATION.
            foreach (clsPaymentstatustable Donnees in Objets)
            {

                if ((Donnees.clsObjetEnvoi == null))
                {
                    clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                    vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                    vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                    vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);

                    return vlstObjetPaymentstatusWCF[0];
                }

                if (string.IsNullOrEmpty(Donnees.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                    vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                    vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                    vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);

                    return vlstObjetPaymentstatusWCF[0];
                }

                // PaymentStatusID is required for TYPEOPERATION "1" or "2", and PaymentStatus for
                // "0" or "1". So "0" with an empty ID and PaymentStatus "Paid" passes, "2" with ID
                // "5" and no status passes, and "1" needs both. Any other non-empty value such as
                // "3" passes both tests. The comparisons are exact, so " 1" counts as another
                // value.
                if ((string.IsNullOrEmpty(Donnees.PaymentStatusID)) && (Donnees.clsObjetEnvoi.TYPEOPERATION == "1" || Donnees.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                    vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                    vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                    vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentStatusID";
                    vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);

                    return vlstObjetPaymentstatusWCF[0];
                }
                if ((string.IsNullOrEmpty(Donnees.PaymentStatus)) && (Donnees.clsObjetEnvoi.TYPEOPERATION == "0" || Donnees.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                    vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                    vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                    vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentStatus";
                    vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);

                    return vlstObjetPaymentstatusWCF[0];
                }
            }
            #endregion

            #endregion


            #region Chargement de données
            // vlbErreur starts true and is cleared only after the loop finishes without an
            // exception. This lets the finally block treat an interrupted batch as failed even
            // when the last OR_BOOLEEN is true.
            bool vlbErreur = true;
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsPaymentstatustable Donnees in Objets)
                {
                    // This per-item clsObjetEnvoi is left empty. The BOJ object built next carries
                    // the item's ID, status and TYPEOPERATION to pvgMiseajour, which also receives
                    // clsDonnee with the settings read at the top.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsPaymentstatustableWSBLL clsPaymentstatustableWSBLL = new clsPaymentstatustableWSBLL();
                    BOJ.clsPaymentstatustable vmocPaymentstatustableBOJ = new BOJ.clsPaymentstatustable();

                    vmocPaymentstatustableBOJ.PaymentStatusID = Donnees.PaymentStatusID;
                    vmocPaymentstatustableBOJ.PaymentStatus = Donnees.PaymentStatus;

                    vmocPaymentstatustableBOJ.TYPEOPERATION = Donnees.clsObjetEnvoi.TYPEOPERATION;

                    // Items are updated in input order inside one transaction. A SUCCESS entry is
                    // added only when OR_BOOLEEN is true after SetValue; when it is false, no
                    // entry is added for that item.
                    clsObjetRetour.SetValue(true, clsPaymentstatustableWSBLL.pvgMiseajour(clsDonnee, vmocPaymentstatustableBOJ, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                        vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                        vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "TRUE";
                        vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);
                    }


                }
                vlbErreur = false;

            }
            catch (SqlException eSQLE)
            {
                // An exception ends the loop, so later items are never sent. The error entry is
                // appended after the SUCCESS entries of earlier items and becomes the returned
                // result.
                clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = eSQLE.Message;
                vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);
            }
            catch (Exception eE)
            {
                clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = eE.Message;
                vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);
            }
            finally
            {
                // The flag is true when the loop was interrupted or the last item's OR_BOOLEEN was
                // false. With three items where the second throws, vlbErreur stays true, so the
                // flag is true even though the first item succeeded.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlbErreur);
            }
            #endregion

            // Only the last entry is returned. Three successful items give three SUCCESS entries
            // and the third is returned, while an empty input list reaches here with no entries
            // and gets a newly built SUCCESS result.
            return vlstObjetPaymentstatusWCF.Count > 0 ? vlstObjetPaymentstatusWCF[vlstObjetPaymentstatusWCF.Count - 1] : new clsPaymentstatustable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };

        }

        #endregion


        #region pvgListePaymentStatus

        ///<summary>
        ///Description : Permet de charger les PaymentStatus dans une Liste 
        ///<para>Projet : NorneLiaEcomIP </para>
        ///<para>Version : *(OE_V) - 2024  </para> 
        ///<para>Created on: 2025-08-28  </para>  
        ///<para>Update on: *  </para>  
        ///<para>Status : RUNNING </para> 
        ///</summary>
        ///<param name="Objets"> Type : <see cref="List{clsObjetEnvoiListe}"/> - (required) </param>
        ///<returns><see cref="List{clsPaymentstatustable}"/></returns>
        public List<clsPaymentstatustable> pvgListePaymentStatus(List<clsObjetEnvoiListe> Objets)
        {


            // Follows the same flow as pvgListeSeasonCombo, using pvgChargerDansDataSet as the
            // loader and PaymentStatusID and PaymentStatus as the columns read from each row.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsPaymentstatustable> vlstObjetPaymentstatusWCF = new List<clsPaymentstatustable>();

            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;


            #region Mandatory
            // As with seasons, a null clsObjetEnvoi or empty TYPEOPERATION returns a one-entry
            // GNE0001 list before any transaction. PaymentStatusID and PaymentStatus are not
            // checked on this path.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {

                if ((clsObjetEnvoiListe.clsObjetEnvoi == null))
                {
                    clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                    vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                    vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                    vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);

                    return vlstObjetPaymentstatusWCF;
                }

                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                    vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                    vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                    vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);

                    return vlstObjetPaymentstatusWCF;
                }
            }
            #endregion


            #region Chargement de données
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsPaymentstatustableWSBLL clsPaymentstatustableWSBLL = new clsPaymentstatustableWSBLL();
                    // Only OE_PARAM is forwarded to the loader; TYPEOPERATION is validated above
                    // but not passed on.
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;

                    clsObjetRetour.SetValue(true, clsPaymentstatustableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // An item contributes either one entry per row or a single GNE0280 entry
                        // when Tables[0] is empty or OR_BOOLEEN is false, never both.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drw in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                                vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                                // DBNull turns into "", and numeric columns are formatted with the
                                // fr-FR culture set above.
                                vmocPaymentstatustableWCF.PaymentStatusID = drw["PaymentStatusID"].ToString();
                                vmocPaymentstatustableWCF.PaymentStatus = drw["PaymentStatus"].ToString();

                                vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "TRUE";
                                vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);
                            }
                        }
                        else
                        {
                            clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                            vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                            vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                            vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);

                        }


                    }
                    else
                    {
                        clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                        vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                        vmocPaymentstatustableWCF.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                        vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);
                    }


                }

            }
            catch (SqlException eSQLE)
            {
                // As with seasons, items after the failing one are not loaded, and the entry
                // carries only the result flag and message.
                clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = eSQLE.Message;
                vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);
            }
            catch (Exception eE)
            {
                clsPaymentstatustable vmocPaymentstatustableWCF = new clsPaymentstatustable();
                vmocPaymentstatustableWCF.clsResultat = new clsResultat();
                vmocPaymentstatustableWCF.clsResultat.SL_RESULTAT = "FALSE";
                vmocPaymentstatustableWCF.clsResultat.SL_MESSAGE = eE.Message;
                vlstObjetPaymentstatusWCF.Add(vmocPaymentstatustableWCF);
            }
            finally
            {
                // Only the last item's OR_BOOLEEN decides the flag, and there is no vlbErreur
                // here. So an exception raised after a SetValue that left OR_BOOLEEN true, such as
                // a missing column, still passes false.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            #endregion

            // The caller receives the rows of all items in input order, with any GNE0280 or error
            // entries in the positions where they arose.
            return vlstObjetPaymentstatusWCF;

        }

        #endregion

    }
}
