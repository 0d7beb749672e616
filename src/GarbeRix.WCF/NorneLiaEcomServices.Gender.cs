/*
 * Serves gender records through three service operations: a batch update and two list queries.
 * Each operation copies the OE_D and OE_X application settings onto clsDonnee, switches the thread
 * culture to fr-FR, and checks every request before any transaction starts, so a malformed request
 * gets a GNE0001 result without reaching the data layer. Valid requests then go one at a time to a
 * new clsGendertableWSBLL inside a transaction opened by pvgDemarrerTransaction and closed in a
 * finally block by pvgTerminerTransaction. Outcomes, including caught exceptions, are returned as
 * clsGendertable DTOs whose clsResultat carries a code, a TRUE/FALSE flag and a message, instead
 * of being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Data;
using GarbeRix.WCF;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using System.Configuration;
using System.Globalization;
using System.Threading;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System.Data.SqlClient;
using GarbeRix.DTO.Common;
using clsGendertable = GarbeRix.DTO.clsGendertable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Validates every item, then writes them all inside one transaction through pvgMiseajour,
        /// keyed by each item's TYPEOPERATION code. Only one clsGendertable comes back, not one per
        /// item: the first validation error, or the last entry collected during processing.
        /// </summary>
        public clsGendertable pvgMajGender(List<clsGendertable> Objets)
        {
            // MonRetour is reused for every item, so after the loop its OR_BOOLEEN holds only the
            // last item's outcome, and the finally block reads that value.
            clsObjetRetour MonRetour = new clsObjetRetour();
            clsObjetEnvoi MonEnvoi = new clsObjetEnvoi();


            MonEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            MonEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // The settings are copied onto clsDonnee before validation, so they are set even when
            // the request is rejected below.
            clsDonnee.vogCleCryptage = MonEnvoi.OE_D;
            clsDonnee.vogUtilisateur = MonEnvoi.OE_X;

            List<clsGendertable> TabRetour = new List<clsGendertable>();

            // for amending decimal issue that throws exception 
            CultureInfo newCulture = new CultureInfo("fr-FR");
            // The culture is not restored afterwards, so later work on the same thread keeps
            // formatting and parsing numbers with the French comma decimal separator.
            Thread.CurrentThread.CurrentCulture = newCulture;

            //mandatory field check
            foreach (clsGendertable Objet in Objets)
            {
                //Check object null
                if (Objet.clsObjetEnvoi == null)
                {
                    clsGendertable m_ElementRetour = new clsGendertable();
                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                    m_ElementRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    TabRetour.Add(m_ElementRetour);
                    // Returning at the first invalid item means items that passed earlier checks
                    // are not processed either, because no transaction has begun yet.
                    return TabRetour[0];
                }
                // check operations type
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsGendertable m_ElementRetour = new clsGendertable();
                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                    m_ElementRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    TabRetour.Add(m_ElementRetour);
                    return TabRetour[0];
                }
                // check mandaory fields based on operation type
                if (string.IsNullOrEmpty(Objet.GenderID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "1" || Objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    // Reached when TYPEOPERATION is "1" or "2" without a GenderID; type "0" is the
                    // only code here that may omit the id.
                    clsGendertable m_ElementRetour = new clsGendertable();
                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                    m_ElementRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! GenderID";
                    TabRetour.Add(m_ElementRetour);
                    return TabRetour[0];
                }
                // GenderTitle is required for types "0" and "1" but not "2", so type "1" needs
                // both fields, "2" only the id, and "0" only the title. Any other non-empty code
                // passes both checks.
                if (string.IsNullOrEmpty(Objet.GenderTitle) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsGendertable m_ElementRetour = new clsGendertable();
                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                    m_ElementRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! GenderTitle";
                    TabRetour.Add(m_ElementRetour);
                    return TabRetour[0];
                }
            }

            // Becomes true only if the loop finishes without an exception, letting the finally
            // block tell a complete run from an interrupted one.
            bool vlpTermine = false;
            try
            {
                {
                   // Starting the transaction inside the try means an exception here is also
                   // caught and the finally block still calls pvgTerminerTransaction.
                   clsDonnee.pvgDemarrerTransaction();
                    foreach (clsGendertable Objet in Objets)
                    {
                        // A fresh clsObjetEnvoi is passed to each pvgMiseajour call, so nothing
                        // set on it during one item carries over to the next.
                        MonEnvoi = new clsObjetEnvoi();
                        clsGendertableWSBLL wsPWSBLL = new clsGendertableWSBLL();

                        // The data-layer type shares the DTO's name in another namespace, hence
                        // the full qualification. Only GenderID, GenderTitle and TYPEOPERATION are
                        // mapped across.
                        GarbeRix.BOJ.clsGendertable m_Objet = new GarbeRix.BOJ.clsGendertable();
                        m_Objet.GenderID = Objet.GenderID;
                        m_Objet.GenderTitle = Objet.GenderTitle;

                        m_Objet.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;
                        // The value from pvgMiseajour is handed to SetValue. The result is judged
                        // only through OR_BOOLEEN on the next line.
                        MonRetour.SetValue(true, wsPWSBLL.pvgMiseajour(clsDonnee, m_Objet, MonEnvoi), "Operation successfully completed !!!");


                        // An item whose OR_BOOLEEN is false adds no entry to TabRetour, and the
                        // loop goes on to the next item.
                        if (MonRetour.OR_BOOLEEN == true)
                        {
                            clsGendertable m_ElementRetour = new clsGendertable();

                            m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                            m_ElementRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                            m_ElementRetour.clsResultat.SL_RESULTAT = "TRUE";
                            m_ElementRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                            TabRetour.Add(m_ElementRetour);
                        }
                    }
                    // Skipped when any item throws, because control jumps straight to a catch
                    // block.
                    vlpTermine = true;
                }
            }


            catch (SqlException ex)
            {
                // No SL_CODEMESSAGE is set on exception entries; the caller sees only FALSE and
                // the exception text.
                clsGendertable m_ElementRetour = new clsGendertable();

                m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                m_ElementRetour.clsResultat.SL_MESSAGE = ex.Message;
                TabRetour.Add(m_ElementRetour);
            }
            catch (Exception ex)
            {
                // Handles any other exception, such as a failure inside pvgMiseajour. It produces
                // the same kind of FALSE entry as the SqlException branch.
                clsGendertable m_ElementRetour = new clsGendertable();

                m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                m_ElementRetour.clsResultat.SL_MESSAGE = ex.Message;
                TabRetour.Add(m_ElementRetour);
            }
            finally
            {
                // The flag passed is false only when the loop completed and the last item's
                // OR_BOOLEEN was true. An exception or a false last outcome passes true.
                clsDonnee.pvgTerminerTransaction(!(vlpTermine && MonRetour.OR_BOOLEEN));
            }
            // Returns the last collected entry. Example: three items, the second throwing, gives
            // [SUCCESS, FALSE] and returns the FALSE entry. With an empty TabRetour, for example
            // from an empty input list, a synthetic SUCCESS result is built.
            return TabRetour.Count > 0 ? TabRetour[TabRetour.Count - 1] : new clsGendertable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Runs one query per request within a single transaction and concatenates every request's
        /// rows into one list of clsGendertable results. A validation failure returns a one-entry
        /// list.
        /// </summary>
        public List<clsGendertable> pvgListeGender(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour MonRetour = new clsObjetRetour();
            clsObjetEnvoi MonEnvoi = new clsObjetEnvoi();


            MonEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            MonEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = MonEnvoi.OE_D;
            clsDonnee.vogUtilisateur = MonEnvoi.OE_X;

            List<clsGendertable> TabRetour = new List<clsGendertable>();

            // for amending decimal issue that throws exception 
            CultureInfo newCulture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = newCulture;

            //mandatory field check
            foreach (clsObjetEnvoiListe Objet in Objets)
            {
                //Check object null
                if (Objet.clsObjetEnvoi == null)
                {
                    clsGendertable m_ElementRetour = new clsGendertable();
                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                    m_ElementRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    TabRetour.Add(m_ElementRetour);
                    // Unlike pvgMajGender, the whole list is returned here, holding just the error
                    // entry.
                    return TabRetour;
                }

                // check operations type
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsGendertable m_ElementRetour = new clsGendertable();
                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                    m_ElementRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    TabRetour.Add(m_ElementRetour);
                    return TabRetour;
                }

            }

            try
            {
                {
                    // All requests share this one transaction, so a failure in a later request is
                    // reported after the rows of earlier requests already added to TabRetour.
                    clsDonnee.pvgDemarrerTransaction();
                    foreach (clsObjetEnvoiListe Objet in Objets)
                    {

                        MonEnvoi = new clsObjetEnvoi();
                        clsGendertableWSBLL wsPWSBLL = new clsGendertableWSBLL();

                        // Only OE_PARAM is forwarded to the query, which receives a fresh
                        // clsObjetEnvoi for each request.
                        MonEnvoi.OE_PARAM = Objet.OE_PARAM;
                        MonRetour.SetValue(true, wsPWSBLL.pvgChargerDansDataSet(clsDonnee, MonEnvoi), "Operation successfully completed !!!");

                        if (MonRetour.OR_BOOLEEN == true)
                        {

                            // Rows are read only from the first table of the returned DataSet.
                            if (MonRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow MaLigne in MonRetour.OR_DATASET.Tables[0].Rows)
                                {
                                    clsGendertable m_ElementRetour = new clsGendertable();

                                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                                    // The row must contain GenderID and GenderTitle columns. A
                                    // missing column makes the indexer throw ArgumentException,
                                    // which the general catch turns into a FALSE entry, and a
                                    // DBNull value converts to an empty string.
                                    m_ElementRetour.GenderID = MaLigne["GenderID"].ToString();
                                    m_ElementRetour.GenderTitle = MaLigne["GenderTitle"].ToString();

                                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                    m_ElementRetour.clsResultat.SL_RESULTAT = "TRUE";
                                    m_ElementRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                    TabRetour.Add(m_ElementRetour);
                                }
                                
                            }
                            else 
                            {
                                // An empty result still adds one GNE0280 entry for that request.
                                // Example: two requests returning three rows and zero rows yield
                                // four entries, three SUCCESS and one GNE0280.
                                clsGendertable m_ElementRetour = new clsGendertable();

                                m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                                m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                                m_ElementRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                                TabRetour.Add(m_ElementRetour);
                            }
                        
                        }
                        else
                        {
                            // A false OR_BOOLEEN produces the same GNE0280 "No items found" entry
                            // as an empty table, so the caller cannot tell the two cases apart.
                            clsGendertable m_ElementRetour = new clsGendertable();

                            m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                            m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                            m_ElementRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            TabRetour.Add(m_ElementRetour);
                        }
                    }
                }
            }


            catch (SqlException ex)
            {
                // The error entry is appended after any rows already collected. An exception
                // therefore returns a list mixing SUCCESS entries with one FALSE entry at the end.
                clsGendertable m_ElementRetour = new clsGendertable();

                m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                m_ElementRetour.clsResultat.SL_MESSAGE = ex.Message;
                TabRetour.Add(m_ElementRetour);
            }
            catch (Exception ex)
            {
                clsGendertable m_ElementRetour = new clsGendertable();

                m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                m_ElementRetour.clsResultat.SL_MESSAGE = ex.Message;
                TabRetour.Add(m_ElementRetour);
            }
            finally
            {
                // No completion flag is used here. The argument depends only on the last request's
                // OR_BOOLEEN, so an exception thrown after a true SetValue still passes false.
                clsDonnee.pvgTerminerTransaction(!MonRetour.OR_BOOLEEN);
            }
            // Rows, not-found markers and error entries share one list. Callers must check each
            // entry's SL_RESULTAT instead of relying on the count.
            return TabRetour;
        }

        /// <summary>
        /// Follows the same validation, transaction and row mapping as pvgListeGender. The only
        /// difference is the combo query it calls.
        /// </summary>
        public List<clsGendertable> pvgListeGenderCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour MonRetour = new clsObjetRetour();
            clsObjetEnvoi MonEnvoi = new clsObjetEnvoi();


            MonEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            MonEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = MonEnvoi.OE_D;
            clsDonnee.vogUtilisateur = MonEnvoi.OE_X;

            List<clsGendertable> TabRetour = new List<clsGendertable>();

            // for amending decimal issue that throws exception 
            CultureInfo newCulture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = newCulture;

            //mandatory field check
            foreach (clsObjetEnvoiListe Objet in Objets)
            {
                //Check object null
                if (Objet.clsObjetEnvoi == null)
                {
                    clsGendertable m_ElementRetour = new clsGendertable();
                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                    m_ElementRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    TabRetour.Add(m_ElementRetour);
                    return TabRetour;
                }

                // check operations type
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsGendertable m_ElementRetour = new clsGendertable();
                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                    m_ElementRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    TabRetour.Add(m_ElementRetour);
                    return TabRetour;
                }

            }

            try
            {
                {
                    clsDonnee.pvgDemarrerTransaction();
                    foreach (clsObjetEnvoiListe Objet in Objets)
                    {

                        MonEnvoi = new clsObjetEnvoi();
                        clsGendertableWSBLL wsPWSBLL = new clsGendertableWSBLL();

                        MonEnvoi.OE_PARAM = Objet.OE_PARAM;
                        // pvgChargerDansDataSetPourCombo must also return GenderID and GenderTitle
                        // columns in its first table for the row loop below to succeed.
                        MonRetour.SetValue(true, wsPWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, MonEnvoi), "Operation successfully completed !!!");

                        if (MonRetour.OR_BOOLEEN == true)
                        {

                            if (MonRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow MaLigne in MonRetour.OR_DATASET.Tables[0].Rows)
                                {
                                    clsGendertable m_ElementRetour = new clsGendertable();

                                    m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                                    m_ElementRetour.GenderID = MaLigne["GenderID"].ToString();
                                    m_ElementRetour.GenderTitle = MaLigne["GenderTitle"].ToString();

                                    m_ElementRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                    m_ElementRetour.clsResultat.SL_RESULTAT = "TRUE";
                                    m_ElementRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                    TabRetour.Add(m_ElementRetour);
                                }

                            }
                            else
                            {
                                clsGendertable m_ElementRetour = new clsGendertable();

                                m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                                m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                                m_ElementRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                                TabRetour.Add(m_ElementRetour);
                            }

                        }
                        else
                        {
                            clsGendertable m_ElementRetour = new clsGendertable();

                            m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                            m_ElementRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                            m_ElementRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            TabRetour.Add(m_ElementRetour);
                        }
                    }
                }
            }


            catch (SqlException ex)
            {
                clsGendertable m_ElementRetour = new clsGendertable();

                m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                m_ElementRetour.clsResultat.SL_MESSAGE = ex.Message;
                TabRetour.Add(m_ElementRetour);
            }
            catch (Exception ex)
            {
                clsGendertable m_ElementRetour = new clsGendertable();

                m_ElementRetour.clsResultat = new GarbeRix.DTO.Common.clsResultat();
                m_ElementRetour.clsResultat.SL_RESULTAT = "FALSE";
                m_ElementRetour.clsResultat.SL_MESSAGE = ex.Message;
                TabRetour.Add(m_ElementRetour);
            }
            finally
            {
                // As in pvgListeGender, the argument reflects only the last request's OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(!MonRetour.OR_BOOLEEN);
            }
            return TabRetour;
        }
    }
}
