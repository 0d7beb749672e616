/*
 * Exposes three service operations that connect DTO request lists to WSBLL classes. Two read
 * operations turn the first table of a returned DataSet into lists of color-type combo entries or
 * size-type-by-level records. One write operation passes each size-type-by-level record to
 * clsSizetypebyleveltableWSBLL.pvgMiseajour. Each operation runs the same sequence: copy the OE_D
 * and OE_X app settings onto the shared clsDonnee member, set the thread culture to fr-FR,
 * validate every input item, open a transaction on clsDonnee, process the items in order, and call
 * pvgTerminerTransaction in a finally block once the try block is entered. Validation failures
 * return before the transaction is opened, and caught exceptions are reported through the
 * clsResultat of a returned DTO.
 */
using System;
using System.Collections.Generic;
using System.Web;
using GarbeRix.DTO;
using GarbeRix.BOJ;
using GarbeRix.DTO.Common;
using GarbeRix.WSTOOLS;
using GarbeRix.WSBLL;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using System.Globalization;
using clsColortypetable = GarbeRix.DTO.clsColortypetable;
using clsSizetypebyleveltable = GarbeRix.DTO.clsSizetypebyleveltable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Returns color-type combo entries for each request item, appended in input order to one
        /// list: one entry per row of the first DataSet table, or a single GNE0280 entry when the
        /// item yields no rows. A missing clsObjetEnvoi or empty TYPEOPERATION on any item returns
        /// just one GNE0001 entry and loads nothing. A caught exception keeps the entries built so
        /// far and appends one error entry.
        /// </summary>
        public List<clsColortypetable> pvgListeColorTypeCombo(List<clsObjetEnvoiListe> Objets)
        {
            // vlgObjRetour is created once and reused for every item, so after the loop its
            // OR_BOOLEEN holds the outcome of the last completed call only, and that value is what
            // the finally block passes on.
            BOJ.clsObjetRetour vlgObjRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi vlgObjEnvoi = new BOJ.clsObjetEnvoi();
            vlgObjEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlgObjEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // The configuration values are copied onto clsDonnee, the member shared by all
            // operations of this partial class, before any BLL call; the per-item clsObjetEnvoi
            // built later does not carry them.
            clsDonnee.vogCleCryptage = vlgObjEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlgObjEnvoi.OE_X;
            List<clsColortypetable> ListeObjRetour = new List<clsColortypetable>();
            // From here on, culture-sensitive conversions on this thread use French conventions;
            // for example, if a DataRow column holds the decimal 1.5, its ToString below yields
            // "1,5".
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            IEnumerable<clsObjetEnvoiListe> enumerable = Objets;
            // First pass: every item is checked before any database work, so a bad item at any
            // position stops the call with nothing loaded. A null Objets throws here, outside the
            // try block, and reaches the caller as an exception.
            foreach (clsObjetEnvoiListe objetEnvoiListe in enumerable)
            {
                // The null check must come before the TYPEOPERATION check, which dereferences
                // clsObjetEnvoi.
                bool foundClsObjetEnvoi = objetEnvoiListe.clsObjetEnvoi == null;
                if (foundClsObjetEnvoi)
                {
                    clsColortypetable objColortypetables = new clsColortypetable();
                    objColortypetables.clsResultat = new clsResultat();
                    objColortypetables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objColortypetables.clsResultat.SL_RESULTAT = "FALSE";
                    objColortypetables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    ListeObjRetour.Add(objColortypetables);
                    // Early return: the list holds only this error entry and no transaction has
                    // been started, so there is nothing to close.
                    return ListeObjRetour;
                }
                // IsNullOrEmpty rejects both null and "", but a TYPEOPERATION made of spaces
                // passes; this method uses the value for nothing beyond this check.
                bool foundTYPEOPERATION = string.IsNullOrEmpty(objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION);
                if (foundTYPEOPERATION)
                {
                    clsColortypetable objColortypetables = new clsColortypetable();
                    objColortypetables.clsResultat = new clsResultat();
                    objColortypetables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objColortypetables.clsResultat.SL_RESULTAT = "FALSE";
                    objColortypetables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    ListeObjRetour.Add(objColortypetables);
                    return ListeObjRetour;
                }
            }
            // Second pass over the same list, now inside a transaction; items are processed in
            // input order.
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe objetEnvoiListe in enumerable)
                {
                    // A fresh clsObjetEnvoi per item carries only that item's OE_PARAM to the BLL,
                    // so parameters from one item never carry over into the next.
                    vlgObjEnvoi = new BOJ.clsObjetEnvoi();
                    clsColortypetableWSBLL objFonctionWSBLL = new clsColortypetableWSBLL();
                    vlgObjEnvoi.OE_PARAM = objetEnvoiListe.OE_PARAM;
                    // The loaded DataSet is stored in vlgObjRetour and read back below through
                    // OR_BOOLEEN and OR_DATASET.
                    vlgObjRetour.SetValue(true, objFonctionWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, vlgObjEnvoi),
                        "Operation successfully completed !!!");
                    if (vlgObjRetour.OR_BOOLEEN)
                    {
                        // If OR_DATASET is null or has no tables, this line throws, and the
                        // general catch records the message while keeping the entries from earlier
                        // items.
                        bool foundClsRow = vlgObjRetour.OR_DATASET.Tables[0].Rows.Count > 0;
                        if (foundClsRow)
                        {
                            // Each row becomes one success entry; for example, an item whose query
                            // returns 3 rows adds 3 entries, and a following item with 0 rows then
                            // adds one GNE0280 entry, giving 4 in all.
                            foreach (System.Data.DataRow objDataRow in vlgObjRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsColortypetable objColortypetables = new clsColortypetable();
                                objColortypetables.clsResultat = new clsResultat();
                                // The column names must exist in the returned table: a missing
                                // column throws and ends the loop through the general catch.
                                // ToString turns a DBNull value into an empty string.
                                objColortypetables.ColorTypeID = objDataRow["ColorTypeID"].ToString();
                                objColortypetables.ColorTitle = objDataRow["ColorTitle"].ToString();
                                objColortypetables.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objColortypetables.clsResultat.SL_RESULTAT = "TRUE";
                                objColortypetables.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ListeObjRetour.Add(objColortypetables);
                            }
                        }
                        else
                        {
                            // An item with no rows still gets an entry, so the caller can tell
                            // which items came back empty; the loop then moves on to the next
                            // item.
                            clsColortypetable objColortypetables = new clsColortypetable();
                            objColortypetables.clsResultat = new clsResultat();
                            objColortypetables.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objColortypetables.clsResultat.SL_RESULTAT = "FALSE";
                            objColortypetables.clsResultat.SL_MESSAGE = "No items found !!!";
                            ListeObjRetour.Add(objColortypetables);
                        }
                    }
                    else
                    {
                        // The same GNE0280 entry is used when the call reports OR_BOOLEEN false,
                        // so the caller cannot tell this case apart from an empty result.
                        clsColortypetable objColortypetables = new clsColortypetable();
                        objColortypetables.clsResultat = new clsResultat();
                        objColortypetables.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objColortypetables.clsResultat.SL_RESULTAT = "FALSE";
                        objColortypetables.clsResultat.SL_MESSAGE = "No items found !!!";
                        ListeObjRetour.Add(objColortypetables);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                // The SqlException catch must come before the general one, because C# rejects a
                // catch for a derived type placed after its base. Neither catch sets
                // SL_CODEMESSAGE, so error entries carry only SL_RESULTAT and SL_MESSAGE.
                clsColortypetable objColortypetables = new clsColortypetable();
                objColortypetables.clsResultat = new clsResultat();
                objColortypetables.clsResultat.SL_RESULTAT = "FALSE";
                objColortypetables.clsResultat.SL_MESSAGE = sqlException.Message;
                ListeObjRetour.Add(objColortypetables);
            }
            catch (Exception ex)
            {
                clsColortypetable objColortypetables = new clsColortypetable();
                objColortypetables.clsResultat = new clsResultat();
                objColortypetables.clsResultat.SL_RESULTAT = "FALSE";
                objColortypetables.clsResultat.SL_MESSAGE = ex.Message;
                ListeObjRetour.Add(objColortypetables);
            }
            finally
            {
                // Runs whether the try completed or threw, and passes the negation of the last
                // OR_BOOLEEN. A caught exception does not change that flag, so the argument
                // reflects the last call that completed.
                clsDonnee.pvgTerminerTransaction(!vlgObjRetour.OR_BOOLEEN);
            }
            // The list holds success rows and GNE0280 entries in processing order, plus at most
            // one trailing error entry; an empty Objets list reaches here and returns an empty
            // list.
            return ListeObjRetour;
        }
        /// <summary>
        /// Passes each size-type-by-level record, together with its TYPEOPERATION, to pvgMiseajour
        /// inside one transaction and returns a single DTO: either the first validation error or
        /// the last entry appended during processing. Field checks depend on TYPEOPERATION: "1"
        /// needs every field, "2" needs only SizeTypeByLevelID, "0" needs every field except
        /// SizeTypeByLevelID, and any other value skips these field checks.
        /// </summary>
        public clsSizetypebyleveltable pvgMajSizeTypeByLevel(List<clsSizetypebyleveltable> Objets)
        {
            BOJ.clsObjetRetour vlgObjRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi vlgObjEnvoi = new BOJ.clsObjetEnvoi();
            vlgObjEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlgObjEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlgObjEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlgObjEnvoi.OE_X;
            List<clsSizetypebyleveltable> ListeObjRetour = new List<clsSizetypebyleveltable>();
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            IEnumerable<clsSizetypebyleveltable> enumerable = Objets;
            // vlgEchec records a caught exception, so the flag passed in finally is true after any
            // exception, even when the last OR_BOOLEEN is true.
            bool vlgEchec = false;
            // Each item is checked in full before any update, so one incomplete record anywhere in
            // the list rejects the whole batch without any call to pvgMiseajour.
            foreach (clsSizetypebyleveltable objetEnvoiListe in enumerable)
            {
                bool foundClsObjetEnvoi = objetEnvoiListe.clsObjetEnvoi == null;
                if (foundClsObjetEnvoi)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    // The list holds only this entry, so index 0 is the error being reported.
                    return ListeObjRetour[0];
                }
                bool foundTYPEOPERATION = string.IsNullOrEmpty(objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION);
                if (foundTYPEOPERATION)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour[0];
                }
                // Example: TYPEOPERATION "2" with SizeTypeByLevelID "17" and every other field
                // empty passes all checks. TYPEOPERATION "0" with an empty SizeTypeByLevelID
                // passes this check.
                bool foundSizeTypeByLevelID = string.IsNullOrEmpty(objetEnvoiListe.SizeTypeByLevelID) && (objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "1" || objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "2");
                if (foundSizeTypeByLevelID)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "SizeTypeByLevelID";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour[0];
                }
                // The remaining five checks share the "0" or "1" condition and run in a fixed
                // order, so when several fields are missing the message names the first of them:
                // SizeTypeID, then SizeLevelID, SizeLevelValue, StatusID and GenderID.
                bool foundSizeTypeID = string.IsNullOrEmpty(objetEnvoiListe.SizeTypeID) && (objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "0" || objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "1");
                if (foundSizeTypeID)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "SizeTypeID";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour[0];
                }
                bool foundSizeLevelID = string.IsNullOrEmpty(objetEnvoiListe.SizeLevelID) && (objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "0" || objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "1");
                if (foundSizeLevelID)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "SizeLevelID";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour[0];
                }
                bool foundSizeLevelValue = string.IsNullOrEmpty(objetEnvoiListe.SizeLevelValue) && (objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "0" || objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "1");
                if (foundSizeLevelValue)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "SizeLevelValue";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour[0];
                }
                bool foundStatusID = string.IsNullOrEmpty(objetEnvoiListe.StatusID) && (objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "0" || objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "1");
                if (foundStatusID)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "StatusID";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour[0];
                }
                bool foundGenderID = string.IsNullOrEmpty(objetEnvoiListe.GenderID) && (objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "0" || objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION == "1");
                if (foundGenderID)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "GenderID";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour[0];
                }
            }
            try
            {
                // The transaction starts only after every item has passed validation.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsSizetypebyleveltable objetEnvoiListe in enumerable)
                {
                    // This clsObjetEnvoi is passed to pvgMiseajour with no fields set; the item's
                    // data travels in the BOJ record instead.
                    vlgObjEnvoi = new BOJ.clsObjetEnvoi();
                    clsSizetypebyleveltableWSBLL objFonctionWSBLL = new clsSizetypebyleveltableWSBLL();
                    // BOJ.clsSizetypebyleveltable is the type pvgMiseajour takes. The DTO fields
                    // are copied one by one, so a field added to the DTO reaches the BLL only if
                    // it is also copied here.
                    BOJ.clsSizetypebyleveltable objSizetypebyleveltables = new BOJ.clsSizetypebyleveltable();
                    objSizetypebyleveltables.SizeTypeByLevelID = objetEnvoiListe.SizeTypeByLevelID;
                    objSizetypebyleveltables.SizeTypeID = objetEnvoiListe.SizeTypeID;
                    objSizetypebyleveltables.SizeLevelID = objetEnvoiListe.SizeLevelID;
                    objSizetypebyleveltables.SizeLevelValue = objetEnvoiListe.SizeLevelValue;
                    objSizetypebyleveltables.StatusID = objetEnvoiListe.StatusID;
                    objSizetypebyleveltables.GenderID = objetEnvoiListe.GenderID;
                    // The BOJ record carries TYPEOPERATION directly instead of in a nested
                    // clsObjetEnvoi, so the operation kind travels with the data in one object.
                    objSizetypebyleveltables.TYPEOPERATION = objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION;
                    vlgObjRetour.SetValue(true,
                        objFonctionWSBLL.pvgMiseajour(clsDonnee, objSizetypebyleveltables, vlgObjEnvoi),
                        "Operation successfully completed !!!");
                    // A success entry is appended for each item whose call leaves OR_BOOLEEN true;
                    // an item that leaves it false adds no entry.
                    if (vlgObjRetour.OR_BOOLEEN)
                    {
                        clsSizetypebyleveltable objSizetypebyleveltables2 = new clsSizetypebyleveltable();
                        objSizetypebyleveltables2.clsResultat = new clsResultat();
                        objSizetypebyleveltables2.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        objSizetypebyleveltables2.clsResultat.SL_RESULTAT = "TRUE";
                        objSizetypebyleveltables2.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        ListeObjRetour.Add(objSizetypebyleveltables2);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                // A caught exception sets vlgEchec and appends an error entry after any success
                // entries. Because the method returns the last entry, the caller sees this error
                // and not an earlier success.
                vlgEchec = true;
                clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                objSizetypebyleveltables.clsResultat = new clsResultat();
                objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                objSizetypebyleveltables.clsResultat.SL_MESSAGE = sqlException.Message;
                ListeObjRetour.Add(objSizetypebyleveltables);
            }
            catch (Exception ex)
            {
                clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                objSizetypebyleveltables.clsResultat = new clsResultat();
                objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                objSizetypebyleveltables.clsResultat.SL_MESSAGE = ex.Message;
                vlgEchec = true;
                ListeObjRetour.Add(objSizetypebyleveltables);
            }
            finally
            {
                // The flag is true when the last call left OR_BOOLEEN false or any exception was
                // caught; for items A and B, if B throws after A succeeded, vlgEchec alone makes
                // it true.
                clsDonnee.pvgTerminerTransaction(!vlgObjRetour.OR_BOOLEEN || vlgEchec);
            }
            // Returns the last appended entry; with three items that each add a success entry,
            // that is the third one. When nothing was appended, as with an empty Objets list, a
            // new success DTO is built and returned instead.
            return ListeObjRetour.Count > 0 ? ListeObjRetour[ListeObjRetour.Count - 1] : new clsSizetypebyleveltable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        /// <summary>
        /// Follows the same flow as pvgListeColorTypeCombo but calls
        /// clsSizetypebyleveltableWSBLL.pvgChargerDansDataSet and maps six columns per row into
        /// size-type-by-level DTOs.
        /// </summary>
        public List<clsSizetypebyleveltable> pvgListeSizeTypeByLevel(List<clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour vlgObjRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi vlgObjEnvoi = new BOJ.clsObjetEnvoi();
            vlgObjEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlgObjEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlgObjEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlgObjEnvoi.OE_X;
            List<clsSizetypebyleveltable> ListeObjRetour = new List<clsSizetypebyleveltable>();
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            IEnumerable<clsObjetEnvoiListe> enumerable = Objets;
            // Only clsObjetEnvoi and TYPEOPERATION are checked here; OE_PARAM is passed on without
            // any check.
            foreach (clsObjetEnvoiListe objetEnvoiListe in enumerable)
            {
                bool foundClsObjetEnvoi = objetEnvoiListe.clsObjetEnvoi == null;
                if (foundClsObjetEnvoi)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour;
                }
                bool foundTYPEOPERATION = string.IsNullOrEmpty(objetEnvoiListe.clsObjetEnvoi.TYPEOPERATION);
                if (foundTYPEOPERATION)
                {
                    clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                    objSizetypebyleveltables.clsResultat = new clsResultat();
                    objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                    objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    ListeObjRetour.Add(objSizetypebyleveltables);
                    return ListeObjRetour;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe objetEnvoiListe in enumerable)
                {
                    vlgObjEnvoi = new BOJ.clsObjetEnvoi();
                    clsSizetypebyleveltableWSBLL objFonctionWSBLL = new clsSizetypebyleveltableWSBLL();
                    // OE_PARAM is the only per-item value forwarded; TYPEOPERATION is validated
                    // but not passed to pvgChargerDansDataSet.
                    vlgObjEnvoi.OE_PARAM = objetEnvoiListe.OE_PARAM;
                    vlgObjRetour.SetValue(true, objFonctionWSBLL.pvgChargerDansDataSet(clsDonnee, vlgObjEnvoi),
                        "Operation successfully completed !!!");
                    if (vlgObjRetour.OR_BOOLEEN)
                    {
                        bool foundClsRow = vlgObjRetour.OR_DATASET.Tables[0].Rows.Count > 0;
                        if (foundClsRow)
                        {
                            foreach (System.Data.DataRow objDataRow in vlgObjRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                                objSizetypebyleveltables.clsResultat = new clsResultat();
                                // Every field is filled from its column through ToString, so all
                                // six arrive as strings, DBNull becomes "", and any numeric or
                                // date column is formatted with the fr-FR culture set above.
                                objSizetypebyleveltables.SizeTypeByLevelID = objDataRow["SizeTypeByLevelID"].ToString();
                                objSizetypebyleveltables.SizeTypeID = objDataRow["SizeTypeID"].ToString();
                                objSizetypebyleveltables.SizeLevelID = objDataRow["SizeLevelID"].ToString();
                                objSizetypebyleveltables.SizeLevelValue = objDataRow["SizeLevelValue"].ToString();
                                objSizetypebyleveltables.StatusID = objDataRow["StatusID"].ToString();
                                objSizetypebyleveltables.GenderID = objDataRow["GenderID"].ToString();
                                objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objSizetypebyleveltables.clsResultat.SL_RESULTAT = "TRUE";
                                objSizetypebyleveltables.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ListeObjRetour.Add(objSizetypebyleveltables);
                            }
                        }
                        else
                        {
                            // One GNE0280 entry per empty item keeps the result in the same order
                            // as the request items.
                            clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                            objSizetypebyleveltables.clsResultat = new clsResultat();
                            objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                            objSizetypebyleveltables.clsResultat.SL_MESSAGE = "No items found !!!";
                            ListeObjRetour.Add(objSizetypebyleveltables);
                        }
                    }
                    else
                    {
                        clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                        objSizetypebyleveltables.clsResultat = new clsResultat();
                        objSizetypebyleveltables.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                        objSizetypebyleveltables.clsResultat.SL_MESSAGE = "No items found !!!";
                        ListeObjRetour.Add(objSizetypebyleveltables);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                objSizetypebyleveltables.clsResultat = new clsResultat();
                objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                objSizetypebyleveltables.clsResultat.SL_MESSAGE = sqlException.Message;
                ListeObjRetour.Add(objSizetypebyleveltables);
            }
            catch (Exception ex)
            {
                clsSizetypebyleveltable objSizetypebyleveltables = new clsSizetypebyleveltable();
                objSizetypebyleveltables.clsResultat = new clsResultat();
                objSizetypebyleveltables.clsResultat.SL_RESULTAT = "FALSE";
                objSizetypebyleveltables.clsResultat.SL_MESSAGE = ex.Message;
                ListeObjRetour.Add(objSizetypebyleveltables);
            }
            finally
            {
                // As in pvgListeColorTypeCombo, only the last OR_BOOLEEN decides the argument; a
                // caught exception does not force it to true.
                clsDonnee.pvgTerminerTransaction(!vlgObjRetour.OR_BOOLEEN);
            }
            return ListeObjRetour;
        }
    }
}
