/*
 * Serves country lists and city updates. Both list methods read country rows through
 * clsTcpaysWSBLL and turn them into DTO.clsTcpays results; pvgMajTcville writes city records
 * through clsTcvilleWSBLL. Each method takes the same path: copy two AppSettings values onto
 * clsDonnee, set the thread culture to fr-FR, check every input entry before any database work,
 * then open a transaction, process each entry in turn and end the transaction in finally. Errors
 * come back as result objects with SL_RESULTAT "FALSE" instead of being thrown. clsDonnee is not
 * local, so the values written to it stay set after each call returns.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using System.Web.Http;
using System.Data;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Web;

using Newtonsoft.Json;
using GarbeRix.DTO;
using GarbeRix.WSTOOLS;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using GarbeRix.DTO.Common;

using BOJ = GarbeRix.BOJ;
using DTO = GarbeRix.DTO;
using TOOLS = GarbeRix.WSTOOLS;
using BLL = GarbeRix.WSBLL;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region FONCTIONS OBJETS COMMUNS

        /// <summary>
        /// A bad entry makes the method return a one-element list holding the GNE0001 error, with
        /// no database work. Otherwise the results of every entry go into one list. For example,
        /// two entries returning 3 and 0 rows give 4 items: three rows, then one GNE0280 "No items
        /// found" item.
        /// </summary>
        public List<GarbeRix.DTO.clsTcpays> pvgListeTcpays(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vllRetour = new clsObjetRetour();
            BOJ.clsObjetEnvoi vllGParametre = new BOJ.clsObjetEnvoi();
            // AppSettings returns null for a missing key, and that null is then passed on to
            // clsDonnee unchanged.
            vllGParametre.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            vllGParametre.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            // These must be set before pvgDemarrerTransaction and the BLL calls, because those
            // calls receive clsDonnee rather than vllGParametre.
            clsDonnee.vogCleCryptage = vllGParametre.OE_D;
            clsDonnee.vogUtilisateur = vllGParametre.OE_X;

            List<GarbeRix.DTO.clsTcpays> vlpListeObjets = new List<GarbeRix.DTO.clsTcpays>();

            // The culture stays set on the current thread after the method returns. It affects any
            // culture-sensitive conversion on that thread, including the DataRow ToString calls
            // below.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            // The check runs before the try, so a bad entry returns without opening a transaction.
            // Only the first failing entry is reported. A null Objets throws here, outside the
            // try. An empty list skips both loops, so the transaction is still opened and closed
            // and the method returns an empty list.
            foreach (clsObjetEnvoiListe Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlpListeObjets.Add(vlObjetRetour);

                    return vlpListeObjets;
                }

                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlpListeObjets.Add(vlObjetRetour);

                    return vlpListeObjets;
                }
            }//fin for

            try
            {
                // This call sits inside the try, so finally calls pvgTerminerTransaction on every
                // path from here on, even if starting the transaction throws.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    // The fresh parameter object carries only OE_PARAM. OE_D and OE_X reach the
                    // BLL through clsDonnee, which was set earlier.
                    vllGParametre = new BOJ.clsObjetEnvoi();
                    clsTcpaysWSBLL vllWSBLL = new clsTcpaysWSBLL();

                    vllGParametre.OE_PARAM = Objet.OE_PARAM;

                    // vllRetour is reused for every entry, so after the loop it holds the last
                    // entry's state. That state is what the finally flag reads.
                    vllRetour.SetValue(true, vllWSBLL.pvgChargerDansDataSet(clsDonnee, vllGParametre), "Operation successfully completed !!!");

                    if (vllRetour.OR_BOOLEEN)
                    {
                        /*************RECUPERATION DE TOUTES LA DONNEES******************/
                        if (vllRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row of the first table becomes one item. Columns are read by
                            // name, so a missing column throws ArgumentException and lands in the
                            // generic catch. DBNull values become empty strings through ToString.
                            foreach (DataRow leRow in vllRetour.OR_DATASET.Tables[0].Rows)
                            {
                                GarbeRix.DTO.clsTcpays vlObjetRetour = new GarbeRix.DTO.clsTcpays();
                                vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                                vlObjetRetour.ID_PAYS = leRow["ID_PAYS"].ToString();

                                vlObjetRetour.LIBELLE_PAYS = leRow["LIBELLE_PAYS"].ToString();

                                vlObjetRetour.STATUT_PAYS = leRow["STATUT_PAYS"].ToString();


                                vlObjetRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vlObjetRetour.clsResultat.SL_RESULTAT = "TRUE";
                                vlObjetRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                vlpListeObjets.Add(vlObjetRetour);
                            }
                        }
                        else
                        {
                            // An empty result still adds one item for this entry. The caller
                            // therefore always gets at least one item per entry, or an error.
                            DTO.clsTcpays vlObjetRetour = new GarbeRix.DTO.clsTcpays();
                            vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                            vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                            vlObjetRetour.clsResultat.SL_MESSAGE = "No items found !!!";

                            vlpListeObjets.Add(vlObjetRetour);
                        }
                    }
                    else
                    {
                        // This item has the same code and message as the empty-table case, so the
                        // caller cannot tell the two apart.
                        DTO.clsTcpays vlObjetRetour = new GarbeRix.DTO.clsTcpays();
                        vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                        vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                        vlObjetRetour.clsResultat.SL_MESSAGE = "No items found !!!";

                        vlpListeObjets.Add(vlObjetRetour);
                    }
                }//fin for each
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SL_CODEMESSAGE is left unset here. Items already added stay in the list, so the
                // caller can get the rows from earlier entries followed by this error item.
                DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                vlObjetRetour.clsResultat.SL_MESSAGE = ex.Message;

                vlpListeObjets.Add(vlObjetRetour);
            }
            catch (System.Exception ex)
            {
                // Any other exception, such as a missing column or an empty Tables collection,
                // produces the same shape as the SqlException branch.
                DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                vlObjetRetour.clsResultat.SL_MESSAGE = ex.Message;

                vlpListeObjets.Add(vlObjetRetour);
            }
            finally
            {
                // The argument is the negation of OR_BOOLEEN as the last SetValue left it, or as
                // vllRetour was created if the failure came before any SetValue.
                clsDonnee.pvgTerminerTransaction(!vllRetour.OR_BOOLEEN);
            }

            return vlpListeObjets;
        }

        /// <summary>
        /// Same validation, transaction and result-building flow as pvgListeTcpays. It differs in
        /// two ways: it loads through pvgChargerDansDataSetPourCombo, and it maps only ID_PAYS and
        /// LIBELLE_PAYS, leaving STATUT_PAYS unset on each item.
        /// </summary>
        public List<DTO.clsTcpays> pvgListeTcpaysCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vllRetour = new clsObjetRetour();
            BOJ.clsObjetEnvoi vllGParametre = new BOJ.clsObjetEnvoi();
            vllGParametre.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            vllGParametre.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = vllGParametre.OE_D;
            clsDonnee.vogUtilisateur = vllGParametre.OE_X;

            List<DTO.clsTcpays> vlpListeObjets = new List<DTO.clsTcpays>();

            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            // As above, this pass ends at the first entry missing clsObjetEnvoi or TYPEOPERATION,
            // and the method returns before the transaction starts.
            foreach (clsObjetEnvoiListe Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlpListeObjets.Add(vlObjetRetour);

                    return vlpListeObjets;
                }

                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlpListeObjets.Add(vlObjetRetour);

                    return vlpListeObjets;
                }
            }//fin for

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    vllGParametre = new BOJ.clsObjetEnvoi();
                    clsTcpaysWSBLL vllWSBLL = new clsTcpaysWSBLL();

                    // Only OE_PARAM from the entry reaches the BLL; clsObjetEnvoi is checked above
                    // but not passed on.
                    vllGParametre.OE_PARAM = Objet.OE_PARAM;

                    vllRetour.SetValue(true, vllWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, vllGParametre), "Operation successfully completed !!!");

                    if (vllRetour.OR_BOOLEEN)
                    {
                        /*************RECUPERATION DE TOUTES LA DONNEES******************/
                        if (vllRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row becomes one item. A column missing from the combo query's
                            // result throws, and the catch below turns that into a FALSE item.
                            foreach (DataRow leRow in vllRetour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                                vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                                vlObjetRetour.ID_PAYS = leRow["ID_PAYS"].ToString();

                                vlObjetRetour.LIBELLE_PAYS = leRow["LIBELLE_PAYS"].ToString();

                                vlObjetRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vlObjetRetour.clsResultat.SL_RESULTAT = "TRUE";
                                vlObjetRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                vlpListeObjets.Add(vlObjetRetour);
                            }
                        }
                        else
                        {
                            // With several entries, each empty one adds its own GNE0280 item among
                            // the rows of the others.
                            DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                            vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                            vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                            vlObjetRetour.clsResultat.SL_MESSAGE = "No items found !!!";

                            vlpListeObjets.Add(vlObjetRetour);
                        }
                    }
                    else
                    {
                        DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                        vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                        vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                        vlObjetRetour.clsResultat.SL_MESSAGE = "No items found !!!";

                        vlpListeObjets.Add(vlObjetRetour);
                    }
                }//fin for
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // This is appended after any rows gathered from earlier entries.
                DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                vlObjetRetour.clsResultat.SL_MESSAGE = ex.Message;

                vlpListeObjets.Add(vlObjetRetour);
            }
            catch (System.Exception ex)
            {
                DTO.clsTcpays vlObjetRetour = new DTO.clsTcpays();
                vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                vlObjetRetour.clsResultat.SL_MESSAGE = ex.Message;

                vlpListeObjets.Add(vlObjetRetour);
            }
            finally
            {
                // The flag is taken from the last entry's vllRetour, the same as in
                // pvgListeTcpays.
                clsDonnee.pvgTerminerTransaction(!vllRetour.OR_BOOLEEN);
            }

            return vlpListeObjets;
        }

        /// <summary>
        /// Takes a list but returns a single result. The fields checked depend on TYPEOPERATION.
        /// "0" needs LIBELLE_VILLE and ID_PAYS. "1" needs ID_VILLE, LIBELLE_VILLE and ID_PAYS. "2"
        /// needs only ID_VILLE. Any other non-empty value passes with no field checks. For example,
        /// "2" with ID_VILLE "5" and an empty LIBELLE_VILLE passes.
        /// </summary>
        public DTO.clsTcville pvgMajTcville(List<DTO.clsTcville> Objets)
        {
            clsObjetRetour vllRetour = new clsObjetRetour();
            BOJ.clsObjetEnvoi vllGParametre = new BOJ.clsObjetEnvoi();
            vllGParametre.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            vllGParametre.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = vllGParametre.OE_D;
            clsDonnee.vogUtilisateur = vllGParametre.OE_X;

            List<DTO.clsTcville> vlpListeObjets = new List<DTO.clsTcville>();

            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            foreach (DTO.clsTcville Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    DTO.clsTcville vlObjetRetour = new DTO.clsTcville();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlpListeObjets.Add(vlObjetRetour);

                    // The list is still empty at this point, so index 0 is the error just added.
                    return vlpListeObjets[0];
                }

                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTcville vlObjetRetour = new DTO.clsTcville();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlpListeObjets.Add(vlObjetRetour);

                    return vlpListeObjets[0];
                }

                // The comparisons are ordinal string matches, so a TYPEOPERATION of " 1" or "01"
                // skips this check.
                if (string.IsNullOrEmpty(Objet.ID_VILLE) && (Objet.clsObjetEnvoi.TYPEOPERATION == "1" || Objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    DTO.clsTcville vlObjetRetour = new DTO.clsTcville();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_VILLE";
                    vlpListeObjets.Add(vlObjetRetour);

                    return vlpListeObjets[0];
                }

                if (string.IsNullOrEmpty(Objet.LIBELLE_VILLE) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsTcville vlObjetRetour = new DTO.clsTcville();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_VILLE";
                    vlpListeObjets.Add(vlObjetRetour);

                    return vlpListeObjets[0];
                }

                // Validation ends at the first failure. An entry lacking both LIBELLE_VILLE and
                // ID_PAYS reports only LIBELLE_VILLE.
                if (string.IsNullOrEmpty(Objet.ID_PAYS) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    DTO.clsTcville vlObjetRetour = new DTO.clsTcville();
                    vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                    vlObjetRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                    vlObjetRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_PAYS";
                    vlpListeObjets.Add(vlObjetRetour);

                    return vlpListeObjets[0];
                }
            }//fin for

            try
            {
                // Every entry is written inside this one transaction, and the finally block
                // decides the flag for all of them together.
                clsDonnee.pvgDemarrerTransaction();

                foreach (DTO.clsTcville Objet in Objets)
                {
                    // The parameter object passed to pvgMiseajour is empty. The operation type
                    // travels on vlpObjet instead.
                    vllGParametre = new BOJ.clsObjetEnvoi();

                    clsTcvilleWSBLL vllWSBLL = new clsTcvilleWSBLL();
                    // Each DTO entry is copied into a BOJ.clsTcville. TYPEOPERATION moves from the
                    // entry's clsObjetEnvoi onto the business object itself.
                    BOJ.clsTcville vlpObjet = new BOJ.clsTcville();

                    vlpObjet.ID_VILLE = Objet.ID_VILLE;
                    vlpObjet.LIBELLE_VILLE = Objet.LIBELLE_VILLE;
                    vlpObjet.ID_PAYS = Objet.ID_PAYS;
                    vlpObjet.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;

                    vllRetour.SetValue(true, vllWSBLL.pvgMiseajour(clsDonnee, vlpObjet, vllGParametre), "Operation successfully completed !!!");

                    // A success item is added per entry only when OR_BOOLEEN is true; otherwise
                    // nothing is added for that entry.
                    if (vllRetour.OR_BOOLEEN)
                    {
                        DTO.clsTcville vlObjetRetour = new DTO.clsTcville();
                        vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                        vlObjetRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        vlObjetRetour.clsResultat.SL_RESULTAT = "TRUE";
                        vlObjetRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        vlpListeObjets.Add(vlObjetRetour);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // This error item follows any success items from earlier entries, so it becomes
                // the last element, and the last element is what the method returns.
                DTO.clsTcville vlObjetRetour = new DTO.clsTcville();
                vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                vlObjetRetour.clsResultat.SL_MESSAGE = ex.Message;

                vlpListeObjets.Add(vlObjetRetour);
            }
            catch (System.Exception ex)
            {
                DTO.clsTcville vlObjetRetour = new DTO.clsTcville();
                vlObjetRetour.clsResultat = new DTO.Common.clsResultat();

                vlObjetRetour.clsResultat.SL_RESULTAT = "FALSE";
                vlObjetRetour.clsResultat.SL_MESSAGE = ex.Message;

                vlpListeObjets.Add(vlObjetRetour);
            }
            finally
            {
                // The flag is also true if any item has SL_RESULTAT "FALSE". Items like that only
                // come from the catch blocks, because failed validation returns before the try.
                // For example, entries 1 and 2 succeed and entry 3 throws: the list is SUCCESS,
                // SUCCESS, FALSE and the flag is true.
                clsDonnee.pvgTerminerTransaction(!vllRetour.OR_BOOLEEN || vlpListeObjets.Exists(o => o.clsResultat != null && o.clsResultat.SL_RESULTAT == "FALSE"));
            }

            // Returns the last item, which is the error item in the example above. An empty Objets
            // list gets a newly built SUCCESS result, even though the transaction was still opened
            // and closed.
            return vlpListeObjets.Count > 0 ? vlpListeObjets[vlpListeObjets.Count - 1] : new DTO.clsTcville { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        #endregion
    }
}
