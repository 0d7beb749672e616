/*
 * Reads and updates Cinetpay transaction and transaction scheme type records through WSBLL
 * classes, and turns each outcome into DTOs that carry a clsResultat status. All three operations
 * follow the same sequence. They copy the OE_D and OE_X app settings onto the clsDonnee member,
 * force the thread culture to fr-FR and validate every input item. They then open one transaction
 * with clsDonnee.pvgDemarrerTransaction, call the BLL once per item, and end the transaction in
 * finally with a flag taken from the last leRetour.OR_BOOLEEN. Validation failures return a single
 * GNE0001 entry before any database work, while exceptions append a FALSE entry after the results
 * already collected.
 */
using System;
using System.Collections.Generic;


using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;
 
using System.Globalization;
using System.Threading;
 

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        // Instanciation de la classe permettant l'ouverture de la connexion et le lancement d etransaction

        public List<DTO.clsCinetpay_transactions> pvgListeCinetpayTransactionsCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            // leRetour is created once and reused for every item, so the flag handed to
            // pvgTerminerTransaction in finally reflects only the most recent SetValue call.
            BOJ.clsObjetRetour leRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            // This first clsObjetEnvoi only carries the app setting values onto clsDonnee; it is
            // replaced inside the loop before any BLL call.
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            // clsDonnee is set by every operation in this class, so these two assignments must run
            // before pvgDemarrerTransaction is called.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<DTO.clsCinetpay_transactions> ListeCinetpayTransactions = new List<DTO.clsCinetpay_transactions>();

            // Setting the culture on the current thread makes later culture-sensitive conversions,
            // such as the DataRow ToString calls below, use French formatting (a decimal comma,
            // for example) for the rest of this thread's work.
            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Every item is validated before the transaction starts, so a bad item anywhere in the
            // list prevents all database work. The first failure found returns a list holding only
            // that one error entry. An empty Objets list passes validation and reaches the
            // transaction with nothing to process.
            foreach (DTO.Common.clsObjetEnvoiListe objObjetEnvoiListe in Objets)
            {
                if (objObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    DTO.clsCinetpay_transactions o = new DTO.clsCinetpay_transactions();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ListeCinetpayTransactions.Add(o);
                    return ListeCinetpayTransactions;
                }

                // Only presence is checked here; the value of TYPEOPERATION is not otherwise used
                // by this listing path.
                if (string.IsNullOrEmpty(objObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsCinetpay_transactions o = new DTO.clsCinetpay_transactions();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ListeCinetpayTransactions.Add(o);
                    return ListeCinetpayTransactions;
                }
            }

            try
            {
                // One transaction covers all items, so every BLL call in the loop runs under the
                // same clsDonnee transaction.
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.Common.clsObjetEnvoiListe objObjetEnvoiListe in Objets)
                {

                    // A fresh clsObjetEnvoi is built per item and receives only OE_PARAM; the OE_D
                    // and OE_X values remain on clsDonnee rather than on this object.
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    WSBLL.clsCinetpay_transactionsWSBLL clsCinetpay_transactionsWSBLL = new WSBLL.clsCinetpay_transactionsWSBLL();
                    clsObjetEnvoi.OE_PARAM = objObjetEnvoiListe.OE_PARAM;
                    

                    // SetValue is given true together with the DataSet from
                    // pvgChargerDansDataSetPourCombo, and the OR_BOOLEEN test below reads back
                    // what SetValue stored.
                    leRetour.SetValue(true, clsCinetpay_transactionsWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (leRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table of the DataSet is read. Each input item adds either
                        // one DTO per row or a single GNE0280 entry, in input order. For example,
                        // two items returning 3 rows and 0 rows give four entries: three SUCCESS
                        // and one "No items found".
                        if (leRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in leRetour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsCinetpay_transactions o = new DTO.clsCinetpay_transactions();
                                o.clsResultat = new DTO.Common.clsResultat();
                                // DBNull values become empty strings through ToString, while a
                                // missing column throws and ends the whole loop in the generic
                                // catch below.
                                o.id_cinetrans = dr["id_cinetrans"].ToString();
                                o.transaction_id = dr["transaction_id"].ToString();
                                o.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                o.clsResultat.SL_RESULTAT = "TRUE";
                                o.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ListeCinetpayTransactions.Add(o);
                            }
                        }
                        else
                        {
                            DTO.clsCinetpay_transactions o = new DTO.clsCinetpay_transactions();
                            o.clsResultat = new DTO.Common.clsResultat();

                            o.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            o.clsResultat.SL_RESULTAT = "FALSE";
                            o.clsResultat.SL_MESSAGE = "No items found !!!";
                            ListeCinetpayTransactions.Add(o);
                        }
                    }
                    else
                    {
                        DTO.clsCinetpay_transactions o = new DTO.clsCinetpay_transactions();
                        o.clsResultat = new DTO.Common.clsResultat();

                        o.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        o.clsResultat.SL_RESULTAT = "FALSE";
                        o.clsResultat.SL_MESSAGE = "No items found !!!";
                        ListeCinetpayTransactions.Add(o);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Entries already added for earlier items stay in the list, so the caller receives
                // partial results followed by this error entry. Unlike the validation errors, no
                // SL_CODEMESSAGE is set here, only the exception text.
                DTO.clsCinetpay_transactions o = new DTO.clsCinetpay_transactions();
                o.clsResultat = new DTO.Common.clsResultat();
                o.clsResultat.SL_RESULTAT = "FALSE";
                o.clsResultat.SL_MESSAGE = ex.Message;
                ListeCinetpayTransactions.Add(o);
            }
            catch (Exception ex)
            {
                DTO.clsCinetpay_transactions o = new DTO.clsCinetpay_transactions();
                o.clsResultat = new DTO.Common.clsResultat();
                o.clsResultat.SL_RESULTAT = "FALSE";
                o.clsResultat.SL_MESSAGE = ex.Message;
                ListeCinetpayTransactions.Add(o);
            }
            finally
            {

                // Fermeture de la connexion SQLCONNECTION ouvert 

                clsDonnee.pvgTerminerTransaction(!leRetour.OR_BOOLEEN);
            }

            // An empty input list reaches this point with no entries, so the caller gets an empty
            // list rather than an error.
            return ListeCinetpayTransactions;
        }



        public DTO.clsTransaction_scheme_type pvgMajTransactionschemetype(List<DTO.clsTransaction_scheme_type> Objets)
        {
            // Applies create, update or delete style changes for a batch of transaction scheme
            // types in one transaction, keyed by each item's TYPEOPERATION, and returns a single
            // DTO instead of a list.
            BOJ.clsObjetRetour leRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<DTO.clsTransaction_scheme_type> ListeTransaction_scheme_type = new List<DTO.clsTransaction_scheme_type>();

            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Required fields depend on TYPEOPERATION. "0" needs the label and abbreviation. "1"
            // needs ID_TYPESCHEMACOMPTABLE, the label and the abbreviation. "2" needs only
            // ID_TYPESCHEMACOMPTABLE. Any other non-empty value passes with just clsObjetEnvoi
            // present. For example, an item with TYPEOPERATION "2" and an empty tt_abbreviation is
            // accepted.
            foreach (DTO.clsTransaction_scheme_type objObjetenvoi in Objets)
            {
                if (objObjetenvoi.clsObjetEnvoi == null)
                {
                    DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ListeTransaction_scheme_type.Add(o);
                    // The list is empty at this point, so index 0 is the error entry just added.
                    return ListeTransaction_scheme_type[0];
                }

                if (string.IsNullOrEmpty(objObjetenvoi.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ListeTransaction_scheme_type.Add(o);
                    return ListeTransaction_scheme_type[0];
                }


                // The checks run in this order, so for TYPEOPERATION "1" with both ID and label
                // empty, the ID message is the one returned.
                if (string.IsNullOrEmpty(objObjetenvoi.ID_TYPESCHEMACOMPTABLE) && (objObjetenvoi.clsObjetEnvoi.TYPEOPERATION == "1" || objObjetenvoi.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPESCHEMACOMPTABLE";
                    ListeTransaction_scheme_type.Add(o);
                    return ListeTransaction_scheme_type[0];
                }

                if (string.IsNullOrEmpty(objObjetenvoi.tt_label_transaction_scheme_type) && (objObjetenvoi.clsObjetEnvoi.TYPEOPERATION == "0" || objObjetenvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! tt_label_transaction_scheme_type";
                    ListeTransaction_scheme_type.Add(o);
                    return ListeTransaction_scheme_type[0];
                }

                if (string.IsNullOrEmpty(objObjetenvoi.tt_abbreviation) && (objObjetenvoi.clsObjetEnvoi.TYPEOPERATION == "0" || objObjetenvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! tt_abbreviation";
                    ListeTransaction_scheme_type.Add(o);
                    return ListeTransaction_scheme_type[0];
                }
            }

            try
            {
                // All updates share one transaction, and the commit or rollback decision in
                // finally depends only on leRetour after the last item or the catch.
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.clsTransaction_scheme_type obj in Objets)
                {
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    WSBLL.clsTransaction_scheme_typeWSBLL clsTransaction_scheme_typeWSBLL = new WSBLL.clsTransaction_scheme_typeWSBLL();
                    // The service DTO is copied field by field into a BOJ object; TYPEOPERATION
                    // moves from the nested clsObjetEnvoi onto the BOJ object itself, which
                    // pvgMiseajour receives alongside a clsObjetEnvoi holding no per-item data.
                    BOJ.clsTransaction_scheme_type objTransaction_scheme_type = new BOJ.clsTransaction_scheme_type();

                    objTransaction_scheme_type.ID_TYPESCHEMACOMPTABLE = obj.ID_TYPESCHEMACOMPTABLE;
                    objTransaction_scheme_type.tt_abbreviation = obj.tt_abbreviation;
                    objTransaction_scheme_type.tt_label_transaction_scheme_type = obj.tt_label_transaction_scheme_type;
                    objTransaction_scheme_type.TYPEOPERATION = obj.clsObjetEnvoi.TYPEOPERATION;
                    // As in the listing operations, true is passed to SetValue with the BLL
                    // result, and OR_BOOLEEN is read back from leRetour afterwards.
                    leRetour.SetValue(true, clsTransaction_scheme_typeWSBLL.pvgMiseajour(clsDonnee, objTransaction_scheme_type, clsObjetEnvoi), "Operation successfully completed !!!");
                    // A successful item adds a SUCCESS entry; an item whose OR_BOOLEEN comes back
                    // false adds nothing to the list.
                    if (leRetour.OR_BOOLEEN == true)
                    {
                        DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                        o.clsResultat = new DTO.Common.clsResultat();

                        o.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        o.clsResultat.SL_RESULTAT = "TRUE";
                        o.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        ListeTransaction_scheme_type.Add(o);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // leRetour is replaced with a new instance, so the flag read in finally comes from
                // that fresh object rather than from the last item processed.
                leRetour = new BOJ.clsObjetRetour();
                DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                o.clsResultat = new DTO.Common.clsResultat();
                o.clsResultat.SL_RESULTAT = "FALSE";
                o.clsResultat.SL_MESSAGE = ex.Message;
                ListeTransaction_scheme_type.Add(o);
            }
            catch (Exception ex)
            {
                leRetour = new BOJ.clsObjetRetour();
                DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                o.clsResultat = new DTO.Common.clsResultat();
                o.clsResultat.SL_RESULTAT = "FALSE";
                o.clsResultat.SL_MESSAGE = ex.Message;
                ListeTransaction_scheme_type.Add(o);
            }
            finally
            {

                // Fermeture de la connexion SQLCONNECTION ouvert 

                clsDonnee.pvgTerminerTransaction(!leRetour.OR_BOOLEEN);
            }

            // Only the last entry is returned. After an exception, that is the error entry. After
            // a successful batch, it is the final item's SUCCESS entry. When nothing was added,
            // which happens with an empty input list or when no item set OR_BOOLEEN, a newly built
            // SUCCESS result is returned.
            return ListeTransaction_scheme_type.Count > 0 ? ListeTransaction_scheme_type[ListeTransaction_scheme_type.Count - 1] : new DTO.clsTransaction_scheme_type { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        public List<DTO.clsTransaction_scheme_type> pvgListeTransactionschemetype(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            // Lists transaction scheme types using the same validate, open, loop and finally
            // sequence as the Cinetpay combo listing, but calls pvgChargerDansDataSet and maps
            // three columns per row.
            BOJ.clsObjetRetour leRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<DTO.clsTransaction_scheme_type> ListeTransaction_scheme_type = new List<DTO.clsTransaction_scheme_type>();

            CultureInfo cultureInfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureInfo;

            // As above, only clsObjetEnvoi and a non-empty TYPEOPERATION are required per item,
            // and the first failure ends the call with a single GNE0001 entry.
            foreach (DTO.Common.clsObjetEnvoiListe objObjetEnvoiListe in Objets)
            {
                if (objObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ListeTransaction_scheme_type.Add(o);
                    return ListeTransaction_scheme_type;
                }

                if (string.IsNullOrEmpty(objObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                    o.clsResultat = new DTO.Common.clsResultat();
                    o.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    o.clsResultat.SL_RESULTAT = "FALSE";
                    o.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ListeTransaction_scheme_type.Add(o);
                    return ListeTransaction_scheme_type;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.Common.clsObjetEnvoiListe objObjetEnvoiListe in Objets)
                {

                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    WSBLL.clsTransaction_scheme_typeWSBLL clsTransaction_scheme_typeWSBLL = new WSBLL.clsTransaction_scheme_typeWSBLL();
                    // OE_PARAM is the only per-item value handed to pvgChargerDansDataSet; the
                    // other fields of the input item are not forwarded.
                    clsObjetEnvoi.OE_PARAM = objObjetEnvoiListe.OE_PARAM;
                   

                    leRetour.SetValue(true, clsTransaction_scheme_typeWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (leRetour.OR_BOOLEEN == true)
                    {
                        // Each input item contributes all rows of the first table, or one GNE0280
                        // "No items found" entry when that table is empty, so a caller must check
                        // each entry's clsResultat rather than assuming a uniform list.
                        if (leRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in leRetour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                                o.clsResultat = new DTO.Common.clsResultat();
                                // Column names must match the result set exactly; a missing column
                                // throws and is reported through the generic catch with earlier
                                // entries kept.
                                o.ID_TYPESCHEMACOMPTABLE = dr["ID_TYPESCHEMACOMPTABLE"].ToString();
                                o.tt_abbreviation = dr["tt_abbreviation"].ToString();
                                o.tt_label_transaction_scheme_type = dr["tt_label_transaction_scheme_type"].ToString();
                                o.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                o.clsResultat.SL_RESULTAT = "TRUE";
                                o.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ListeTransaction_scheme_type.Add(o);
                            }
                        }
                        else
                        {
                            DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                            o.clsResultat = new DTO.Common.clsResultat();

                            o.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            o.clsResultat.SL_RESULTAT = "FALSE";
                            o.clsResultat.SL_MESSAGE = "No items found !!!";
                            ListeTransaction_scheme_type.Add(o);
                        }
                    }
                    else
                    {
                        DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                        o.clsResultat = new DTO.Common.clsResultat();

                        o.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        o.clsResultat.SL_RESULTAT = "FALSE";
                        o.clsResultat.SL_MESSAGE = "No items found !!!";
                        ListeTransaction_scheme_type.Add(o);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // The SqlException and generic branches build the same entry; neither resets
                // leRetour here, so finally uses whatever the last SetValue stored.
                DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                o.clsResultat = new DTO.Common.clsResultat();
                o.clsResultat.SL_RESULTAT = "FALSE";
                o.clsResultat.SL_MESSAGE = ex.Message;
                ListeTransaction_scheme_type.Add(o);
            }
            catch (Exception ex)
            {
                DTO.clsTransaction_scheme_type o = new DTO.clsTransaction_scheme_type();
                o.clsResultat = new DTO.Common.clsResultat();
                o.clsResultat.SL_RESULTAT = "FALSE";
                o.clsResultat.SL_MESSAGE = ex.Message;
                ListeTransaction_scheme_type.Add(o);
            }
            finally
            {

                // Fermeture de la connexion SQLCONNECTION ouvert 

                clsDonnee.pvgTerminerTransaction(!leRetour.OR_BOOLEEN);
            }

            // The list holds results in input order, possibly followed by one exception entry as
            // its last element.
            return ListeTransaction_scheme_type;
        }

    }
}
