/*
 * Exposes two service operations: one lists transaction scheme types for a combo, and one
 * validates and applies create/update/delete-style changes to transaction schemes. Both copy two
 * app settings onto the shared clsDonnee object and set the thread culture to fr-FR. Both then
 * check every input item before touching the database, returning at the first invalid item. After
 * that they open one transaction through clsDonnee, call a WSBLL object for each item inside it,
 * and end the transaction in a finally block. Outcomes travel back in clsResultat fields on the
 * returned DTOs rather than as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Each item's OE_PARAM is passed to pvgChargerDansDataSetPourCombo, and each row of the
        /// first result table becomes one DTO marked SUCCESS. Entries from all items are appended
        /// to one list in input order. For example, two items yielding 3 rows and 0 rows return 4
        /// entries, the last one GNE0280. An empty Objets skips every check and loop body and
        /// returns an empty list.
        /// </summary>
        public List<GarbeRix.DTO.clsTransaction_scheme_type> pvgListeTransactionschemetypeCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            // This one return object is reused for every item, so only the OR_BOOLEEN left by the
            // last item decides the flag given to pvgTerminerTransaction in the finally block.
            BOJ.clsObjetRetour L_clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi L_clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            // The send object built here is replaced inside the loop, so these two settings reach
            // the data layer only through clsDonnee's vogCleCryptage and vogUtilisateur.
            L_clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            L_clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = L_clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = L_clsObjetEnvoi.OE_X;

            List<GarbeRix.DTO.clsTransaction_scheme_type> L_lstclsTransaction_scheme_type = new List<DTO.clsTransaction_scheme_type>();

            // The culture is set on the current thread before any data-layer call and stays on it
            // after the method returns. It affects culture-sensitive conversions there and in the
            // ToString calls below; for example, a decimal 1.5 renders as "1,5".
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Check Principale

            foreach (DTO.Common.clsObjetEnvoiListe L_DtoclsObjetEnvoi in Objets)
            {
                // This pass covers every item before any transaction starts, so one bad item
                // anywhere rejects the whole batch with no database work. For example, [valid
                // item, item with null clsObjetEnvoi] returns a single GNE0001 entry naming
                // clsObjetEnvoi.
                if (L_DtoclsObjetEnvoi.clsObjetEnvoi == null)
                {
                    GarbeRix.DTO.clsTransaction_scheme_type L_clsTran = new DTO.clsTransaction_scheme_type();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    L_lstclsTransaction_scheme_type.Add(L_clsTran);
                    return L_lstclsTransaction_scheme_type;
                }
                // TYPEOPERATION must be non-empty here even though the loading loop below never
                // reads it.
                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION))
                {
                    GarbeRix.DTO.clsTransaction_scheme_type L_clsTran = new DTO.clsTransaction_scheme_type();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    L_lstclsTransaction_scheme_type.Add(L_clsTran);
                    return L_lstclsTransaction_scheme_type;
                }
            }




            try
            {
                // One transaction covers the loads for all items. The finally block closes it on
                // every path, including after a caught exception.
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.Common.clsObjetEnvoiListe L_DtoclsObjetEnvoi in Objets)
                {
                    // A fresh send object per item carries only that item's OE_PARAM into the BLL
                    // call.
                    L_clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    WSBLL.clsTransaction_scheme_typeWSBLL L_WSBLLclsTransaction_scheme_type = new WSBLL.clsTransaction_scheme_typeWSBLL();
                    L_clsObjetEnvoi.OE_PARAM = L_DtoclsObjetEnvoi.OE_PARAM;
                    // The BLL result is stored on L_clsObjetRetour, and the code below reads it
                    // back through OR_BOOLEEN and OR_DATASET.
                    L_clsObjetRetour.SetValue(true, L_WSBLLclsTransaction_scheme_type.pvgChargerDansDataSetPourCombo(clsDonnee, L_clsObjetEnvoi), "Operation successfully completed !!!");
                    if (L_clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only Tables[0] is read; any further tables in the dataset are ignored.
                        if (L_clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drow in L_clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {

                                GarbeRix.DTO.clsTransaction_scheme_type L_clsTran = new DTO.clsTransaction_scheme_type();
                                L_clsTran.clsResultat = new DTO.Common.clsResultat();

                               
                                // A missing column makes the indexer throw, which lands in the
                                // generic catch. A DBNull value becomes an empty string through
                                // ToString.
                                L_clsTran.ID_TYPESCHEMACOMPTABLE = drow["ID_TYPESCHEMACOMPTABLE"].ToString();
                                L_clsTran.tt_label_transaction_scheme_type = drow["tt_label_transaction_scheme_type"].ToString();

                                L_clsTran.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                L_clsTran.clsResultat.SL_RESULTAT = "TRUE";
                                L_clsTran.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                L_lstclsTransaction_scheme_type.Add(L_clsTran);
                            }

                        }
                        else
                        {
                            // An item whose first table has no rows adds one GNE0280 entry, and
                            // the loop goes on to the next item.
                            GarbeRix.DTO.clsTransaction_scheme_type L_clsTran = new DTO.clsTransaction_scheme_type();
                            L_clsTran.clsResultat = new DTO.Common.clsResultat();

                            L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                            L_clsTran.clsResultat.SL_MESSAGE = "No items found !!!";

                            L_lstclsTransaction_scheme_type.Add(L_clsTran);
                        }
                    }
                    else
                    {
                        // The same GNE0280 code and message are used when OR_BOOLEEN is false, so
                        // a caller cannot tell this case from an empty result.
                        GarbeRix.DTO.clsTransaction_scheme_type L_clsTran = new DTO.clsTransaction_scheme_type();
                        L_clsTran.clsResultat = new DTO.Common.clsResultat();

                        L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                        L_clsTran.clsResultat.SL_MESSAGE = "No items found !!!";

                        L_lstclsTransaction_scheme_type.Add(L_clsTran);
                    }
                }
            }
            catch (SqlException ex)
            {
                // The entry is appended after any rows already added, so a partial list can come
                // back with the error last. This entry has no SL_CODEMESSAGE.
                GarbeRix.DTO.clsTransaction_scheme_type L_clsTran = new DTO.clsTransaction_scheme_type();
                L_clsTran.clsResultat = new DTO.Common.clsResultat();

                L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                L_clsTran.clsResultat.SL_MESSAGE = ex.Message;

                L_lstclsTransaction_scheme_type.Add(L_clsTran);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a missing column, is reported the same way with
                // only SL_RESULTAT and SL_MESSAGE set.
                GarbeRix.DTO.clsTransaction_scheme_type L_clsTran = new DTO.clsTransaction_scheme_type();
                L_clsTran.clsResultat = new DTO.Common.clsResultat();

                L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                L_clsTran.clsResultat.SL_MESSAGE = ex.Message;

                L_lstclsTransaction_scheme_type.Add(L_clsTran);
            }
            finally { clsDonnee.pvgTerminerTransaction(!L_clsObjetRetour.OR_BOOLEEN); }


            // Callers should check each entry's clsResultat, since success rows and error entries
            // can share this list.
            return L_lstclsTransaction_scheme_type;
        }


         /// <summary>
         /// The fields required depend on TYPEOPERATION. "1" and "2" need ts_Id_transaction_scheme.
         /// "0" and "1" need ID_TYPESCHEMACOMPTABLE, ts_label_transaction_scheme, ts_sens,
         /// ts_numero_ordre, UserID and ts_type_compte. Any other non-empty value, such as "3",
         /// passes after the first two checks. Only one DTO is returned: the first entry of the
         /// internal list.
         /// </summary>
         public DTO.clsTransaction_scheme pvgMajTransactionscheme(List<DTO.clsTransaction_scheme> Objets)
        {
            // The last item's OR_BOOLEEN, together with vlpEchec, decides the flag passed to
            // pvgTerminerTransaction.
            BOJ.clsObjetRetour L_clsObjetRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi L_clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            L_clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            L_clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = L_clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = L_clsObjetEnvoi.OE_X;

            List<GarbeRix.DTO.clsTransaction_scheme> L_lstclsTransaction_scheme = new List<DTO.clsTransaction_scheme>();

            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;

            // Check Principale

            foreach (DTO.clsTransaction_scheme L_DtoclsObjetEnvoi in Objets)
            {
                if (L_DtoclsObjetEnvoi.clsObjetEnvoi == null)
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    // The list is still empty at this point, so index 0 is the error entry just
                    // added.
                    return L_lstclsTransaction_scheme[0];
                }
                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION))
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    return L_lstclsTransaction_scheme[0];
                }

                // For example, TYPEOPERATION "2" with an empty label passes the later checks but
                // fails here when ts_Id_transaction_scheme is empty. TYPEOPERATION "0" with an
                // empty id passes this check.
                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.ts_Id_transaction_scheme) && (L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1" || L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! ts_Id_transaction_scheme";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    return L_lstclsTransaction_scheme[0];
                }
                // The remaining checks apply only to "0" and "1", so a "2" request needs nothing
                // beyond the id.
                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.ID_TYPESCHEMACOMPTABLE) && (L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPESCHEMACOMPTABLE";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    return L_lstclsTransaction_scheme[0];
                }

                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.ts_label_transaction_scheme) && (L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! ts_label_transaction_scheme";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    return L_lstclsTransaction_scheme[0];
                }
                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.ts_sens) && (L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! ts_sens";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    return L_lstclsTransaction_scheme[0];
                }
                // The value is required, but the success DTO below reports the number returned by
                // the BLL in OR_STRING.
                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.ts_numero_ordre) && (L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! ts_numero_ordre";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    return L_lstclsTransaction_scheme[0];
                }
                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.UserID) && (L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! UserID";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    return L_lstclsTransaction_scheme[0];
                }
                if (string.IsNullOrEmpty(L_DtoclsObjetEnvoi.ts_type_compte) && (L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "0" || L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                    L_clsTran.clsResultat = new DTO.Common.clsResultat();

                    L_clsTran.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                    L_clsTran.clsResultat.SL_MESSAGE = "Mandatory input !!! ts_type_compte";

                    L_lstclsTransaction_scheme.Add(L_clsTran);
                    return L_lstclsTransaction_scheme[0];
                }
            }



            // vlpEchec becomes true only in the catch blocks.
            bool vlpEchec = false;
            try
            {
                // All items are updated inside the same transaction, which the finally block ends
                // with a flag that is true if either an exception was caught or the last item's
                // OR_BOOLEEN is false.
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.clsTransaction_scheme L_DtoclsObjetEnvoi in Objets)
                {
                    L_clsObjetEnvoi = new BOJ.clsObjetEnvoi();
                    WSBLL.clsTransaction_schemeWSBLL L_WSBLLclsTransaction_scheme = new WSBLL.clsTransaction_schemeWSBLL();
                    BOJ.clsTransaction_scheme L_BoclsTransaction_scheme = new BOJ.clsTransaction_scheme();
                    // TYPEOPERATION is moved from the nested send object onto the business object
                    // itself.
                    L_BoclsTransaction_scheme.ts_Id_transaction_scheme = L_DtoclsObjetEnvoi.ts_Id_transaction_scheme;
                    L_BoclsTransaction_scheme.ts_label_transaction_scheme = L_DtoclsObjetEnvoi.ts_label_transaction_scheme;
                    L_BoclsTransaction_scheme.ts_sens = L_DtoclsObjetEnvoi.ts_sens;
                    L_BoclsTransaction_scheme.UserID = L_DtoclsObjetEnvoi.UserID;
                    L_BoclsTransaction_scheme.ts_type_compte = L_DtoclsObjetEnvoi.ts_type_compte;
                    L_BoclsTransaction_scheme.ID_TYPESCHEMACOMPTABLE = L_DtoclsObjetEnvoi.ID_TYPESCHEMACOMPTABLE;
                    L_BoclsTransaction_scheme.TYPEOPERATION = L_DtoclsObjetEnvoi.clsObjetEnvoi.TYPEOPERATION;

                    // A new send object and BLL instance are built per item. The BLL receives
                    // clsDonnee so it runs inside the transaction opened above.
                    L_clsObjetRetour.SetValue(true, L_WSBLLclsTransaction_scheme.pvgMiseajour(clsDonnee, L_BoclsTransaction_scheme, L_clsObjetEnvoi), "Operation successfully completed !!!");
                    // There is no else branch, so an item whose OR_BOOLEEN is false adds nothing
                    // and the loop continues with the next item.
                    if (L_clsObjetRetour.OR_BOOLEEN)
                    {

                        GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                        // OR_STRING from the BLL result becomes ts_numero_ordre on the returned
                        // DTO.
                        L_clsTran.ts_numero_ordre = L_clsObjetRetour.OR_STRING;
                        L_clsTran.clsResultat = new DTO.Common.clsResultat();

                        L_clsTran.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        L_clsTran.clsResultat.SL_RESULTAT = "TRUE";
                        L_clsTran.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        L_lstclsTransaction_scheme.Add(L_clsTran);
                    }
                }

                
            }
            catch (SqlException ex)
            {
                // The exception ends the loop, so items after the failing one are never sent to
                // the BLL.
                vlpEchec = true;
                GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                L_clsTran.clsResultat = new DTO.Common.clsResultat();

                L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                L_clsTran.clsResultat.SL_MESSAGE = ex.Message;

                // Insert at 0 puts the error ahead of earlier successes, so the single DTO
                // returned is the error. For example, if item one succeeds and item two throws,
                // the list is [error, success] and the caller gets the error.
                L_lstclsTransaction_scheme.Insert(0, L_clsTran);
            }
            catch (Exception ex)
            {
                // Other exceptions are handled like SqlException: the flag is set and the error
                // entry is placed first.
                vlpEchec = true;
                GarbeRix.DTO.clsTransaction_scheme L_clsTran = new DTO.clsTransaction_scheme();
                L_clsTran.clsResultat = new DTO.Common.clsResultat();

                L_clsTran.clsResultat.SL_RESULTAT = "FALSE";
                L_clsTran.clsResultat.SL_MESSAGE = ex.Message;
                L_lstclsTransaction_scheme.Insert(0, L_clsTran);

            }
            finally { clsDonnee.pvgTerminerTransaction(vlpEchec || !L_clsObjetRetour.OR_BOOLEEN); }

            // With several successes, only the first item's result and numero ordre reach the
            // caller. When the list is empty, as with an empty Objets, a newly built SUCCESS DTO
            // is returned instead.
            return L_lstclsTransaction_scheme.Count > 0 ? L_lstclsTransaction_scheme[0] : new DTO.clsTransaction_scheme { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
    }

}
