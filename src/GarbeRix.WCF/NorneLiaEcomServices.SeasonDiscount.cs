/*
 * Exposes season-discount operations: one batch write and two read queries, each taking a list of
 * request objects. Every method follows the same path: copy the OE_D and OE_X app settings onto
 * the shared clsDonnee, set the thread culture to fr-FR, and check every request before touching
 * data. It then calls pvgDemarrerTransaction, hands each request to a new
 * clsSeasondiscounttableWSBLL, and calls pvgTerminerTransaction in a finally block. A request that
 * fails validation causes a return before pvgDemarrerTransaction, so pvgTerminerTransaction only
 * runs once a transaction has been started. Outcomes come back as clsResultat entries with
 * SL_RESULTAT "TRUE" or "FALSE" rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using GarbeRix.WSTOOLS;
using GarbeRix.WSBLL;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region Variable Declarations
        #endregion
        #region Method Definations
        /// <summary>
        /// Applies a batch of season-discount changes inside one transaction and returns a single
        /// summary object, not one per item. If Objets itself is null, the first foreach throws
        /// NullReferenceException to the caller before any result object is built.
        /// </summary>
        public DTO.clsSeasondiscounttable pvgMajSeasonDiscount(List<DTO.clsSeasondiscounttable> Objets)
        {
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            // These settings are written onto clsDonnee below, and every WSBLL call in this method
            // receives that same clsDonnee, so the data layer sees them there.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<DTO.clsSeasondiscounttable> ret = new List<DTO.clsSeasondiscounttable>();
            System.Globalization.CultureInfo ca = new System.Globalization.CultureInfo("fr-FR");
            // Set before the loop because int.Parse on Discount_Percent uses the current thread
            // culture; this also changes the culture of the calling thread for the rest of its
            // work.
            Thread.CurrentThread.CurrentCulture = ca;

            // Validation pass over the whole batch: the first invalid item ends the call with one
            // GNE0001 result, and nothing is written even if earlier items were valid.
            foreach (DTO.clsSeasondiscounttable eachObj in Objets)
            {
                #region mandatory fields check null
                if (eachObj.clsObjetEnvoi == null)
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ret.Add(objret);
                    // ret holds only this error entry here, so ret[0] is the object just built.
                    return ret[0];

                }
                if (string.IsNullOrEmpty(eachObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ret.Add(objret);
                    return ret[0];

                }

                // SeasonDiscountID is required only when TYPEOPERATION is "1" or "2". Example: an
                // item with TYPEOPERATION "2" and only SeasonDiscountID set passes every check,
                // since the remaining field checks apply to "0" and "1". A value such as "3" skips
                // all field checks.
                if (string.IsNullOrEmpty(eachObj.SeasonDiscountID) && (eachObj.clsObjetEnvoi.TYPEOPERATION == "1" || eachObj.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! SeasonDiscountID";
                    ret.Add(objret);
                    return ret[0];

                }
                // ProductHeaderID, Discount_Percent, SeasonID and StatusID are required for
                // TYPEOPERATION "0" and "1" and are not checked for any other value.
                if (string.IsNullOrEmpty(eachObj.ProductHeaderID) && (eachObj.clsObjetEnvoi.TYPEOPERATION == "0" || eachObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderID";
                    ret.Add(objret);
                    return ret[0];

                }
                if (string.IsNullOrEmpty(eachObj.Discount_Percent) && (eachObj.clsObjetEnvoi.TYPEOPERATION == "0" || eachObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! Discount_Percent";
                    ret.Add(objret);
                    return ret[0];

                }
                if (string.IsNullOrEmpty(eachObj.SeasonID) && (eachObj.clsObjetEnvoi.TYPEOPERATION == "0" || eachObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! SeasonID";
                    ret.Add(objret);
                    return ret[0];

                }
                if (string.IsNullOrEmpty(eachObj.StatusID) && (eachObj.clsObjetEnvoi.TYPEOPERATION == "0" || eachObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    ret.Add(objret);
                    return ret[0];

                }
                #endregion
            }

            // Both catch blocks append a FALSE entry instead of rethrowing, and the finally and
            // final return read that entry to decide the outcome.
            try
            {

                clsDonnee.pvgDemarrerTransaction();
                #region Each Object
                foreach (DTO.clsSeasondiscounttable eachObj in Objets)
                {
                    // A fresh clsObjetEnvoi per item, so the OE_D/OE_X set at the top are not on
                    // the object passed to pvgMiseajour; they reach the data layer through
                    // clsDonnee.
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    WSBLL.clsSeasondiscounttableWSBLL clsSeasondiscounttableWSBLL = new WSBLL.clsSeasondiscounttableWSBLL();
                    BOJ.clsSeasondiscounttable clsObjet = new BOJ.clsSeasondiscounttable();
                    #region Map - DTO:BOJ
                    clsObjet.SeasonDiscountID = eachObj.SeasonDiscountID;
                    clsObjet.ProductHeaderID = eachObj.ProductHeaderID;
                    // Empty Discount_Percent becomes 0, which can only get here for TYPEOPERATION
                    // values other than "0" and "1". Non-numeric text such as "12,5" or "abc"
                    // makes int.Parse throw FormatException, caught by the general catch after
                    // earlier items have already been sent to pvgMiseajour.
                    clsObjet.Discount_Percent = string.IsNullOrEmpty(eachObj.Discount_Percent) ? 0 : int.Parse(eachObj.Discount_Percent);
                    clsObjet.StatusID = eachObj.StatusID;
                    clsObjet.SeasonID = eachObj.SeasonID;
                    // TYPEOPERATION is copied per item, so one batch can mix different operation
                    // codes.
                    clsObjet.TYPEOPERATION = eachObj.clsObjetEnvoi.TYPEOPERATION;
                    #endregion
                    // The result of pvgMiseajour is stored in clsObjetRetour through SetValue, and
                    // OR_BOOLEEN is read back afterwards to decide whether to record a success
                    // entry for this item.
                    clsObjetRetour.SetValue(true, clsSeasondiscounttableWSBLL.pvgMiseajour(clsDonnee, clsObjet, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                        objret.clsResultat = new DTO.Common.clsResultat();
                        objret.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        objret.clsResultat.SL_RESULTAT = "TRUE";
                        objret.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        ret.Add(objret);
                    }
                }
                #endregion
            }

            catch (System.Data.SqlClient.SqlException SqlEX)
            {
                // The SqlException catch must stay ahead of the general Exception catch, or it
                // would never be reached. SL_CODEMESSAGE is left unset on error entries from
                // either catch.
                DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                objret.clsResultat = new DTO.Common.clsResultat();
                objret.clsResultat.SL_RESULTAT = "FALSE";
                objret.clsResultat.SL_MESSAGE = SqlEX.Message;
                ret.Add(objret);
            }
            catch (Exception ex)
            {
                DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                objret.clsResultat = new DTO.Common.clsResultat();
                objret.clsResultat.SL_RESULTAT = "FALSE";
                objret.clsResultat.SL_MESSAGE = ex.Message;
                ret.Add(objret);
            }
            finally
            {
                // Passes true when the last OR_BOOLEEN is false or any entry in ret is FALSE.
                // Example: items 1 and 2 succeed, item 3 throws; ret holds two TRUE entries and
                // one FALSE entry, so true is passed for the whole batch.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || ret.Exists(r => r.clsResultat.SL_RESULTAT == "FALSE"));
            }
            // Picks the first FALSE entry, else the first success entry, else a new success
            // object. An empty Objets list skips validation and the loop, leaving ret empty, so
            // the caller gets the synthesized success.
            return ret.Find(r => r.clsResultat.SL_RESULTAT == "FALSE") ?? (ret.Count > 0 ? ret[0] : new DTO.clsSeasondiscounttable { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }

        /// <summary>
        /// Runs one list query per request and flattens every request's rows into a single returned
        /// list, each row carrying its own TRUE clsResultat.
        /// </summary>
        public List<DTO.clsSeasondiscounttable> pvgListeSeasonDiscount(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<DTO.clsSeasondiscounttable> ret = new List<DTO.clsSeasondiscounttable>();
            System.Globalization.CultureInfo ca = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ca;

            // Only clsObjetEnvoi and TYPEOPERATION are checked; OE_PARAM is passed on as given,
            // empty or not.
            foreach (DTO.Common.clsObjetEnvoiListe eachObj in Objets)
            {
                #region mandatory fields check null
                if (eachObj.clsObjetEnvoi == null)
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ret.Add(objret);
                    // Unlike pvgMajSeasonDiscount, the whole list is returned, here holding just
                    // this one error entry.
                    return ret;

                }
                if (string.IsNullOrEmpty(eachObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ret.Add(objret);
                    return ret;

                }
                #endregion
            }

            try
            {
                // A single transaction covers every request in the batch.
                clsDonnee.pvgDemarrerTransaction();
                #region Each Object
                foreach (DTO.Common.clsObjetEnvoiListe eachObj in Objets)
                {
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    WSBLL.clsSeasondiscounttableWSBLL clsSeasondiscounttableWSBLL = new WSBLL.clsSeasondiscounttableWSBLL();

                    #region Map - DTO:BOJ
                    // Only OE_PARAM is copied; the request's own clsObjetEnvoi, including
                    // TYPEOPERATION, is checked above but is not passed to pvgChargerDansDataSet.
                    clsObjetEnvoi.OE_PARAM = eachObj.OE_PARAM;
                    #endregion
                    // The query result lands in clsObjetRetour, and OR_DATASET.Tables[0] is read
                    // from it below; a dataset with no tables would throw, which the general catch
                    // turns into a FALSE entry.
                    clsObjetRetour.SetValue(true, clsSeasondiscounttableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // An empty table is reported as a GNE0280 "No items found" entry instead
                        // of an empty list, so with two requests where only the first matches, the
                        // result holds the first request's rows followed by one FALSE entry.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow rec in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                #region Map
                                DTO.clsSeasondiscounttable clsObjet = new DTO.clsSeasondiscounttable();
                                clsObjet.clsResultat = new DTO.Common.clsResultat();
                                // ToString on a DataRow value turns DBNull into an empty string; a
                                // missing column name makes the indexer throw ArgumentException,
                                // caught by the general catch.
                                clsObjet.SeasonDiscountID = rec["SeasonDiscountID"].ToString(); 
                                clsObjet.ProductHeaderID = rec["ProductHeaderID"].ToString(); 
                                clsObjet.Discount_Percent = rec["Discount_Percent"].ToString(); 
                                clsObjet.SeasonID = rec["SeasonID"].ToString(); 
                                clsObjet.StatusID = rec["StatusID"].ToString();
                                #endregion
                                clsObjet.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsObjet.clsResultat.SL_RESULTAT = "TRUE";
                                clsObjet.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ret.Add(clsObjet);
                            }
                        }
                        else
                        {
                            DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                            objret.clsResultat = new DTO.Common.clsResultat();
                            objret.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objret.clsResultat.SL_RESULTAT = "FALSE";
                            objret.clsResultat.SL_MESSAGE = "No items found !!!";
                            ret.Add(objret);
                        }
                    }
                    else
                    {
                        // Same GNE0280 entry as the empty-table case, so a caller cannot tell a
                        // failed load from an empty result by the code alone.
                        DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                        objret.clsResultat = new DTO.Common.clsResultat();
                        objret.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objret.clsResultat.SL_RESULTAT = "FALSE";
                        objret.clsResultat.SL_MESSAGE = "No items found !!!";
                        ret.Add(objret);
                    }
                }
                #endregion
            }

            catch (System.Data.SqlClient.SqlException SqlEX)
            {
                // An exception stops the loop, so rows from earlier requests stay in ret ahead of
                // this FALSE entry and are still returned.
                DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                objret.clsResultat = new DTO.Common.clsResultat();
                objret.clsResultat.SL_RESULTAT = "FALSE";
                objret.clsResultat.SL_MESSAGE = SqlEX.Message;
                ret.Add(objret);
            }
            catch (Exception ex)
            {
                DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                objret.clsResultat = new DTO.Common.clsResultat();
                objret.clsResultat.SL_RESULTAT = "FALSE";
                objret.clsResultat.SL_MESSAGE = ex.Message;
                ret.Add(objret);
            }
            finally
            {
                // Only the last request's OR_BOOLEEN is passed here; FALSE entries from GNE0280
                // results or from the catches do not change the argument.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // Callers must scan each entry's SL_RESULTAT, since successes and failures can be
            // mixed in one list.
            return ret;
        }

        /// <summary>
        /// Same flow as pvgListeSeasonDiscount, but calls pvgChargerDansDataSetPourCombo and fills
        /// only the two fields a selection list needs.
        /// </summary>
        public List<DTO.clsSeasondiscounttable> pvgListeSeasonDiscountCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<DTO.clsSeasondiscounttable> ret = new List<DTO.clsSeasondiscounttable>();
            System.Globalization.CultureInfo ca = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ca;

            // Validation matches pvgListeSeasonDiscount: a null clsObjetEnvoi or empty
            // TYPEOPERATION on any request returns one GNE0001 entry before the transaction
            // starts.
            foreach (DTO.Common.clsObjetEnvoiListe eachObj in Objets)
            {
                #region mandatory fields check null
                if (eachObj.clsObjetEnvoi == null)
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ret.Add(objret);
                    return ret;

                }
                if (string.IsNullOrEmpty(eachObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                    objret.clsResultat = new DTO.Common.clsResultat();
                    objret.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objret.clsResultat.SL_RESULTAT = "FALSE";
                    objret.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ret.Add(objret);
                    return ret;

                }
                #endregion
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                #region Each Object
                foreach (DTO.Common.clsObjetEnvoiListe eachObj in Objets)
                {
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    WSBLL.clsSeasondiscounttableWSBLL clsSeasondiscounttableWSBLL = new WSBLL.clsSeasondiscounttableWSBLL();

                    #region Map - DTO:BOJ
                    clsObjetEnvoi.OE_PARAM = eachObj.OE_PARAM;
                    #endregion
                    // The result set from pvgChargerDansDataSetPourCombo must include
                    // SeasonDiscountID and Discount_Percent columns, the only two read below.
                    clsObjetRetour.SetValue(true, clsSeasondiscounttableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow rec in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                #region Map
                                // ProductHeaderID, SeasonID and StatusID are left unset on these
                                // entries.
                                DTO.clsSeasondiscounttable clsObjet = new DTO.clsSeasondiscounttable();
                                clsObjet.clsResultat = new DTO.Common.clsResultat();
                                clsObjet.SeasonDiscountID = rec["SeasonDiscountID"].ToString(); 
                                clsObjet.Discount_Percent = rec["Discount_Percent"].ToString();
                                #endregion
                                clsObjet.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsObjet.clsResultat.SL_RESULTAT = "TRUE";
                                clsObjet.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ret.Add(clsObjet);
                            }
                        }
                        else
                        {
                            // A request with no rows adds one GNE0280 FALSE entry among the rows
                            // of the other requests, as in pvgListeSeasonDiscount.
                            DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                            objret.clsResultat = new DTO.Common.clsResultat();
                            objret.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objret.clsResultat.SL_RESULTAT = "FALSE";
                            objret.clsResultat.SL_MESSAGE = "No items found !!!";
                            ret.Add(objret);
                        }
                    }
                    else
                    {
                        DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                        objret.clsResultat = new DTO.Common.clsResultat();
                        objret.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objret.clsResultat.SL_RESULTAT = "FALSE";
                        objret.clsResultat.SL_MESSAGE = "No items found !!!";
                        ret.Add(objret);
                    }
                }
                #endregion
            }

            catch (System.Data.SqlClient.SqlException SqlEX)
            {
                DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                objret.clsResultat = new DTO.Common.clsResultat();
                objret.clsResultat.SL_RESULTAT = "FALSE";
                objret.clsResultat.SL_MESSAGE = SqlEX.Message;
                ret.Add(objret);
            }
            catch (Exception ex)
            {
                DTO.clsSeasondiscounttable objret = new DTO.clsSeasondiscounttable();
                objret.clsResultat = new DTO.Common.clsResultat();
                objret.clsResultat.SL_RESULTAT = "FALSE";
                objret.clsResultat.SL_MESSAGE = ex.Message;
                ret.Add(objret);
            }
            finally
            {
                // As in pvgListeSeasonDiscount, the argument depends only on the last OR_BOOLEEN,
                // not on the FALSE entries in ret.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return ret;
        }
        #endregion
    }
}
