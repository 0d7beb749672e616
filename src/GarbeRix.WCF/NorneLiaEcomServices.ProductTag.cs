/*
 * Exposes three service operations over product-tag records, each of which checks a batch of
 * requests, hands every item to clsProducttagtableWSBLL inside one transaction on clsDonnee, and
 * turns the results into DTO objects that each carry a clsResultat status. Every method follows
 * the same order: copy the OE_D and OE_X app settings onto clsDonnee, switch the thread culture to
 * fr-FR, validate every item, call pvgDemarrerTransaction, process the items, and finally call
 * pvgTerminerTransaction with a flag derived from the outcome. Validation runs before the
 * transaction is opened, so a rejected batch never reaches the database. The update operation
 * reduces everything to one status object, while the two list operations return the rows of all
 * items concatenated in request order.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using clsProducttagtable = GarbeRix.DTO.clsProducttagtable;



namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {






        /// <summary>
        /// Applies a batch of product-tag changes and returns one status object. Required fields
        /// depend on TYPEOPERATION: ProductTagID is required for "1" and "2", and ProductHeaderID,
        /// TagID and StatusID are required for "0" and "1". For example, an item with TYPEOPERATION
        /// "2" and only ProductTagID set passes validation. An item with "0" and an empty TagID
        /// fails with GNE0001 "Mandatory input !!! TagID". Any other non-empty TYPEOPERATION value
        /// passes with no field checks here.
        /// </summary>
        public clsProducttagtable pvgMajProductTag(List<clsProducttagtable> Objets)
        {




            // One clsObjetRetour is reused for every item. Each SetValue call replaces its
            // contents, so the finally block sees the state left by the last item processed.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            // clsDonnee is a member of the class rather than a local, so these settings are
            // written onto it at the start of every call, before any database work begins.
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsProducttagtable> lstTAUX = new List<clsProducttagtable>();
            // Setting the culture on the current thread affects every later culture-sensitive
            // ToString or Parse on this thread, for example decimals written with a comma.
            CultureInfo IFORMAT = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = IFORMAT;


            // Validation stops at the first failing item and rejects the whole batch. Because
            // lstTAUX is still empty at that point, lstTAUX[0] is always the error entry just
            // added.
            foreach (var objet in Objets)
            {
                if (objet.clsObjetEnvoi == null)
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX[0];
                }
                if (String.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX[0];
                }
                // ProductTagID is needed only when TYPEOPERATION is "1" or "2", so a "0" request
                // may leave it empty.
                if (String.IsNullOrEmpty(objet.ProductTagID) && (objet.clsObjetEnvoi.TYPEOPERATION == "1" || objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ProductTagID";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX[0];
                }
                // These three checks share one condition, "0" or "1", and run in a fixed order.
                // When several fields are empty, only ProductHeaderID is reported.
                if (String.IsNullOrEmpty(objet.ProductHeaderID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ProductHeaderID";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX[0];
                }
                if (String.IsNullOrEmpty(objet.TagID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TagID";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX[0];
                }
                if (String.IsNullOrEmpty(objet.StatusID) && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "StatusID";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX[0];
                }



            }



            try
            {
                // The transaction opens only after every item has passed validation, and a single
                // transaction covers all the items in the batch.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var objet in Objets)
                {
                    // A fresh envelope is created for each item, so OE_D and OE_X set earlier are
                    // not on it; those values reach the data layer only through clsDonnee.
                    clsObjetEnvoi = new clsObjetEnvoi();


                    clsProducttagtableWSBLL clsProducttagtableWSBLL = new clsProducttagtableWSBLL();
                    // The BOJ prefix is needed because the using alias makes a bare
                    // clsProducttagtable refer to the DTO type returned to the caller.
                    BOJ.clsProducttagtable clsProducttagtable = new BOJ.clsProducttagtable();

                    clsProducttagtable.ProductTagID = objet.ProductTagID;
                    clsProducttagtable.ProductHeaderID = objet.ProductHeaderID;
                    clsProducttagtable.TagID = objet.TagID;
                    clsProducttagtable.StatusID = objet.StatusID;
                    // TYPEOPERATION comes from the request's envelope rather than the record, and
                    // is how pvgMiseajour receives the operation to perform.
                    clsProducttagtable.TYPEOPERATION = objet.clsObjetEnvoi.TYPEOPERATION;

                    clsObjetRetour.SetValue(true,
                        clsProducttagtableWSBLL.pvgMiseajour(
                        clsDonnee,
                        clsProducttagtable, clsObjetEnvoi), "Operation successfully completed !!!");

                    // A success entry is appended only when OR_BOOLEEN is true, so an item that
                    // reports false adds nothing to lstTAUX.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsProducttagtable objet1 = new clsProducttagtable() { };


                        objet1.clsResultat = new DTO.Common.clsResultat();
                        objet1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        objet1.clsResultat.SL_RESULTAT = "TRUE";
                        objet1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        lstTAUX.Add(objet1);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException eX)
            {

                clsProducttagtable objet = new clsProducttagtable() { };


                objet.clsResultat = new DTO.Common.clsResultat();
                objet.clsResultat.SL_RESULTAT = "FALSE";
                objet.clsResultat.SL_MESSAGE = eX.Message.ToString();

                // The error is inserted at index 0 because both the finally flag and the final
                // return read only the first entry. For example, if two items succeed and the
                // third throws, the list becomes [error, success, success] and the caller gets the
                // error.
                lstTAUX.Insert(0, objet);



            }
            catch (Exception eX)
            {

                clsProducttagtable objet = new clsProducttagtable() { };


                objet.clsResultat = new DTO.Common.clsResultat();
                objet.clsResultat.SL_RESULTAT = "FALSE";
                objet.clsResultat.SL_MESSAGE = eX.Message.ToString();

                lstTAUX.Insert(0, objet);


            }
            finally
            {
                // The flag is true when the last SetValue left OR_BOOLEEN false or when the first
                // entry is a FALSE result. In the example above, lstTAUX[0] is FALSE, so true is
                // passed.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || (lstTAUX.Count > 0 && lstTAUX[0].clsResultat.SL_RESULTAT == "FALSE"));
            }

            // When lstTAUX is empty, for instance because Objets was empty or no item reported
            // success, a fresh SUCCESS object is returned instead of indexing an empty list.
            return lstTAUX.Count > 0 ? lstTAUX[0] : new clsProducttagtable { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Runs one query per request item, using its OE_PARAM, and concatenates the results into a
        /// single list. Only clsObjetEnvoi and a non-empty TYPEOPERATION are checked, and
        /// TYPEOPERATION's value is not otherwise used here.
        /// </summary>
        public List<clsProducttagtable> pvgListeProductTag(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsProducttagtable> lstTAUX = new List<clsProducttagtable>();
            CultureInfo IFORMAT = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = IFORMAT;

            // As in the update method, the first invalid item ends the call, and the returned list
            // then holds that single GNE0001 entry.
            foreach (var objet in Objets)
            {
                if (objet.clsObjetEnvoi == null)
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX;
                }
                if (String.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX;
                }



            }



            try
            {
                // The query loop runs inside a transaction even though it only loads data, so
                // every path must still reach pvgTerminerTransaction in the finally block.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var objet in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsProducttagtableWSBLL clsProducttagtableWSBLL = new clsProducttagtableWSBLL();

                    // OE_PARAM is the only request field forwarded to the data layer.
                    clsObjetEnvoi.OE_PARAM = objet.OE_PARAM;

                    clsObjetRetour.SetValue(true,
                        clsProducttagtableWSBLL.pvgChargerDansDataSet(
                       clsDonnee,
                       clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read. If any of the four
                        // named columns is missing, the indexer throws, and the general catch
                        // reports that.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsProducttagtable objet1 = new clsProducttagtable() { };

                                objet1.clsResultat = new DTO.Common.clsResultat();

                                // ToString turns a DBNull column into an empty string, so a null
                                // database value arrives as "" rather than null.
                                objet1.ProductTagID = (dr["ProductTagID"].ToString());
                                objet1.ProductHeaderID = (dr["ProductHeaderID"].ToString());
                                objet1.TagID = (dr["TagID"].ToString());
                                objet1.StatusID = (dr["StatusID"].ToString());

                                objet1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objet1.clsResultat.SL_RESULTAT = "TRUE";
                                objet1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                lstTAUX.Add(objet1);
                            }
                        }
                        else
                        {
                            // An item with no rows adds a GNE0280 entry instead of failing the
                            // call, so results can be mixed. For example, if the first item yields
                            // 3 rows and the second none, the list holds 4 entries and the last is
                            // GNE0280.
                            clsProducttagtable objet1 = new clsProducttagtable() { };

                            objet1.clsResultat = new DTO.Common.clsResultat();
                            objet1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objet1.clsResultat.SL_RESULTAT = "FALSE";
                            objet1.clsResultat.SL_MESSAGE = "No items found !!!";

                            lstTAUX.Add(objet1);

                        }
                    }
                    else
                    {
                        // When OR_BOOLEEN is false, the same GNE0280 "No items found" entry is
                        // added, so the caller cannot tell this case apart from an empty result.
                        clsProducttagtable objet1 = new clsProducttagtable() { };

                        objet1.clsResultat = new DTO.Common.clsResultat();
                        objet1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objet1.clsResultat.SL_RESULTAT = "FALSE";
                        objet1.clsResultat.SL_MESSAGE = "No items found !!!";

                        lstTAUX.Add(objet1);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException eX)
            {

                clsProducttagtable objet = new clsProducttagtable() { };


                objet.clsResultat = new DTO.Common.clsResultat();
                objet.clsResultat.SL_RESULTAT = "FALSE";
                objet.clsResultat.SL_MESSAGE = eX.Message.ToString();

                // Unlike the update method, the error is appended after any rows already
                // collected, so callers must scan the whole list for FALSE entries rather than
                // checking only the first.
                lstTAUX.Add(objet);
            }
            catch (Exception eX)
            {

                clsProducttagtable objet = new clsProducttagtable() { };


                objet.clsResultat = new DTO.Common.clsResultat();
                objet.clsResultat.SL_RESULTAT = "FALSE";
                objet.clsResultat.SL_MESSAGE = eX.Message.ToString();

                lstTAUX.Add(objet);
            }
            finally
            {
                // The flag here depends only on OR_BOOLEEN; error or GNE0280 entries in lstTAUX do
                // not change it.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return lstTAUX;
        }

        /// <summary>
        /// A combo variant of the list operation that calls pvgChargerDansDataSetPourCombo. It
        /// applies the same validation, per-item looping and error handling as pvgListeProductTag.
        /// </summary>
        public List<clsProducttagtable> pvgListeProductTagCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsProducttagtable> lstTAUX = new List<clsProducttagtable>();
            CultureInfo IFORMAT = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = IFORMAT;

            foreach (var objet in Objets)
            {
                if (objet.clsObjetEnvoi == null)
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX;
                }
                if (String.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsProducttagtable clsProducttagtable = new clsProducttagtable();
                    clsProducttagtable.clsResultat = new DTO.Common.clsResultat();
                    clsProducttagtable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsProducttagtable.clsResultat.SL_RESULTAT = "FALSE";
                    clsProducttagtable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    lstTAUX.Add(clsProducttagtable);
                    return lstTAUX;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                // Each item's results are appended in request order, so the rows from several
                // items are combined into one list.
                foreach (var objet in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsProducttagtableWSBLL clsProducttagtableWSBLL = new clsProducttagtableWSBLL();
                    clsObjetEnvoi.OE_PARAM = objet.OE_PARAM;
                    clsObjetRetour.SetValue(true,
                        clsProducttagtableWSBLL.pvgChargerDansDataSetPourCombo(
                       clsDonnee,
                       clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsProducttagtable objet1 = new clsProducttagtable() { };

                                objet1.clsResultat = new DTO.Common.clsResultat();

                                // Only ProductTagID and StatusID are read from each row, so
                                // ProductHeaderID and TagID stay unset on these objects, and the
                                // query result does not need those columns.
                                objet1.ProductTagID = (dr["ProductTagID"].ToString());
                                objet1.StatusID = (dr["StatusID"].ToString());

                                objet1.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                objet1.clsResultat.SL_RESULTAT = "TRUE";
                                objet1.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                lstTAUX.Add(objet1);
                            }
                        }
                        else
                        {
                            // Empty results and a false OR_BOOLEEN both produce the same GNE0280
                            // entry for that item, and the loop then continues with the next
                            // request.
                            clsProducttagtable objet1 = new clsProducttagtable() { };

                            objet1.clsResultat = new DTO.Common.clsResultat();
                            objet1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            objet1.clsResultat.SL_RESULTAT = "FALSE";
                            objet1.clsResultat.SL_MESSAGE = "No items found !!!";

                            lstTAUX.Add(objet1);

                        }
                    }
                    else
                    {
                        clsProducttagtable objet1 = new clsProducttagtable() { };

                        objet1.clsResultat = new DTO.Common.clsResultat();
                        objet1.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        objet1.clsResultat.SL_RESULTAT = "FALSE";
                        objet1.clsResultat.SL_MESSAGE = "No items found !!!";

                        lstTAUX.Add(objet1);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException eX)
            {

                clsProducttagtable objet = new clsProducttagtable() { };


                objet.clsResultat = new DTO.Common.clsResultat();
                objet.clsResultat.SL_RESULTAT = "FALSE";
                objet.clsResultat.SL_MESSAGE = eX.Message.ToString();

                // The exception entry goes at the end of the list, after any rows gathered from
                // earlier items.
                lstTAUX.Add(objet);



            }
            catch (Exception eX)
            {

                clsProducttagtable objet = new clsProducttagtable() { };


                objet.clsResultat = new DTO.Common.clsResultat();
                objet.clsResultat.SL_RESULTAT = "FALSE";
                objet.clsResultat.SL_MESSAGE = eX.Message.ToString();

                lstTAUX.Add(objet);


            }
            finally
            {
                // As in pvgListeProductTag, only OR_BOOLEEN decides the flag passed when the
                // transaction ends.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return lstTAUX;
        }
    }
}
