/*
 * Builds the list of transport companies for a combo box. It first checks every request item,
 * then, for each item, asks clsTccompagnietransportWSBLL for a dataset within one transaction
 * opened on clsDonnee. Each row becomes a clsTccompagnietransport carrying its own clsResultat.
 * Errors are not thrown to the caller: they come back as list entries whose SL_RESULTAT is
 * "FALSE". The transaction is ended in finally, with a flag taken from the last clsObjetRetour.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsTccompagnietransport = GarbeRix.DTO.clsTccompagnietransport;
namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        public List<clsTccompagnietransport> pvgListeTccompagnietransportCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // OE_D and OE_X are read from app settings and copied onto clsDonnee before the
            // transaction starts, so that later calls on clsDonnee see them.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTccompagnietransport> li = new List<clsTccompagnietransport>();
            var culture = new CultureInfo("fr-FR");
            // Switches the current thread to fr-FR, so culture-sensitive conversions on this
            // thread use French formats for the rest of the request, including the row ToString
            // calls below.
            Thread.CurrentThread.CurrentCulture = culture;

            // Valeur de retour en cas d'erreur
            #region VERIFICATION PARAMETRES ENTREE
            foreach (var cont in Objets)
            {
                // All items are checked before any database work. The first failing item returns a
                // one-element list at once, so no transaction is started and later items are never
                // looked at.
                if (cont.clsObjetEnvoi == null)
                {
                    clsTccompagnietransport clsTccompagnietransport = new clsTccompagnietransport();
                    clsTccompagnietransport.clsResultat = new clsResultat();
                    clsTccompagnietransport.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccompagnietransport.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccompagnietransport.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    li.Add(clsTccompagnietransport);
                    return li;
                }
                if (string.IsNullOrEmpty(cont.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTccompagnietransport clsTccompagnietransport = new clsTccompagnietransport();
                    clsTccompagnietransport.clsResultat = new clsResultat();
                    clsTccompagnietransport.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccompagnietransport.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccompagnietransport.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    li.Add(clsTccompagnietransport);
                    return li;
                }
            }
            #endregion
            try
            {
                // One transaction covers every item in the loop, and finally always ends it once
                // this point is reached.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var items in Objets)
                {
                    // A fresh clsObjetEnvoi is built per item, and only OE_PARAM is set on it
                    // before it is passed to the business layer.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTccompagnietransportWSBLL clsTccompagnietransportWSBLL = new clsTccompagnietransportWSBLL();
                    clsObjetEnvoi.OE_PARAM = items.OE_PARAM;
                    clsObjetRetour.SetValue(true,
                                        clsTccompagnietransportWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi),
                                        "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table is read. Results from all items collect in the same
                        // list: for example, 3 rows for the first item and none for the second
                        // give 3 success entries followed by one GNE0280 entry.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow dataRow in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTccompagnietransport clsTccompagnietransport = new clsTccompagnietransport();
                                clsTccompagnietransport.clsResultat = new clsResultat();

                                // Column values are turned into strings, so ID_COMPAGNIETRANSPORT
                                // and LIBELLE_COMPAGNIETRANSPORT must exist in the table or the
                                // indexer throws and the generic catch records it.
                                clsTccompagnietransport.ID_COMPAGNIETRANSPORT = dataRow["ID_COMPAGNIETRANSPORT"].ToString();
                                clsTccompagnietransport.LIBELLE_COMPAGNIETRANSPORT = dataRow["LIBELLE_COMPAGNIETRANSPORT"].ToString();

                                clsTccompagnietransport.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTccompagnietransport.clsResultat.SL_RESULTAT = "TRUE";
                                clsTccompagnietransport.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                li.Add(clsTccompagnietransport);
                            }
                        }
                        else
                        {
                            // An empty table adds one marker entry rather than nothing, so callers
                            // must check clsResultat on each element instead of assuming every
                            // element is a company.
                            clsTccompagnietransport clsTccompagnietransport = new clsTccompagnietransport();
                            clsTccompagnietransport.clsResultat = new clsResultat();
                            clsTccompagnietransport.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTccompagnietransport.clsResultat.SL_RESULTAT = "FALSE";
                            clsTccompagnietransport.clsResultat.SL_MESSAGE = "No items found !!!";
                            li.Add(clsTccompagnietransport);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN gives the same GNE0280 marker as an empty table, so
                        // the two cases look alike to the caller.
                        clsTccompagnietransport clsTccompagnietransport = new clsTccompagnietransport();
                        clsTccompagnietransport.clsResultat = new clsResultat();
                        clsTccompagnietransport.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTccompagnietransport.clsResultat.SL_RESULTAT = "FALSE";
                        clsTccompagnietransport.clsResultat.SL_MESSAGE = "No items found !!!";
                        li.Add(clsTccompagnietransport);
                    }
                }
            }
            catch (SqlException sqlex)
            {
                // Entries added for earlier items stay in the list, so a partial result can come
                // back with a trailing failure entry. This entry sets no SL_CODEMESSAGE.
                clsTccompagnietransport clsTccompagnietransport = new clsTccompagnietransport();
                clsTccompagnietransport.clsResultat = new clsResultat();

                clsTccompagnietransport.clsResultat.SL_RESULTAT = "FALSE";
                clsTccompagnietransport.clsResultat.SL_MESSAGE = sqlex.Message;
                li.Add(clsTccompagnietransport);
            }
            catch (Exception ex)
            {
                clsTccompagnietransport clsTccompagnietransport = new clsTccompagnietransport();
                clsTccompagnietransport.clsResultat = new clsResultat();

                clsTccompagnietransport.clsResultat.SL_RESULTAT = "FALSE";
                clsTccompagnietransport.clsResultat.SL_MESSAGE = ex.Message;
                li.Add(clsTccompagnietransport);
            }
            finally
            {
                // The flag passed is the negation of OR_BOOLEEN on the last item's clsObjetRetour.
                // If an exception came before any SetValue, it is whatever the newly built
                // clsObjetRetour held.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return li;
        }
    }
}
