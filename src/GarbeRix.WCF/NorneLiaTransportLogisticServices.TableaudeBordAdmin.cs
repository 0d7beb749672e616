/*
 * Builds an admin dashboard. It first checks every request entry, then opens a transaction on
 * clsDonnee. For each entry it asks clsTcutilisateursWSBLL for summary figures, and for each
 * summary row it asks the same layer for city and expedition rows, nesting those as lists under
 * that summary item. The OE_D and OE_X settings are copied onto clsDonnee before any query, and
 * the thread culture is set to fr-FR so numeric text is parsed and formatted one way. Validation
 * failures and exceptions raised inside the transaction come back as items whose clsResultat holds
 * SL_RESULTAT and SL_MESSAGE, not as faults.
 */
using System;
using System.Web;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.Web.Security;
using System.Configuration;
using System.Globalization;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;

using GarbeRix.DTO;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;
using GarbeRix.WSBLL;
using GarbeRix.DTO.Common;
using GarbeRix.WCF;

using Newtonsoft.Json;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Diagnostics.Contracts;
using System.ServiceModel;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region "Overload Methods TableaudeBord Admin"

        /// <summary>
        /// Returns one summary item per summary row for each valid entry, or one GNE0280
        /// placeholder for an entry whose query gives no rows. For example, two entries where the
        /// first query yields one row and the second yields none give a two-item list: a SUCCESS
        /// item with nested lists, then a placeholder with no figures.
        /// </summary>
        public List<clsTcTableaudebordAdmin> pvgTableaudeBordAdmin(List<clsObjetEnvoiListe> Objets)
        {
            // Declared outside the try block because the finally block reads its OR_BOOLEEN to
            // decide what to pass when the transaction ends.
            clsObjetRetour oRetour = new clsObjetRetour();
            //Global
            clsObjetEnvoi oEnvoi = new clsObjetEnvoi();
            // These settings matter only through clsDonnee. oEnvoi is replaced inside the loop by
            // a fresh object that carries just OE_PARAM, so the BLL calls never receive these two
            // values on oEnvoi.
            oEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            oEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnvoi.OE_D;
            clsDonnee.vogUtilisateur = oEnvoi.OE_X;

            List<clsTcTableaudebordAdmin> clsTcTableaudebordAdminList = new List<clsTcTableaudebordAdmin>();
            // Sets the culture for the rest of the call. DataRow values are turned into text and
            // parsed back under fr-FR. A decimal 12.50 is read as "12,50", parsed to 12.5 and
            // returned as "12,5", so the decimal comma is kept consistently.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;

            // A validation pass runs before any transaction starts, so a bad entry stops the call
            // before any query runs. The first invalid entry returns a list with exactly one error
            // item, and later entries are not checked. A null Objets throws here, outside the try
            // block.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsTcTableaudebordAdmin clsTableaudebordAdmin = new clsTcTableaudebordAdmin();
                    clsTableaudebordAdmin.clsResultat = new clsResultat();
                    clsTableaudebordAdmin.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTableaudebordAdmin.clsResultat.SL_RESULTAT = "FALSE";
                    clsTableaudebordAdmin.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    clsTcTableaudebordAdminList.Add(clsTableaudebordAdmin);
                    return clsTcTableaudebordAdminList;
                }

                // An empty string counts as missing, just like null. A whitespace-only
                // TYPEOPERATION passes this check. Its value is not used anywhere else in this
                // method.
                if (String.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcTableaudebordAdmin clsTableaudebordAdmin = new clsTcTableaudebordAdmin();
                    clsTableaudebordAdmin.clsResultat = new clsResultat();
                    clsTableaudebordAdmin.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTableaudebordAdmin.clsResultat.SL_RESULTAT = "FALSE";
                    clsTableaudebordAdmin.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    clsTcTableaudebordAdminList.Add(clsTableaudebordAdmin);
                    return clsTcTableaudebordAdminList;
                }
            }

            // Everything from the transaction start onward is guarded. Any exception adds one
            // error item to the list and still reaches the finally block.
            try
            {
                // Started inside the try block, so a failure to begin the transaction is reported
                // as an error item. The finally block still calls pvgTerminerTransaction in that
                // case.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    //Détail param
                    oEnvoi = new clsObjetEnvoi();
                    clsTcutilisateursWSBLL clsTcutilisateursWSBLL = new clsTcutilisateursWSBLL();
                    // Only OE_PARAM is copied from the entry. This same oEnvoi is then passed
                    // unchanged to the summary, city and expedition queries.
                    oEnvoi.OE_PARAM = clsObjetEnvoiListe.clsObjetEnvoi.OE_PARAM;
                    // The result goes into oRetour, which lives outside the loop. After the loop
                    // it holds the outcome of the last summary query, and the finally block
                    // depends on that.
                    oRetour.SetValue(true, clsTcutilisateursWSBLL.pvgTableaudeBordAdmin(clsDonnee, oEnvoi), "Operation successfully completed !!!");
                    if (oRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned dataset is read. A dataset without
                        // tables would throw and end up in the generic catch.
                        if (oRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dataRow in oRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcTableaudebordAdmin clsTableaudebordAdmin = new clsTcTableaudebordAdmin();
                                clsTableaudebordAdmin.clsResultat = new clsResultat();
                                // Each figure is round-tripped through double, which normalises
                                // the text, for example dropping trailing zeros. A NULL column
                                // gives DBNull, whose text is empty, so double.Parse throws a
                                // FormatException. The generic catch then ends processing of all
                                // remaining rows and entries.
                                clsTableaudebordAdmin.COLISENTRANSIT = double.Parse(dataRow["COLISENTRANSIT"].ToString()).ToString();
                                clsTableaudebordAdmin.COLISLIVRES = double.Parse(dataRow["COLISLIVRES"].ToString()).ToString();
                                clsTableaudebordAdmin.CHIFFREAFFAIRES = double.Parse(dataRow["CHIFFREAFFAIRES"].ToString()).ToString();
                                clsTableaudebordAdmin.COLISENATTENTE = double.Parse(dataRow["COLISENATTENTE"].ToString()).ToString();
                                clsTableaudebordAdmin.TAUX_DE_LIVRAISON_A_TEMPS = double.Parse(dataRow["TAUX_DE_LIVRAISON_A_TEMPS"].ToString()).ToString();
                                clsTableaudebordAdmin.SATISFACTION_CLIENT = double.Parse(dataRow["SATISFACTION_CLIENT"].ToString()).ToString();
                                clsTableaudebordAdmin.TAUX_DE_RECLAMATION = double.Parse(dataRow["TAUX_DE_RECLAMATION"].ToString()).ToString();

                                //Details Villes
                                clsObjetRetour oRetourVille = new clsObjetRetour();
                                // Only a temporary empty list. It is overwritten further down by
                                // the list built from the city query.
                                clsTableaudebordAdmin.clsTcTableaudebordAdminVilless = new List<clsTcTableaudebordAdminVilles>();

                                List<clsTcTableaudebordAdminVilles> clsTableaudebordAdminVillelist = new List<clsTcTableaudebordAdminVilles>();

                                //Détail param
                                clsTcutilisateursWSBLL = new clsTcutilisateursWSBLL();
                                // The city query runs once for every summary row, always with the
                                // same oEnvoi. Each summary row therefore gets its own list built
                                // from identical query arguments.
                                oRetourVille.SetValue(true, clsTcutilisateursWSBLL.pvgTableaudeBordAdminVille(clsDonnee, oEnvoi), "Operation successfully completed !!!");
                                if (oRetourVille.OR_BOOLEEN)
                                {
                                    if (oRetourVille.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dataRowVille in oRetourVille.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsTcTableaudebordAdminVilles clsTableaudebordAdminVille = new clsTcTableaudebordAdminVilles();
                                            clsTableaudebordAdminVille.clsResultat = new clsResultat();
                                            // Copied as text without parsing. If LATITUDE or
                                            // LONGITUDE are numeric columns, ToString formats them
                                            // with the fr-FR decimal comma.
                                            clsTableaudebordAdminVille.NOMVILLE = dataRowVille["NOMVILLE"].ToString();
                                            clsTableaudebordAdminVille.LATITUDE = dataRowVille["LATITUDE"].ToString();
                                            clsTableaudebordAdminVille.LONGITUDE = dataRowVille["LONGITUDE"].ToString();

                                            clsTableaudebordAdminVille.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsTableaudebordAdminVille.clsResultat.SL_RESULTAT = "TRUE";
                                            clsTableaudebordAdminVille.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                            clsTableaudebordAdminVillelist.Add(clsTableaudebordAdminVille);
                                        }
                                    }
                                    else
                                    {
                                        // When there are no rows, the list holds a single GNE0280
                                        // placeholder instead of being empty. Consumers must check
                                        // the first item's clsResultat rather than the count.
                                        clsTcTableaudebordAdminVilles clsTableaudebordAdminVille = new clsTcTableaudebordAdminVilles();
                                        clsTableaudebordAdminVille.clsResultat = new clsResultat();
                                        clsTableaudebordAdminVille.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        clsTableaudebordAdminVille.clsResultat.SL_RESULTAT = "FALSE";
                                        clsTableaudebordAdminVille.clsResultat.SL_MESSAGE = "No items found !!!";

                                        clsTableaudebordAdminVillelist.Add(clsTableaudebordAdminVille);
                                    }
                                }
                                else
                                {
                                    // Same placeholder as the empty-table case, so callers cannot
                                    // tell a failed city query from one that found nothing.
                                    clsTcTableaudebordAdminVilles clsTableaudebordAdminVille = new clsTcTableaudebordAdminVilles();
                                    clsTableaudebordAdminVille.clsResultat = new clsResultat();
                                    clsTableaudebordAdminVille.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    clsTableaudebordAdminVille.clsResultat.SL_RESULTAT = "FALSE";
                                    clsTableaudebordAdminVille.clsResultat.SL_MESSAGE = "No items found !!!";

                                    clsTableaudebordAdminVillelist.Add(clsTableaudebordAdminVille);
                                }

                                //Details Expedition
                                clsObjetRetour oRetourEpedition = new clsObjetRetour();
                                // Only a temporary empty list. It is overwritten further down by
                                // the list built from the expedition query.
                                clsTableaudebordAdmin.clsTcTableaudebordAdminExpeditionss = new List<clsTcTableaudebordAdminExpeditions>();

                                List<clsTcTableaudebordAdminExpeditions> clsTableaudebordAdminExpeditionlist = new List<clsTcTableaudebordAdminExpeditions>();

                                //Détail param
                                clsTcutilisateursWSBLL = new clsTcutilisateursWSBLL();
                                // Like the city query, this runs again for each summary row with
                                // the same oEnvoi. Its result is kept in its own oRetourEpedition,
                                // so it does not affect the oRetour used when ending the
                                // transaction.
                                oRetourEpedition.SetValue(true, clsTcutilisateursWSBLL.pvgTableaudeBordAdminExpedition(clsDonnee, oEnvoi), "Operation successfully completed !!!");
                                if (oRetourEpedition.OR_BOOLEEN)
                                {
                                    if (oRetourEpedition.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dataRowExpedition in oRetourEpedition.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsTcTableaudebordAdminExpeditions clsTableaudebordAdminExpedition = new clsTcTableaudebordAdminExpeditions();
                                            clsTableaudebordAdminExpedition.clsResultat = new clsResultat();
                                            clsTableaudebordAdminExpedition.TRACKINGNUMBER = dataRowExpedition["TRACKINGNUMBER"].ToString();
                                            clsTableaudebordAdminExpedition.ORIGIN = dataRowExpedition["ORIGIN"].ToString();
                                            clsTableaudebordAdminExpedition.DESTINATION = dataRowExpedition["DESTINATION"].ToString();
                                            clsTableaudebordAdminExpedition.TABSTATUS = dataRowExpedition["TABSTATUS"].ToString();

                                            clsTableaudebordAdminExpedition.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsTableaudebordAdminExpedition.clsResultat.SL_RESULTAT = "TRUE";
                                            clsTableaudebordAdminExpedition.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                            clsTableaudebordAdminExpeditionlist.Add(clsTableaudebordAdminExpedition);
                                        }
                                    }
                                    else
                                    {
                                        // An empty expedition result becomes a one-item GNE0280
                                        // list, never an empty list.
                                        clsTcTableaudebordAdminExpeditions clsTableaudebordAdminExpedition = new clsTcTableaudebordAdminExpeditions();
                                        clsTableaudebordAdminExpedition.clsResultat = new clsResultat();
                                        clsTableaudebordAdminExpedition.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        clsTableaudebordAdminExpedition.clsResultat.SL_RESULTAT = "FALSE";
                                        clsTableaudebordAdminExpedition.clsResultat.SL_MESSAGE = "No items found !!!";

                                        clsTableaudebordAdminExpeditionlist.Add(clsTableaudebordAdminExpedition);
                                    }
                                }
                                else
                                {
                                    // Same placeholder as the empty-table case, so both failure
                                    // modes look identical to the caller.
                                    clsTcTableaudebordAdminExpeditions clsTableaudebordAdminExpedition = new clsTcTableaudebordAdminExpeditions();
                                    clsTableaudebordAdminExpedition.clsResultat = new clsResultat();
                                    clsTableaudebordAdminExpedition.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    clsTableaudebordAdminExpedition.clsResultat.SL_RESULTAT = "FALSE";
                                    clsTableaudebordAdminExpedition.clsResultat.SL_MESSAGE = "No items found !!!";

                                    clsTableaudebordAdminExpeditionlist.Add(clsTableaudebordAdminExpedition);
                                }

                                // Attaches the two lists built for this summary row, replacing the
                                // temporary empty ones.
                                clsTableaudebordAdmin.clsTcTableaudebordAdminVilless = clsTableaudebordAdminVillelist;
                                clsTableaudebordAdmin.clsTcTableaudebordAdminExpeditionss = clsTableaudebordAdminExpeditionlist;

                                // The summary item is marked SUCCESS even when its city or
                                // expedition list holds only a GNE0280 placeholder. Each nested
                                // list carries its own status.
                                clsTableaudebordAdmin.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTableaudebordAdmin.clsResultat.SL_RESULTAT = "TRUE";
                                clsTableaudebordAdmin.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                clsTcTableaudebordAdminList.Add(clsTableaudebordAdmin);
                            }
                        }
                        else
                        {
                            // Zero summary rows for this entry add one placeholder, and the loop
                            // moves on to the next entry.
                            clsTcTableaudebordAdmin clsTableaudebordAdmin = new clsTcTableaudebordAdmin();
                            clsTableaudebordAdmin.clsResultat = new clsResultat();
                            clsTableaudebordAdmin.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTableaudebordAdmin.clsResultat.SL_RESULTAT = "FALSE";
                            clsTableaudebordAdmin.clsResultat.SL_MESSAGE = "No items found !!!";

                            clsTcTableaudebordAdminList.Add(clsTableaudebordAdmin);
                        }
                    }
                    else
                    {
                        // Added when OR_BOOLEEN is false. It carries the same code and message as
                        // the no-rows case.
                        clsTcTableaudebordAdmin clsTableaudebordAdmin = new clsTcTableaudebordAdmin();
                        clsTableaudebordAdmin.clsResultat = new clsResultat();
                        clsTableaudebordAdmin.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTableaudebordAdmin.clsResultat.SL_RESULTAT = "FALSE";
                        clsTableaudebordAdmin.clsResultat.SL_MESSAGE = "No items found !!!";

                        clsTcTableaudebordAdminList.Add(clsTableaudebordAdmin);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Items already added remain in the list, and this error item is appended after
                // them. Remaining entries are not processed. Unlike the other outcomes,
                // SL_CODEMESSAGE is left unset here.
                clsTcTableaudebordAdmin clsTableaudebordAdmin = new clsTcTableaudebordAdmin();
                clsTableaudebordAdmin.clsResultat = new clsResultat();
                clsTableaudebordAdmin.clsResultat.SL_RESULTAT = "FALSE";
                clsTableaudebordAdmin.clsResultat.SL_MESSAGE = ex.Message;

                clsTcTableaudebordAdminList.Add(clsTableaudebordAdmin);
            }
            catch (Exception e)
            {
                // Catches non-SQL failures such as the FormatException from a NULL figure or a
                // missing table. The partial results already in the list are kept, as in the SQL
                // case.
                clsTcTableaudebordAdmin clsTableaudebordAdmin = new clsTcTableaudebordAdmin();
                clsTableaudebordAdmin.clsResultat = new clsResultat();
                clsTableaudebordAdmin.clsResultat.SL_RESULTAT = "FALSE";
                clsTableaudebordAdmin.clsResultat.SL_MESSAGE = e.Message;

                clsTcTableaudebordAdminList.Add(clsTableaudebordAdmin);
            }
            finally
            {
                // The argument is the negation of OR_BOOLEEN from the most recent summary query,
                // or from the initial oRetour if none ran. Catching an exception does not change
                // oRetour.
                clsDonnee.pvgTerminerTransaction(!oRetour.OR_BOOLEEN);
            }

            // Reached after both normal completion and a caught exception. The list may mix
            // SUCCESS items, placeholders and one trailing error item.
            return clsTcTableaudebordAdminList;
        }

        #endregion
    }
}
