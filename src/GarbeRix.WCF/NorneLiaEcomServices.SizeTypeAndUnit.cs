/*
 * Exposes three service operations that read size types or write units through business-layer
 * classes, and wraps every outcome in result objects instead of throwing. Each operation copies
 * two app settings into the shared clsDonnee, forces the thread culture to fr-FR, and validates
 * every input entry before touching the data layer. It then opens one transaction for the whole
 * batch. Inside it, each entry gets its own business-layer call, and the rows or status objects
 * are appended to one list in input order. The finally block ends the transaction using the last
 * OR_BOOLEEN seen, so the final entry's outcome decides the argument passed.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsUnittable = GarbeRix.DTO.clsUnittable;
using clsSizetypetable = GarbeRix.DTO.clsSizetypetable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        /// <summary>
        /// Returns one list for the whole batch. On success it holds one row per data row for each
        /// entry, and an entry whose load yields no rows adds a single GNE0280 row instead. For two
        /// entries returning 3 and 0 rows, the list holds 3 SUCCESS rows followed by one GNE0280
        /// row.
        /// </summary>
        public List<clsSizetypetable> pvgListeSizeType(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour wloObjetRetour = new clsObjetRetour();
            clsObjetEnvoi wloObjetEnvoi = new clsObjetEnvoi();

            // These settings go onto clsDonnee, not onto the per-entry objects built later, so
            // every data-layer call in the loop sees them only through clsDonnee.
            wloObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            wloObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = wloObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = wloObjetEnvoi.OE_X;

            List<clsSizetypetable> wlstypeListePhrase = new List<clsSizetypetable>();
            // Sets the culture on the current thread, so later culture-sensitive conversions in
            // the call, such as ToString on date or decimal column values, use French formatting;
            // the setting is not restored before returning.
            var culture1 = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture1;

            // Validation runs over all entries before any transaction starts, so a rejected
            // request never opens one; the first bad entry ends the call with a one-element list,
            // and later entries are not checked.
            foreach (clsObjetEnvoiListe wloLigne in Objets)
            {
                // A missing clsObjetEnvoi is rejected before TYPEOPERATION is read, so the next
                // check never dereferences null.
                if (wloLigne.clsObjetEnvoi == null)
                {
                    clsSizetypetable wloLignePhrase = new clsSizetypetable();
                    wloLignePhrase.clsResultat = new clsResultat();
                    wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                    wloLignePhrase.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    wlstypeListePhrase.Add(wloLignePhrase);
                    return wlstypeListePhrase;
                }
                // TYPEOPERATION is only checked for presence here; its value is not read anywhere
                // else in this method.
                if (string.IsNullOrEmpty(wloLigne.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSizetypetable wloLignePhrase = new clsSizetypetable();
                    wloLignePhrase.clsResultat = new clsResultat();
                    wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                    wloLignePhrase.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    wlstypeListePhrase.Add(wloLignePhrase);
                    return wlstypeListePhrase;
                }
            }

            try
            {
                // One transaction wraps all entries, so this single begin pairs with the single
                // end in the finally block however many entries there are.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe wloLigne in Objets)
                {
                    // The fresh send object carries only OE_PARAM; OE_D and OE_X set earlier are
                    // not copied onto it.
                    wloObjetEnvoi = new clsObjetEnvoi();
                    var wolclsSizetypetableWSBLL = new clsSizetypetableWSBLL();

                    wloObjetEnvoi.OE_PARAM = wloLigne.OE_PARAM;

                    // SetValue receives true and the loaded data set together, and OR_BOOLEEN is
                    // then read back from the same object, so the branch below follows whatever
                    // SetValue stores rather than a value computed here.
                    wloObjetRetour.SetValue(true, wolclsSizetypetableWSBLL.pvgChargerDansDataSet(clsDonnee, wloObjetEnvoi), "Operation successfully completed !!!");
                    if (wloObjetRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table of the data set is read. An empty table and a false
                        // OR_BOOLEEN both produce the same GNE0280 row, so callers cannot tell
                        // them apart from the result.
                        if (wloObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            //si reussi alors ajouter l'ecriture clsSizetypetable
                            foreach (System.Data.DataRow dr in wloObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var UneLignePhrase = new clsSizetypetable();
                                UneLignePhrase.clsResultat = new clsResultat();
                                // Columns are looked up by name, so the load behind
                                // pvgChargerDansDataSet must return SizeTypeID and SizeType, or
                                // the indexer throws and a catch below reports it. A DBNull value
                                // becomes an empty string through ToString.
                                UneLignePhrase.SizeTypeID = dr["SizeTypeID"].ToString();
                                UneLignePhrase.SizeType = dr["SizeType"].ToString();

                                
                                UneLignePhrase.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                UneLignePhrase.clsResultat.SL_RESULTAT = "TRUE";
                                UneLignePhrase.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                wlstypeListePhrase.Add(UneLignePhrase);

                            }
                        }
                        else
                        {
                            var wloLignePhrase = new clsSizetypetable();
                            wloLignePhrase.clsResultat = new clsResultat();
                            wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                            wloLignePhrase.clsResultat.SL_MESSAGE = "No items found !!!";
                            wlstypeListePhrase.Add(wloLignePhrase);
                        }
                    }
                    else
                    {
                        var wloLignePhrase = new clsSizetypetable();
                        wloLignePhrase.clsResultat = new clsResultat();
                        wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                        wloLignePhrase.clsResultat.SL_MESSAGE = "No items found !!!";
                        wlstypeListePhrase.Add(wloLignePhrase);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Rows already appended for earlier entries stay in the list, and this error row
                // comes last with no SL_CODEMESSAGE. For example, a failure on the second of three
                // entries gives the first entry's rows followed by one FALSE row.
                var wloLignePhrase = new clsSizetypetable();
                wloLignePhrase.clsResultat = new clsResultat();
                wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                wloLignePhrase.clsResultat.SL_MESSAGE = ex.Message;
                wlstypeListePhrase.Add(wloLignePhrase);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a missing column in the data set, is reported with
                // the same shape as the SQL case.
                var wloLignePhrase = new clsSizetypetable();
                wloLignePhrase.clsResultat = new clsResultat();

                wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                wloLignePhrase.clsResultat.SL_MESSAGE = ex.Message;
                wlstypeListePhrase.Add(wloLignePhrase);
            }
            finally
            {
                // wloObjetRetour is not reset in either catch, so the argument reflects the last
                // SetValue that completed, or the object's initial state if the failure came
                // before the first one.
                clsDonnee.pvgTerminerTransaction(!wloObjetRetour.OR_BOOLEEN);

            }

            return wlstypeListePhrase;

        }


        /// <summary>
        /// Same flow and result shape as pvgListeSizeType; only the business-layer load differs,
        /// and it must return the same two columns for the mapping below.
        /// </summary>
        public List<clsSizetypetable> pvgListeSizeTypeCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour wloObjetRetour = new clsObjetRetour();
            clsObjetEnvoi wloObjetEnvoi = new clsObjetEnvoi();

            wloObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            wloObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = wloObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = wloObjetEnvoi.OE_X;

            List<clsSizetypetable> wlstypeListePhrase = new List<clsSizetypetable>();
            var culture1 = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture1;

            foreach (clsObjetEnvoiListe wloLigne in Objets)
            {
                if (wloLigne.clsObjetEnvoi == null)
                {
                    clsSizetypetable wloLignePhrase = new clsSizetypetable();
                    wloLignePhrase.clsResultat = new clsResultat();
                    wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                    wloLignePhrase.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    wlstypeListePhrase.Add(wloLignePhrase);
                    return wlstypeListePhrase;
                }
                if (string.IsNullOrEmpty(wloLigne.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSizetypetable wloLignePhrase = new clsSizetypetable();
                    wloLignePhrase.clsResultat = new clsResultat();
                    wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                    wloLignePhrase.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    wlstypeListePhrase.Add(wloLignePhrase);
                    return wlstypeListePhrase;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe wloLigne in Objets)
                {
                    wloObjetEnvoi = new clsObjetEnvoi();
                    var wolclsSizetypetableWSBLL = new clsSizetypetableWSBLL();

                    wloObjetEnvoi.OE_PARAM = wloLigne.OE_PARAM;

                    // The only difference from the loop in pvgListeSizeType lies in this call, so
                    // row mapping and messages stay identical only while both methods are changed
                    // together.
                    wloObjetRetour.SetValue(true, wolclsSizetypetableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, wloObjetEnvoi), "Operation successfully completed !!!");
                    if (wloObjetRetour.OR_BOOLEEN == true)
                    {
                        if (wloObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            //si reussi alors ajouter l'ecriture clsSizetypetable
                            foreach (System.Data.DataRow dr in wloObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var UneLignePhrase = new clsSizetypetable();
                                UneLignePhrase.clsResultat = new clsResultat();
                                UneLignePhrase.SizeTypeID = dr["SizeTypeID"].ToString();
                                UneLignePhrase.SizeType = dr["SizeType"].ToString();


                                UneLignePhrase.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                UneLignePhrase.clsResultat.SL_RESULTAT = "TRUE";
                                UneLignePhrase.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                wlstypeListePhrase.Add(UneLignePhrase);

                            }
                        }
                        else
                        {
                            var wloLignePhrase = new clsSizetypetable();
                            wloLignePhrase.clsResultat = new clsResultat();
                            wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                            wloLignePhrase.clsResultat.SL_MESSAGE = "No items found !!!";
                            wlstypeListePhrase.Add(wloLignePhrase);
                        }
                    }
                    else
                    {
                        var wloLignePhrase = new clsSizetypetable();
                        wloLignePhrase.clsResultat = new clsResultat();
                        wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                        wloLignePhrase.clsResultat.SL_MESSAGE = "No items found !!!";
                        wlstypeListePhrase.Add(wloLignePhrase);
                    }
                }
            }
            catch (SqlException ex)
            {
                var wloLignePhrase = new clsSizetypetable();
                wloLignePhrase.clsResultat = new clsResultat();
                wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                wloLignePhrase.clsResultat.SL_MESSAGE = ex.Message;
                wlstypeListePhrase.Add(wloLignePhrase);
            }
            catch (Exception ex)
            {
                var wloLignePhrase = new clsSizetypetable();
                wloLignePhrase.clsResultat = new clsResultat();

                wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                wloLignePhrase.clsResultat.SL_MESSAGE = ex.Message;
                wlstypeListePhrase.Add(wloLignePhrase);
            }
            finally
            {
                clsDonnee.pvgTerminerTransaction(!wloObjetRetour.OR_BOOLEEN);

            }

            return wlstypeListePhrase;

        }

        /// <summary>
        /// Applies a batch of unit changes inside one transaction and returns a single result
        /// object rather than a list; the list is only a working buffer whose first element becomes
        /// the answer.
        /// </summary>
        public clsUnittable pvgMajUnit(List<clsUnittable> Objets)
        {
            clsObjetRetour wloObjetRetour = new clsObjetRetour();
            clsObjetEnvoi wloObjetEnvoi = new clsObjetEnvoi();

            wloObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            wloObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = wloObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = wloObjetEnvoi.OE_X;

            List<clsUnittable> wlstypeListePhrase = new List<clsUnittable>();
            var culture1 = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture1;

            // Every entry is checked before any write, so an invalid entry anywhere stops the
            // whole batch with nothing sent to the business layer.
            foreach (clsUnittable wloLigne in Objets)
            {
                if (wloLigne.clsObjetEnvoi == null)
                {
                    clsUnittable wloLignePhrase = new clsUnittable();
                    wloLignePhrase.clsResultat = new clsResultat();
                    wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                    wloLignePhrase.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    wlstypeListePhrase.Add(wloLignePhrase);
                    return wlstypeListePhrase[0];
                }
                if (string.IsNullOrEmpty(wloLigne.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUnittable wloLignePhrase = new clsUnittable();
                    wloLignePhrase.clsResultat = new clsResultat();
                    wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                    wloLignePhrase.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    wlstypeListePhrase.Add(wloLignePhrase);
                    return wlstypeListePhrase[0];
                }
                // Required fields depend on TYPEOPERATION: UnitID for "1" and "2", UnitTitle for
                // "0" and "1". So "0" with an empty UnitID passes, "2" with an empty UnitTitle
                // passes, and "1" needs both. Any other non-empty value passes both checks.
                if (string.IsNullOrEmpty(wloLigne.UnitID) && (wloLigne.clsObjetEnvoi.TYPEOPERATION == "1" || wloLigne.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsUnittable wloLignePhrase = new clsUnittable();
                    wloLignePhrase.clsResultat = new clsResultat();
                    wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                    wloLignePhrase.clsResultat.SL_MESSAGE = "Mandatory input !!! UnitID";
                    wlstypeListePhrase.Add(wloLignePhrase);
                    return wlstypeListePhrase[0];
                }
                if (string.IsNullOrEmpty(wloLigne.UnitTitle) && (wloLigne.clsObjetEnvoi.TYPEOPERATION == "0" || wloLigne.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsUnittable wloLignePhrase = new clsUnittable();
                    wloLignePhrase.clsResultat = new clsResultat();
                    wloLignePhrase.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                    wloLignePhrase.clsResultat.SL_MESSAGE = "Mandatory input !!! UnitTitle";
                    wlstypeListePhrase.Add(wloLignePhrase);
                    return wlstypeListePhrase[0];
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsUnittable wloLigne in Objets)
                {
                    wloObjetEnvoi = new clsObjetEnvoi();
                    var wolclsUnittableWSBLL = new clsUnittableWSBLL();
                    // The business layer takes the BOJ unit type, so the incoming DTO fields and
                    // TYPEOPERATION are copied across; only these three values are passed on.
                    var wologclsUnittable = new BOJ.clsUnittable();

                    wologclsUnittable.UnitID = wloLigne.UnitID;
                    wologclsUnittable.UnitTitle = wloLigne.UnitTitle;
                    wologclsUnittable.TYPEOPERATION = wloLigne.clsObjetEnvoi.TYPEOPERATION;

                    // wloObjetEnvoi here is freshly built and carries no values set in this
                    // method.
                    wloObjetRetour.SetValue(true, wolclsUnittableWSBLL.pvgMiseajour(clsDonnee, wologclsUnittable, wloObjetEnvoi), "Operation successfully completed !!!");
                    // There is no else branch: an entry whose update reports false adds nothing to
                    // the list, and the loop goes on to the next entry.
                    if (wloObjetRetour.OR_BOOLEEN == true)
                    {
                                var UneLignePhrase = new clsUnittable();
                                UneLignePhrase.clsResultat = new clsResultat();


                                UneLignePhrase.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                UneLignePhrase.clsResultat.SL_RESULTAT = "TRUE";
                                UneLignePhrase.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                wlstypeListePhrase.Add(UneLignePhrase);                        

                    }
                }
            }
            catch (SqlException ex)
            {
                // Both catches replace wloObjetRetour with a new object before the finally block
                // reads OR_BOOLEEN, so the transaction end sees that new object's default flag
                // rather than the last entry's result.
                wloObjetRetour = new clsObjetRetour();
                // Clearing drops success rows from earlier entries, so the error row is element 0
                // and is the one returned.
                wlstypeListePhrase.Clear();
                var wloLignePhrase = new clsUnittable();
                wloLignePhrase.clsResultat = new clsResultat();
                wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                wloLignePhrase.clsResultat.SL_MESSAGE = ex.Message;
                wlstypeListePhrase.Add(wloLignePhrase);
            }
            catch (Exception ex)
            {
                wloObjetRetour = new clsObjetRetour();
                wlstypeListePhrase.Clear();
                var wloLignePhrase = new clsUnittable();
                wloLignePhrase.clsResultat = new clsResultat();

                wloLignePhrase.clsResultat.SL_RESULTAT = "FALSE";
                wloLignePhrase.clsResultat.SL_MESSAGE = ex.Message;
                wlstypeListePhrase.Add(wloLignePhrase);
            }
            finally
            {
                // Receives the negated OR_BOOLEEN of the last update, or of the fresh object set
                // in a catch.
                clsDonnee.pvgTerminerTransaction(!wloObjetRetour.OR_BOOLEEN);

            }

            // Only the first element is returned, so with several successful entries the caller
            // sees a single SUCCESS object. When the list is empty, as with an empty input or when
            // no update reported true, a newly built SUCCESS object is returned instead.
            return wlstypeListePhrase.Count > 0 ? wlstypeListePhrase[0] : new clsUnittable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };

        }

    }
}
