/*
 * Handles three service operations of this partial service class: listing size levels for a combo,
 * writing seasons, and listing seasons. Each operation copies two app settings into the shared
 * clsDonnee object and switches the current thread to fr-FR. It then checks every input item and
 * returns a single error entry at the first failure. Once the checks pass, it opens a transaction
 * on clsDonnee and calls a clsSizeleveltableWSBLL or clsSeasontableWSBLL method once per item.
 * Data set rows and outcomes become DTO entries whose clsResultat carries a code, a TRUE/FALSE
 * text and a message, and the finally block passes pvgTerminerTransaction a flag built from the
 * last outcome.
 */
using System.ServiceModel.Activation;
using GarbeRix.DTO.Common;
using GarbeRix.DTO;
using System;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Configuration;
using WEB.WSTOOLS.clsDate;
using System.Globalization;
using System.Threading;
using System.Data;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region Implementation Interface
        /******************************************************************
        * Composant    : clsSizeleveltableWEB 
        * Description  : Methode permettant de gerer
        *                les structures des tailles
        /******************************************************************/
        #region clsSizeleveltableWEB
        public List<clsSizeleveltable> pvgListeSizeLevelCombo(List<clsObjetEnvoiListe> Objets)
        {
            // The finally block builds its flag from OR_BOOLEEN of this object. If the first BLL
            // call throws, the flag comes from whatever the constructor left in that field.
            GarbeRix.BOJ.clsObjetRetour clsObjetRetour = new GarbeRix.BOJ.clsObjetRetour();
            GarbeRix.BOJ.clsObjetEnvoi clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
            // These settings land on clsDonnee, which is state shared by the service class, so
            // they are set before pvgDemarrerTransaction. The per-item clsObjetEnvoi objects built
            // later carry only OE_PARAM.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsSizeleveltable> clsListSizeLevels = new List<clsSizeleveltable>();
            // fr-FR stays on the current thread after the method returns. It governs any
            // culture-sensitive formatting and parsing done on this thread afterwards.
            CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            #region Verification des donnees
            // The checks run before any transaction opens, so an early return touches clsDonnee
            // only through the two settings. The first failing item ends the call with a one-entry
            // list, and later items are not checked. A null list is not tested and makes this
            // foreach throw outside the try.
            foreach (var f in Objets)
            {
                if (f.clsObjetEnvoi == null)
                {
                    var clsSizeLevelObjRetour = new clsSizeleveltable();
                    clsSizeLevelObjRetour.clsResultat = new clsResultat();
                    clsSizeLevelObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSizeLevelObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSizeLevelObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsListSizeLevels.Add(clsSizeLevelObjRetour);
                    return clsListSizeLevels;
                }

                // Only the presence of TYPEOPERATION is required here.
                if (String.IsNullOrEmpty(f.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsComCsSocieteObjRetour = new clsSizeleveltable();
                    clsComCsSocieteObjRetour.clsResultat = new clsResultat();
                    clsComCsSocieteObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsComCsSocieteObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsComCsSocieteObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsListSizeLevels.Add(clsComCsSocieteObjRetour);
                    return clsListSizeLevels;
                }
              }
            #endregion

            try
            {
                // A single transaction covers every item in the loop. An empty input list still
                // opens it and returns an empty list.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var f in Objets)
                {
                    // Each item gets a fresh clsObjetEnvoi holding only that item's OE_PARAM.
                    clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
                    GarbeRix.WSBLL.clsSizeleveltableWSBLL clsSizeleveltableOperation = new clsSizeleveltableWSBLL();
                    clsObjetEnvoi.OE_PARAM = f.OE_PARAM;
                    // The data set from pvgChargerDansDataSetPourCombo goes through SetValue. The
                    // branch below depends on OR_BOOLEEN as it stands after that call.
                    clsObjetRetour.SetValue(true, clsSizeleveltableOperation.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table is read. That table and its SizeLevelID and
                        // SizeLevel columns must exist; otherwise the exception is turned into an
                        // error entry by the catch blocks.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Rows from all items are appended to one flat list in input order.
                            // Example: with two items, where the first yields three rows and the
                            // second none, the result holds three SUCCESS entries followed by one
                            // GNE0280 entry.
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {

                                var clsComCsSocieteObjRetour = new clsSizeleveltable();
                                clsComCsSocieteObjRetour.clsResultat = new clsResultat();
                                clsComCsSocieteObjRetour.SizeLevelID = row["SizeLevelID"].ToString();
                                clsComCsSocieteObjRetour.SizeLevel = row["SizeLevel"].ToString();
                                clsComCsSocieteObjRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsComCsSocieteObjRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsComCsSocieteObjRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsListSizeLevels.Add(clsComCsSocieteObjRetour);
                            }
                        }
                        else {
                            // An empty table adds one GNE0280 entry with no size level values, and
                            // the loop moves on to the next item.
                            var clsComCsSocieteObjRetour = new clsSizeleveltable();
                            clsComCsSocieteObjRetour.clsResultat = new clsResultat();
                            clsComCsSocieteObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsComCsSocieteObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsComCsSocieteObjRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsListSizeLevels.Add(clsComCsSocieteObjRetour);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN produces the same GNE0280 entry as an empty table, so
                        // the two cases look alike to the caller.
                        var clsComCsSocieteObjRetour = new clsSizeleveltable();
                        clsComCsSocieteObjRetour.clsResultat = new clsResultat();
                        clsComCsSocieteObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsComCsSocieteObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsComCsSocieteObjRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsListSizeLevels.Add(clsComCsSocieteObjRetour);
                    }
                }
            }
            catch (SqlException ex)
            {
                // SQL errors set no SL_CODEMESSAGE, only FALSE and the exception message. The loop
                // stops at the failing item, but entries already added for earlier items stay in
                // the returned list.
                var clsComCsSocieteObjRetour = new clsSizeleveltable();
                clsComCsSocieteObjRetour.clsResultat = new clsResultat();
                clsComCsSocieteObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsComCsSocieteObjRetour.clsResultat.SL_MESSAGE = ex.Message;
                clsListSizeLevels.Add(clsComCsSocieteObjRetour);
            }
            catch (Exception ex)
            {
                // Any other exception is reported exactly like a SqlException.
                var clsComCsSocieteObjRetour = new clsSizeleveltable();
                clsComCsSocieteObjRetour.clsResultat = new clsResultat();
                clsComCsSocieteObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsComCsSocieteObjRetour.clsResultat.SL_MESSAGE = ex.Message;
                clsListSizeLevels.Add(clsComCsSocieteObjRetour);
            }
            finally
            {
                // The catch blocks never change OR_BOOLEEN. The argument therefore reflects the
                // last completed SetValue, not whether an exception was caught.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return clsListSizeLevels;
        }
        #endregion


        /******************************************************************
        * Composant    : clsSeasontableWEB 
        * Description  : Methode permettant de gerer
        *                les saisons.
        /******************************************************************/
        #region clsSeasontableWEB
        public clsSeasontable pvgMajSeason(List<clsSeasontable> Objets)
        {
            GarbeRix.BOJ.clsObjetRetour clsObjetRetour = new GarbeRix.BOJ.clsObjetRetour();
            GarbeRix.BOJ.clsObjetEnvoi clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // The method returns one clsSeasontable, yet results are gathered in this list and
            // only the last entry is returned at the end.
            List<clsSeasontable> clsListSeason = new List<clsSeasontable>();
            CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            #region Verification des donnees
            // Which fields are required depends on TYPEOPERATION. "0" needs SeasonTitle,
            // SeasonStartDate, SeasonEndDate and CreatedBy_UserID, "1" needs SeasonID plus those
            // four, and "2" needs only SeasonID. Any other non-empty value passes. No item is
            // written if any item fails a check.
            foreach (var f in Objets)
            {
                if (f.clsObjetEnvoi == null)
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason[0];
                }

                if (String.IsNullOrEmpty(f.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason[0];
                }

                // Example: an item with TYPEOPERATION "2", a SeasonID and an empty SeasonTitle
                // passes every check below.
                if (String.IsNullOrEmpty(f.SeasonID) && (f.clsObjetEnvoi.TYPEOPERATION == "1" || f.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! SeasonID";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason[0];
                }

                if (String.IsNullOrEmpty(f.SeasonTitle) && (f.clsObjetEnvoi.TYPEOPERATION == "0" || f.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! SeasonTitle";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason[0];
                }

                if (String.IsNullOrEmpty(f.SeasonStartDate) && (f.clsObjetEnvoi.TYPEOPERATION == "0" || f.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! SeasonStartDate";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason[0];
                }

                if (String.IsNullOrEmpty(f.SeasonEndDate) && (f.clsObjetEnvoi.TYPEOPERATION == "0" || f.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! SeasonEndDate";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason[0];
                }

                if (String.IsNullOrEmpty(f.CreatedBy_UserID) && (f.clsObjetEnvoi.TYPEOPERATION == "0" || f.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason[0];
                }
            }
            #endregion

            // vlpErreur records a caught exception. This lets the finally block raise its flag
            // even when the last SetValue left OR_BOOLEEN true.
            bool vlpErreur = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var f in Objets)
                {
                  clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
                  GarbeRix.WSBLL.clsSeasontableWSBLL clsSeasontableOperation = new clsSeasontableWSBLL();
                  // Values are copied field by field into the business object. Of the DTO's
                  // clsObjetEnvoi, only TYPEOPERATION is passed on.
                  GarbeRix.BOJ.clsSeasontable clsSeasontableBOJ = new GarbeRix.BOJ.clsSeasontable();
                      clsSeasontableBOJ.SeasonID = f.SeasonID;
                      clsSeasontableBOJ.SeasonTitle = f.SeasonTitle;
                      // Dates are parsed under the fr-FR culture set above, so a numeric date
                      // string is read day first. Empty dates, which pass the checks only for
                      // operations other than "0" and "1", become DateTime.MinValue. An unparsable
                      // string throws FormatException, which the general catch turns into an error
                      // entry.
                      clsSeasontableBOJ.SeasonStartDate = String.IsNullOrEmpty(f.SeasonStartDate) ? DateTime.MinValue : DateTime.Parse(f.SeasonStartDate);
                      clsSeasontableBOJ.SeasonEndDate = String.IsNullOrEmpty(f.SeasonEndDate) ? DateTime.MinValue : DateTime.Parse(f.SeasonEndDate);
                      clsSeasontableBOJ.CreatedBy_UserID = f.CreatedBy_UserID;
                      clsSeasontableBOJ.TYPEOPERATION = f.clsObjetEnvoi.TYPEOPERATION;
                    // pvgMiseajour receives a fresh clsObjetEnvoi with none of its fields set.
                    clsObjetRetour.SetValue(true, clsSeasontableOperation.pvgMiseajour(clsDonnee, clsSeasontableBOJ, clsObjetEnvoi), "Operation successfully completed !!!");
                    // A false OR_BOOLEEN adds no entry, and the loop continues with the next item.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {

                        var clsSeasonObjRetour = new clsSeasontable();
                        clsSeasonObjRetour.clsResultat = new clsResultat();
                        clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsSeasonObjRetour.clsResultat.SL_RESULTAT = "TRUE";
                        clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        clsListSeason.Add(clsSeasonObjRetour);

                    }
                }
            }
            catch (SqlException ex)
            {
                // Entries for items written before the failure stay in the list. Only the last
                // one, this error, reaches the caller.
                vlpErreur = true;
                var clsSeasonObjRetour = new clsSeasontable();
                clsSeasonObjRetour.clsResultat = new clsResultat();
                clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsSeasonObjRetour.clsResultat.SL_MESSAGE = ex.Message;
                clsListSeason.Add(clsSeasonObjRetour);
            }
            catch (Exception ex)
            {
                // A parse failure or any other non-SQL exception ends the loop here in the same
                // way.
                vlpErreur = true;
                var clsSeasonObjRetour = new clsSeasontable();
                clsSeasonObjRetour.clsResultat = new clsResultat();
                clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsSeasonObjRetour.clsResultat.SL_MESSAGE = ex.Message;
                clsListSeason.Add(clsSeasonObjRetour);
            }
            finally
            {
                // The argument is true when an exception was caught or when the last SetValue left
                // OR_BOOLEEN false.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlpErreur);
            }
            // The caller sees only the last entry; with three successful items it gets the third
            // SUCCESS entry. An empty list, from empty input or from calls that all left
            // OR_BOOLEEN false, yields a newly built SUCCESS result.
            return clsListSeason.Count > 0 ? clsListSeason[clsListSeason.Count - 1] : new clsSeasontable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Checks items the same way as pvgListeSizeLevelCombo, then calls pvgChargerDansDataSet
        /// once per item inside one transaction. Each row of the first table becomes a
        /// clsSeasontable entry.
        /// </summary>
        public List<clsSeasontable> pvgListeSeason(List<clsObjetEnvoiListe> Objets)
        {
            GarbeRix.BOJ.clsObjetRetour clsObjetRetour = new GarbeRix.BOJ.clsObjetRetour();
            GarbeRix.BOJ.clsObjetEnvoi clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsSeasontable> clsListSeason = new List<clsSeasontable>();
            CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            #region Verification des donnees
            // Only clsObjetEnvoi and a non-empty TYPEOPERATION are required here. The first
            // failing item returns a one-entry list before any transaction starts.
            foreach (var f in Objets)
            {
                if (f.clsObjetEnvoi == null)
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason;
                }

                if (String.IsNullOrEmpty(f.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsSeasonObjRetour = new clsSeasontable();
                    clsSeasonObjRetour.clsResultat = new clsResultat();
                    clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsListSeason.Add(clsSeasonObjRetour);
                    return clsListSeason;
                }
            }
            #endregion

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach(var f in Objets)
                {
                    clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
                    GarbeRix.WSBLL.clsSeasontableWSBLL clsSeasontableOperation = new clsSeasontableWSBLL();
                    clsObjetEnvoi.OE_PARAM = f.OE_PARAM;
                    // This call uses pvgChargerDansDataSet, not the combo variant, so full season
                    // rows come back.
                    clsObjetRetour.SetValue(true, clsSeasontableOperation.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var clsSeasonObjRetour = new clsSeasontable();
                                clsSeasonObjRetour.clsResultat = new clsResultat();
                                // Each row must supply the SeasonID, SeasonTitle, SeasonStartDate,
                                // SeasonEndDate and CreatedBy_UserID columns. A missing column
                                // throws and is reported as an error entry.
                                clsSeasonObjRetour.SeasonID = row["SeasonID"].ToString();
                                clsSeasonObjRetour.SeasonTitle = row["SeasonTitle"].ToString();
                                // The raw value is turned into text under fr-FR before
                                // ClasseDate.pvgFormaterDate reformats it. A DBNull value reaches
                                // that method as an empty string.
                                clsSeasonObjRetour.SeasonStartDate = ClasseDate.pvgFormaterDate(row["SeasonStartDate"].ToString());
                                clsSeasonObjRetour.SeasonEndDate = ClasseDate.pvgFormaterDate(row["SeasonEndDate"].ToString());
                                clsSeasonObjRetour.CreatedBy_UserID = row["CreatedBy_UserID"].ToString();
                                clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsSeasonObjRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsSeasonObjRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsListSeason.Add(clsSeasonObjRetour);
                            }
                        }
                        else
                        {
                            // An empty table adds one GNE0280 entry with no season values, then
                            // the loop moves on.
                            var clsSeasonObjRetour = new clsSeasontable();
                            clsSeasonObjRetour.clsResultat = new clsResultat();
                            clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsSeasonObjRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsListSeason.Add(clsSeasonObjRetour);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN yields the same GNE0280 entry as an empty table.
                        var clsSeasonObjRetour = new clsSeasontable();
                        clsSeasonObjRetour.clsResultat = new clsResultat();
                        clsSeasonObjRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsSeasonObjRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsListSeason.Add(clsSeasonObjRetour);
                    }
                }    
            }
            catch (SqlException ex)
            {
                // Error entries carry no SL_CODEMESSAGE. Results already added for earlier items
                // stay in the returned list.
                var clsSeasonObjRetour = new clsSeasontable();
                clsSeasonObjRetour.clsResultat = new clsResultat();
                clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsSeasonObjRetour.clsResultat.SL_MESSAGE = ex.Message;
                clsListSeason.Add(clsSeasonObjRetour);
            }
            catch (Exception ex)
            {
                var clsSeasonObjRetour = new clsSeasontable();
                clsSeasonObjRetour.clsResultat = new clsResultat();
                clsSeasonObjRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsSeasonObjRetour.clsResultat.SL_MESSAGE = ex.Message;
                clsListSeason.Add(clsSeasonObjRetour);
            }
            finally
            {
                // No error flag is kept in this method, so the argument depends only on the last
                // completed SetValue.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return clsListSeason;
        }
        #endregion

        #endregion
    }
}
