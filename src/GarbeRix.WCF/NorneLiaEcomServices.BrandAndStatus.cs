/*
 * Exposes service operations that list statuses and apply brand changes, and each one follows the
 * same path. It reads two app settings into the shared clsDonnee and switches the thread culture
 * to fr-FR. It then checks every input item before any database work, and runs all items inside
 * one transaction that pvgDemarrerTransaction opens and a finally block closes with
 * pvgTerminerTransaction. Each item goes to clsStatustableWSBLL or clsBrandtableWSBLL together
 * with clsDonnee and a fresh clsObjetEnvoi. Outcomes and exceptions caught inside the try are
 * reported back as clsResultat entries holding SL_CODEMESSAGE, SL_RESULTAT and SL_MESSAGE strings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;


using GarbeRix.DTO.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;

using Newtonsoft.Json;
using GarbeRix.WSBLL;

using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.WSTOOLS;
using System.Web.UI;
using System.Web;
using clsBrandtable = GarbeRix.DTO.clsBrandtable;
using clsStatustable = GarbeRix.DTO.clsStatustable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Every operation in this class uses this one instance. Each method overwrites
        /// vogCleCryptage and vogUtilisateur, then starts and ends its transaction on it, so each
        /// start call must stay paired with its end call inside the same method.
        /// </summary>
        public clsDonnee clsDonnee { get; set; } = new clsDonnee();

        #region Statustable

        /// <summary>
        /// Returns one entry per status row loaded for each input item, or error entries. Items are
        /// processed in input order, and their rows are appended one after another into a single
        /// list.
        /// </summary>
        public List<clsStatustable> pvgListeStatus(List<clsObjetEnvoiListe> Objets)
        {
            // Instanciations locales
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            // ConfigurationManager.AppSettings yields null for a missing key, so a missing setting
            // reaches clsDonnee as null rather than failing here.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // These values are set on clsDonnee before the transaction starts, so the business
            // layer can see them. The per-item clsObjetEnvoi objects created later do not carry
            // OE_D or OE_X.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsStatustable> clsLstStatusdtable = new List<clsStatustable>();

            // Culture-sensitive conversions that follow on this thread use fr-FR formatting,
            // including the ToString calls on row values. The setting stays on the thread after
            // the method returns.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            // All items are checked before any database work. The first invalid item ends the call
            // with a one-entry list and no transaction. For example, items [valid, null
            // clsObjetEnvoi, valid] return only the GNE0001 "clsObjetEnvoi" entry. A null Objets
            // list throws here, outside the try.
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsStatustable clsStatustable = new clsStatustable();
                    clsStatustable.clsResultat = new clsResultat();

                    clsStatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsStatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsLstStatusdtable.Add(clsStatustable);
                    return clsLstStatusdtable;
                }
                // Both a null and an empty TYPEOPERATION fail this check.
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsStatustable clsStatustable = new clsStatustable();
                    clsStatustable.clsResultat = new clsResultat();

                    clsStatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsStatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsLstStatusdtable.Add(clsStatustable);
                    return clsLstStatusdtable;
                }
            }

            // execution de la requette
            try
            {
                // Because the transaction starts inside the try, the finally block calls
                // pvgTerminerTransaction even if starting the transaction throws.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();

                    clsStatustableWSBLL clsStatustableWSBLL = new clsStatustableWSBLL();
                    // Only OE_PARAM is copied from the input item into the object sent to the
                    // business layer.
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // SetValue receives the DataSet returned by the load, and OR_BOOLEEN is read
                    // back right after, so the branches below depend on what SetValue stores.
                    clsObjetRetour.SetValue(true, clsStatustableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi),
                            "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the DataSet is read. Columns StatusID and
                        // StatusTitle must exist in it, or the indexers below throw and the
                        // generic catch handles it.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsStatustable clsStatustable = new clsStatustable();
                                clsStatustable.clsResultat = new clsResultat();
                                // A database NULL becomes an empty string, because DBNull.ToString
                                // returns String.Empty.
                                clsStatustable.StatusID = dr["StatusID"].ToString();
                                clsStatustable.StatusTitle = dr["StatusTitle"].ToString();

                                clsStatustable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsStatustable.clsResultat.SL_RESULTAT = "TRUE";
                                clsStatustable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsLstStatusdtable.Add(clsStatustable);
                            }
                        }

                        else
                        {

                            // One "No items found" entry is added per item that yields zero rows.
                            // For example, if the first item gives 3 rows and the second gives
                            // none, the list holds 3 SUCCESS entries and then 1 GNE0280 entry.
                            clsStatustable clsStatustable = new clsStatustable();
                            clsStatustable.clsResultat = new clsResultat();

                            clsStatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                            clsStatustable.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsLstStatusdtable.Add(clsStatustable);
                        }

                    }
                    else
                    {

                        clsStatustable clsStatustable = new clsStatustable();
                        clsStatustable.clsResultat = new clsResultat();

                        clsStatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                        clsStatustable.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsLstStatusdtable.Add(clsStatustable);
                    }
                }
            }
            catch (SqlException ex)
            {
                // SQL errors stop the loop. Entries built for earlier items stay in the list, and
                // this error entry, which has no SL_CODEMESSAGE, is added after them.
                clsStatustable clsStatustable = new clsStatustable();
                clsStatustable.clsResultat = new clsResultat();

                clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsStatustable.clsResultat.SL_MESSAGE = ex.Message;
                clsLstStatusdtable.Add(clsStatustable);
            }
            catch (Exception ex)
            {

                // Any other exception, including a missing column or a missing table, is reported
                // in the same shape as the SQL error entry.
                clsStatustable clsStatustable = new clsStatustable();
                clsStatustable.clsResultat = new clsResultat();

                clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsStatustable.clsResultat.SL_MESSAGE = ex.Message;
                clsLstStatusdtable.Add(clsStatustable);
            }
            finally
            {
                // The argument is true when OR_BOOLEEN is false. If an exception occurs,
                // OR_BOOLEEN keeps whatever the last completed SetValue call stored.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            // An empty Objets list passes validation, opens and ends a transaction, and returns an
            // empty list.
            return clsLstStatusdtable;
        }

        /// <summary>
        /// Follows the same validation, transaction and mapping steps as pvgListeStatus. The only
        /// difference is that it loads through pvgChargerDansDataSetPourCombo, and it expects the
        /// same StatusID and StatusTitle columns.
        /// </summary>
        public List<clsStatustable> pvgListeStatusCombo(List<clsObjetEnvoiListe> Objets)
        {
            // Instanciations locales
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsStatustable> clsLstStatusdtable = new List<clsStatustable>();

            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsStatustable clsStatustable = new clsStatustable();
                    clsStatustable.clsResultat = new clsResultat();

                    clsStatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsStatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsLstStatusdtable.Add(clsStatustable);
                    return clsLstStatusdtable;
                }
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsStatustable clsStatustable = new clsStatustable();
                    clsStatustable.clsResultat = new clsResultat();

                    clsStatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                    clsStatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsLstStatusdtable.Add(clsStatustable);
                    return clsLstStatusdtable;
                }
            }

            // execution de la requette
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();

                    clsStatustableWSBLL clsStatustableWSBLL = new clsStatustableWSBLL();
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // Only this load call differs from the one in pvgListeStatus. Each item's
                    // OE_PARAM is passed on in the same way.
                    clsObjetRetour.SetValue(true, clsStatustableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi),
                            "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsStatustable clsStatustable = new clsStatustable();
                                clsStatustable.clsResultat = new clsResultat();
                                clsStatustable.StatusID = dr["StatusID"].ToString();
                                clsStatustable.StatusTitle = dr["StatusTitle"].ToString();

                                clsStatustable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsStatustable.clsResultat.SL_RESULTAT = "TRUE";
                                clsStatustable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsLstStatusdtable.Add(clsStatustable);
                            }
                        }

                        else
                        {

                            clsStatustable clsStatustable = new clsStatustable();
                            clsStatustable.clsResultat = new clsResultat();

                            clsStatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                            clsStatustable.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsLstStatusdtable.Add(clsStatustable);
                        }

                    }
                    else
                    {

                        clsStatustable clsStatustable = new clsStatustable();
                        clsStatustable.clsResultat = new clsResultat();

                        clsStatustable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                        clsStatustable.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsLstStatusdtable.Add(clsStatustable);
                    }
                }
            }
            catch (SqlException ex)
            {
                clsStatustable clsStatustable = new clsStatustable();
                clsStatustable.clsResultat = new clsResultat();

                clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsStatustable.clsResultat.SL_MESSAGE = ex.Message;
                clsLstStatusdtable.Add(clsStatustable);
            }
            catch (Exception ex)
            {

                clsStatustable clsStatustable = new clsStatustable();
                clsStatustable.clsResultat = new clsResultat();

                clsStatustable.clsResultat.SL_RESULTAT = "FALSE";
                clsStatustable.clsResultat.SL_MESSAGE = ex.Message;
                clsLstStatusdtable.Add(clsStatustable);
            }
            finally
            {
                // As in pvgListeStatus, the argument depends only on the OR_BOOLEEN value from the
                // last completed SetValue call.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return clsLstStatusdtable;
        }
        #endregion
        #region Brand

        /// <summary>
        /// Applies every brand item inside one transaction and returns a single result object
        /// rather than a list. That object is the last entry built, or a default success object.
        /// </summary>
        public clsBrandtable pvgMajBrand(List<clsBrandtable> Objets)
        {
            // Instanciations locales
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;


            // The list collects entries so that the method can return its first entry on a
            // validation failure and its last entry after processing.
            List<clsBrandtable> lstclsBrandtable = new List<clsBrandtable>();

            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {

                    clsBrandtable clsBrandtable = new clsBrandtable();
                    clsBrandtable.clsResultat = new clsResultat();

                    clsBrandtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsBrandtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsBrandtable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstclsBrandtable.Add(clsBrandtable);
                    // On a validation failure the list holds just this entry, so index 0 is the
                    // error being reported.
                    return lstclsBrandtable[0];
                }

                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {

                    clsBrandtable clsBrandtable = new clsBrandtable();
                    clsBrandtable.clsResultat = new clsResultat();

                    clsBrandtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsBrandtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsBrandtable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstclsBrandtable.Add(clsBrandtable);
                    return lstclsBrandtable[0];
                }


                // The required fields depend on TYPEOPERATION. "0" needs BrandTitle and StatusID,
                // "1" needs BrandID, BrandTitle and StatusID, and "2" needs only BrandID. Any
                // other value passes these checks with no field required.
                if (String.IsNullOrEmpty(item.BrandID) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {

                    clsBrandtable clsBrandtable = new clsBrandtable();
                    clsBrandtable.clsResultat = new clsResultat();

                    clsBrandtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsBrandtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsBrandtable.clsResultat.SL_MESSAGE = "Mandatory input !!! BrandID";
                    lstclsBrandtable.Add(clsBrandtable);
                    return lstclsBrandtable[0];
                }

                // For example, TYPEOPERATION "1" with BrandID "7" and an empty BrandTitle passes
                // the BrandID check and stops here.
                if (String.IsNullOrEmpty(item.BrandTitle) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {

                    clsBrandtable clsBrandtable = new clsBrandtable();
                    clsBrandtable.clsResultat = new clsResultat();

                    clsBrandtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsBrandtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsBrandtable.clsResultat.SL_MESSAGE = "Mandatory input !!! BrandTitle";
                    lstclsBrandtable.Add(clsBrandtable);
                    return lstclsBrandtable[0];
                }

                // StatusID is required for the same two operations as BrandTitle.
                if (String.IsNullOrEmpty(item.StatusID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {

                    clsBrandtable clsBrandtable = new clsBrandtable();
                    clsBrandtable.clsResultat = new clsResultat();

                    clsBrandtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsBrandtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsBrandtable.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    lstclsBrandtable.Add(clsBrandtable);
                    return lstclsBrandtable[0];
                }

            }

            // execution de la requette
            bool vlbEchecBrand = false;
            try
            {
                // The transaction is opened only after every item has passed validation, so a bad
                // item never leaves a transaction open.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();

                    clsBrandtableWSBLL clsBrandtableWSBLL = new clsBrandtableWSBLL();
                    // This object is of the GarbeRix.BOJ type that pvgMiseajour takes, and it is
                    // separate from the DTO clsBrandtable used for input and results. The braces
                    // that follow only group the field copies.
                    GarbeRix.BOJ.clsBrandtable clsBrandtable = new GarbeRix.BOJ.clsBrandtable();
                    {
                        clsBrandtable.BrandID = item.BrandID;
                        clsBrandtable.BrandTitle = item.BrandTitle;
                        clsBrandtable.StatusID = item.StatusID;
                        clsBrandtable.BrandDescription = item.BrandDescription;
                        clsBrandtable.BrandUrlImage = item.BrandUrlImage;
                        // TYPEOPERATION travels inside the business object, which is how
                        // pvgMiseajour receives the operation code for this item.
                        clsBrandtable.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;
                    };
                    // The flag is true only while pvgMiseajour and SetValue run. If either throws,
                    // the flag stays true into the finally block, where it forces a true argument
                    // whatever OR_BOOLEEN holds.
                    vlbEchecBrand = true;
                    // The clsObjetEnvoi passed here is a fresh one, with no OE_PARAM or settings
                    // copied in.
                    clsObjetRetour.SetValue(true, clsBrandtableWSBLL.pvgMiseajour(clsDonnee, clsBrandtable, clsObjetEnvoi),
                            "Operation successfully completed !!!");
                    vlbEchecBrand = false;
                    // Only a successful result adds an entry. When OR_BOOLEEN is false, nothing is
                    // recorded for that item.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsBrandtable clsBrandtableRetour = new clsBrandtable();
                        clsBrandtableRetour.clsResultat = new clsResultat();
                        clsBrandtableRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsBrandtableRetour.clsResultat.SL_RESULTAT = "TRUE";
                        clsBrandtableRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        lstclsBrandtable.Add(clsBrandtableRetour);
                    }
                }
            }
            catch (SqlException ex)
            {
                // A SQL error stops the loop, so later items are not applied. This entry becomes
                // the last in the list and is therefore the one returned.
                clsBrandtable clsBrandtable = new clsBrandtable();
                clsBrandtable.clsResultat = new clsResultat();

                clsBrandtable.clsResultat.SL_RESULTAT = "FALSE";
                clsBrandtable.clsResultat.SL_MESSAGE = ex.Message;
                lstclsBrandtable.Add(clsBrandtable);
            }
            catch (Exception ex)
            {

                // Other exceptions are reported the same way, also without an SL_CODEMESSAGE.
                clsBrandtable clsBrandtable = new clsBrandtable();
                clsBrandtable.clsResultat = new clsResultat();

                clsBrandtable.clsResultat.SL_RESULTAT = "FALSE";
                clsBrandtable.clsResultat.SL_MESSAGE = ex.Message;
                lstclsBrandtable.Add(clsBrandtable);
            }
            finally
            {
                // Example: item 1 succeeds and sets OR_BOOLEEN to true, then pvgMiseajour throws
                // on item 2. The flag is still true, so true is passed, even though OR_BOOLEEN
                // alone would give false.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlbEchecBrand);
            }

            // Returns the last entry built: an error entry if an exception was caught, or
            // otherwise the success entry for the final item. If nothing was added, as with an
            // empty Objets list, a new success object is returned instead.
            return lstclsBrandtable.Count > 0 ? lstclsBrandtable[lstclsBrandtable.Count - 1] : new clsBrandtable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        #endregion

    }
}
