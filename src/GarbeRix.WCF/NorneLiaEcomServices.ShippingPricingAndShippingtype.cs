/*
 * Lists shipping types, in a full and a combo variant, and creates, changes or removes shipping
 * pricing rows, all through the shared clsDonnee object. Each method first copies the OE_D and
 * OE_X app settings into clsDonnee and switches the thread culture to fr-FR. It then checks every
 * input item and returns a single error entry at the first bad one. Only after that does it open a
 * transaction, call a WSBLL method once per item and map the results into DTOs, each carrying a
 * clsResultat status. The transaction is ended in finally, with a flag built from the last
 * clsObjetRetour result.
 */
using System;
using System.Collections.Generic;
using GarbeRix.WSTOOLS;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using System.Web;
using GarbeRix.DTO;
using System.Data.SqlClient;
using GarbeRix.DTO.Common;
using System.Threading;
using System.Globalization;
using System.Data;
using Newtonsoft.Json;
using System.Configuration;
using clsShippingtypetable = GarbeRix.DTO.clsShippingtypetable;
using clsShippingpricingtable = GarbeRix.DTO.clsShippingpricingtable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsResultat = GarbeRix.DTO.Common.clsResultat;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices  {    
                       
       /// <summary>
       /// Returns one entry per data row found, for every input item in turn, so results from
       /// several items are concatenated in input order. A validation failure or an exception adds
       /// a FALSE entry, and the caller must inspect each clsResultat.
       /// </summary>
       public List<clsShippingtypetable> pvgListeShippingtype(List<DTO.Common.clsObjetEnvoiListe> Objets)
       {

            // Declared before the try block because the finally clause reads OR_BOOLEEN from it,
            // even when no item was processed.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi=new clsObjetEnvoi();
            // These two settings are copied onto the shared clsDonnee before any database work;
            // clsObjetEnvoi only carries them across and is replaced per item later.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsShippingtypetable> listblsShippingtypetatable = new List<clsShippingtypetable>();
            // Sets the culture for the whole request thread, so any culture-sensitive formatting
            // or parsing later on this thread uses French rules.
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Validation runs over all items before the transaction opens, so a bad item anywhere
            // in the list prevents any database call. An empty list skips this loop and the
            // processing loop, and the result is an empty list.
            foreach (DTO.Common.clsObjetEnvoiListe objet in Objets)
            {
                // Returns at once with a one-element list; items after the first bad one are not
                // checked.
                if (objet.clsObjetEnvoi == null)
                {


                    clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                    clsShippingtypetable.clsResultat = new clsResultat();
                    clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingtypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    listblsShippingtypetatable.Add(clsShippingtypetable);
                    return listblsShippingtypetatable;
                }

                // TYPEOPERATION must be present but its value is not examined here; a null or
                // empty string both fail.
                if (string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {

                    
                    clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                    clsShippingtypetable.clsResultat = new clsResultat();
                    clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingtypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    listblsShippingtypetatable.Add(clsShippingtypetable);
                    return listblsShippingtypetatable;
                }
            }

            try
            {
                // Started only after every item passed validation; every exit after this point
                // goes through finally, which ends it.
                clsDonnee.pvgDemarrerTransaction();
                clsShippingtypetableWSBLL clsShippingtypetableWSBLL = new clsShippingtypetableWSBLL();
                foreach (var obj in Objets)
                {
                    // A fresh object per item carries only OE_PARAM to the BLL; OE_D and OE_X are
                    // not set on it because clsDonnee already holds them.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsObjetEnvoi.OE_PARAM = obj.OE_PARAM;
                    // The data set returned by the BLL call becomes OR_DATASET, and the later
                    // branches read OR_BOOLEEN and OR_DATASET from this result.
                    clsObjetRetour.SetValue(true, clsShippingtypetableWSBLL.pvgChargerDansDataSet(clsDonnee,clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN == true)
                    {


                        // Only the first table of the data set is read; any other tables are
                        // ignored.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                                clsShippingtypetable.clsResultat = new clsResultat();
                                // Indexing by column name throws if the column is absent, which
                                // lands in the general catch below. A DBNull value becomes an
                                // empty string through ToString.
                                clsShippingtypetable.St_IdShippingType = dr["St_IdShippingType"].ToString();
                                clsShippingtypetable.St_LabelShippingType = dr["St_LabelShippingType"].ToString();
                              


                                // Each row entry carries its own SUCCESS status, so a list of
                                // three rows holds three identical status objects.
                                clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsShippingtypetable.clsResultat.SL_RESULTAT = "TRUE";
                                clsShippingtypetable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                listblsShippingtypetatable.Add(clsShippingtypetable);
                            }

                            
                        }

                        else {

                            // An item whose query returns no rows still contributes one GNE0280
                            // entry, so with two items where only the second has rows the list
                            // starts with a FALSE entry.
                            clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                            clsShippingtypetable.clsResultat = new clsResultat();
                            clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                            clsShippingtypetable.clsResultat.SL_MESSAGE = "No items found !!!";

                            listblsShippingtypetatable.Add(clsShippingtypetable);
                        }
                    }
                    else
                    {

                        // Same GNE0280 entry as the empty-table case, so a caller cannot tell the
                        // two apart from the status alone.
                        clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                        clsShippingtypetable.clsResultat = new clsResultat();
                        clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                        clsShippingtypetable.clsResultat.SL_MESSAGE = "No items found !!!";

                        listblsShippingtypetatable.Add(clsShippingtypetable);
                    }

                }
            }
            catch (SqlException ex)
            {
                // Entries added for earlier items stay in the list; this error entry is appended
                // after them and has no SL_CODEMESSAGE.
                clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                clsShippingtypetable.clsResultat = new clsResultat();
                clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                clsShippingtypetable.clsResultat.SL_MESSAGE = ex.Message;
                    listblsShippingtypetatable.Add(clsShippingtypetable);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a missing column, is reported the same way, with only
                // the exception message.
                clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                clsShippingtypetable.clsResultat = new clsResultat();
                clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                clsShippingtypetable.clsResultat.SL_MESSAGE = ex.Message;
                    listblsShippingtypetatable.Add(clsShippingtypetable);

            }
            finally
            {
                    // The argument is the negation of the last OR_BOOLEEN, so the outcome of
                    // earlier items does not affect how the transaction is ended. No separate
                    // error flag is passed here, unlike the pricing update.
                    clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);


            }

            // Reached after the catch blocks too, so the method returns a list rather than
            // throwing for database errors.
            return listblsShippingtypetatable;
            
        }

        /// <summary>
        /// Same validation, transaction and mapping as pvgListeShippingtype; only the BLL call
        /// differs.
        /// </summary>
        public List<clsShippingtypetable> pvgListeShippingtypeCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {

            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsShippingtypetable> listblsShippingtypetatable = new List<clsShippingtypetable>();
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            foreach (DTO.Common.clsObjetEnvoiListe objet in Objets)
            {
                if (objet.clsObjetEnvoi == null)
                {


                    clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                    clsShippingtypetable.clsResultat = new clsResultat();
                    clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingtypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    listblsShippingtypetatable.Add(clsShippingtypetable);
                    return listblsShippingtypetatable;
                }

                if (string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {


                    clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                    clsShippingtypetable.clsResultat = new clsResultat();
                    clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingtypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    listblsShippingtypetatable.Add(clsShippingtypetable);
                    return listblsShippingtypetatable;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                clsShippingtypetableWSBLL clsShippingtypetableWSBLL = new clsShippingtypetableWSBLL();
                foreach (var obj in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsObjetEnvoi.OE_PARAM = obj.OE_PARAM;
                    // The combo loader is expected to return the same two columns, because the
                    // mapping below reads St_IdShippingType and St_LabelShippingType by name.
                    clsObjetRetour.SetValue(true, clsShippingtypetableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN == true)
                    {


                        // An empty first table yields one GNE0280 entry for this item instead of
                        // none.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                                clsShippingtypetable.clsResultat = new clsResultat();
                                clsShippingtypetable.St_IdShippingType = dr["St_IdShippingType"].ToString();
                                clsShippingtypetable.St_LabelShippingType = dr["St_LabelShippingType"].ToString();



                                clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsShippingtypetable.clsResultat.SL_RESULTAT = "TRUE";
                                clsShippingtypetable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                listblsShippingtypetatable.Add(clsShippingtypetable);
                            }


                        }

                        else
                        {

                            clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                            clsShippingtypetable.clsResultat = new clsResultat();
                            clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                            clsShippingtypetable.clsResultat.SL_MESSAGE = "No items found !!!";

                            listblsShippingtypetatable.Add(clsShippingtypetable);
                        }
                    }
                    else
                    {

                        clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                        clsShippingtypetable.clsResultat = new clsResultat();
                        clsShippingtypetable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                        clsShippingtypetable.clsResultat.SL_MESSAGE = "No items found !!!";

                        listblsShippingtypetatable.Add(clsShippingtypetable);
                    }

                }
            }
            catch (SqlException ex)
            {
                // Appended after any row entries already built, so the list can mix successes and
                // an error.
                clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                clsShippingtypetable.clsResultat = new clsResultat();
                clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                clsShippingtypetable.clsResultat.SL_MESSAGE = ex.Message;
                listblsShippingtypetatable.Add(clsShippingtypetable);
            }
            catch (Exception ex)
            {
                clsShippingtypetable clsShippingtypetable = new clsShippingtypetable();
                clsShippingtypetable.clsResultat = new clsResultat();
                clsShippingtypetable.clsResultat.SL_RESULTAT = "FALSE";
                clsShippingtypetable.clsResultat.SL_MESSAGE = ex.Message;
                listblsShippingtypetatable.Add(clsShippingtypetable);

            }
            finally
            {
                // Same end-of-transaction rule as the full listing: it depends only on the last
                // item's OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);

            }

            return listblsShippingtypetatable;

        }



        /// <summary>
        /// Applies every pricing item inside one transaction and returns a single status object
        /// rather than a list. The internal list only collects statuses, and its first element is
        /// what the caller receives.
        /// </summary>
        public clsShippingpricingtable pvgMajShippingPricing(List<clsShippingpricingtable> Objets)
        {

            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsShippingpricingtable> listblsShippingpricingtatable = new List<clsShippingpricingtable>();
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Field checks depend on TYPEOPERATION. "0" needs type, city and amount; "1" needs the
            // pricing id as well as those three; "2" needs only the pricing id. Any other
            // non-empty code passes with no field checks.
            foreach (clsShippingpricingtable objet in Objets)
            {
                if (objet.clsObjetEnvoi == null)
                {


                    clsShippingpricingtable clsShippingpricingtable = new clsShippingpricingtable();
                    clsShippingpricingtable.clsResultat = new clsResultat();
                    clsShippingpricingtable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingpricingtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingpricingtable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    listblsShippingpricingtatable.Add(clsShippingpricingtable);
                    // The list is empty at this point, so index 0 is the entry just added.
                    return listblsShippingpricingtatable[0];
                }

                if (string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {


                    clsShippingpricingtable clsShippingpricingtable = new clsShippingpricingtable();
                    clsShippingpricingtable.clsResultat = new clsResultat();
                    clsShippingpricingtable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingpricingtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingpricingtable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    listblsShippingpricingtatable.Add(clsShippingpricingtable);
                    return listblsShippingpricingtatable[0];
                }

                // With TYPEOPERATION "2" and an empty Sh_IdShippingPricing, this check fires,
                // while the type, city and amount checks below do not apply to "2".
                if (string.IsNullOrEmpty(objet.Sh_IdShippingPricing) && (objet.clsObjetEnvoi.TYPEOPERATION == "1" || objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsShippingpricingtable clsShippingpricingtable = new clsShippingpricingtable();
                    clsShippingpricingtable.clsResultat = new clsResultat();
                    clsShippingpricingtable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingpricingtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingpricingtable.clsResultat.SL_MESSAGE = "Mandatory input !!! Sh_IdShippingPricing";
                    listblsShippingpricingtatable.Add(clsShippingpricingtable);
                    return listblsShippingpricingtatable[0];
                }

                // Checks run in this order, so an item missing both type and city reports only
                // St_IdShippingType.
                if (string.IsNullOrEmpty(objet.St_IdShippingType)&& (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsShippingpricingtable clsShippingpricingtable = new clsShippingpricingtable();
                    clsShippingpricingtable.clsResultat = new clsResultat();
                    clsShippingpricingtable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingpricingtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingpricingtable.clsResultat.SL_MESSAGE = "Mandatory input !!! St_IdShippingType";
                    listblsShippingpricingtatable.Add(clsShippingpricingtable);
                    return listblsShippingpricingtatable[0];
                }
                if (string.IsNullOrEmpty(objet.CityID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsShippingpricingtable clsShippingpricingtable = new clsShippingpricingtable();
                    clsShippingpricingtable.clsResultat = new clsResultat();
                    clsShippingpricingtable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingpricingtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingpricingtable.clsResultat.SL_MESSAGE = "Mandatory input !!! CityID";
                    listblsShippingpricingtatable.Add(clsShippingpricingtable);
                    return listblsShippingpricingtatable[0];
                }
                // Only presence is checked here; the text is parsed as a number later, inside the
                // try, so a non-numeric amount fails there rather than here.
                if (string.IsNullOrEmpty(objet.Sh_AmountShippingPricing) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsShippingpricingtable clsShippingpricingtable = new clsShippingpricingtable();
                    clsShippingpricingtable.clsResultat = new clsResultat();
                    clsShippingpricingtable.clsResultat.SL_CODEMESSAGE = "GNE0001";

                    clsShippingpricingtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsShippingpricingtable.clsResultat.SL_MESSAGE = "Mandatory input !!! Sh_AmountShippingPricing";
                    listblsShippingpricingtatable.Add(clsShippingpricingtable);
                    return listblsShippingpricingtatable[0];
                }

            }

            // Records that an exception occurred, so the finally clause can end the transaction on
            // the error path even if the last BLL call had succeeded.
            bool vlbErreur = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                // A single BLL instance serves all items within the one transaction.
                clsShippingpricingtableWSBLL clsShippingpricingtableWSBLL = new clsShippingpricingtableWSBLL();
                foreach (var obj in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    // The BLL takes the BOJ pricing type, while the using alias makes the plain
                    // name refer to the DTO type, so the namespace prefix here is required.
                    BOJ.clsShippingpricingtable clsShippingpricingtable = new BOJ.clsShippingpricingtable();
                    clsShippingpricingtable.Sh_IdShippingPricing = obj.Sh_IdShippingPricing;
                     clsShippingpricingtable.CityID = obj.CityID;
                    // Parsed with the fr-FR culture set above, so "12,5" gives 12.5. When the text
                    // is empty the amount keeps the BOJ default, which applies to TYPEOPERATION
                    // "2".
                    if (!string.IsNullOrEmpty(obj.Sh_AmountShippingPricing))
                        clsShippingpricingtable.Sh_AmountShippingPricing =double.Parse(obj.Sh_AmountShippingPricing);
                    clsShippingpricingtable.St_IdShippingType = obj.St_IdShippingType;


                    // The operation code travels on the BOJ object itself, while the clsObjetEnvoi
                    // passed alongside is newly created and otherwise empty.
                    clsShippingpricingtable.TYPEOPERATION = obj.clsObjetEnvoi.TYPEOPERATION;
                    // The value returned by pvgMiseajour is passed to SetValue with the success
                    // message, and OR_BOOLEEN is read from that result right after.
                    clsObjetRetour.SetValue(true, clsShippingpricingtableWSBLL.pvgMiseajour(clsDonnee, clsShippingpricingtable, clsObjetEnvoi), "Operation successfully completed !!!");

                    // Only a true OR_BOOLEEN adds a SUCCESS entry; a false one adds nothing, so
                    // that item leaves no trace in the returned status.
                    if (clsObjetRetour.OR_BOOLEEN == true)
                    {
                            
                                DTO.clsShippingpricingtable clsShippingpricingtable1 = new DTO.clsShippingpricingtable();
                                clsShippingpricingtable1.clsResultat = new clsResultat();
                              
                                clsShippingpricingtable1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsShippingpricingtable1.clsResultat.SL_RESULTAT = "TRUE";
                                clsShippingpricingtable1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                listblsShippingpricingtatable.Add(clsShippingpricingtable1);

                    }

                }
            }
            catch (SqlException ex)
            {
                // Set before building the error entry so the finally clause sees it whatever
                // happens next.
                vlbErreur = true;
                clsShippingpricingtable clsShippingpricingtable = new clsShippingpricingtable();
                clsShippingpricingtable.clsResultat = new clsResultat();
                clsShippingpricingtable.clsResultat.SL_RESULTAT = "FALSE";
                clsShippingpricingtable.clsResultat.SL_MESSAGE = ex.Message;
                // Inserted at index 0, not appended, so the error wins over success entries from
                // earlier items when element 0 is returned.
                listblsShippingpricingtatable.Insert(0, clsShippingpricingtable);
            }
            catch (Exception ex)
            {
                vlbErreur = true;
                clsShippingpricingtable clsShippingpricingtable = new clsShippingpricingtable();
                clsShippingpricingtable.clsResultat = new clsResultat();
                clsShippingpricingtable.clsResultat.SL_RESULTAT = "FALSE";
                clsShippingpricingtable.clsResultat.SL_MESSAGE = ex.Message;
                // Also catches the parse failure of Sh_AmountShippingPricing and a fault thrown by
                // the BLL call, both placed first in the list.
                listblsShippingpricingtatable.Insert(0, clsShippingpricingtable);

            }
            finally
            {
                // Passes true when the last result was not OR_BOOLEEN true or when any exception
                // was caught; otherwise false.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlbErreur);


            }

            // With one or more entries, the first is returned: the error if one was inserted, else
            // the first success. When nothing was added, for example an empty input list or no
            // true OR_BOOLEEN, a fresh SUCCESS status is built and returned.
            return listblsShippingpricingtatable.Count > 0 ? listblsShippingpricingtatable[0] : new clsShippingpricingtable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };

        }
    }
}
