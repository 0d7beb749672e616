/*
 * Serves clsTctransfertstatut records through the service: one method validates a batch and passes
 * each item to clsTctransfertstatutWSBLL.pvgMiseajour, and two others run one load per request
 * item and map the returned rows back into clsTctransfertstatut objects. Those three follow the
 * same sequence. They copy the OE_D and OE_X app settings onto the shared clsDonnee, switch the
 * thread culture to fr-FR, and check every input item before touching the database. The BLL calls
 * then run between pvgDemarrerTransaction and pvgTerminerTransaction, and validation failures and
 * caught exceptions come back as clsResultat entries. The e-mail part fills an HTML template read
 * from disk and sends it through SmtpClient with SMTP settings from the configuration, reporting
 * the outcome as clsParams entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Globalization;
using System.Threading;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System.Configuration;
using clsTctransfertstatut = GarbeRix.DTO.clsTctransfertstatut;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
   public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region "clsTctransfertstatut"



        #region "pvgMajTctransfertstatut"
        /// <summary>
        /// Runs in two passes over the same list: first every item is checked, then each one goes
        /// to pvgMiseajour inside one transaction. The caller gets a single clsTctransfertstatut,
        /// never one per item, so its clsResultat only shows how the batch ended.
        /// </summary>
        public clsTctransfertstatut pvgMajTctransfertstatut(List<clsTctransfertstatut> Objets)
        {
            // Shared by every loop iteration, so after the loop OR_BOOLEEN reflects the last BLL
            // call, and the finally block reads it.
            clsObjetRetour OJ = new clsObjetRetour();
            // Becomes true only once the whole update loop has run without an exception. An
            // exception leaves it false, which forces the flag passed to pvgTerminerTransaction to
            // true.
            bool vlbTermine = false;
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // clsDonnee is shared state outside this method, so these two settings are written
            // onto it on every call before any database work starts.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTctransfertstatut> List_clsTctransfertstatut = new List<clsTctransfertstatut>();
            // Changes the culture for the rest of the work on this thread, including
            // culture-sensitive parsing and formatting inside the BLL calls.
            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            // The first pass only checks the input and returns at the first bad item, before any
            // transaction is started. With three items where the second has no TYPEOPERATION, the
            // caller gets one GNE0001 result and nothing is written, not even the first item.
            foreach (clsTctransfertstatut objet in Objets)
            {
                if (objet.clsObjetEnvoi == null)
                {
                    clsTctransfertstatut clsTctransfertstatut = new clsTctransfertstatut();
                    clsTctransfertstatut.clsResultat = new clsResultat();
                    clsTctransfertstatut.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransfertstatut.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransfertstatut.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    List_clsTctransfertstatut.Add(clsTctransfertstatut);
                    // The list holds exactly this one entry here, so index 0 is the error object
                    // just built.
                    return List_clsTctransfertstatut[0];
                }

                if (string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransfertstatut clsTctransfertstatut = new clsTctransfertstatut();
                    clsTctransfertstatut.clsResultat = new clsResultat();
                    clsTctransfertstatut.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransfertstatut.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransfertstatut.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    List_clsTctransfertstatut.Add(clsTctransfertstatut);
                    return List_clsTctransfertstatut[0];
                }

                // ST_CODESTATUTTRANSFERT is required only when TYPEOPERATION is "1" or "2". With
                // TYPEOPERATION "0", an empty code passes this check.
                if (string.IsNullOrEmpty(objet.ST_CODESTATUTTRANSFERT) && (objet.clsObjetEnvoi.TYPEOPERATION == "1" || objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTctransfertstatut clsTctransfertstatut = new clsTctransfertstatut();
                    clsTctransfertstatut.clsResultat = new clsResultat();
                    clsTctransfertstatut.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransfertstatut.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransfertstatut.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_CODESTATUTTRANSFERT";
                    List_clsTctransfertstatut.Add(clsTctransfertstatut);
                    return List_clsTctransfertstatut[0];
                }


                // ST_LIBELLESTATUTTRANSFERT is required only for TYPEOPERATION "0" or "1". With
                // "2", an empty label passes, so "2" needs only the code, "0" only the label, and
                // "1" needs both.
                if (string.IsNullOrEmpty(objet.ST_LIBELLESTATUTTRANSFERT) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransfertstatut clsTctransfertstatut = new clsTctransfertstatut();
                    clsTctransfertstatut.clsResultat = new clsResultat();
                    clsTctransfertstatut.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransfertstatut.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransfertstatut.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_LIBELLESTATUTTRANSFERT";
                    List_clsTctransfertstatut.Add(clsTctransfertstatut);
                    return List_clsTctransfertstatut[0];
                }


            }

            try
            {
                // One transaction covers the whole batch, so every item's pvgMiseajour call runs
                // inside it.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsTctransfertstatut clsTctransfertstatutWCFEnvoi in Objets)
                {
                    // A new clsObjetEnvoi is made for each item, so the one passed to the BLL does
                    // not carry the OE_D and OE_X values set earlier. Those values reach the BLL
                    // only through clsDonnee.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctransfertstatutWSBLL clsTctransfertstatutWSBLL = new clsTctransfertstatutWSBLL();
                    GarbeRix.BOJ.clsTctransfertstatut clsTctransfertstatutBOJEnvoi = new GarbeRix.BOJ.clsTctransfertstatut();
                    clsTctransfertstatutBOJEnvoi.ST_CODESTATUTTRANSFERT = clsTctransfertstatutWCFEnvoi.ST_CODESTATUTTRANSFERT;
                    clsTctransfertstatutBOJEnvoi.ST_LIBELLESTATUTTRANSFERT = clsTctransfertstatutWCFEnvoi.ST_LIBELLESTATUTTRANSFERT;
                    // TYPEOPERATION is taken from the item's own clsObjetEnvoi and copied onto the
                    // BOJ object, which is what tells pvgMiseajour which kind of write to do.
                    clsTctransfertstatutBOJEnvoi.TYPEOPERATION = clsTctransfertstatutWCFEnvoi.clsObjetEnvoi.TYPEOPERATION;

                    // The BLL result is stored into the shared OJ through SetValue. OR_BOOLEEN
                    // then decides whether a success entry is added for this item.
                    OJ.SetValue(true, clsTctransfertstatutWSBLL.pvgMiseajour(clsDonnee, clsTctransfertstatutBOJEnvoi, clsObjetEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, nothing is added for this item and the loop goes
                    // on to the next one. The false value stays in OJ unless a later item sets it
                    // back.
                    if (OJ.OR_BOOLEEN)
                    {
                        clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                        clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                        clsTctransfertstatutWCFRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "TRUE";
                        clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
                    }
                }
                // Reached only when no exception left the loop, whatever OR_BOOLEEN ended as.
                vlbTermine = true;

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // The SQL and general catches build the same entry: RESULTAT "FALSE" with the
                // exception text, and no SL_CODEMESSAGE. It is added last, so it is the object the
                // method returns.
                clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = ex.Message;
                List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);

            }
            catch (Exception ex)
            {
                // Catches anything other than SqlException. SqlException is listed first because a
                // general catch placed before it would take it.
                clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = ex.Message;
                List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
            }
            finally
            {
                // The argument is true when the last BLL call left OR_BOOLEEN false or the loop
                // did not finish. For example, if two items succeed and a third throws, vlbTermine
                // stays false and true is passed.
                clsDonnee.pvgTerminerTransaction(!OJ.OR_BOOLEEN || !vlbTermine);
            }
            // Only the last entry is returned. If every item succeeded, that is the success object
            // of the last item. If an exception was caught, it is that error. If nothing was added
            // at all, for example with an empty input list, the built-in success result is
            // returned.
            return List_clsTctransfertstatut.Count > 0 ? List_clsTctransfertstatut[List_clsTctransfertstatut.Count - 1] : new clsTctransfertstatut { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }


        #endregion

        #region "pvgListeTctransfertstatut"
        /// <summary>
        /// Returns every row found for every request item in one flat list, with each item's
        /// results appended after the previous item's. A request item that finds nothing adds one
        /// GNE0280 entry in its place.
        /// </summary>
        public List<clsTctransfertstatut> pvgListeTctransfertstatut(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour OJ = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTctransfertstatut> List_clsTctransfertstatut = new List<clsTctransfertstatut>();
            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            // Checks only that clsObjetEnvoi and its TYPEOPERATION are present, returning a
            // one-entry error list at the first failure. TYPEOPERATION is not read anywhere after
            // this check.
            foreach (clsObjetEnvoiListe objet in Objets)
            {
                if (objet.clsObjetEnvoi == null)
                {
                    clsTctransfertstatut clsTctransfertstatut = new clsTctransfertstatut();
                    clsTctransfertstatut.clsResultat = new clsResultat();
                    clsTctransfertstatut.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransfertstatut.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransfertstatut.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    List_clsTctransfertstatut.Add(clsTctransfertstatut);
                    return List_clsTctransfertstatut;
                }
                if (string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransfertstatut clsTctransfertstatut = new clsTctransfertstatut();
                    clsTctransfertstatut.clsResultat = new clsResultat();
                    clsTctransfertstatut.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransfertstatut.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransfertstatut.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    List_clsTctransfertstatut.Add(clsTctransfertstatut);
                    return List_clsTctransfertstatut;
                }
            }

            try
            {
                // The loads for all request items share one transaction started here and ended in
                // the finally block.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctransfertstatutWSBLL clsTctransfertstatutWSBLL = new clsTctransfertstatutWSBLL();
                    // OE_PARAM is the only value taken from the request item into the fresh
                    // clsObjetEnvoi passed to the BLL.
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // The dataset read just below comes from OJ.OR_DATASET after SetValue. Only
                    // its first table is used.
                    OJ.SetValue(true, clsTctransfertstatutWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (OJ.OR_BOOLEEN)
                    {
                        // A successful call whose first table has no rows is reported as GNE0280
                        // "No items found", the same as a failed call.
                        if (OJ.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow drow in OJ.OR_DATASET.Tables[0].Rows)
                            {
                                clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                                clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                                // ToString turns each cell into text, so a DBNull cell becomes an
                                // empty string rather than null.
                                clsTctransfertstatutWCFRetour.ST_CODESTATUTTRANSFERT = drow["ST_CODESTATUTTRANSFERT"].ToString();
                                clsTctransfertstatutWCFRetour.ST_LIBELLESTATUTTRANSFERT = drow["ST_LIBELLESTATUTTRANSFERT"].ToString();
                                clsTctransfertstatutWCFRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
                            }
                        }
                        else
                        {
                            // One GNE0280 entry stands for this whole request item. Entries
                            // already added for earlier items stay in the list.
                            clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                            clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                            clsTctransfertstatutWCFRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
                        }
                    }
                    else
                    {
                        // A failed BLL call is reported with the same GNE0280 code and message as
                        // an empty result, so the caller cannot tell the two apart from the entry.
                        clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                        clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                        clsTctransfertstatutWCFRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
                    }




                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Entries collected before the exception stay in the list, and this error entry is
                // appended after them. The caller gets partial rows followed by a FALSE result.
                clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = ex.Message;
                List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);

            }
            catch (Exception ex)
            {
                clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = ex.Message;
                List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
            }
            finally
            {
                // There is no completion flag here, so the argument depends only on the OR_BOOLEEN
                // left by the last call, even when an exception was caught.
                clsDonnee.pvgTerminerTransaction(!OJ.OR_BOOLEEN);
            }
            // Can mix SUCCESS row entries, GNE0280 entries and one exception entry, so callers
            // need to check each entry's clsResultat rather than only the first.
            return List_clsTctransfertstatut;
        }


        #endregion

        #region "pvgListeTctransfertstatutCombo"
        /// <summary>
        /// Same flow as pvgListeTctransfertstatut, except the rows come from
        /// pvgChargerDansDataSetPourCombo. Both methods map the same two columns and use the same
        /// result codes.
        /// </summary>
        public List<clsTctransfertstatut> pvgListeTctransfertstatutCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour OJ = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTctransfertstatut> List_clsTctransfertstatut = new List<clsTctransfertstatut>();
            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            foreach (clsObjetEnvoiListe objet in Objets)
            {
                if (objet.clsObjetEnvoi == null)
                {
                    clsTctransfertstatut clsTctransfertstatut = new clsTctransfertstatut();
                    clsTctransfertstatut.clsResultat = new clsResultat();
                    clsTctransfertstatut.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransfertstatut.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransfertstatut.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    List_clsTctransfertstatut.Add(clsTctransfertstatut);
                    return List_clsTctransfertstatut;
                }
                if (string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransfertstatut clsTctransfertstatut = new clsTctransfertstatut();
                    clsTctransfertstatut.clsResultat = new clsResultat();
                    clsTctransfertstatut.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctransfertstatut.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctransfertstatut.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    List_clsTctransfertstatut.Add(clsTctransfertstatut);
                    return List_clsTctransfertstatut;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctransfertstatutWSBLL clsTctransfertstatutWSBLL = new clsTctransfertstatutWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // Only this call differs from the plain list method. Its first table must
                    // still have ST_CODESTATUTTRANSFERT and ST_LIBELLESTATUTTRANSFERT columns, or
                    // the row mapping below throws and ends in the general catch.
                    OJ.SetValue(true, clsTctransfertstatutWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (OJ.OR_BOOLEEN)
                    {
                        if (OJ.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow drow in OJ.OR_DATASET.Tables[0].Rows)
                            {
                                clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                                clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                                clsTctransfertstatutWCFRetour.ST_CODESTATUTTRANSFERT = drow["ST_CODESTATUTTRANSFERT"].ToString();
                                clsTctransfertstatutWCFRetour.ST_LIBELLESTATUTTRANSFERT = drow["ST_LIBELLESTATUTTRANSFERT"].ToString();
                                clsTctransfertstatutWCFRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
                            }
                        }
                        else
                        {
                            clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                            clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                            clsTctransfertstatutWCFRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
                        }
                    }
                    else
                    {
                        clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                        clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                        clsTctransfertstatutWCFRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
                    }




                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = ex.Message;
                List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);

            }
            catch (Exception ex)
            {
                clsTctransfertstatut clsTctransfertstatutWCFRetour = new clsTctransfertstatut();
                clsTctransfertstatutWCFRetour.clsResultat = new clsResultat();
                clsTctransfertstatutWCFRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTctransfertstatutWCFRetour.clsResultat.SL_MESSAGE = ex.Message;
                List_clsTctransfertstatut.Add(clsTctransfertstatutWCFRetour);
            }
            finally
            {
                // Same rule as the plain list: the flag comes only from the last OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(!OJ.OR_BOOLEEN);
            }
            return List_clsTctransfertstatut;
        }


        #endregion

        #endregion



        #region "Envoi Email"




        /// <summary>
        /// Always returns a list with exactly one clsParams entry. Code "00" with RESULTAT "TRUE"
        /// means the mail was sent, and code "99" with RESULTAT "FALSE" means a check failed or
        /// sending threw. Only failure entries fill SM_RAISONNONENVOISMS.
        /// </summary>
        public List<clsParams> SendEmailMessage(string SL_MESSAGECLIENT,string SL_MESSAGEOBJET,string EMAIL)
        {
            List<clsParams> List_clsParams = new List<clsParams>();
            // The checks run in order (body, subject, address, then the presence of "@"), so only
            // the first missing value is reported. For example, an empty body and an empty address
            // give only the body message.
            if (string.IsNullOrEmpty(SL_MESSAGECLIENT))
            {
                clsParams clsParams = new clsParams();
                clsParams.SL_MESSAGE = "Le message doit être renseigné !!!";
                clsParams.SM_RAISONNONENVOISMS = "Le message doit être renseigné !!!";
                clsParams.SL_RESULTAT = "FALSE";
                clsParams.SL_CODEMESSAGE = "99";
                List_clsParams.Add(clsParams);
                return List_clsParams;
            }
            else if (string.IsNullOrEmpty(SL_MESSAGEOBJET))
            {
                clsParams clsParams = new clsParams();
                clsParams.SL_MESSAGE = "L'objet message doit être renseigné !!!";
                clsParams.SM_RAISONNONENVOISMS = "L'objet message doit être renseigné !!!";
                clsParams.SL_RESULTAT = "FALSE";
                clsParams.SL_CODEMESSAGE = "99";
                List_clsParams.Add(clsParams);
                return List_clsParams;
            }
            else if (string.IsNullOrEmpty(EMAIL))
            {
                clsParams clsParams = new clsParams();
                clsParams.SL_MESSAGE = "L'E-mail doit être renseigné !!!";
                clsParams.SM_RAISONNONENVOISMS = "L'E-mail doit être renseigné !!!";
                clsParams.SL_RESULTAT = "FALSE";
                clsParams.SL_CODEMESSAGE = "99";
                List_clsParams.Add(clsParams);
                return List_clsParams;
            }
            else if (!EMAIL.Contains("@"))
            {
                // The address check looks only for an "@" character. A value like "a@" passes here
                // and is left to MailMessage and the SMTP server to reject.
                clsParams clsParams = new clsParams();
                clsParams.SL_MESSAGE = "L'E-mail doit être correcte !!!";
                clsParams.SM_RAISONNONENVOISMS = "L'E-mail doit être correcte !!!";
                clsParams.SL_RESULTAT = "FALSE";
                clsParams.SL_CODEMESSAGE = "99";
                List_clsParams.Add(clsParams);
                return List_clsParams;
            }
            else
            {
                // Everything from reading the settings to Send is inside this try, so a bad
                // configuration value also comes back as a "99" entry carrying the exception text.
                try
                {

                    if (EMAIL.Contains("@"))
                    {
                        //Envoi du mail à l'adresse spécifiée
                        string smtpServeur = ConfigurationManager.AppSettings["smtpServeur"];
                        // int.Parse throws when portSmtp is missing or not a number. The catch
                        // below turns that into a "99" result.
                        int portSmtp = int.Parse(ConfigurationManager.AppSettings["portSmtp"]);
                        string adresseEmailServeur = ConfigurationManager.AppSettings["adresseEmailServeur"];
                        string motDePasseEmailServeur = ConfigurationManager.AppSettings["motDePasseEmailServeur"];
                        string emailDestinataire = EMAIL;
                        string sujetEmail = SL_MESSAGEOBJET;
                        string corpsEmail = SL_MESSAGECLIENT;
                        // The sender is the configured server address, so the adresseEmailServeur
                        // setting must be a valid address. The MailMessage constructor throws
                        // FormatException on a malformed sender or recipient.
                        System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage(adresseEmailServeur,emailDestinataire,sujetEmail,corpsEmail);
                        System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(smtpServeur, portSmtp);
                        smtp.UseDefaultCredentials = false;
                        // The same configured address is used both as the sender and as the SMTP
                        // login name, with explicit credentials instead of the process's default
                        // ones.
                        smtp.Credentials = new System.Net.NetworkCredential(adresseEmailServeur, motDePasseEmailServeur);
                        smtp.EnableSsl = true;
                        message.BodyEncoding = System.Text.Encoding.UTF8;
                        // The body is sent as HTML, which is what lets the template text from
                        // createEmailBody render as markup.
                        message.IsBodyHtml = true;
                        smtp.Send(message);
                        clsParams clsParams = new clsParams();
                        clsParams.SL_MESSAGE = "Opération réalisée avec succès !!!";
                        clsParams.SL_RESULTAT = "TRUE";
                        clsParams.SL_CODEMESSAGE = "00";
                        List_clsParams.Add(clsParams);
                        return List_clsParams;
                    }

                }
                catch (Exception Err)
                {
                    // Takes only the message text of the exception. The exception type and inner
                    // exceptions are not passed back.
                    clsParams clsParams = new clsParams();
                    clsParams.SL_MESSAGE = Err.Message.ToString();
                    clsParams.SM_RAISONNONENVOISMS = Err.Message.ToString();
                    clsParams.SL_RESULTAT = "FALSE";
                    clsParams.SL_CODEMESSAGE = "99";
                    List_clsParams.Add(clsParams);
                    return List_clsParams;
                }
                return List_clsParams;
             }
        }


        /// <summary>
        /// Builds the body from the named template and sends it. The title placed in the template
        /// and the subject line are fixed strings, not taken from the arguments.
        /// </summary>
        public void SendEmail(string txt_name, string txt_message, string txt_email, string mp, string Template)
        {

            // Exceptions from reading the template, such as a missing file, are not caught here
            // and propagate to SendEmail's caller.
            string body = this.createEmailBody(txt_name, "Please check your account Information", txt_message, txt_email, mp, Template);


            // Goes through SendEmailMessage, whose one-entry result list is not read by this void
            // method.
            this.SendHtmlFormattedEmail("New article published!", body, txt_email);
        }


        /// <summary>
        /// Loads the template text and replaces its placeholders one after another with the given
        /// values.
        /// </summary>
        private string createEmailBody(string userName, string title, string message, string txt_email, string mp, string Template)
        {
            string body = string.Empty;
            // The file path is a plain concatenation of clsDeclaration.PATHhtmlTemplate and
            // Template, so any separator between them has to be part of one of the two values.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(clsDeclaration.PATHhtmlTemplate + Template))
            {
                body = reader.ReadToEnd();
            }

            // string.Replace is case-sensitive and replaces every occurrence. A null value removes
            // the placeholder. Because the replacements run in sequence, a userName containing
            // "{Login}" would itself be replaced by txt_email two steps later.
            body = body.Replace("{UserName}", userName);

            body = body.Replace("{Title}", title);

            // The placeholder for the message is lowercase "{message}", unlike the others, and
            // only that exact spelling is filled.
            body = body.Replace("{message}", message);

            body = body.Replace("{Login}", txt_email);


            body = body.Replace("{Password}", mp);

            return body;

        }

        /// <summary>
        /// Maps the subject and body onto SendEmailMessage's parameters in its order, with the body
        /// first and the subject second, so the same checks and the same HTML sending apply.
        /// </summary>
        private void SendHtmlFormattedEmail(string subject, string body, string recepientEmail)
        {
            // An empty template body makes SendEmailMessage return its "body required" entry
            // without sending anything.
            SendEmailMessage(body, subject, recepientEmail);
        }

        #endregion
    }
}
