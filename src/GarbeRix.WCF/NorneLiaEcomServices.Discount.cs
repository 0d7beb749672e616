/*
 * Adds, updates and lists discount records through clsDiscounttableWSBLL, converting between the
 * wire DTO clsDiscounttable and BOJ.clsDiscounttable. Both methods first copy two app settings
 * onto the shared clsDonnee and switch the thread culture to fr-FR. They then check every input
 * item before any data access, so the first bad item ends the call with a single GNE0001 error and
 * no transaction is opened. Valid items are processed one by one inside a single transaction on
 * clsDonnee, and the finally block ends it with the negated OR_BOOLEEN of the last recorded
 * outcome. Failures inside that transaction come back as clsResultat entries rather than as thrown
 * exceptions.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Web;
using clsDiscounttable = GarbeRix.DTO.clsDiscounttable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    /// <summary>
    /// logistic transport
    /// </summary>
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region Discounttable
        #region pvgMajDiscount
        /// <summary>
        /// permet d'ajouter ou mettre a jour des remises
        /// </summary>
        /// <param name="Objets">Objets</param>
        /// <returns>List of Objets</returns>
        public clsDiscounttable pvgMajDiscount(List<clsDiscounttable> Objets)
        {
            // loRetour is shared by every item and by the finally block, so after the loop it
            // holds only the outcome of the last item, or a fresh object if a catch replaced it.
            clsObjetRetour loRetour = new clsObjetRetour();
            clsObjetEnvoi loObjetEnvoi = new clsObjetEnvoi();
            // OE_D and OE_X are read from configuration and copied onto clsDonnee, not taken from
            // the caller; clsDonnee keeps them even though loObjetEnvoi is replaced later for each
            // item.
            loObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            loObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;
            List<clsDiscounttable> liste = new List<clsDiscounttable>();
            // The culture is set on the current thread and stays in force after this method
            // returns; it governs the float.Parse below, so a Discount_Percent such as "12,5" is
            // read with fr-FR number separators.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;


            // The first pass only checks the items. Its if/else-if chain stops at the first
            // missing field of the first failing item, so one call reports at most one error.
            foreach (clsDiscounttable loItemEnvoi in Objets)
            {
                // A null clsObjetEnvoi is tested first because every later condition reads
                // TYPEOPERATION through it.
                if (loItemEnvoi.clsObjetEnvoi == null)
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }
                else if (string.IsNullOrEmpty(loItemEnvoi.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }


                else if (string.IsNullOrEmpty(loItemEnvoi.DiscountID) && (loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "1" || loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    // DiscountID is required only when TYPEOPERATION is "1" or "2". Operation "0"
                    // may omit it, and any other non-empty TYPEOPERATION value passes every check
                    // after this one.
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! DiscountID";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }

                else if (string.IsNullOrEmpty(loItemEnvoi.DiscountTitle) && (loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // The checks from here down apply only to TYPEOPERATION "0" or "1", which must
                    // carry the title, coupon code, description, percent, status and both user
                    // IDs; an item with TYPEOPERATION "2" needs only DiscountID.
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! DiscountTitle";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }

                else if (string.IsNullOrEmpty(loItemEnvoi.CouponCode) && (loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! CouponCode";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }

                else if (string.IsNullOrEmpty(loItemEnvoi.DiscountDescription) && (loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! DiscountDescription";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }

                else if (string.IsNullOrEmpty(loItemEnvoi.Discount_Percent) && (loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! Discount_Percent";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }

                else if (string.IsNullOrEmpty(loItemEnvoi.StatusID) && (loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }

                else if (string.IsNullOrEmpty(loItemEnvoi.CreatedBy_UserID) && (loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }
                else if (string.IsNullOrEmpty(loItemEnvoi.UpdatedBy_UserID) && (loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || loItemEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! UpdatedBy_UserID";
                    liste.Add(loDiscounttable);
                    return liste[0];
                }
            }
            // Processing starts only after every item has passed the checks above, so a failing
            // item never leaves earlier items half-written.
            try
            {
                // One transaction covers the whole batch. Every pvgMiseajour call below runs
                // inside it, and it is ended only in the finally block.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsDiscounttable loItemEnvoi in Objets)
                {
                    // A new clsObjetEnvoi is created for each item, so it carries none of the
                    // configuration values set at the top; those reach the data layer only through
                    // clsDonnee.
                    loObjetEnvoi = new clsObjetEnvoi();
                    clsDiscounttableWSBLL loBLLDiscounttable = new clsDiscounttableWSBLL();
                    BOJ.clsDiscounttable loWSDiscounttable = new BOJ.clsDiscounttable();
                    loWSDiscounttable.DiscountID = loItemEnvoi.DiscountID;
                    loWSDiscounttable.DiscountTitle = loItemEnvoi.DiscountTitle;
                    loWSDiscounttable.CouponCode = loItemEnvoi.CouponCode;
                    loWSDiscounttable.DiscountDescription = loItemEnvoi.DiscountDescription;
                    // An empty percent becomes 0. Validation makes it non-empty for operations "0"
                    // and "1", so this default applies only to other operation codes. A
                    // non-numeric string throws a FormatException, which the general catch turns
                    // into an error entry.
                    loWSDiscounttable.Discount_Percent = string.IsNullOrEmpty(loItemEnvoi.Discount_Percent) ? 0f : float.Parse(loItemEnvoi.Discount_Percent);
                    loWSDiscounttable.StatusID = loItemEnvoi.StatusID;
                    loWSDiscounttable.CreatedBy_UserID = loItemEnvoi.CreatedBy_UserID;
                    loWSDiscounttable.UpdatedBy_UserID = loItemEnvoi.UpdatedBy_UserID;
                    // The operation code travels on the business object itself. pvgMiseajour
                    // receives it there and not through loObjetEnvoi.
                    loWSDiscounttable.TYPEOPERATION = loItemEnvoi.clsObjetEnvoi.TYPEOPERATION;
                    // The result of pvgMiseajour is recorded through SetValue, and OR_BOOLEEN on
                    // loRetour is then tested to decide whether a success entry is added.
                    loRetour.SetValue(true, loBLLDiscounttable.pvgMiseajour(clsDonnee, loWSDiscounttable, loObjetEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is not true, nothing is added for this item and the loop
                    // goes on to the next one.
                    if (loRetour.OR_BOOLEEN == true)
                    {
                        clsDiscounttable loDiscounttable = new clsDiscounttable();
                        loDiscounttable.clsResultat = new clsResultat();
                        loDiscounttable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        loDiscounttable.clsResultat.SL_RESULTAT = "TRUE";
                        loDiscounttable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        liste.Add(loDiscounttable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // loRetour is replaced by a fresh object here, so the flag passed to
                // pvgTerminerTransaction in finally comes from that new object and not from the
                // last successful item.
                loRetour = new clsObjetRetour();
                clsDiscounttable loDiscounttable = new clsDiscounttable();
                loDiscounttable.clsResultat = new clsResultat();
                loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                loDiscounttable.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(loDiscounttable);
            }
            catch (Exception ex)
            {
                loRetour = new clsObjetRetour();
                clsDiscounttable loDiscounttable = new clsDiscounttable();
                loDiscounttable.clsResultat = new clsResultat();
                loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                loDiscounttable.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(loDiscounttable);
            }
            finally
            {
                // This runs on every path out of the try, including after a catch, and receives
                // the negation of the current OR_BOOLEEN. Validation failures return earlier and
                // never reach it, which matches the transaction never having been started.
                clsDonnee.pvgTerminerTransaction(!(loRetour.OR_BOOLEEN));
            }
            // Only the last entry is returned. After an exception that is the error entry, because
            // the catch appends it after any success entries. If nothing was added, for example
            // with an empty Objets, a success result is built here instead.
            return liste.Count > 0 ? liste[liste.Count - 1] : new clsDiscounttable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion

        #region pvgListeDiscount
        /// <summary>
        /// permet de rechercher la liste des remises par plusieurs paramètres
        /// </summary>
        /// <param name="Objets">Objets</param>
        /// <returns>List of Objets</returns>
        public List<clsDiscounttable> pvgListeDiscount(List<clsObjetEnvoiListe> Objets)
        {
            // As in pvgMajDiscount, loRetour is shared across all items and its final OR_BOOLEEN
            // is what the finally block uses.
            clsObjetRetour loRetour = new clsObjetRetour();
            clsObjetEnvoi loObjetEnvoi = new clsObjetEnvoi();
            // The same configuration values are copied onto clsDonnee before any query runs.
            loObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            loObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;
            List<clsDiscounttable> liste = new List<clsDiscounttable>();
            // The fr-FR culture also affects the ToString calls on row values below, for example
            // how a numeric percent is formatted.
            CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            // TYPEOPERATION must be non-empty here even though only OE_PARAM is passed on to the
            // query. The first item without clsObjetEnvoi or TYPEOPERATION ends the call.
            foreach (clsObjetEnvoiListe loItemEnvoi in Objets)
            {
                if (loItemEnvoi.clsObjetEnvoi == null)
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    liste.Add(loDiscounttable);
                    // On a validation error the returned list holds only that single error entry.
                    return liste;
                }
                else if (string.IsNullOrEmpty(loItemEnvoi.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsDiscounttable loDiscounttable = new clsDiscounttable();
                    loDiscounttable.clsResultat = new clsResultat();
                    loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    loDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    liste.Add(loDiscounttable);
                    return liste;
                }
            }
            try
            {
                // All searches in the batch run inside one transaction opened on clsDonnee.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe loItemEnvoi in Objets)
                {
                    // Only OE_PARAM from the caller's item is forwarded. The other members of the
                    // incoming item are not copied onto this object.
                    loObjetEnvoi = new clsObjetEnvoi();
                    clsDiscounttableWSBLL loBLLDiscounttable = new clsDiscounttableWSBLL();
                    // Each input item produces its own query, and its results are appended to the
                    // same list as those of the earlier items.
                    loObjetEnvoi.OE_PARAM = loItemEnvoi.OE_PARAM;
                    loRetour.SetValue(true, loBLLDiscounttable.pvgChargerDansDataSet(clsDonnee, loObjetEnvoi), "Operation successfully completed !!!");
                    if (loRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table of the returned DataSet is read, and each of its
                        // rows becomes one entry marked SUCCESS.
                        if (loRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow loDataRow in loRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsDiscounttable loDiscounttable = new clsDiscounttable();
                                loDiscounttable.clsResultat = new clsResultat();
                                // The column names must match what pvgChargerDansDataSet returns;
                                // a missing column throws an ArgumentException, which the general
                                // catch reports. A database NULL turns into an empty string
                                // through ToString.
                                loDiscounttable.DiscountID = loDataRow["DiscountID"].ToString();
                                loDiscounttable.DiscountTitle = loDataRow["DiscountTitle"].ToString();
                                loDiscounttable.CouponCode = loDataRow["CouponCode"].ToString();
                                loDiscounttable.DiscountDescription = loDataRow["DiscountDescription"].ToString();
                                // The percent comes back as text formatted under the current
                                // culture, so a stored 12.5 is returned as "12,5" if the column
                                // holds a number.
                                loDiscounttable.Discount_Percent = loDataRow["Discount_Percent"].ToString();
                                loDiscounttable.StatusID = loDataRow["StatusID"].ToString();
                                loDiscounttable.CreatedBy_UserID = loDataRow["CreatedBy_UserID"].ToString();
                                loDiscounttable.UpdatedBy_UserID = loDataRow["UpdatedBy_UserID"].ToString();
                                loDiscounttable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                loDiscounttable.clsResultat.SL_RESULTAT = "TRUE";
                                loDiscounttable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                liste.Add(loDiscounttable);
                            }
                        }
                        else
                        {
                            // An empty result adds one GNE0280 entry for this item only. Later
                            // items are still queried, so a single list can mix rows and "No items
                            // found" markers.
                            clsDiscounttable loDiscounttable = new clsDiscounttable();
                            loDiscounttable.clsResultat = new clsResultat();
                            loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                            loDiscounttable.clsResultat.SL_MESSAGE = "No items found !!!";
                            liste.Add(loDiscounttable);
                        }
                    }
                    else
                    {
                        // When OR_BOOLEEN is not true, the same GNE0280 entry is added as for an
                        // empty table, so callers cannot tell these two cases apart.
                        clsDiscounttable loDiscounttable = new clsDiscounttable();
                        loDiscounttable.clsResultat = new clsResultat();
                        loDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                        loDiscounttable.clsResultat.SL_MESSAGE = "No items found !!!";
                        liste.Add(loDiscounttable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // An exception stops the remaining items, but entries already added are kept and
                // the error entry is appended after them.
                clsDiscounttable loDiscounttable = new clsDiscounttable();
                loDiscounttable.clsResultat = new clsResultat();
                loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                loDiscounttable.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(loDiscounttable);
            }
            catch (Exception ex)
            {
                clsDiscounttable loDiscounttable = new clsDiscounttable();
                loDiscounttable.clsResultat = new clsResultat();
                loDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                loDiscounttable.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(loDiscounttable);
            }
            finally
            {
                // The transaction receives the negation of the last OR_BOOLEEN. Unlike
                // pvgMajDiscount, the catches here do not replace loRetour, so after an exception
                // it still holds the outcome of the last completed query.
                clsDonnee.pvgTerminerTransaction(!(loRetour.OR_BOOLEEN));
            }
            // The whole list is returned, with one entry per found row, one marker per empty or
            // failed query, and at most one exception entry at the end.
            return liste;
        }
        #endregion
        #endregion
    }
}
