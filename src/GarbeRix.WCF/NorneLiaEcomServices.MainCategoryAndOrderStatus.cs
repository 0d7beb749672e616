/*
 * Exposes three operations of the NorneLiaEcomServices WCF service: two read order statuses and
 * one writes main categories. Each follows the same path. It copies the OE_D and OE_X app settings
 * onto the shared clsDonnee object and switches the thread culture to fr-FR. It validates every
 * input entry before touching the database, then opens a transaction on clsDonnee, hands each
 * entry to a WSBLL class and turns the outcome into DTOs that carry a clsResultat status.
 * Validation failures return early without opening a transaction; once the try block is entered,
 * pvgTerminerTransaction runs in finally with a flag taken from the last result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WCF
{
    /// <summary>
    /// EcomServices Service class 
    /// </summary>
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region Wcf Service pvgListeOrderStatus
        /// <summary>
        /// pvgListeOrderStatus
        /// </summary>
        public List<DTO.clsOrderstatustable> pvgListeOrderStatus(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            // Retour is reused for every entry, so after the loop it holds only the last SetValue
            // result. The finally block reads its OR_BOOLEEN, which keeps its constructed value if
            // the loop never runs or throws before the first SetValue.
            clsObjetRetour Retour = new clsObjetRetour();
            // Get Checksum And User Name
            clsObjetEnvoi oEnv = new clsObjetEnvoi();
            // OE_D and OE_X are copied onto clsDonnee as vogCleCryptage and vogUtilisateur. Inside
            // the loop oEnv is replaced by a new instance that is given only OE_PARAM, so these
            // two values reach the WSBLL call through clsDonnee.
            oEnv.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            oEnv.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnv.OE_D;
            clsDonnee.vogUtilisateur = oEnv.OE_X;
            List<DTO.clsOrderstatustable> oObjetRetour = new List<DTO.clsOrderstatustable>();
            // Setting fr-FR on the current thread changes how the row ToString calls below format
            // values; for example, a decimal column would come out with a comma as decimal
            // separator.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            // This validation pass covers every entry before any database work. The first entry
            // with a null clsObjetEnvoi or an empty TYPEOPERATION ends the call with a one-item
            // list holding only that GNE0001 error, and no transaction is opened.
            foreach (DTO.Common.clsObjetEnvoiListe o in Objets)
            {
                if (o.clsObjetEnvoi== null)
                {
                    DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                    obj.clsResultat = new DTO.Common.clsResultat();
                    obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    obj.clsResultat.SL_RESULTAT = "FALSE";
                    obj.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    oObjetRetour.Add(obj);
                    return oObjetRetour;
                }
                // IsNullOrEmpty treats null and "" alike, but a TYPEOPERATION made only of spaces
                // passes this check.
                if (string.IsNullOrEmpty(o.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                    obj.clsResultat = new DTO.Common.clsResultat();
                    obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    obj.clsResultat.SL_RESULTAT = "FALSE";
                    obj.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    oObjetRetour.Add(obj);
                    return oObjetRetour;
                }

            }
            try
            {
                // The transaction is opened inside try, so the finally block still ends it even if
                // loading or mapping throws.
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.Common.clsObjetEnvoiListe o in Objets)
                {
                    // Each entry gets a fresh clsObjetEnvoi and BLL instance, and only its
                    // OE_PARAM is forwarded; the per-entry clsObjetEnvoi checked above is not
                    // passed on.
                    oEnv = new clsObjetEnvoi();
                    clsOrderstatustableWSBLL oOrderstatustableWSBLL = new clsOrderstatustableWSBLL();
                    oEnv.OE_PARAM = o.OE_PARAM;
                    // Results from all entries go into one list in entry order. For example, two
                    // entries yielding 3 rows and then 0 rows give four items: three SUCCESS items
                    // followed by one GNE0280 item.
                    Retour.SetValue(true, oOrderstatustableWSBLL.pvgChargerDansDataSet(clsDonnee, oEnv), "Operation successfully completed !!!");
                    if (Retour.OR_BOOLEEN)

                    {
                        // Only the first table of the DataSet is read. If it has no rows, the
                        // entry contributes a single GNE0280 item, so every processed entry adds
                        // at least one item.
                        if (Retour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in Retour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                                obj.clsResultat = new DTO.Common.clsResultat();
                                // A DBNull column value becomes an empty string through ToString,
                                // so null database fields reach the client as "" rather than null.
                                obj.OrderStatusID = row["OrderStatusID"].ToString();
obj.OrderStatusTitle = row["OrderStatusTitle"].ToString();
obj.StatusID = row["StatusID"].ToString();
                                obj.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                obj.clsResultat.SL_RESULTAT = "TRUE";
                                obj.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                oObjetRetour.Add(obj);
                            }
                        }
                        else
                        {
                            DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                            obj.clsResultat = new DTO.Common.clsResultat();
                            obj.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            obj.clsResultat.SL_RESULTAT = "FALSE";
                            obj.clsResultat.SL_MESSAGE = "No items found !!!";
                            oObjetRetour.Add(obj);
                        }
                    }
                    else
                    {
                        // This builds the same GNE0280 item as for an empty table, so the returned
                        // code does not tell a false result flag apart from an empty result.
                        DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                        obj.clsResultat = new DTO.Common.clsResultat();
                        obj.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        obj.clsResultat.SL_RESULTAT = "FALSE";
                        obj.clsResultat.SL_MESSAGE = "No items found !!!";
                        oObjetRetour.Add(obj);
                    }
                }
            }
            catch (SqlException SqlEx)
            {
                // SqlException is caught before the general Exception because it derives from it.
                // Items already appended for earlier entries are kept, the error item is added at
                // the end with no SL_CODEMESSAGE set, and the remaining entries are skipped.
                DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = SqlEx.Message;
                oObjetRetour.Add(obj);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a column name missing from the row indexer (which
                // throws ArgumentException), is reported the same way with ex.Message.
                DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = ex.Message;
                oObjetRetour.Add(obj);
            }
            finally
            {
                // Terminer transaction
                clsDonnee.pvgTerminerTransaction(!Retour.OR_BOOLEEN);
            }
            // The list can mix success and error items in entry order, with any exception item
            // last, so callers need to check each item's clsResultat.
            return oObjetRetour;
        }
        #endregion



        #region Wcf Service pvgListeOrderStatusCombo
        /// <summary>
        /// pvgListeOrderStatusCombo
        /// </summary>
        public List<DTO.clsOrderstatustable> pvgListeOrderStatusCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            // This follows the same flow as pvgListeOrderStatus, including the shared Retour flag;
            // only the BLL call and the mapped columns differ.
            clsObjetRetour Retour = new clsObjetRetour();
            // Get Checksum And User Name
            clsObjetEnvoi oEnv = new clsObjetEnvoi();
            oEnv.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            oEnv.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnv.OE_D;
            clsDonnee.vogUtilisateur = oEnv.OE_X;
            List<DTO.clsOrderstatustable> oObjetRetour = new List<DTO.clsOrderstatustable>();
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            // Same early-return validation: the first entry with a null clsObjetEnvoi or empty
            // TYPEOPERATION returns a single GNE0001 item with no transaction opened.
            foreach (DTO.Common.clsObjetEnvoiListe o in Objets)
            {
                if (o.clsObjetEnvoi== null)
                {
                    DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                    obj.clsResultat = new DTO.Common.clsResultat();
                    obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    obj.clsResultat.SL_RESULTAT = "FALSE";
                    obj.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    oObjetRetour.Add(obj);
                    return oObjetRetour;
                }
                if (string.IsNullOrEmpty(o.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                    obj.clsResultat = new DTO.Common.clsResultat();
                    obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    obj.clsResultat.SL_RESULTAT = "FALSE";
                    obj.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    oObjetRetour.Add(obj);
                    return oObjetRetour;
                }

            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.Common.clsObjetEnvoiListe o in Objets)
                {
                    oEnv = new clsObjetEnvoi();
                    clsOrderstatustableWSBLL oOrderstatustableWSBLL = new clsOrderstatustableWSBLL();
                    oEnv.OE_PARAM = o.OE_PARAM;
                    // This uses pvgChargerDansDataSetPourCombo, whose first table must hold
                    // OrderStatusID and OrderStatusTitle. StatusID is not read here, so it is
                    // never assigned on the returned DTOs.
                    Retour.SetValue(true, oOrderstatustableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, oEnv), "Operation successfully completed !!!");
                    if (Retour.OR_BOOLEEN)

                    {
                        if (Retour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in Retour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                                obj.clsResultat = new DTO.Common.clsResultat();
                                obj.OrderStatusID = row["OrderStatusID"].ToString();
obj.OrderStatusTitle = row["OrderStatusTitle"].ToString();
                                obj.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                obj.clsResultat.SL_RESULTAT = "TRUE";
                                obj.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                oObjetRetour.Add(obj);
                            }
                        }
                        else
                        {
                            DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                            obj.clsResultat = new DTO.Common.clsResultat();
                            obj.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            obj.clsResultat.SL_RESULTAT = "FALSE";
                            obj.clsResultat.SL_MESSAGE = "No items found !!!";
                            oObjetRetour.Add(obj);
                        }
                    }
                    else
                    {
                        DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                        obj.clsResultat = new DTO.Common.clsResultat();
                        obj.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        obj.clsResultat.SL_RESULTAT = "FALSE";
                        obj.clsResultat.SL_MESSAGE = "No items found !!!";
                        oObjetRetour.Add(obj);
                    }
                }
            }
            catch (SqlException SqlEx)
            {
                DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = SqlEx.Message;
                oObjetRetour.Add(obj);
            }
            catch (Exception ex)
            {
                DTO.clsOrderstatustable obj = new DTO.clsOrderstatustable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = ex.Message;
                oObjetRetour.Add(obj);
            }
            finally
            {
                // Terminer transaction
                clsDonnee.pvgTerminerTransaction(!Retour.OR_BOOLEEN);
            }
            // Callers get the same mix of row items and error items as from pvgListeOrderStatus.
            return oObjetRetour;
        }
        #endregion

        #region Wcf Service  pvgMajMainCategory

        /// <summary>
        /// pvgMajMainCategory
        /// </summary>
        public DTO.clsMaincategorytable pvgMajMainCategory(List<DTO.clsMaincategorytable> Objets)
        {
            // Unlike the list methods, this returns one DTO. It is, in order of precedence: the
            // validation error, an exception error inserted at the front, the first success item,
            // or a newly built success result when nothing was appended.
            clsObjetRetour Retour = new clsObjetRetour();
            // Get Checksum And User Name
            clsObjetEnvoi oEnv = new clsObjetEnvoi();
            oEnv.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            oEnv.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnv.OE_D;
            clsDonnee.vogUtilisateur = oEnv.OE_X;
            List<DTO.clsMaincategorytable> oObjetRetour = new List<DTO.clsMaincategorytable>();
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            // The validation rules depend on TYPEOPERATION: "1" and "2" require Main_CategoryID,
            // while "0" and "1" require title, creator, creation date, creation time and StatusID.
            // For example, "2" with only Main_CategoryID passes, "0" without Main_CategoryID
            // passes, and any other non-empty code passes with no field checks.
            foreach (var o in Objets)
            {
            if (o.clsObjetEnvoi == null)
            {
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                oObjetRetour.Add(obj);
                // The list is empty before this Add, so index 0 is this error item.
                return oObjetRetour[0];
            }
            if (string.IsNullOrEmpty(o.clsObjetEnvoi.TYPEOPERATION))
            {
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                oObjetRetour.Add(obj);
                return oObjetRetour[0];
            }
            if (string.IsNullOrEmpty(o.Main_CategoryID) && (o.clsObjetEnvoi.TYPEOPERATION == "1" || o.clsObjetEnvoi.TYPEOPERATION == "2"))
            {
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = "Mandatory input !!! Main_CategoryID";
                oObjetRetour.Add(obj);
                return oObjetRetour[0];
            }
            // Checks run in a fixed order, so an entry missing several fields reports only the
            // first one; a "1" entry missing both ID and title reports Main_CategoryID.
            if (string.IsNullOrEmpty(o.Main_CategoryTitle) && (o.clsObjetEnvoi.TYPEOPERATION == "0" || o.clsObjetEnvoi.TYPEOPERATION == "1"))
            {
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = "Mandatory input !!! Main_CategoryTitle";
                oObjetRetour.Add(obj);
                return oObjetRetour[0];
            }
            if (string.IsNullOrEmpty(o.CreatedBy_UserID) && (o.clsObjetEnvoi.TYPEOPERATION == "0" || o.clsObjetEnvoi.TYPEOPERATION == "1"))
            {
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID";
                oObjetRetour.Add(obj);
                return oObjetRetour[0];
            }
            // Only emptiness is checked here; the format of CreatedDate and CreatedTime is tested
            // later by DateTime.Parse inside the transaction.
            if (string.IsNullOrEmpty(o.CreatedDate) && (o.clsObjetEnvoi.TYPEOPERATION == "0" || o.clsObjetEnvoi.TYPEOPERATION == "1"))
            {
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedDate";
                oObjetRetour.Add(obj);
                return oObjetRetour[0];
            }
            if (string.IsNullOrEmpty(o.CreatedTime) && (o.clsObjetEnvoi.TYPEOPERATION == "0" || o.clsObjetEnvoi.TYPEOPERATION == "1"))
            {
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedTime";
                oObjetRetour.Add(obj);
                return oObjetRetour[0];
            }
            if (string.IsNullOrEmpty(o.StatusID) && (o.clsObjetEnvoi.TYPEOPERATION == "0" || o.clsObjetEnvoi.TYPEOPERATION == "1"))
            {
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_CODEMESSAGE = "GNE0001";
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                oObjetRetour.Add(obj);
                return oObjetRetour[0];
            }
            }
            // vlbErreur records a caught exception, so the flag given to pvgTerminerTransaction is
            // set even when Retour still reports true from an earlier entry.
            bool vlbErreur = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var o in Objets)
                {
                    // Each DTO is copied field by field into a new clsMaincategorytable business
                    // object; the DTO itself is not passed to the BLL.
                    oEnv = new clsObjetEnvoi();
                    clsMaincategorytableWSBLL oMaincategorytableWSBLL = new clsMaincategorytableWSBLL();
                    clsMaincategorytable Maincategorytable = new clsMaincategorytable();
                    Maincategorytable.Main_CategoryID = o.Main_CategoryID;
Maincategorytable.Main_CategoryTitle = o.Main_CategoryTitle;
Maincategorytable.CreatedBy_UserID = o.CreatedBy_UserID;
// Dates are parsed only when present, so for TYPEOPERATION "2" they keep the business object's
// default. Parsing follows the fr-FR culture set above, reading day before month, and an
// unparsable string throws FormatException into the general catch.
if (!string.IsNullOrEmpty(o.CreatedDate)) Maincategorytable.CreatedDate = DateTime.Parse(o.CreatedDate);
if (!string.IsNullOrEmpty(o.CreatedTime)) Maincategorytable.CreatedTime = DateTime.Parse(o.CreatedTime);
Maincategorytable.StatusID = o.StatusID;
 // TYPEOPERATION travels on the business object itself, because the oEnv passed alongside is a
 // fresh instance.
 Maincategorytable.TYPEOPERATION = o.clsObjetEnvoi.TYPEOPERATION;
                    
                    // An entry whose result flag comes back false adds nothing to the list, so it
                    // neither produces an error item nor becomes the returned value.
                    Retour.SetValue(true, oMaincategorytableWSBLL.pvgMiseajour(clsDonnee, Maincategorytable, oEnv), "Operation successfully completed !!!");
                    if (Retour.OR_BOOLEEN)
                    {
                        // One success item is appended per entry, but only the first one is
                        // returned to the caller.
                        DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                        obj.clsResultat = new DTO.Common.clsResultat();
                        obj.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        obj.clsResultat.SL_RESULTAT = "TRUE";
                        obj.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        oObjetRetour.Add(obj);
                    }
                }
            }
            catch (SqlException SqlEx)
            {
                // The error is inserted at index 0 so it becomes the returned value even after
                // successes for earlier entries; the entries after the failing one are not
                // processed.
                vlbErreur = true;
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = SqlEx.Message;
                oObjetRetour.Insert(0, obj);
            }
            catch (Exception ex)
            {
                // This covers non-SQL failures, such as the FormatException from DateTime.Parse,
                // with the same front insertion and error flag.
                vlbErreur = true;
                DTO.clsMaincategorytable obj = new DTO.clsMaincategorytable();
                obj.clsResultat = new DTO.Common.clsResultat();
                obj.clsResultat.SL_RESULTAT = "FALSE";
                obj.clsResultat.SL_MESSAGE = ex.Message;
                oObjetRetour.Insert(0, obj);
            }
            finally
            {
                // Terminer transaction
                clsDonnee.pvgTerminerTransaction(!Retour.OR_BOOLEEN || vlbErreur);
            }
            // With an empty Objets list nothing is validated or written, the list stays empty, and
            // a newly built success result is returned.
            return oObjetRetour.Count > 0 ? oObjetRetour[0] : new DTO.clsMaincategorytable { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion
    }
}
