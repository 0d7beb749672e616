/*
 * Exposes three operations of the partial service class: two read transaction schemes (one full,
 * one reduced to id and label) and one writes shipping types. Each copies two app settings into
 * the shared clsDonnee object, switches the thread culture to fr-FR, and checks every input entry
 * before touching the database, returning a single GNE0001 item at the first bad entry. A valid
 * batch runs inside one clsDonnee transaction, opened by pvgDemarrerTransaction and closed in
 * finally by pvgTerminerTransaction, whose flag comes from the last clsObjetRetour state. Outcomes
 * are appended in input order, and an exception stops the loop and adds one item carrying its
 * message.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System.Threading;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Configuration;
using System.Globalization;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Http;
using System.Web.SessionState;
using System.Data.SqlTypes;
using System.Data;
using System.Security.Cryptography;
using clsShippingtypetable = GarbeRix.DTO.clsShippingtypetable;
using clsTransaction_scheme = GarbeRix.DTO.clsTransaction_scheme;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Returns one DTO per data row for each input entry, or one GNE0280 item for an entry
        /// whose query yields nothing. Example: two entries returning 3 rows and 0 rows give 4
        /// items, the last being "No items found !!!". An empty Objets list skips both loops and
        /// returns an empty list.
        /// </summary>
        public List<clsTransaction_scheme> pvgListeTransactionscheme(List<clsObjetEnvoiListe> Objets)
        {
            // A single return object serves the whole batch, so the finally block sees only the
            // state left by the last SetValue call.
            clsObjetRetour sObjetRetour = new clsObjetRetour();
            clsObjetEnvoi sObjetEnvoi = new clsObjetEnvoi();
            // These two settings reach the data layer only through clsDonnee; the sObjetEnvoi
            // built here is replaced inside the loop, and the replacement carries only OE_PARAM.
            sObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            sObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = sObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = sObjetEnvoi.OE_X;

            List<clsTransaction_scheme> List_Resultat = new List<clsTransaction_scheme>();
            // With fr-FR set, the ToString calls below format numbers and dates the French way.
            // For example, a decimal 12.5 becomes "12,5" and a date is written day first.
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            // Validation runs outside the try block, so Objets itself must be non-null or the
            // foreach throws to the caller.
            foreach (clsObjetEnvoiListe sObjetEnvoiListe in Objets)
            {
                if (sObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsTransaction_scheme sResultat = new clsTransaction_scheme();
                    sResultat.clsResultat = new clsResultat();
                    sResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    sResultat.clsResultat.SL_RESULTAT = "FALSE";
                    sResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsObjetEnvoi);
                    List_Resultat.Add(sResultat);
                    // The early return happens before pvgDemarrerTransaction, so no transaction is
                    // opened and the list holds only this error item, even if earlier entries were
                    // valid.
                    return List_Resultat;
                }
                if (string.IsNullOrEmpty(sObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTransaction_scheme sResultat = new clsTransaction_scheme();
                    sResultat.clsResultat = new clsResultat();
                    sResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    sResultat.clsResultat.SL_RESULTAT = "FALSE";
                    sResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(sObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION);
                    List_Resultat.Add(sResultat);
                    return List_Resultat;
                }
            }
            try
            {
                // One transaction covers every entry, and the finally block below always closes
                // it.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe sObjetEnvoiListe in Objets)
                {
                    // Each entry gets a fresh request object whose only content is that entry's
                    // OE_PARAM; the validated clsObjetEnvoi and its TYPEOPERATION are not passed
                    // on.
                    sObjetEnvoi = new clsObjetEnvoi();
                    clsTransaction_schemeWSBLL sTransaction_schemeWSBLL = new clsTransaction_schemeWSBLL();
                    sObjetEnvoi.OE_PARAM = sObjetEnvoiListe.OE_PARAM;
                    // SetValue wraps the DataSet from the business layer, and OR_BOOLEEN is read
                    // from the same return object right after.
                    sObjetRetour.SetValue(true, sTransaction_schemeWSBLL.pvgChargerDansDataSet(clsDonnee, sObjetEnvoi), "Operation successfully completed !!!");
                    if (sObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read, and every listed
                        // column must exist in it or the indexer throws, which the catch below
                        // turns into an error item.
                        if (sObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dataRow in sObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTransaction_scheme sResultat = new clsTransaction_scheme();
                                sResultat.clsResultat = new clsResultat();
                                // Each column is converted with ToString, so a DBNull value
                                // becomes an empty string rather than null.
                                sResultat.ts_Id_transaction_scheme = dataRow["ts_Id_transaction_scheme"].ToString();
                                sResultat.ts_label_transaction_scheme = dataRow["ts_label_transaction_scheme"].ToString();
                                sResultat.ts_sens = dataRow["ts_sens"].ToString();
                                sResultat.UserID = dataRow["UserID"].ToString();
                                sResultat.ts_numero_ordre = dataRow["ts_numero_ordre"].ToString();
                                sResultat.ts_type_compte = dataRow["ts_type_compte"].ToString();
                                sResultat.ID_TYPESCHEMACOMPTABLE = dataRow["ID_TYPESCHEMACOMPTABLE"].ToString();
                                sResultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                sResultat.clsResultat.SL_RESULTAT = "TRUE";
                                sResultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                List_Resultat.Add(sResultat);
                            }
                        }
                        else
                        {
                            // An entry with no rows still contributes exactly one item, so the
                            // caller can count one outcome per empty query.
                            clsTransaction_scheme sResultat = new clsTransaction_scheme();
                            sResultat.clsResultat = new clsResultat();
                            sResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            sResultat.clsResultat.SL_RESULTAT = "FALSE";
                            sResultat.clsResultat.SL_MESSAGE = "No items found !!!";
                            List_Resultat.Add(sResultat);
                        }
                    }
                    else
                    {
                        clsTransaction_scheme sResultat = new clsTransaction_scheme();
                        sResultat.clsResultat = new clsResultat();
                        sResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        sResultat.clsResultat.SL_RESULTAT = "FALSE";
                        sResultat.clsResultat.SL_MESSAGE = "No items found !!!";
                        List_Resultat.Add(sResultat);
                    }
                }
            }
            catch (SqlException exsql)
            {
                // SL_CODEMESSAGE is left unset here, unlike the GNE codes above. Items already
                // added for earlier entries stay in the list, and the remaining entries are not
                // processed.
                clsTransaction_scheme sResultat = new clsTransaction_scheme();
                sResultat.clsResultat = new clsResultat();
                sResultat.clsResultat.SL_RESULTAT = "FALSE";
                sResultat.clsResultat.SL_MESSAGE = exsql.Message;
                List_Resultat.Add(sResultat);
            }
            catch (Exception ex)
            {
                clsTransaction_scheme sResultat = new clsTransaction_scheme();
                sResultat.clsResultat = new clsResultat();
                sResultat.clsResultat.SL_RESULTAT = "FALSE";
                sResultat.clsResultat.SL_MESSAGE = ex.Message;
                List_Resultat.Add(sResultat);
            }
            finally
            {
                // The flag is the negation of OR_BOOLEEN as last set on sObjetRetour. If an
                // exception struck before any SetValue, it reflects whatever the freshly created
                // clsObjetRetour holds.
                clsDonnee.pvgTerminerTransaction(!sObjetRetour.OR_BOOLEEN);
            }
            return List_Resultat;
        }

        /// <summary>
        /// Same flow as pvgListeTransactionscheme, but it queries through
        /// pvgChargerDansDataSetPourCombo and fills only the id and label of each item.
        /// </summary>
        public List<clsTransaction_scheme> pvgListeTransactionschemeCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour sObjetRetour = new clsObjetRetour();
            clsObjetEnvoi sObjetEnvoi = new clsObjetEnvoi();
            sObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            sObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = sObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = sObjetEnvoi.OE_X;

            List<clsTransaction_scheme> List_Resultat = new List<clsTransaction_scheme>();
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            foreach (clsObjetEnvoiListe sObjetEnvoiListe in Objets)
            {
                if (sObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsTransaction_scheme sResultat = new clsTransaction_scheme();
                    sResultat.clsResultat = new clsResultat();
                    sResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    sResultat.clsResultat.SL_RESULTAT = "FALSE";
                    sResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsObjetEnvoi);
                    List_Resultat.Add(sResultat);
                    return List_Resultat;
                }
                if (string.IsNullOrEmpty(sObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTransaction_scheme sResultat = new clsTransaction_scheme();
                    sResultat.clsResultat = new clsResultat();
                    sResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    sResultat.clsResultat.SL_RESULTAT = "FALSE";
                    sResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(sObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION);
                    List_Resultat.Add(sResultat);
                    return List_Resultat;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe sObjetEnvoiListe in Objets)
                {
                    sObjetEnvoi = new clsObjetEnvoi();
                    clsTransaction_schemeWSBLL sTransaction_schemeWSBLL = new clsTransaction_schemeWSBLL();
                    sObjetEnvoi.OE_PARAM = sObjetEnvoiListe.OE_PARAM;
                    // The combo query needs to return only the two columns read below; any other
                    // columns are ignored.
                    sObjetRetour.SetValue(true, sTransaction_schemeWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, sObjetEnvoi), "Operation successfully completed !!!");
                    if (sObjetRetour.OR_BOOLEEN)
                    {
                        if (sObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dataRow in sObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTransaction_scheme sResultat = new clsTransaction_scheme();
                                sResultat.clsResultat = new clsResultat();
                                // Columns other than id and label are left unset on these items.
                                sResultat.ts_Id_transaction_scheme = dataRow["ts_Id_transaction_scheme"].ToString();
                                sResultat.ts_label_transaction_scheme = dataRow["ts_label_transaction_scheme"].ToString();
                                sResultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                sResultat.clsResultat.SL_RESULTAT = "TRUE";
                                sResultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                List_Resultat.Add(sResultat);
                            }
                        }
                        else
                        {
                            clsTransaction_scheme sResultat = new clsTransaction_scheme();
                            sResultat.clsResultat = new clsResultat();
                            sResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            sResultat.clsResultat.SL_RESULTAT = "FALSE";
                            sResultat.clsResultat.SL_MESSAGE = "No items found !!!";
                            List_Resultat.Add(sResultat);
                        }
                    }
                    else
                    {
                        clsTransaction_scheme sResultat = new clsTransaction_scheme();
                        sResultat.clsResultat = new clsResultat();
                        sResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        sResultat.clsResultat.SL_RESULTAT = "FALSE";
                        sResultat.clsResultat.SL_MESSAGE = "No items found !!!";
                        List_Resultat.Add(sResultat);
                    }
                }
            }
            catch (SqlException exsql)
            {
                clsTransaction_scheme sResultat = new clsTransaction_scheme();
                sResultat.clsResultat = new clsResultat();
                sResultat.clsResultat.SL_RESULTAT = "FALSE";
                sResultat.clsResultat.SL_MESSAGE = exsql.Message;
                List_Resultat.Add(sResultat);
            }
            catch (Exception ex)
            {
                clsTransaction_scheme sResultat = new clsTransaction_scheme();
                sResultat.clsResultat = new clsResultat();
                sResultat.clsResultat.SL_RESULTAT = "FALSE";
                sResultat.clsResultat.SL_MESSAGE = ex.Message;
                List_Resultat.Add(sResultat);
            }
            finally
            {
                clsDonnee.pvgTerminerTransaction(!sObjetRetour.OR_BOOLEEN);
            }
            return List_Resultat;
        }

        /// <summary>
        /// Applies each shipping-type entry through pvgMiseajour and returns one result object
        /// rather than a list. The TYPEOPERATION value decides which fields are mandatory: "1"
        /// needs both id and label, "2" needs the id, and "0" needs the label.
        /// </summary>
        public clsShippingtypetable pvgMajShippingtype(List<clsShippingtypetable> Objets)
        {
            clsObjetRetour sObjetRetour = new clsObjetRetour();
            clsObjetEnvoi sObjetEnvoi = new clsObjetEnvoi();
            sObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            sObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = sObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = sObjetEnvoi.OE_X;

            // Results collect here, but only one is returned: either the validation error or the
            // last item added.
            List<clsShippingtypetable> List_Resultat = new List<clsShippingtypetable>();
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            foreach (clsShippingtypetable sclsShippingtypetable in Objets)
            {
                if (sclsShippingtypetable.clsObjetEnvoi == null)
                {
                    clsShippingtypetable sclsShippingtypetableD = new clsShippingtypetable();
                    sclsShippingtypetableD.clsResultat = new clsResultat();
                    sclsShippingtypetableD.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    sclsShippingtypetableD.clsResultat.SL_RESULTAT = "FALSE";
                    sclsShippingtypetableD.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(clsObjetEnvoi);
                    List_Resultat.Add(sclsShippingtypetableD);
                    // The list is empty until this point, so index 0 is the error item just added.
                    return List_Resultat[0];
                }
                if (string.IsNullOrEmpty(sclsShippingtypetable.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsShippingtypetable sclsShippingtypetableD = new clsShippingtypetable();
                    sclsShippingtypetableD.clsResultat = new clsResultat();
                    sclsShippingtypetableD.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    sclsShippingtypetableD.clsResultat.SL_RESULTAT = "FALSE";
                    sclsShippingtypetableD.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(sclsShippingtypetable.clsObjetEnvoi.TYPEOPERATION);
                    List_Resultat.Add(sclsShippingtypetableD);
                    return List_Resultat[0];
                }
                // Example: TYPEOPERATION "2" with an empty St_IdShippingType fails here, while "0"
                // with an empty id passes this check and goes on to the label check.
                if (string.IsNullOrEmpty(sclsShippingtypetable.St_IdShippingType)
                    && (sclsShippingtypetable.clsObjetEnvoi.TYPEOPERATION == "1" || sclsShippingtypetable.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsShippingtypetable sclsShippingtypetableD = new clsShippingtypetable();
                    sclsShippingtypetableD.clsResultat = new clsResultat();
                    sclsShippingtypetableD.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    sclsShippingtypetableD.clsResultat.SL_RESULTAT = "FALSE";
                    sclsShippingtypetableD.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(sclsShippingtypetable.St_IdShippingType);
                    List_Resultat.Add(sclsShippingtypetableD);
                    return List_Resultat[0];
                }
                // Example: TYPEOPERATION "2" with an empty label passes, because only "0" and "1"
                // require St_LabelShippingType.
                if (string.IsNullOrEmpty(sclsShippingtypetable.St_LabelShippingType) && (sclsShippingtypetable.clsObjetEnvoi.TYPEOPERATION == "0" || sclsShippingtypetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsShippingtypetable sclsShippingtypetableD = new clsShippingtypetable();
                    sclsShippingtypetableD.clsResultat = new clsResultat();
                    sclsShippingtypetableD.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    sclsShippingtypetableD.clsResultat.SL_RESULTAT = "FALSE";
                    sclsShippingtypetableD.clsResultat.SL_MESSAGE = "Mandatory input !!! " + nameof(sclsShippingtypetable.St_LabelShippingType);
                    List_Resultat.Add(sclsShippingtypetableD);
                    return List_Resultat[0];
                }
            }
            // Records a caught exception, so the transaction end flag can be set even when the
            // last OR_BOOLEEN was true.
            bool vlbErreur = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsShippingtypetable sclsShippingtypetable in Objets)
                {
                    sObjetEnvoi = new clsObjetEnvoi();
                    clsShippingtypetableWSBLL sclsShippingtypetableWSBLL = new clsShippingtypetableWSBLL();
                    // Each DTO entry is copied into a BOJ object, which is what pvgMiseajour
                    // receives. Only the id, label and TYPEOPERATION are copied across.
                    GarbeRix.BOJ.clsShippingtypetable sclsAloShippingtypetable = new GarbeRix.BOJ.clsShippingtypetable();
                    {
                        sclsAloShippingtypetable.St_IdShippingType = sclsShippingtypetable.St_IdShippingType;
                        sclsAloShippingtypetable.St_LabelShippingType = sclsShippingtypetable.St_LabelShippingType;
                        sclsAloShippingtypetable.TYPEOPERATION = sclsShippingtypetable.clsObjetEnvoi.TYPEOPERATION;
                    }
                    // The sObjetEnvoi passed here is new and empty, so the settings reach the
                    // write only through clsDonnee.
                    sObjetRetour.SetValue(true, sclsShippingtypetableWSBLL.pvgMiseajour(clsDonnee, sclsAloShippingtypetable, sObjetEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, no item is added for this entry, and the loop goes
                    // on to the next one.
                    if (sObjetRetour.OR_BOOLEEN)
                    {
                        clsShippingtypetable sclsShippingtypetableD = new clsShippingtypetable();
                        sclsShippingtypetableD.clsResultat = new clsResultat();
                        sclsShippingtypetableD.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        sclsShippingtypetableD.clsResultat.SL_RESULTAT = "TRUE";
                        sclsShippingtypetableD.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        List_Resultat.Add(sclsShippingtypetableD);
                    }
                }
            }
            catch (SqlException exsql)
            {
                clsShippingtypetable sclsShippingtypetableD = new clsShippingtypetable();
                sclsShippingtypetableD.clsResultat = new clsResultat();
                sclsShippingtypetableD.clsResultat.SL_RESULTAT = "FALSE";
                sclsShippingtypetableD.clsResultat.SL_MESSAGE = exsql.Message;
                // Example: with three entries where the second throws, the list holds a success
                // item then this error. The third entry is never run, and the error is what the
                // method returns.
                vlbErreur = true;
                List_Resultat.Add(sclsShippingtypetableD);
            }
            catch (Exception ex)
            {
                clsShippingtypetable sclsShippingtypetableD = new clsShippingtypetable();
                sclsShippingtypetableD.clsResultat = new clsResultat();
                sclsShippingtypetableD.clsResultat.SL_RESULTAT = "FALSE";
                sclsShippingtypetableD.clsResultat.SL_MESSAGE = ex.Message;
                vlbErreur = true;
                List_Resultat.Add(sclsShippingtypetableD);
            }
            finally
            {
                // The flag is true if the last SetValue left OR_BOOLEEN false or if any exception
                // was caught.
                clsDonnee.pvgTerminerTransaction(!sObjetRetour.OR_BOOLEEN || vlbErreur);
            }
            // The last item wins, so a batch with one success followed by an error reports the
            // error. If nothing was added (an empty Objets, or no entry with OR_BOOLEEN true), a
            // fresh success object is returned.
            return List_Resultat.Count > 0 ? List_Resultat[List_Resultat.Count - 1] : new clsShippingtypetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
    }
}
