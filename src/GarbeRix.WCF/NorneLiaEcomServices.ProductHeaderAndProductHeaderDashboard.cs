/*
 * Loads product headers for a batch of request items and attaches each header's detail rows,
 * returning one flat list of DTOs in which every entry carries its own status in clsResultat. Both
 * methods follow the same path: copy the OE_D and OE_X app settings into the shared clsDonnee,
 * switch the thread to fr-FR, and validate every item before any query. They then open a
 * transaction, run one header query per item and one detail query per header row, and close the
 * transaction in finally. They differ only in the header loader they call, pvgChargerDansDataSet
 * or pvgChargerDansDataSetDashboard, and exceptions inside the transaction become entries with
 * SL_RESULTAT "FALSE".
 */
namespace GarbeRix.WCF
{
    using GarbeRix.BOJ;
    using GarbeRix.DTO.Common;
    using GarbeRix.WSBLL;
    using GarbeRix.WSTOOLS;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using GarbeRix.DTO;
    using System.Globalization;
    using System.Data.Common;
    using clsProductheadertable = GarbeRix.DTO.clsProductheadertable;
    using clsProductdetailtable = GarbeRix.DTO.clsProductdetailtable;
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Returns header DTOs, each with its detail list, for the items in Objets. The list can
        /// mix successful rows, GNE0280 "No items found" placeholders and, after an exception, one
        /// trailing error entry. A validation failure instead returns a one-entry list with GNE0001
        /// and runs no query. Because Objets is enumerated before the try block, a null list throws
        /// to the caller.
        /// </summary>
        public List<clsProductheadertable> pvgListeProductHeader(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour ObjetRetour = new clsObjetRetour();
            clsObjetRetour ObjetRetourL = new clsObjetRetour();
            clsObjetEnvoi ObjetEnvoi = new clsObjetEnvoi();
            // These settings reach the data layer only through clsDonnee below, because ObjetEnvoi
            // is replaced by a fresh object inside the loop and the new one never receives them.
            ObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            ObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // clsDonnee is a member of this class, not a local, so these assignments change state
            // seen by every later use of it on this instance, even when validation then rejects
            // the call.
            this.clsDonnee.vogCleCryptage = ObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = ObjetEnvoi.OE_X;
            List<clsProductheadertable> lclsProductheadertables = new List<clsProductheadertable>();
            // The culture is set on the current thread and not restored, so it also governs later
            // parsing and formatting on this thread; here it fixes the comma decimal separator
            // used when the price columns are turned to text and parsed back.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            // Validation pass over all items before any database work. The first item with a null
            // clsObjetEnvoi or an empty TYPEOPERATION ends the call with a single GNE0001 entry,
            // so one bad item rejects the whole batch even if earlier items were valid. An empty
            // Objets list passes and yields an empty list after the transaction is opened and
            // closed.
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                    lclsProductheadertable.clsResultat = new clsResultat();
                    lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    lclsProductheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lclsProductheadertables.Add(lclsProductheadertable);
                    return lclsProductheadertables;
                }
                // string.IsNullOrEmpty rejects null and "", but a whitespace-only value such as "
                // " passes.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                    lclsProductheadertable.clsResultat = new clsResultat();
                    lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    lclsProductheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lclsProductheadertables.Add(lclsProductheadertable);
                    return lclsProductheadertables;
                }
            }
            try
            {
                // The transaction is opened inside try, so the finally block runs on every path
                // from here on, including an exception thrown by this call itself.
                clsDonnee.pvgDemarrerTransaction();
                // Each item appends either one entry per header row or a single GNE0280
                // placeholder, in item order, so the result is not aligned by position with Objets
                // when an item returns several rows.
                foreach (var item in Objets)
                {
                    // A fresh request object per item carries only the item's OE_PARAM as the
                    // header query parameters.
                    ObjetEnvoi = new clsObjetEnvoi();
                    clsProductheadertableWSBLL lclsProductheadertableWSBLL = new clsProductheadertableWSBLL();
                    ObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // The first argument to SetValue is the literal true, so an empty result is
                    // detected by the row count below rather than by this flag. Only the first
                    // table of the returned DataSet is read.
                    ObjetRetour.SetValue(true, lclsProductheadertableWSBLL.pvgChargerDansDataSet(clsDonnee, ObjetEnvoi),
                    "Operation successfully completed !!!");
                    if (ObjetRetour.OR_BOOLEEN)
                    {
                        // A row count of zero gives this item one GNE0280 entry instead of no
                        // entries, and the loop then moves to the next item.
                        if (ObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Every column is read with ToString, so a DBNull value becomes an
                            // empty string rather than null, and a column name missing from the
                            // result throws ArgumentException, which the generic catch turns into
                            // an error entry.
                            foreach (DataRow lligne in ObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // Each header row becomes one DTO; its clsResultat is created
                                // before any field is set so the status assignments at the end of
                                // this block have an object to write into.
                                clsProductheadertable lclsProductheadertable = new clsProductheadertable(); lclsProductheadertable.clsResultat =
                                    new clsResultat(); lclsProductheadertable.ProductHeaderID = lligne["ProductHeaderID"].ToString();
                                lclsProductheadertable.Main_CategoryID = lligne["Main_CategoryID"].ToString();
                                lclsProductheadertable.Cat_CategoryTitle = lligne["Cat_CategoryTitle"].ToString();
                                lclsProductheadertable.Sub_CategoryID = lligne["Sub_CategoryID"].ToString();
                                lclsProductheadertable.Sub_CategoryTitle = lligne["Sub_CategoryTitle"].ToString();
                                lclsProductheadertable.ProductTitle = lligne["ProductTitle"].ToString();
                                lclsProductheadertable.BrandID = lligne["BrandID"].ToString();
                                lclsProductheadertable.BrandTitle = lligne["BrandTitle"].ToString();
                                lclsProductheadertable.CreatadBy_UserID = lligne["CreatadBy_UserID"].ToString();
                                lclsProductheadertable.FirstName = lligne["FirstName"].ToString();
                                lclsProductheadertable.LastName = lligne["LastName"].ToString();
                                lclsProductheadertable.UpdatedBy_UserID = lligne["UpdatedBy_UserID"].ToString();
                                lclsProductheadertable.ProductInformation = lligne["ProductInformation"].ToString();
                                lclsProductheadertable.SKUCode = lligne["SKUCode"].ToString();
                                lclsProductheadertable.QuantityMin = lligne["QuantityMin"].ToString();
                                lclsProductheadertable.ProductHeaderUrlImage = lligne["ProductHeaderUrlImage"].ToString();

                                ObjetEnvoi = new clsObjetEnvoi();
                                clsProductdetailtableWSBLL lclsProductdetailtableWSBLL = new clsProductdetailtableWSBLL();
                                List<clsProductdetailtable> lclsProductdetailtables = new List<clsProductdetailtable>();

                                // The detail query is keyed by this header's ProductHeaderID as
                                // the only element of OE_PARAM; a DBNull ID is sent as an empty
                                // string.
                                ObjetEnvoi.OE_PARAM = new string[] { lclsProductheadertable.ProductHeaderID };
                                // A separate return object per header keeps detail results out of
                                // ObjetRetour, whose flag the finally block reads.
                                ObjetRetourL = new clsObjetRetour();
                                ObjetRetourL.SetValue(true, lclsProductdetailtableWSBLL.pvgChargerDansDataSet(clsDonnee, ObjetEnvoi),
                                "Operation successfully completed !!!");
                                if (ObjetRetourL.OR_BOOLEEN)
                                {
                                    // An empty detail result still gives the header a one-element
                                    // list holding a GNE0280 placeholder, so
                                    // clsProductdetailtables is never empty and callers must check
                                    // each entry's SL_RESULTAT rather than the list length.
                                    if (ObjetRetourL.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow llingeL in ObjetRetourL.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsProductdetailtable lclsProductdetailtable = new clsProductdetailtable()
                                            {
                                                clsResultat = new clsResultat()
                                            };
                                            lclsProductdetailtable.ProductDetailID = llingeL["ProductDetailID"].ToString();
                                            lclsProductdetailtable.ProductHeaderID = llingeL["ProductHeaderID"].ToString();
                                            lclsProductdetailtable.ColorTypeID = llingeL["ColorTypeID"].ToString();
                                            lclsProductdetailtable.SizeTypeByLevelID = llingeL["SizeTypeByLevelID"].ToString();
                                            lclsProductdetailtable.UnitID = llingeL["UnitID"].ToString();
                                            // int.Parse then ToString normalises the text, e.g. a
                                            // value read as "007" becomes "7". A DBNull quantity
                                            // gives "" and int.Parse throws FormatException, which
                                            // ends processing of all remaining items through the
                                            // generic catch.
                                            lclsProductdetailtable.Quantity = int.Parse(llingeL["Quantity"].ToString()).ToString();
                                            // Both conversions use the fr-FR culture: a decimal
                                            // 12.50 is written as "12,50", parsed to 12.5 and
                                            // written again as "12,5", so prices reach the DTO
                                            // with a comma separator and without trailing zeros.
                                            lclsProductdetailtable.UnitPrice = double.Parse(llingeL["UnitPrice"].ToString()).ToString();
                                            // Converted the same way as UnitPrice, so a DBNull in
                                            // either price column throws FormatException and stops
                                            // the rest of the batch.
                                            lclsProductdetailtable.UnitPriceFake = double.Parse(llingeL["UnitPriceFake"].ToString()).ToString();
                                            lclsProductdetailtable.Barcode = llingeL["Barcode"].ToString();
                                            lclsProductdetailtable.StatusID = llingeL["StatusID"].ToString();
                                            lclsProductdetailtable.CreatedBy_UserID = llingeL["CreatedBy_UserID"].ToString();
                                            lclsProductdetailtable.UpdatedBy_UserID = llingeL["UpdatedBy_UserID"].ToString();

                                            // Each detail row is marked SUCCESS on its own; these
                                            // codes are what tell real rows apart from a GNE0280
                                            // placeholder in the same kind of list.
                                            lclsProductdetailtable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            lclsProductdetailtable.clsResultat.SL_RESULTAT = "TRUE";
                                            lclsProductdetailtable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                            lclsProductdetailtables.Add(lclsProductdetailtable);
                                        }
                                    }
                                    else
                                    {
                                        clsProductdetailtable lclsProductdetailtable = new clsProductdetailtable()
                                        {
                                            clsResultat = new clsResultat()
                                        };
                                        lclsProductdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        lclsProductdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                        lclsProductdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                        lclsProductdetailtables.Add(lclsProductdetailtable);
                                    }

                                }
                                else
                                {
                                    // Reached only when ObjetRetourL.OR_BOOLEEN is false after
                                    // SetValue; it yields the same placeholder as an empty detail
                                    // result.
                                    clsProductdetailtable lclsProductdetailtable = new clsProductdetailtable()
                                    {
                                        clsResultat = new clsResultat()
                                    };
                                    lclsProductdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    lclsProductdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                    lclsProductdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                    lclsProductdetailtables.Add(lclsProductdetailtable);
                                }
                                lclsProductheadertable.clsProductdetailtables = new List<clsProductdetailtable>();
                                lclsProductheadertable.clsProductdetailtables = lclsProductdetailtables;

                                // The header is marked SUCCESS even when its detail list holds
                                // only the GNE0280 placeholder; this status reflects only that the
                                // header row was found.
                                lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                lclsProductheadertable.clsResultat.SL_RESULTAT = "TRUE";
                                lclsProductheadertable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lclsProductheadertables.Add(lclsProductheadertable);

                            }
                        }
                        else
                        {
                            // GNE0280 marks an item whose header query returned no rows; the entry
                            // carries no product fields, only its status.
                            clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                            lclsProductheadertable.clsResultat = new clsResultat();
                            lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                            lclsProductheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                            lclsProductheadertables.Add(lclsProductheadertable);
                        }
                    }
                    else
                    {
                        // Reached only when ObjetRetour.OR_BOOLEEN is false after SetValue; the
                        // caller gets the same GNE0280 entry as for an empty result and cannot
                        // tell the two cases apart.
                        clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                        lclsProductheadertable.clsResultat = new clsResultat();
                        lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                        lclsProductheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                        lclsProductheadertables.Add(lclsProductheadertable);
                    }
                }
            }
            catch (SqlException ex)
            {
                // A database error adds one error entry without SL_CODEMESSAGE and ends
                // processing: entries already added for earlier items or rows stay in the list,
                // and later items are skipped.
                clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                lclsProductheadertable.clsResultat = new clsResultat();
                lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                lclsProductheadertable.clsResultat.SL_MESSAGE = ex.Message;
                lclsProductheadertables.Add(lclsProductheadertable);
            }
            catch (Exception ex)
            {
                // Any other exception, including FormatException from the numeric parsing and
                // ArgumentException from a missing column, is handled the same way, with only
                // ex.Message passed back.
                clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                lclsProductheadertable.clsResultat = new clsResultat();
                lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                lclsProductheadertable.clsResultat.SL_MESSAGE = ex.Message;
                lclsProductheadertables.Add(lclsProductheadertable);
            }
            finally { clsDonnee.pvgTerminerTransaction(!ObjetRetour.OR_BOOLEEN); }
            // The finally block passes the negation of ObjetRetour.OR_BOOLEEN, the flag from the
            // last header load. The catch blocks do not change it, so an exception while reading
            // details after a successful header load still passes false. If the first load throws
            // before SetValue runs, the flag is that of the freshly constructed ObjetRetour.
            return lclsProductheadertables;
        }
        /// <summary>
        /// Same flow as pvgListeProductHeader, except that header rows come from
        /// pvgChargerDansDataSetDashboard. Detail lookup, field mapping, status codes and error
        /// handling are identical, so keep the two methods in step when changing any of them.
        /// </summary>
        public List<clsProductheadertable> pvgListeProductHeaderDashboard(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour ObjetRetour = new clsObjetRetour();
            clsObjetRetour ObjetRetourL = new clsObjetRetour();
            clsObjetEnvoi ObjetEnvoi = new clsObjetEnvoi();
            // As in the other method, these settings are written into the shared clsDonnee before
            // validation, so even a rejected call leaves clsDonnee updated.
            ObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            ObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            this.clsDonnee.vogCleCryptage = ObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = ObjetEnvoi.OE_X;
            List<clsProductheadertable> lclsProductheadertables = new List<clsProductheadertable>();
            // fr-FR must be in place before the detail loop, because the price strings are both
            // produced and parsed under the thread's current culture.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            // A null clsObjetEnvoi is checked before TYPEOPERATION so the second test never
            // dereferences null; either failure returns a single GNE0001 entry before any
            // transaction is started.
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                    lclsProductheadertable.clsResultat = new clsResultat();
                    lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    lclsProductheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lclsProductheadertables.Add(lclsProductheadertable);
                    return lclsProductheadertables;
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                    lclsProductheadertable.clsResultat = new clsResultat();
                    lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                    lclsProductheadertable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lclsProductheadertables.Add(lclsProductheadertable);
                    return lclsProductheadertables;
                }
            }
            try
            {
                // From here every path, normal or exceptional, ends in the finally block that
                // closes this transaction.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    ObjetEnvoi = new clsObjetEnvoi();
                    clsProductheadertableWSBLL lclsProductheadertableWSBLL = new clsProductheadertableWSBLL();
                    ObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // The only difference from pvgListeProductHeader: header rows come from the
                    // dashboard loader, which receives the item's OE_PARAM as given.
                    ObjetRetour.SetValue(true, lclsProductheadertableWSBLL.pvgChargerDansDataSetDashboard(clsDonnee, ObjetEnvoi),
                    "Operation successfully completed !!!");
                    if (ObjetRetour.OR_BOOLEEN)
                    {
                        if (ObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // The same column names are read as in the other method; any column
                            // the dashboard query does not return throws ArgumentException and
                            // ends the batch through the generic catch.
                            foreach (DataRow lligne in ObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsProductheadertable lclsProductheadertable = new clsProductheadertable(); lclsProductheadertable.clsResultat =
                                    new clsResultat(); lclsProductheadertable.ProductHeaderID = lligne["ProductHeaderID"].ToString();
                                lclsProductheadertable.Main_CategoryID = lligne["Main_CategoryID"].ToString();
                                lclsProductheadertable.Cat_CategoryTitle = lligne["Cat_CategoryTitle"].ToString();
                                lclsProductheadertable.Sub_CategoryID = lligne["Sub_CategoryID"].ToString();
                                lclsProductheadertable.Sub_CategoryTitle = lligne["Sub_CategoryTitle"].ToString();
                                lclsProductheadertable.ProductTitle = lligne["ProductTitle"].ToString();
                                lclsProductheadertable.BrandID = lligne["BrandID"].ToString();
                                lclsProductheadertable.BrandTitle = lligne["BrandTitle"].ToString();
                                lclsProductheadertable.CreatadBy_UserID = lligne["CreatadBy_UserID"].ToString();
                                lclsProductheadertable.FirstName = lligne["FirstName"].ToString();
                                lclsProductheadertable.LastName = lligne["LastName"].ToString();
                                lclsProductheadertable.UpdatedBy_UserID = lligne["UpdatedBy_UserID"].ToString();
                                lclsProductheadertable.ProductInformation = lligne["ProductInformation"].ToString();
                                lclsProductheadertable.SKUCode = lligne["SKUCode"].ToString();
                                lclsProductheadertable.QuantityMin = lligne["QuantityMin"].ToString();
                                lclsProductheadertable.ProductHeaderUrlImage = lligne["ProductHeaderUrlImage"].ToString();

                                ObjetEnvoi = new clsObjetEnvoi();
                                clsProductdetailtableWSBLL lclsProductdetailtableWSBLL = new clsProductdetailtableWSBLL();
                                List<clsProductdetailtable> lclsProductdetailtables = new List<clsProductdetailtable>();

                                // Details are fetched with the regular detail loader, one query
                                // per header row through the same clsDonnee, so N header rows cost
                                // N further database calls.
                                ObjetEnvoi.OE_PARAM = new string[] { lclsProductheadertable.ProductHeaderID };
                                ObjetRetourL = new clsObjetRetour();
                                ObjetRetourL.SetValue(true, lclsProductdetailtableWSBLL.pvgChargerDansDataSet(clsDonnee, ObjetEnvoi),
                                "Operation successfully completed !!!");
                                if (ObjetRetourL.OR_BOOLEEN)
                                {
                                    if (ObjetRetourL.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        // Detail entries keep the row order of the detail query's
                                        // first table.
                                        foreach (DataRow llingeL in ObjetRetourL.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsProductdetailtable lclsProductdetailtable = new clsProductdetailtable()
                                            {
                                                clsResultat = new clsResultat()
                                            };
                                            lclsProductdetailtable.ProductDetailID = llingeL["ProductDetailID"].ToString();
                                            lclsProductdetailtable.ProductHeaderID = llingeL["ProductHeaderID"].ToString();
                                            lclsProductdetailtable.ColorTypeID = llingeL["ColorTypeID"].ToString();
                                            lclsProductdetailtable.SizeTypeByLevelID = llingeL["SizeTypeByLevelID"].ToString();
                                            lclsProductdetailtable.UnitID = llingeL["UnitID"].ToString();
                                            // The quantity text must parse as an int under fr-FR;
                                            // a value such as "12,0" or an empty string throws
                                            // FormatException.
                                            lclsProductdetailtable.Quantity = int.Parse(llingeL["Quantity"].ToString()).ToString();
                                            // Parsing to double keeps about 15 to 17 significant
                                            // digits, so a longer stored price comes back rounded
                                            // in the returned text.
                                            lclsProductdetailtable.UnitPrice = double.Parse(llingeL["UnitPrice"].ToString()).ToString();
                                            lclsProductdetailtable.UnitPriceFake = double.Parse(llingeL["UnitPriceFake"].ToString()).ToString();
                                            lclsProductdetailtable.Barcode = llingeL["Barcode"].ToString();
                                            lclsProductdetailtable.StatusID = llingeL["StatusID"].ToString();
                                            lclsProductdetailtable.CreatedBy_UserID = llingeL["CreatedBy_UserID"].ToString();
                                            lclsProductdetailtable.UpdatedBy_UserID = llingeL["UpdatedBy_UserID"].ToString();

                                            lclsProductdetailtable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            lclsProductdetailtable.clsResultat.SL_RESULTAT = "TRUE";
                                            lclsProductdetailtable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                            lclsProductdetailtables.Add(lclsProductdetailtable);
                                        }
                                    }
                                    else
                                    {
                                        // Empty detail result: one GNE0280 placeholder, as in the
                                        // non-dashboard method.
                                        clsProductdetailtable lclsProductdetailtable = new clsProductdetailtable()
                                        {
                                            clsResultat = new clsResultat()
                                        };
                                        lclsProductdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        lclsProductdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                        lclsProductdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                        lclsProductdetailtables.Add(lclsProductdetailtable);
                                    }

                                }
                                else
                                {
                                    clsProductdetailtable lclsProductdetailtable = new clsProductdetailtable()
                                    {
                                        clsResultat = new clsResultat()
                                    };
                                    lclsProductdetailtable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    lclsProductdetailtable.clsResultat.SL_RESULTAT = "FALSE";
                                    lclsProductdetailtable.clsResultat.SL_MESSAGE = "No items found !!!";
                                    lclsProductdetailtables.Add(lclsProductdetailtable);
                                }
                                // The header always receives a non-null detail list holding either
                                // the parsed rows or one placeholder.
                                lclsProductheadertable.clsProductdetailtables = new List<clsProductdetailtable>();
                                lclsProductheadertable.clsProductdetailtables = lclsProductdetailtables;

                                lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                lclsProductheadertable.clsResultat.SL_RESULTAT = "TRUE";
                                lclsProductheadertable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lclsProductheadertables.Add(lclsProductheadertable);

                            }
                        }
                        else
                        {
                            // No header rows for this item: one GNE0280 entry, then the loop
                            // continues, so later items are still queried.
                            clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                            lclsProductheadertable.clsResultat = new clsResultat();
                            lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                            lclsProductheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                            lclsProductheadertables.Add(lclsProductheadertable);
                        }
                    }
                    else
                    {
                        // A false flag after SetValue produces the same GNE0280 entry as an empty
                        // result.
                        clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                        lclsProductheadertable.clsResultat = new clsResultat();
                        lclsProductheadertable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                        lclsProductheadertable.clsResultat.SL_MESSAGE = "No items found !!!";
                        lclsProductheadertables.Add(lclsProductheadertable);
                    }
                }
            }
            catch (SqlException ex)
            {
                // SL_CODEMESSAGE is left unset on both exception entries, unlike the validation
                // and not-found entries, so callers can tell them apart by that field together
                // with SL_RESULTAT and SL_MESSAGE.
                clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                lclsProductheadertable.clsResultat = new clsResultat();
                lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                lclsProductheadertable.clsResultat.SL_MESSAGE = ex.Message;
                lclsProductheadertables.Add(lclsProductheadertable);
            }
            catch (Exception ex)
            {
                // Any non-SQL exception ends the batch the same way; entries added before it stay
                // in the list.
                clsProductheadertable lclsProductheadertable = new clsProductheadertable();
                lclsProductheadertable.clsResultat = new clsResultat();
                lclsProductheadertable.clsResultat.SL_RESULTAT = "FALSE";
                lclsProductheadertable.clsResultat.SL_MESSAGE = ex.Message;
                lclsProductheadertables.Add(lclsProductheadertable);
            }
            finally { clsDonnee.pvgTerminerTransaction(!ObjetRetour.OR_BOOLEEN); }
            // Returns the accumulated list; after an exception it ends with the single error entry
            // from the catch block.
            return lclsProductheadertables;
        }
    }
}
