/*
 * Three service operations read brands or user profiles from the database and return them as flat
 * lists of result objects, each carrying a clsResultat status. Every method follows the same
 * steps. It copies the OE_D and OE_X settings onto the clsDonnee fields and sets the thread
 * culture to fr-FR. It then checks every request item before touching the database, opens a
 * transaction, runs one business-layer query per item and maps each returned row into a result
 * entry. Exceptions raised inside the transaction become error entries in the list instead of
 * propagating, and the transaction is ended in a finally block.
 */
using System;
using System.Collections.Generic;
using GarbeRix.DTO;
using GarbeRix.WCF;
using GarbeRix.WSTOOLS;
using System.Configuration;
using GarbeRix.BOJ;
using GarbeRix.DTO.Common;
using System.Threading;
using System.Globalization;
using System.Data;
using GarbeRix.WSBLL;
using clsBrandtable = GarbeRix.DTO.clsBrandtable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region Services Brand

       
        /// <summary>
        /// Returns brand rows with ID, title, status, description and image URL for every request
        /// item. One invalid item anywhere in Objets ends the call with a single GNE0001 entry, and
        /// no item is queried. This happens before the try block, so no transaction is started or
        /// ended. A null Objets list is not checked here and would throw before any entry is built.
        /// </summary>
        public List<clsBrandtable> pvgListeBrand(List<clsObjetEnvoiListe> Objets)
        {
            // objRetour is reused for every item and read again in finally, so the value passed
            // when ending the transaction comes from the last SetValue call, or from the
            // constructed object if the first query throws.
            clsObjetRetour objRetour = new clsObjetRetour();
            clsObjetEnvoi objEnvoi = new clsObjetEnvoi();
            List<clsBrandtable> oList = new List<clsBrandtable>();

            // clsDonnee is not declared in this method. These assignments change its key and user
            // fields for any later code that uses the same object.
            objEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            objEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = objEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objEnvoi.OE_X;            

            // The fr-FR culture stays on the current thread after this method returns, because
            // nothing here restores the previous culture.
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // This first pass only validates. For example, with three items where the second has
            // an empty TYPEOPERATION, the result holds one GNE0001 TYPEOPERATION entry and the
            // first item is never queried. TYPEOPERATION is checked here but not read further
            // down.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsBrandtable bp = new clsBrandtable();
                    bp.clsResultat = new clsResultat();
                    bp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    bp.clsResultat.SL_RESULTAT = "FALSE";
                    bp.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    oList.Add(bp);
                    return oList;
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsBrandtable bp = new clsBrandtable();
                    bp.clsResultat = new clsResultat();
                    bp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    bp.clsResultat.SL_RESULTAT = "FALSE";
                    bp.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    oList.Add(bp);
                    return oList;
                }              
            }

            try
            {
                // A single transaction spans the queries of all items and is closed only in
                // finally.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe item in Objets)
                {
                    // Each item gets a fresh request object that carries only OE_PARAM. OE_D and
                    // OE_X reach the business layer through clsDonnee, not through this object.
                    objEnvoi = new clsObjetEnvoi();
                    clsBrandtableWSBLL brandTableBLL = new clsBrandtableWSBLL();
                    objEnvoi.OE_PARAM = item.OE_PARAM;
                    // If the business call throws, control jumps straight to the catch blocks.
                    // Entries already added for earlier items stay in oList, and the remaining
                    // items are skipped.
                    objRetour.SetValue(true, brandTableBLL.pvgChargerDansDataSet(clsDonnee, objEnvoi), "Operation successfully completed !!!");
                    if (objRetour.OR_BOOLEEN)
                    {
                        // Only Tables[0] is read. Each item with no rows adds one GNE0280 marker,
                        // so items A with 2 rows and B with none give three entries: two SUCCESS
                        // brands and one GNE0280.
                        if (objRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in objRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsBrandtable bp = new clsBrandtable();
                                bp.clsResultat = new clsResultat();
                                // DBNull.ToString returns an empty string, so null columns come
                                // back as "". A column missing from the result set would throw and
                                // be turned into an error entry by the general catch.
                                bp.BrandID = dr["BrandID"].ToString();
                                bp.BrandTitle = dr["BrandTitle"].ToString();
                                bp.StatusID = dr["StatusID"].ToString();
                                bp.BrandDescription = dr["BrandDescription"].ToString();
                                bp.BrandUrlImage = dr["BrandUrlImage"].ToString();
                                bp.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                bp.clsResultat.SL_RESULTAT = "TRUE";
                                bp.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                oList.Add(bp);

                            }
                        }
                        else
                        {
                            clsBrandtable bp = new clsBrandtable();
                            bp.clsResultat = new clsResultat();
                            bp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            bp.clsResultat.SL_RESULTAT = "FALSE";
                            bp.clsResultat.SL_MESSAGE = "No items found !!!";
                            oList.Add(bp);
                        }
                    }
                    else
                    {
                        clsBrandtable bp = new clsBrandtable();
                        bp.clsResultat = new clsResultat();
                        bp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        bp.clsResultat.SL_RESULTAT = "FALSE";
                        bp.clsResultat.SL_MESSAGE = "No items found !!!";
                        oList.Add(bp);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                clsBrandtable bp = new clsBrandtable();
                bp.clsResultat = new clsResultat();
                bp.clsResultat.SL_RESULTAT = "FALSE";
                bp.clsResultat.SL_MESSAGE = ex.Message;
                oList.Add(bp);
            }
            catch (Exception ex)
            {
                clsBrandtable bp = new clsBrandtable();
                bp.clsResultat = new clsResultat();
                bp.clsResultat.SL_RESULTAT = "FALSE";
                bp.clsResultat.SL_MESSAGE = ex.Message;
                oList.Add(bp);
            }
            finally
            {
                // The argument is the negation of OR_BOOLEEN as last set. An exception thrown
                // while mapping rows after a SetValue call leaves that flag unchanged.
                clsDonnee.pvgTerminerTransaction(!objRetour.OR_BOOLEEN);
            }

            // With an empty Objets list both loops do nothing, so a transaction is opened and
            // closed and an empty list is returned.
            return oList;
        }

        /// <summary>
        /// Follows the same flow as pvgListeBrand, but calls the combo query and fills only BrandID
        /// and BrandTitle. The other fields of each entry keep their defaults.
        /// </summary>
        public List<clsBrandtable> pvgListeBrandCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour objRetour = new clsObjetRetour();
            clsObjetEnvoi objEnvoi = new clsObjetEnvoi();
            List<clsBrandtable> oList = new List<clsBrandtable>();

            objEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            objEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = objEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objEnvoi.OE_X;            

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Validation here behaves the same way: the first null clsObjetEnvoi or empty
            // TYPEOPERATION ends the call before any transaction starts.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsBrandtable bp = new clsBrandtable();
                    bp.clsResultat = new clsResultat();
                    bp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    bp.clsResultat.SL_RESULTAT = "FALSE";
                    bp.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    oList.Add(bp);
                    return oList;
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsBrandtable bp = new clsBrandtable();
                    bp.clsResultat = new clsResultat();
                    bp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    bp.clsResultat.SL_RESULTAT = "FALSE";
                    bp.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    oList.Add(bp);
                    return oList;
                }
            }

            try
            {
                // All combo queries share this one transaction, which the finally block ends.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe item in Objets)
                {
                    objEnvoi = new clsObjetEnvoi();
                    clsBrandtableWSBLL brandTableBLL = new clsBrandtableWSBLL();
                    objEnvoi.OE_PARAM = item.OE_PARAM;
                    // pvgChargerDansDataSetPourCombo receives the shared clsDonnee and a request
                    // holding only this item's OE_PARAM.
                    objRetour.SetValue(true, brandTableBLL.pvgChargerDansDataSetPourCombo(clsDonnee, objEnvoi), "Operation successfully completed !!!");
                    if (objRetour.OR_BOOLEEN)
                    {
                        if (objRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in objRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsBrandtable bp = new clsBrandtable();
                                bp.clsResultat = new clsResultat();
                                // Only the ID and title columns are read, so the combo result set
                                // needs just these two columns.
                                bp.BrandID = dr["BrandID"].ToString();
                                bp.BrandTitle = dr["BrandTitle"].ToString();
       
                                bp.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                bp.clsResultat.SL_RESULTAT = "TRUE";
                                bp.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                oList.Add(bp);

                            }
                        }
                        else
                        {
                            // An item with no matching rows still adds one GNE0280 entry, so
                            // callers need to check SL_RESULTAT on each entry rather than rely on
                            // the list length.
                            clsBrandtable bp = new clsBrandtable();
                            bp.clsResultat = new clsResultat();
                            bp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            bp.clsResultat.SL_RESULTAT = "FALSE";
                            bp.clsResultat.SL_MESSAGE = "No items found !!!";
                            oList.Add(bp);
                        }
                    }
                    else
                    {
                        clsBrandtable bp = new clsBrandtable();
                        bp.clsResultat = new clsResultat();
                        bp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        bp.clsResultat.SL_RESULTAT = "FALSE";
                        bp.clsResultat.SL_MESSAGE = "No items found !!!";
                        oList.Add(bp);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                clsBrandtable bp = new clsBrandtable();
                bp.clsResultat = new clsResultat();
                bp.clsResultat.SL_RESULTAT = "FALSE";
                bp.clsResultat.SL_MESSAGE = ex.Message;
                oList.Add(bp);
            }
            catch (Exception ex)
            {
                clsBrandtable bp = new clsBrandtable();
                bp.clsResultat = new clsResultat();
                bp.clsResultat.SL_RESULTAT = "FALSE";
                bp.clsResultat.SL_MESSAGE = ex.Message;
                oList.Add(bp);
            }
            finally
            {
                // The transaction is ended with the flag taken from the last SetValue, whether the
                // loop completed or an exception was caught.
                clsDonnee.pvgTerminerTransaction(!objRetour.OR_BOOLEEN);
            }

            return oList;
        }      

        #endregion


        #region USERPROFIL

        /// <summary>
        /// Loads user profiles for a combo through clsUserProfilWSBLL and maps UserProfilID and
        /// UserProfilLabel. Validation, transaction handling and error entries match the brand
        /// methods, and the result is a clsUserProfil list.
        /// </summary>
        public List<clsUserProfil> pvgListeProfilCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour objRetour = new clsObjetRetour();
            clsObjetEnvoi objEnvoi = new clsObjetEnvoi();
            List<clsUserProfil> oList = new List<clsUserProfil>();

            objEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            objEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = objEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objEnvoi.OE_X;            

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Every item is checked before any query, so one invalid item anywhere returns only a
            // GNE0001 entry.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsUserProfil bp = new clsUserProfil();
                    bp.clsResultat = new clsResultat();
                    bp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    bp.clsResultat.SL_RESULTAT = "FALSE";
                    bp.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    oList.Add(bp);
                    return oList;
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUserProfil bp = new clsUserProfil();
                    bp.clsResultat = new clsResultat();
                    bp.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    bp.clsResultat.SL_RESULTAT = "FALSE";
                    bp.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    oList.Add(bp);
                    return oList;
                }
            }

            try
            {
                // One transaction covers the profile queries of all items.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe item in Objets)
                {
                    objEnvoi = new clsObjetEnvoi();
                    // A new business object and a new request are created for each item, so no
                    // per-item state carries over between iterations except objRetour.
                    clsUserProfilWSBLL userprofBLL = new clsUserProfilWSBLL();
                    objEnvoi.OE_PARAM = item.OE_PARAM;
                    objRetour.SetValue(true, userprofBLL.pvgChargerDansDataSetPourCombo(clsDonnee, objEnvoi), "Operation successfully completed !!!");
                    if (objRetour.OR_BOOLEEN)
                    {
                        if (objRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in objRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUserProfil bp = new clsUserProfil();
                                bp.clsResultat = new clsResultat();
                                // ToString turns null database values into empty strings, so an
                                // empty label can mean NULL in the table.
                                bp.UserProfilID = dr["UserProfilID"].ToString();
                                bp.UserProfilLabel = dr["UserProfilLabel"].ToString();
                                bp.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                bp.clsResultat.SL_RESULTAT = "TRUE";
                                bp.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                oList.Add(bp);

                            }
                        }
                        else
                        {
                            clsUserProfil bp = new clsUserProfil();
                            bp.clsResultat = new clsResultat();
                            bp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            bp.clsResultat.SL_RESULTAT = "FALSE";
                            bp.clsResultat.SL_MESSAGE = "No items found !!!";
                            oList.Add(bp);
                        }
                    }
                    else
                    {
                        clsUserProfil bp = new clsUserProfil();
                        bp.clsResultat = new clsResultat();
                        bp.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        bp.clsResultat.SL_RESULTAT = "FALSE";
                        bp.clsResultat.SL_MESSAGE = "No items found !!!";
                        oList.Add(bp);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                clsUserProfil bp = new clsUserProfil();
                bp.clsResultat = new clsResultat();
                bp.clsResultat.SL_RESULTAT = "FALSE";
                bp.clsResultat.SL_MESSAGE = ex.Message;
                oList.Add(bp);
            }
            catch (Exception ex)
            {
                clsUserProfil bp = new clsUserProfil();
                bp.clsResultat = new clsResultat();
                bp.clsResultat.SL_RESULTAT = "FALSE";
                bp.clsResultat.SL_MESSAGE = ex.Message;
                oList.Add(bp);
            }
            finally
            {
                // Runs on success, on a caught exception and after an early exit from the try
                // block alike, so every transaction started above is ended.
                clsDonnee.pvgTerminerTransaction(!objRetour.OR_BOOLEEN);
            }

            // The list holds profile entries, GNE0280 markers and at most one error entry, in the
            // order the items were processed.
            return oList;
        }

        #endregion



    }
}
