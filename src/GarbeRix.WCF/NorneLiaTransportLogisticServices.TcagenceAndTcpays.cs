/*
 * Exposes agency listing and country update operations as service methods. Each method reads
 * configuration, validates the request, then runs business-layer calls inside a transaction on a
 * shared data context. The methods copy the OE_D and OE_X app settings onto that context and set
 * the thread culture to fr-FR. They check every input entry before any database work begins, so
 * one bad entry returns a single error result and no transaction is started. The listing methods
 * turn each returned DataTable row into a result object carrying a clsResultat status, while the
 * country update maps each input onto a business object and returns one status object.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsTcagence = GarbeRix.DTO.clsTcagence;
using clsTcpays = GarbeRix.DTO.clsTcpays;


namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region Variable Global

        /// <summary>
        /// Data context shared by every service method of this partial class; each method
        /// overwrites its key and user fields and brackets its work with pvgDemarrerTransaction and
        /// pvgTerminerTransaction on this same object.
        /// </summary>
        public clsDonnee clsDonnee { get; set; } = new clsDonnee();
        #endregion


        #region / *  SERVICE Tcagence * /

        /// <summary>
        /// Returns one element per agency row for each input entry, in input order, or a single
        /// error element if validation fails; callers must check clsResultat.SL_RESULTAT on each
        /// element rather than assume the list holds only data.
        /// </summary>
        public List<clsTcagence> pvgListeTcagence(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();


            // These two settings only feed the data context below; the per-entry request objects
            // built later are new and do not carry them.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];


            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcagence> listeObjets = new List<clsTcagence>();

            // Sets the culture on the current thread, so culture-sensitive conversions such as the
            // ToString calls on row values use French formatting; the setting stays on the thread
            // after the method returns.
            CultureInfo cult = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cult;


            // Validation runs before the transaction is opened, so a rejected request touches no
            // database state; it stops at the first invalid entry and returns a list holding just
            // that error.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                // controle ! 
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsTcagence clsTcagenceErr = new clsTcagence();
                    clsTcagenceErr.clsResultat = new clsResultat();
                    clsTcagenceErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceErr.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    listeObjets.Add(clsTcagenceErr);
                    return listeObjets;
                }
                // Checked only for presence; the value itself is not used by the listing below.
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcagence clsTcagenceErr = new clsTcagence();

                    clsTcagenceErr.clsResultat = new clsResultat();
                    clsTcagenceErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceErr.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    listeObjets.Add(clsTcagenceErr);
                    return listeObjets;

                }
            }

            try
            {
                // Started inside the try so that the finally block ends it on every path,
                // including exceptions.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // A new request object per entry carries only that entry's OE_PARAM, so
                    // parameters from one entry do not carry over into the next.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    WSBLL.clsTcagenceWSBLL clsTcagenceWSBLL = new WSBLL.clsTcagenceWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // The dataset from the business layer is wrapped in clsObjetRetour, and its
                    // flag and dataset are read back below; only the first table of the dataset is
                    // used.
                    clsObjetRetour.SetValue(true, clsTcagenceWSBLL.pvgChargerDansDataSet(this.clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Example: two entries where the first yields three rows and the second
                        // none produce four elements, three SUCCESS items followed by one GNE0280
                        // item.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow lclDr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcagence clsTcagence_ = new clsTcagence();
                                clsTcagence_.clsResultat = new clsResultat();
                                // Each column is converted with ToString, so database nulls become
                                // empty strings; a missing column makes the indexer throw, which
                                // lands in the generic catch.
                                clsTcagence_.ID_AGENCE = lclDr["ID_AGENCE"].ToString();
                                clsTcagence_.ID_SOCIETE = lclDr["ID_SOCIETE"].ToString();
                                clsTcagence_.ID_SOCIETE = lclDr["ID_SOCIETE"].ToString();
                                clsTcagence_.LIBELLE_AGENCE = lclDr["LIBELLE_AGENCE"].ToString();
                                clsTcagence_.TELEPHONE_AGENCE = lclDr["TELEPHONE_AGENCE"].ToString();
                                clsTcagence_.EMAIL_AGENCE = lclDr["EMAIL_AGENCE"].ToString();

                                clsTcagence_.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcagence_.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcagence_.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                listeObjets.Add(clsTcagence_);
                            }
                        }
                        else
                        {
                            // An entry whose query returns no rows still adds one element, so
                            // unless an exception ends the loop, each input entry contributes at
                            // least one element.
                            clsTcagence clsTcagenceErr = new clsTcagence();
                            clsTcagenceErr.clsResultat = new clsResultat();
                            clsTcagenceErr.clsResultat.SL_CODEMESSAGE = "GNE0280"; // No items found !!!
                            clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcagenceErr.clsResultat.SL_MESSAGE = "No items found !!!";

                            listeObjets.Add(clsTcagenceErr);
                        }
                    }
                    else
                    {
                        // A false flag is reported with the same code and message as an empty
                        // result.
                        clsTcagence clsTcagenceErr = new clsTcagence();
                        clsTcagenceErr.clsResultat = new clsResultat();
                        clsTcagenceErr.clsResultat.SL_CODEMESSAGE = "GNE0280"; // No items found !!!
                        clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcagenceErr.clsResultat.SL_MESSAGE = "No items found !!!";

                        listeObjets.Add(clsTcagenceErr);
                    }
                }

            }
            catch (SqlException ex)
            {
                // No SL_CODEMESSAGE is set on exception results; the error is appended after any
                // items already gathered from earlier entries, so the returned list can mix
                // successes with a trailing failure.
                clsTcagence clsTcagenceErr = new clsTcagence();
                clsTcagenceErr.clsResultat = new clsResultat();
                clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                clsTcagenceErr.clsResultat.SL_MESSAGE = ex.Message;

                listeObjets.Add(clsTcagenceErr);
                return listeObjets;
            }
            catch (Exception ex)
            {
                clsTcagence clsTcagenceErr = new clsTcagence();
                clsTcagenceErr.clsResultat = new clsResultat();
                clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                clsTcagenceErr.clsResultat.SL_MESSAGE = ex.Message;

                listeObjets.Add(clsTcagenceErr);
                return listeObjets;
            }
            finally
            {
                // The flag comes from the last SetValue call, so it reflects only the final
                // entry's outcome.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return listeObjets;
        }

        /// <summary>
        /// Same flow as pvgListeTcagence, but calls pvgChargerDansDataSetPourCombo and copies only
        /// ID_AGENCE and LIBELLE_AGENCE; the other fields of each element stay unset.
        /// </summary>
        public List<clsTcagence> pvgListeTcagenceCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();


            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];


            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcagence> listeObjets = new List<clsTcagence>();

            CultureInfo cult = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cult;


            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                // controle ! 
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsTcagence clsTcagenceErr = new clsTcagence();
                    clsTcagenceErr.clsResultat = new clsResultat();
                    clsTcagenceErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceErr.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    listeObjets.Add(clsTcagenceErr);
                    return listeObjets;
                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcagence clsTcagenceErr = new clsTcagence();

                    clsTcagenceErr.clsResultat = new clsResultat();
                    clsTcagenceErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcagenceErr.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    listeObjets.Add(clsTcagenceErr);
                    return listeObjets;

                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    WSBLL.clsTcagenceWSBLL clsTcagenceWSBLL = new WSBLL.clsTcagenceWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // The combo query takes the same request shape as the full listing, with only
                    // OE_PARAM filled.
                    clsObjetRetour.SetValue(true, clsTcagenceWSBLL.pvgChargerDansDataSetPourCombo(this.clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow lclDr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcagence clsTcagence_ = new clsTcagence();
                                clsTcagence_.clsResultat = new clsResultat();
                                clsTcagence_.ID_AGENCE = lclDr["ID_AGENCE"].ToString();
                                clsTcagence_.LIBELLE_AGENCE = lclDr["LIBELLE_AGENCE"].ToString();

                                clsTcagence_.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcagence_.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcagence_.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                listeObjets.Add(clsTcagence_);
                            }
                        }
                        else
                        {
                            clsTcagence clsTcagenceErr = new clsTcagence();
                            clsTcagenceErr.clsResultat = new clsResultat();
                            clsTcagenceErr.clsResultat.SL_CODEMESSAGE = "GNE0280"; // No items found !!!
                            clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcagenceErr.clsResultat.SL_MESSAGE = "No items found !!!";

                            listeObjets.Add(clsTcagenceErr);
                        }
                    }
                    else
                    {
                        clsTcagence clsTcagenceErr = new clsTcagence();
                        clsTcagenceErr.clsResultat = new clsResultat();
                        clsTcagenceErr.clsResultat.SL_CODEMESSAGE = "GNE0280"; // No items found !!!
                        clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcagenceErr.clsResultat.SL_MESSAGE = "No items found !!!";

                        listeObjets.Add(clsTcagenceErr);
                    }
                }

            }
            catch (SqlException ex)
            {
                // Exception handling matches the full listing: earlier results stay in the list
                // and the message is appended without a code.
                clsTcagence clsTcagenceErr = new clsTcagence();
                clsTcagenceErr.clsResultat = new clsResultat();
                clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                clsTcagenceErr.clsResultat.SL_MESSAGE = ex.Message;

                listeObjets.Add(clsTcagenceErr);
                return listeObjets;
            }
            catch (Exception ex)
            {
                clsTcagence clsTcagenceErr = new clsTcagence();
                clsTcagenceErr.clsResultat = new clsResultat();
                clsTcagenceErr.clsResultat.SL_RESULTAT = "FALSE";
                clsTcagenceErr.clsResultat.SL_MESSAGE = ex.Message;

                listeObjets.Add(clsTcagenceErr);
                return listeObjets;
            }
            finally
            {
                // Ends the transaction with the flag from the last entry's result, as in the full
                // listing.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return listeObjets;
        }
        #endregion


        #region / *  SERVICE Tcpays * /

        /// <summary>
        /// Applies each country entry through the business layer within one transaction and returns
        /// a single status object, not one per entry.
        /// </summary>
        public clsTcpays pvgMajTcpays(List<clsTcpays> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();

            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcpays> listeObjets = new List<clsTcpays>();

            CultureInfo cult = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cult;


            // Required fields depend on TYPEOPERATION: "1" and "2" need ID_PAYS, while "0" and "1"
            // need LIBELLE_PAYS and STATUT_PAYS. For example, an entry with TYPEOPERATION "2" and
            // only ID_PAYS passes, while "1" needs all three. Any other non-empty code passes with
            // no field checks.
            foreach (clsTcpays clsTcpays in Objets)
            {
                // controle ! 
                if (clsTcpays.clsObjetEnvoi == null)
                {
                    clsTcpays clsTcpaysErr = new clsTcpays();

                    clsTcpaysErr.clsResultat = new clsResultat();
                    clsTcpaysErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcpaysErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcpaysErr.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    listeObjets.Add(clsTcpaysErr);
                    // The list is still empty here, so index 0 is the error just added.
                    return listeObjets[0];
                }
                if (string.IsNullOrEmpty(clsTcpays.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcpays clsTcpaysErr = new clsTcpays();

                    clsTcpaysErr.clsResultat = new clsResultat();
                    clsTcpaysErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcpaysErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcpaysErr.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    listeObjets.Add(clsTcpaysErr);
                    return listeObjets[0];

                }
                if (string.IsNullOrEmpty(clsTcpays.ID_PAYS) && (clsTcpays.clsObjetEnvoi.TYPEOPERATION == "1" || clsTcpays.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTcpays clsTcpaysErr = new clsTcpays();

                    clsTcpaysErr.clsResultat = new clsResultat();
                    clsTcpaysErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcpaysErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcpaysErr.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_PAYS";

                    listeObjets.Add(clsTcpaysErr);
                    return listeObjets[0];

                }
                if (string.IsNullOrEmpty(clsTcpays.LIBELLE_PAYS) && (clsTcpays.clsObjetEnvoi.TYPEOPERATION == "0" || clsTcpays.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcpays clsTcpaysErr = new clsTcpays();

                    clsTcpaysErr.clsResultat = new clsResultat();
                    clsTcpaysErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcpaysErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcpaysErr.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_PAYS";

                    listeObjets.Add(clsTcpaysErr);
                    return listeObjets[0];

                }
                if (string.IsNullOrEmpty(clsTcpays.STATUT_PAYS) && (clsTcpays.clsObjetEnvoi.TYPEOPERATION == "0" || clsTcpays.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcpays clsTcpaysErr = new clsTcpays();

                    clsTcpaysErr.clsResultat = new clsResultat();
                    clsTcpaysErr.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcpaysErr.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcpaysErr.clsResultat.SL_MESSAGE = "Mandatory input !!! STATUT_PAYS";

                    listeObjets.Add(clsTcpaysErr);
                    return listeObjets[0];

                }

            }

            // Starts false, so an exception thrown anywhere in the try leaves it false and the
            // finally block ends the transaction with a true argument.
            bool vlbOperationReussie = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsTcpays clsTcpays in Objets)
                {
                    // This request object stays empty; the values sent to the business layer
                    // travel in the mapped business object instead.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    WSBLL.clsTcpaysWSBLL clsTcpaysWSBLL = new WSBLL.clsTcpaysWSBLL();

                    // Maps the transfer object onto the business-layer type, moving TYPEOPERATION
                    // from the nested request onto the business object itself.
                    BOJ.clsTcpays clsTcpays_ = new BOJ.clsTcpays();

                    clsTcpays_.ID_PAYS = clsTcpays.ID_PAYS;
                    clsTcpays_.LIBELLE_PAYS = clsTcpays.LIBELLE_PAYS;
                    clsTcpays_.STATUT_PAYS = clsTcpays.STATUT_PAYS;
                    clsTcpays_.TYPEOPERATION = clsTcpays.clsObjetEnvoi.TYPEOPERATION;
                    clsObjetRetour.SetValue(true, clsTcpaysWSBLL.pvgMiseajour(this.clsDonnee, clsTcpays_, clsObjetEnvoi), "Operation successfully completed !!!");

                    // Only successful entries add a result; a false flag adds nothing, and the
                    // loop goes on with the next entry.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsTcpays clsTcpays_R = new clsTcpays();

                        clsTcpays_R.clsResultat = new clsResultat();
                        clsTcpays_R.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsTcpays_R.clsResultat.SL_RESULTAT = "TRUE";
                        clsTcpays_R.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        listeObjets.Add(clsTcpays_R);
                    }




                }

                // Only the last entry's flag is kept, so an earlier false result does not by
                // itself change how the transaction ends.
                vlbOperationReussie = clsObjetRetour.OR_BOOLEEN;
            }
            catch (SqlException ex)
            {
                // On exception the method returns this error object directly, dropping any success
                // results gathered earlier.
                clsTcpays clsTcpaysErr = new clsTcpays();

                clsTcpaysErr.clsResultat = new clsResultat();
                clsTcpaysErr.clsResultat.SL_RESULTAT = "FALSE";
                clsTcpaysErr.clsResultat.SL_MESSAGE = ex.Message;

                listeObjets.Add(clsTcpaysErr);
                return clsTcpaysErr;
            }
            catch (Exception ex)
            {
                clsTcpays clsTcpaysErr = new clsTcpays();

                clsTcpaysErr.clsResultat = new clsResultat();
                clsTcpaysErr.clsResultat.SL_RESULTAT = "FALSE";
                clsTcpaysErr.clsResultat.SL_MESSAGE = ex.Message;

                listeObjets.Add(clsTcpaysErr);
                return clsTcpaysErr;
            }
            finally
            {
                // Passes true when an exception occurred or the last entry's flag was false.
                clsDonnee.pvgTerminerTransaction(!vlbOperationReussie);
            }

            // Returns the first success result when one was added; otherwise, for example with an
            // empty input list, it builds a new SUCCESS result.
            return listeObjets.Count > 0 ? listeObjets[0] : new clsTcpays { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion

    }
}
