/*
 * Exposes zone records through three service operations: one applies changes from a batch of zone
 * objects, and two read zones either as a full list or as a combo list. Each operation first
 * copies the OE_D and OE_X application settings into the shared clsDonnee object and sets the
 * thread culture to French. It then checks every input item and stops at the first invalid one,
 * before any database work starts. Valid items are sent one by one to the clsTczonesWSBLL layer
 * inside a single transaction opened by pvgDemarrerTransaction and closed by
 * pvgTerminerTransaction. Each outcome, including a caught exception, is turned into DTO entries
 * whose clsResultat carries a code, a TRUE/FALSE flag and a message.
 */
using GarbeRix.BOJ;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region TCZONES
        public DTO.clsTczones pvgMajTczones(List<DTO.clsTczones> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // The settings are read into this envoi only so they can be pushed into clsDonnee
            // below; later calls get a fresh envoi, and the data layer reads the key and user from
            // clsDonnee.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<DTO.clsTczones> clsTczones = new List<DTO.clsTczones>();
            var culture = new CultureInfo("fr-FR");
            // The culture is set on the request thread, so it also applies to any later work done
            // on this thread, such as parsing and formatting by the BLL.
            Thread.CurrentThread.CurrentCulture = culture;

            // This loop only validates and does no database work, so an invalid item anywhere in
            // the batch rejects the whole batch before the transaction opens. A null Objets list
            // throws here, outside the try, and no result is built.
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    DTO.clsTczones all = new DTO.clsTczones();
                    all.clsResultat = new DTO.Common.clsResultat();
                    all.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    all.clsResultat.SL_RESULTAT = "FALSE";
                    all.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsTczones.Add(all);
                    // The list holds only this one entry, so the caller gets the error for the
                    // first failing item alone.
                    return clsTczones[0];
                }
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTczones all = new DTO.clsTczones();
                    all.clsResultat = new DTO.Common.clsResultat();
                    all.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    all.clsResultat.SL_RESULTAT = "FALSE";
                    all.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsTczones.Add(all);
                    return clsTczones[0];
                }
                // Operation codes 1 and 2 need CODE_ZONE; for example TYPEOPERATION "0" with an
                // empty code passes this check, but still needs a label below.
                if (String.IsNullOrEmpty(item.CODE_ZONE) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    DTO.clsTczones all = new DTO.clsTczones();
                    all.clsResultat = new DTO.Common.clsResultat();
                    all.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    all.clsResultat.SL_RESULTAT = "FALSE";
                    all.clsResultat.SL_MESSAGE = "Mandatory input !!! CODE_ZONE";
                    clsTczones.Add(all);
                    return clsTczones[0];
                }
                // Codes 0 and 1 need LIBELLE_ZONE, so "1" needs both fields and "2" needs only the
                // code.
                if (String.IsNullOrEmpty(item.LIBELLE_ZONE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsTczones all = new DTO.clsTczones();
                    all.clsResultat = new DTO.Common.clsResultat();
                    all.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    all.clsResultat.SL_RESULTAT = "FALSE";
                    all.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_ZONE";
                    clsTczones.Add(all);
                    return clsTczones[0];
                }
            }

            // Tracks whether an exception escaped the loop; the finally block combines it with the
            // last BLL outcome to decide how the transaction ends.
            bool vlbErreur = false;
            try
            {
                // All items share one transaction, so a failure on any item can end the whole
                // batch with the error flag set.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {

                    // A new envoi is created per item without the OE_D and OE_X values; the shared
                    // clsDonnee already carries them.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    WSBLL.clsTczonesWSBLL clsTczonesBLL = new WSBLL.clsTczonesWSBLL();
                    GarbeRix.BOJ.clsTczones clsTczonesBOJ = new GarbeRix.BOJ.clsTczones();
                    clsTczonesBOJ.CODE_ZONE = item.CODE_ZONE;
                    clsTczonesBOJ.LIBELLE_ZONE = item.LIBELLE_ZONE;
                    // The operation code is taken from each item's own envoi, so one batch can mix
                    // different operation codes.
                    clsTczonesBOJ.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;
                    // The BLL result is stored in the single shared clsObjetRetour, so after the
                    // loop OR_BOOLEEN reflects only the most recent item.
                    clsObjetRetour.SetValue(true, clsTczonesBLL.pvgMiseajour(clsDonnee, clsTczonesBOJ, clsObjetEnvoi), "Operation successfully completed !!!");

                    // Only a successful item adds an entry; an unsuccessful result adds nothing
                    // and the loop goes on to the next item.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        DTO.clsTczones all = new DTO.clsTczones();
                        all.clsResultat = new DTO.Common.clsResultat();
                        all.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        all.clsResultat.SL_RESULTAT = "TRUE";
                        all.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        clsTczones.Add(all);
                    }

                }
            }
            catch (SqlException ex)
            {
                vlbErreur = true;
                DTO.clsTczones all = new DTO.clsTczones();
                all.clsResultat = new DTO.Common.clsResultat();
                all.clsResultat.SL_RESULTAT = "FALSE";
                all.clsResultat.SL_MESSAGE = ex.Message;
                clsTczones.Add(all);
            }
            catch (Exception all)
            {
                vlbErreur = true;
                DTO.clsTczones all_ = new DTO.clsTczones();
                all_.clsResultat = new DTO.Common.clsResultat();
                all_.clsResultat.SL_RESULTAT = "FALSE";
                all_.clsResultat.SL_MESSAGE = all.Message;
                clsTczones.Add(all_);
            }
            finally { clsDonnee.pvgTerminerTransaction(vlbErreur || !clsObjetRetour.OR_BOOLEEN); }
            // Returns the last entry added: with three successful items, the third SUCCESS entry;
            // if the second item throws, the FALSE entry added by the catch. An empty list falls
            // back to a new SUCCESS result.
            return clsTczones.Count > 0 ? clsTczones[clsTczones.Count - 1] : new DTO.clsTczones { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        /// <summary>
        /// Returns every zone row found for each request in the batch, in request order, and adds a
        /// GNE0280 entry for any request that returns no rows.
        /// </summary>
        public List<DTO.clsTczones> pvgListeTczones(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<DTO.clsTczones> clsTczones = new List<DTO.clsTczones>();
            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Validation mirrors pvgMajTczones, except that only the envoi and TYPEOPERATION are
            // checked, since reads need no zone fields. Here the whole list is returned, holding
            // just the error entry.
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    DTO.clsTczones all = new DTO.clsTczones();
                    all.clsResultat = new DTO.Common.clsResultat();
                    all.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    all.clsResultat.SL_RESULTAT = "FALSE";
                    all.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsTczones.Add(all);
                    return clsTczones;
                }
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTczones all = new DTO.clsTczones();
                    all.clsResultat = new DTO.Common.clsResultat();
                    all.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    all.clsResultat.SL_RESULTAT = "FALSE";
                    all.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsTczones.Add(all);
                    return clsTczones;
                }
            }

            try
            {
                // The reads run inside the same kind of transaction as updates, and it is closed
                // in the finally block below.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    WSBLL.clsTczonesWSBLL clsTczonesBLL = new WSBLL.clsTczonesWSBLL();
                    // OE_PARAM passes the item's filter values to the BLL; this fresh envoi holds
                    // no other field.
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // The dataset and outcome come back through the shared clsObjetRetour, which
                    // each request overwrites.
                    clsObjetRetour.SetValue(true, clsTczonesBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Reading Tables[0] throws if the dataset has no table; the general catch
                        // below turns that into a FALSE entry.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Entries from all requests build up in one list: two requests
                            // returning 3 and 2 rows yield 5 entries. ToString on a DBNull column
                            // yields an empty string.
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsTczones all = new DTO.clsTczones();
                                all.clsResultat = new DTO.Common.clsResultat();
                                all.CODE_ZONE = row["CODE_ZONE"].ToString();
                                all.LIBELLE_ZONE = row["LIBELLE_ZONE"].ToString();
                                all.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                all.clsResultat.SL_RESULTAT = "TRUE";
                                all.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsTczones.Add(all);
                            }
                        }
                        else
                        {
                            // An empty table counts as a failed lookup with GNE0280, not as an
                            // empty success, so the caller always gets at least one entry per
                            // request.
                            DTO.clsTczones all = new DTO.clsTczones();
                            all.clsResultat = new DTO.Common.clsResultat();
                            all.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            all.clsResultat.SL_RESULTAT = "FALSE";
                            all.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsTczones.Add(all);
                        }
                    }
                    else
                    {
                        DTO.clsTczones all = new DTO.clsTczones();
                        all.clsResultat = new DTO.Common.clsResultat();
                        all.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        all.clsResultat.SL_RESULTAT = "FALSE";
                        all.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsTczones.Add(all);
                    }
                }
            }
            catch (SqlException ex)
            {
                DTO.clsTczones all = new DTO.clsTczones();
                all.clsResultat = new DTO.Common.clsResultat();
                all.clsResultat.SL_RESULTAT = "FALSE";
                all.clsResultat.SL_MESSAGE = ex.Message;
                clsTczones.Add(all);
            }
            catch (Exception all)
            {
                DTO.clsTczones all_ = new DTO.clsTczones();
                all_.clsResultat = new DTO.Common.clsResultat();
                all_.clsResultat.SL_RESULTAT = "FALSE";
                all_.clsResultat.SL_MESSAGE = all.Message;
                clsTczones.Add(all_);
            }
            finally { clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN); }
            return clsTczones;
        }

        /// <summary>
        /// Works the same way as pvgListeTczones, but loads rows through
        /// pvgChargerDansDataSetPourCombo, and still maps only CODE_ZONE and LIBELLE_ZONE from each
        /// row.
        /// </summary>
        public List<DTO.clsTczones> pvgListeTczonesCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<DTO.clsTczones> clsTczones = new List<DTO.clsTczones>();
            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Same two checks as the list operation, each returning a one-entry list on failure.
            foreach (var item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    DTO.clsTczones all = new DTO.clsTczones();
                    all.clsResultat = new DTO.Common.clsResultat();
                    all.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    all.clsResultat.SL_RESULTAT = "FALSE";
                    all.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsTczones.Add(all);
                    return clsTczones;
                }
                if (String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTczones all = new DTO.clsTczones();
                    all.clsResultat = new DTO.Common.clsResultat();
                    all.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    all.clsResultat.SL_RESULTAT = "FALSE";
                    all.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsTczones.Add(all);
                    return clsTczones;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    WSBLL.clsTczonesWSBLL clsTczonesBLL = new WSBLL.clsTczonesWSBLL();
                    clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // Only the BLL method differs from pvgListeTczones; its table must still
                    // expose CODE_ZONE and LIBELLE_ZONE columns, or the row reads below throw and
                    // are caught.
                    clsObjetRetour.SetValue(true, clsTczonesBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsTczones all = new DTO.clsTczones();
                                all.clsResultat = new DTO.Common.clsResultat();
                                all.CODE_ZONE = row["CODE_ZONE"].ToString();
                                all.LIBELLE_ZONE = row["LIBELLE_ZONE"].ToString();
                                all.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                all.clsResultat.SL_RESULTAT = "TRUE";
                                all.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsTczones.Add(all);
                            }
                        }
                        else
                        {
                            // Per request, an empty table is reported with GNE0280 like a failed
                            // call, so a request that finds no rows still adds exactly one entry.
                            DTO.clsTczones all = new DTO.clsTczones();
                            all.clsResultat = new DTO.Common.clsResultat();
                            all.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            all.clsResultat.SL_RESULTAT = "FALSE";
                            all.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsTczones.Add(all);
                        }
                    }
                    else
                    {
                        DTO.clsTczones all = new DTO.clsTczones();
                        all.clsResultat = new DTO.Common.clsResultat();
                        all.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        all.clsResultat.SL_RESULTAT = "FALSE";
                        all.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsTczones.Add(all);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Caught errors are returned as FALSE entries after any rows already added, with
                // no SL_CODEMESSAGE, so callers should check SL_RESULTAT rather than the code.
                DTO.clsTczones all = new DTO.clsTczones();
                all.clsResultat = new DTO.Common.clsResultat();
                all.clsResultat.SL_RESULTAT = "FALSE";
                all.clsResultat.SL_MESSAGE = ex.Message;
                clsTczones.Add(all);
            }
            catch (Exception all)
            {
                DTO.clsTczones all_ = new DTO.clsTczones();
                all_.clsResultat = new DTO.Common.clsResultat();
                all_.clsResultat.SL_RESULTAT = "FALSE";
                all_.clsResultat.SL_MESSAGE = all.Message;
                clsTczones.Add(all_);
            }
            finally { clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN); }
            return clsTczones;
        }
        #endregion
    }
}
