/*
 * Exposes two service operations over contact records: one validates a batch of contact DTOs and
 * writes them through the business layer inside a single transaction, and the other runs one or
 * more list queries and maps the returned rows back into DTOs. Both methods first copy two app
 * settings into the shared clsDonnee object and switch the current thread to French culture, so
 * the parsing and formatting that follow use day-first dates. Each method checks every input item
 * before opening the transaction, so one bad item means no database work happens at all. Results
 * and errors are reported in-band through clsResultat rather than thrown to the caller.
 */
using System;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using System.Collections.Generic;
using System.Configuration;
using GarbeRix.BOJ;
using System.Data.SqlClient;
using clsTccontacte = GarbeRix.DTO.clsTccontacte;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {

        #region "GESTION GARBERIX Tccontacte"

        /// <summary>
        /// Adds, updates or deletes contacts according to each item's TYPEOPERATION and returns one
        /// result object; when several items succeed, the caller sees only the first success entry.
        /// </summary>
        public clsTccontacte pvgMajTccontacte(List<clsTccontacte> Objets)
        {
            clsObjetRetour clsObjetRetourLoc = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoiLoc = new clsObjetEnvoi();
            // These two settings are stored on the shared clsDonnee object. Later calls such as
            // pvgDemarrerTransaction and pvgMiseajour receive that object, so the assignments must
            // happen before them.
            clsObjetEnvoiLoc.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoiLoc.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoiLoc.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoiLoc.OE_X;
            List<clsTccontacte> clsTccontacteRetourLoc = new List<clsTccontacte>();
            // Setting fr-FR here makes the DateTime.Parse call below read CT_DATESAISIE day first,
            // then month. The setting stays on the thread after this method returns.
            System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureinfo;

            // This validation pass runs over the whole list before any database call, and it
            // returns on the first failing item. A null list throws here, outside the try block,
            // so no result object is built for it.
            foreach (clsTccontacte objetLoc in Objets)
            {
                if (objetLoc.clsObjetEnvoi == null)
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }

                // A missing TYPEOPERATION stops the call here. Every later rule keys on its value,
                // so no other check could apply without it.
                if (string.IsNullOrEmpty(objetLoc.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }


                // CT_IDCONTACT is required only when TYPEOPERATION is "1" or "2", the two codes
                // that act on an existing record. Code "0" may leave it empty.
                if (string.IsNullOrEmpty(objetLoc.CT_IDCONTACT) && (objetLoc.clsObjetEnvoi.TYPEOPERATION == "1" || objetLoc.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! CT_IDCONTACT";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }

                // This check and the five like it below apply only to codes "0" and "1". A code
                // "2" item needs nothing but CT_IDCONTACT. Any other code value passes every check
                // unvalidated and reaches pvgMiseajour as given.
                if (string.IsNullOrEmpty(objetLoc.CT_NOMETPRENOMS) && (objetLoc.clsObjetEnvoi.TYPEOPERATION == "0" || objetLoc.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! CT_NOMETPRENOMS";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }

                if (string.IsNullOrEmpty(objetLoc.CT_EMAIL) && (objetLoc.clsObjetEnvoi.TYPEOPERATION == "0" || objetLoc.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! CT_EMAIL";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }

                if (string.IsNullOrEmpty(objetLoc.CT_TELEPHONE) && (objetLoc.clsObjetEnvoi.TYPEOPERATION == "0" || objetLoc.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! CT_TELEPHONE";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }

                if (string.IsNullOrEmpty(objetLoc.CT_MESSAGE) && (objetLoc.clsObjetEnvoi.TYPEOPERATION == "0" || objetLoc.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! CT_MESSAGE";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }

                if (string.IsNullOrEmpty(objetLoc.CT_DATESAISIE) && (objetLoc.clsObjetEnvoi.TYPEOPERATION == "0" || objetLoc.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! CT_DATESAISIE";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }

                if (string.IsNullOrEmpty(objetLoc.CT_PUBLIER) && (objetLoc.clsObjetEnvoi.TYPEOPERATION == "0" || objetLoc.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! CT_PUBLIER";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc[0];
                }


            }


            // All items share one transaction opened on clsDonnee. The finally block closes it
            // whether the loop completes or throws.
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsTccontacte objetLoc in Objets)
                {
                    // Each item gets a new, empty clsObjetEnvoi. The settings-loaded instance
                    // built at the top of the method is not the one passed to pvgMiseajour.
                    clsObjetEnvoiLoc = new clsObjetEnvoi();
                    WSBLL.clsTccontacteWSBLL clsTccontacteWSBLLLoc = new WSBLL.clsTccontacteWSBLL();
                    GarbeRix.BOJ.clsTccontacte clsTccontacteBojLoc = new GarbeRix.BOJ.clsTccontacte();
                    clsTccontacteBojLoc.CT_IDCONTACT = objetLoc.CT_IDCONTACT;
                    clsTccontacteBojLoc.CT_NOMETPRENOMS = objetLoc.CT_NOMETPRENOMS;
                    clsTccontacteBojLoc.CT_EMAIL = objetLoc.CT_EMAIL;
                    clsTccontacteBojLoc.CT_TELEPHONE = objetLoc.CT_TELEPHONE;
                    clsTccontacteBojLoc.CT_MESSAGE = objetLoc.CT_MESSAGE;
                    // An empty date leaves the BOJ property at its default instead of parsing. A
                    // non-empty string that fr-FR cannot parse throws FormatException, and the
                    // general catch turns that into an error result.
                    if (!string.IsNullOrEmpty(objetLoc.CT_DATESAISIE))
                        clsTccontacteBojLoc.CT_DATESAISIE = DateTime.Parse(objetLoc.CT_DATESAISIE);
                    clsTccontacteBojLoc.CT_PUBLIER = objetLoc.CT_PUBLIER;
                    clsTccontacteBojLoc.TYPEOPERATION = objetLoc.clsObjetEnvoi.TYPEOPERATION;
                    // The business-layer result goes through SetValue and is then read back from
                    // OR_BOOLEEN. That same flag later decides how the transaction ends.
                    clsObjetRetourLoc.SetValue(true, clsTccontacteWSBLLLoc.pvgMiseajour(clsDonnee, clsTccontacteBojLoc, clsObjetEnvoiLoc), "Operation successfully completed !!!");
                    // A success entry is added only when OR_BOOLEEN is true. When it is false,
                    // nothing is added for this item, and the loop still goes on to the next one.
                    if (clsObjetRetourLoc.OR_BOOLEEN)
                    {
                        clsTccontacte clsTccontacteInitial = new clsTccontacte();
                        clsTccontacteInitial.clsResultat = new clsResultat();
                        clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsTccontacteInitial.clsResultat.SL_RESULTAT = "TRUE";
                        clsTccontacteInitial.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    }
                }
            }
            catch (SqlException exceptionSqlLoc)
            {
                // The return object is replaced before the finally block runs. The flag passed to
                // pvgTerminerTransaction is therefore read from this fresh instance, not from the
                // last business-layer outcome.
                clsObjetRetourLoc = new clsObjetRetour();
                // Exception results carry only SL_RESULTAT and the exception text. SL_CODEMESSAGE
                // stays unset, unlike the validation errors.
                clsTccontacte clsTccontacteInitial = new clsTccontacte();
                clsTccontacteInitial.clsResultat = new clsResultat();
                clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                clsTccontacteInitial.clsResultat.SL_MESSAGE = exceptionSqlLoc.Message;
                clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                return clsTccontacteInitial;
            }
            catch (Exception exceptionLoc)
            {
                clsObjetRetourLoc = new clsObjetRetour();
                clsTccontacte clsTccontacteInitial = new clsTccontacte();
                clsTccontacteInitial.clsResultat = new clsResultat();
                clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                clsTccontacteInitial.clsResultat.SL_MESSAGE = exceptionLoc.Message;
                clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                return clsTccontacteInitial;
            }
            finally
            {
                // The argument is true when the last recorded outcome was not successful. It runs
                // before any return in the try or catch blocks takes effect.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetourLoc.OR_BOOLEEN);
            }
            // Only the first accumulated entry is returned. If no entry was added, for example
            // because the input list was empty, a synthetic success result is returned instead.
            return clsTccontacteRetourLoc.Count > 0 ? clsTccontacteRetourLoc[0] : new clsTccontacte { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }


        /// <summary>
        /// Runs one query per request item, passing that item's OE_PARAM to pvgChargerDansDataSet.
        /// All resulting rows, "No items found" markers and any error entry go into a single flat
        /// list.
        /// </summary>
        public List<clsTccontacte> pvgListeTccontacte(List<clsObjetEnvoiListe> Objets)
        {

            clsObjetRetour clsObjetRetourLoc = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoiLoc = new clsObjetEnvoi();
            // As in pvgMajTccontacte, the settings go onto the shared clsDonnee before the
            // transaction and the query calls that use it.
            clsObjetEnvoiLoc.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoiLoc.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoiLoc.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoiLoc.OE_X;
            List<clsTccontacte> clsTccontacteRetourLoc = new List<clsTccontacte>();
            System.Globalization.CultureInfo cultureinfo = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureinfo;

            // Requests are checked up front, and the method returns a one-element error list on
            // the first request missing clsObjetEnvoi or TYPEOPERATION. TYPEOPERATION is required
            // here, yet the query step below never reads it.
            foreach (clsObjetEnvoiListe objetLoc in Objets)
            {
                if (objetLoc.clsObjetEnvoi == null)
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc;
                }

                if (string.IsNullOrEmpty(objetLoc.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTccontacte clsTccontacteInitial = new clsTccontacte();
                    clsTccontacteInitial.clsResultat = new clsResultat();
                    clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccontacteInitial.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    return clsTccontacteRetourLoc;
                }


            }

            try
            {
                // The queries run inside a transaction on clsDonnee, which the finally block ends
                // using the last OR_BOOLEEN value.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe objetLoc in Objets)
                {

                    clsObjetEnvoiLoc = new clsObjetEnvoi();
                    WSBLL.clsTccontacteWSBLL clsTccontacteWSBLLLoc = new WSBLL.clsTccontacteWSBLL();
                    // Only OE_PARAM is carried from the request onto the fresh clsObjetEnvoi. The
                    // query therefore depends entirely on that value together with the shared
                    // clsDonnee.
                    clsObjetEnvoiLoc.OE_PARAM = objetLoc.OE_PARAM;
                    clsObjetRetourLoc.SetValue(true, clsTccontacteWSBLLLoc.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoiLoc), "Operation successfully completed !!!");
                    if (clsObjetRetourLoc.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read. If the DataSet is
                        // null or has no tables, the resulting exception falls to the general
                        // catch.
                        if (clsObjetRetourLoc.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow drReqLoc in clsObjetRetourLoc.OR_DATASET.Tables[0].Rows)
                            {
                                clsTccontacte clsTccontacteInitial = new clsTccontacte();
                                clsTccontacteInitial.clsResultat = new clsResultat();
                                // Every column is read with ToString, so a database NULL arrives
                                // as an empty string rather than null. A missing column name
                                // throws and is reported through the general catch.
                                clsTccontacteInitial.CT_IDCONTACT = drReqLoc["CT_IDCONTACT"].ToString();
                                clsTccontacteInitial.CT_NOMETPRENOMS = drReqLoc["CT_NOMETPRENOMS"].ToString();
                                clsTccontacteInitial.CT_EMAIL = drReqLoc["CT_EMAIL"].ToString();
                                clsTccontacteInitial.CT_TELEPHONE = drReqLoc["CT_TELEPHONE"].ToString();
                                clsTccontacteInitial.CT_MESSAGE = drReqLoc["CT_MESSAGE"].ToString();
                                // The raw CT_DATESAISIE text goes through pvgFormaterDate before
                                // it reaches the DTO. The listed value is that method's output,
                                // not the database string.
                                clsTccontacteInitial.CT_DATESAISIE = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(drReqLoc["CT_DATESAISIE"].ToString());
                                clsTccontacteInitial.CT_PUBLIER = drReqLoc["CT_PUBLIER"].ToString();
                                // Every mapped row carries its own SUCCESS result, so a caller can
                                // check any single element for the outcome.
                                clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTccontacteInitial.clsResultat.SL_RESULTAT = "TRUE";
                                clsTccontacteInitial.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                            }
                        }
                        else
                        {
                            // An empty table adds one GNE0280 marker entry for this request, and
                            // the loop moves on. With two requests where only the second finds
                            // rows, the list holds the marker followed by those rows.
                            clsTccontacte clsTccontacteInitial = new clsTccontacte();
                            clsTccontacteInitial.clsResultat = new clsResultat();
                            clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                            clsTccontacteInitial.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN yields the same GNE0280 marker as an empty result, so
                        // a caller cannot tell the two cases apart from the code.
                        clsTccontacte clsTccontacteInitial = new clsTccontacte();
                        clsTccontacteInitial.clsResultat = new clsResultat();
                        clsTccontacteInitial.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                        clsTccontacteInitial.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                    }

                }

            }
            catch (SqlException exceptionSqlLoc)
            {
                // The error entry is appended after any rows already gathered from earlier
                // requests. A failure on the second request therefore returns the first request's
                // rows followed by the error.
                clsTccontacte clsTccontacteInitial = new clsTccontacte();
                clsTccontacteInitial.clsResultat = new clsResultat();
                clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                clsTccontacteInitial.clsResultat.SL_MESSAGE = exceptionSqlLoc.Message;
                clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                return clsTccontacteRetourLoc;

            }
            catch (Exception exceptionLoc)
            {
                clsTccontacte clsTccontacteInitial = new clsTccontacte();
                clsTccontacteInitial.clsResultat = new clsResultat();
                clsTccontacteInitial.clsResultat.SL_RESULTAT = "FALSE";
                clsTccontacteInitial.clsResultat.SL_MESSAGE = exceptionLoc.Message;
                clsTccontacteRetourLoc.Add(clsTccontacteInitial);
                return clsTccontacteRetourLoc;
            }
            finally
            {
                // Unlike pvgMajTccontacte, the catch blocks here leave clsObjetRetourLoc as it is.
                // The flag therefore reflects the last completed query call.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetourLoc.OR_BOOLEEN);
            }

            // On an empty request list this returns an empty list, with no result entry.
            return clsTccontacteRetourLoc;

        }

        #endregion

    }
}
