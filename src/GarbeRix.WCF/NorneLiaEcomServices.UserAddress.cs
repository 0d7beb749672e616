/*
 * Two service methods look up user addresses and return them as clsUseraddresstable DTOs, each
 * carrying a clsResultat status instead of throwing. Both follow the same path: copy the OE_D and
 * OE_X settings onto clsDonnee, switch the thread culture to fr-FR, check every request item,
 * then, inside one transaction, ask clsUseraddresstableWSBLL for a DataSet per item and turn each
 * row of its first table into a DTO. pvgListeUserAddress maps eight columns from
 * pvgChargerDansDataSet. pvgListeUserAddressCombo maps only UserAddressID and FullAddress from
 * pvgChargerDansDataSetPourCombo. Each item's failures and empty results become FALSE entries in
 * the same list as the successful rows.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using clsUseraddresstable = GarbeRix.DTO.clsUseraddresstable;
namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        // Begin #Useraddresstable_Service Code Generated
        public List<clsUseraddresstable> pvgListeUserAddress(List<clsObjetEnvoiListe> Objets)
        {
            // One mloRetour serves every loop iteration, so the finally block sees the OR_BOOLEEN
            // left by the last SetValue, or the freshly built object's value if an exception came
            // before any SetValue ran.
            clsObjetRetour mloRetour = new clsObjetRetour();
            clsObjetEnvoi mloEnvoi = new clsObjetEnvoi();
            // The settings are read into this first mloEnvoi only so they can be copied onto
            // clsDonnee. The object is replaced inside the loop, so the BLL gets them through
            // clsDonnee rather than through the envoi.
            mloEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            mloEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // These assignments change the class member clsDonnee before the transaction starts,
            // and the values stay on it after this call returns.
            clsDonnee.vogCleCryptage = mloEnvoi.OE_D;
            clsDonnee.vogUtilisateur = mloEnvoi.OE_X;
            List<clsUseraddresstable> mlstDTOUseraddresstable = new List<clsUseraddresstable>();
            //change the culture
            CultureInfo newCulture = new CultureInfo("fr-FR");
            // The culture is set on the current thread and not restored. Later
            // row["..."].ToString() calls format numbers and dates the French way, so a decimal
            // 12.5 comes back as "12,5".
            System.Threading.Thread.CurrentThread.CurrentCulture = newCulture;

            // This check runs over all items before any data access, and the first bad item ends
            // the call with a one-entry list. A null Objets throws here, outside the try, so it is
            // not turned into a DTO.
            foreach (clsObjetEnvoiListe obj_clsObjetEnvoiListe in Objets)
            {
                if (obj_clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                    mloDTOUseraddresstable.clsResultat = new clsResultat();
                    mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                    mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                    return mlstDTOUseraddresstable;
                }
                // TYPEOPERATION is only checked for being non-empty, with the same GNE0001 shape
                // as the missing-clsObjetEnvoi case.
                if (string.IsNullOrEmpty(obj_clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                    mloDTOUseraddresstable.clsResultat = new clsResultat();
                    mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                    mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                    return mlstDTOUseraddresstable;
                }
            }
            // All items share one transaction, opened here and closed in finally. Its end call
            // gets the negation of mloRetour.OR_BOOLEEN.
            try
            {
                //demarre une transaction
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe obj_clsObjetEnvoiListe in Objets)
                {
                    // Each item gets a new envoi holding only its own OE_PARAM. The item's
                    // clsObjetEnvoi, checked above, is not passed on.
                    mloEnvoi = new clsObjetEnvoi();
                    clsUseraddresstableWSBLL mloclsUseraddresstableWSBLL = new clsUseraddresstableWSBLL();
                    mloEnvoi.OE_PARAM = obj_clsObjetEnvoiListe.OE_PARAM;
                    // A failure inside pvgChargerDansDataSet surfaces as an exception handled by
                    // the catch blocks below, which stops the remaining items.
                    mloRetour.SetValue(true, mloclsUseraddresstableWSBLL.pvgChargerDansDataSet(clsDonnee, mloEnvoi), "Operation successfully completed !!!");
                    if (mloRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read, so the BLL must
                        // return at least one table or the indexer throws into the generic catch.
                        if (mloRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row becomes one DTO marked SUCCESS/TRUE, so N rows for an item
                            // add N entries in table order.
                            foreach (System.Data.DataRow row in mloRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                                mloDTOUseraddresstable.clsResultat = new clsResultat();
                                // Every column is copied as text. A DBNull value becomes an empty
                                // string, and a missing column name throws and ends the whole
                                // loop.
                                mloDTOUseraddresstable.UserAddressID= row["UserAddressID"].ToString();
                                mloDTOUseraddresstable.UserID= row["UserID"].ToString();
                                mloDTOUseraddresstable.AddressTypeID= row["AddressTypeID"].ToString();
                                mloDTOUseraddresstable.FullAddress= row["FullAddress"].ToString();
                                mloDTOUseraddresstable.CityID= row["CityID"].ToString();
                                mloDTOUseraddresstable.PostalCode= row["PostalCode"].ToString();
                                mloDTOUseraddresstable.ContactNo= row["ContactNo"].ToString();
                                mloDTOUseraddresstable.StatusID= row["StatusID"].ToString();
                                mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "TRUE";
                                mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                            }
                        }
                        else
                        {
                            // An item with no rows adds a single GNE0280 entry and the loop goes
                            // on. For example, item A with 2 rows and item B with none gives 3
                            // entries: two SUCCESS, then one GNE0280.
                            clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                            mloDTOUseraddresstable.clsResultat = new clsResultat();
                            mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                            mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "No items found !!!";
                            mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                        }
                    }
                    else
                    {
                        // This branch gives the same GNE0280 entry as an empty table, so callers
                        // cannot tell the two cases apart from the result.
                        clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                        mloDTOUseraddresstable.clsResultat = new clsResultat();
                        mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                        mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "No items found !!!";
                        mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException soSQLEx)
            {
                // SQL errors add one FALSE entry with the exception message and no SL_CODEMESSAGE.
                // Entries already added stay in the list, so 3 items failing on the second return
                // the first item's rows plus this entry.
                clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                mloDTOUseraddresstable.clsResultat = new clsResultat();
                mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                mloDTOUseraddresstable.clsResultat.SL_MESSAGE = soSQLEx.Message;
                mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
            }
            catch (Exception Ex)
            {
                // Any other exception, including a bad column name or a missing table, is reported
                // the same way as a SQL error.
                clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                mloDTOUseraddresstable.clsResultat = new clsResultat();
                mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                mloDTOUseraddresstable.clsResultat.SL_MESSAGE = Ex.Message;
                mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
            }
            finally
            {
                //Termine la transaction
                clsDonnee.pvgTerminerTransaction(!mloRetour.OR_BOOLEEN);
            }
            // The list is never empty here unless Objets was empty. In that case no item runs, no
            // entry is added, and an empty list is returned.
            return mlstDTOUseraddresstable;
        }
        // end #Useraddresstable_Service Code Generated 
        // Begin #Useraddresstable_Service_combo Code Generated 
        public List<clsUseraddresstable> pvgListeUserAddressCombo(List<clsObjetEnvoiListe> Objets)
        {
            // The combo variant repeats the same setup, checks, transaction handling and error
            // entries as pvgListeUserAddress. Only the BLL call and the mapped columns differ.
            clsObjetRetour mloRetour = new clsObjetRetour();
            clsObjetEnvoi mloEnvoi = new clsObjetEnvoi();
            mloEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            mloEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = mloEnvoi.OE_D;
            clsDonnee.vogUtilisateur = mloEnvoi.OE_X;
            List<clsUseraddresstable> mlstDTOUseraddresstable = new List<clsUseraddresstable>();
            //change the culture
            CultureInfo newCulture = new CultureInfo("fr-FR");
            // As in the full list, the fr-FR culture stays on the thread after this call.
            System.Threading.Thread.CurrentThread.CurrentCulture = newCulture;

            // The same all-items check runs first. A null clsObjetEnvoi or an empty TYPEOPERATION
            // on any item returns a single GNE0001 entry before the transaction starts.
            foreach (clsObjetEnvoiListe obj_clsObjetEnvoiListe in Objets)
            {
                if (obj_clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                    mloDTOUseraddresstable.clsResultat = new clsResultat();
                    mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                    mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                    return mlstDTOUseraddresstable;
                }
                if (string.IsNullOrEmpty(obj_clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                    mloDTOUseraddresstable.clsResultat = new clsResultat();
                    mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                    mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                    return mlstDTOUseraddresstable;
                }
            }
            try
            {
                //demarre une transaction
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe obj_clsObjetEnvoiListe in Objets)
                {
                    mloEnvoi = new clsObjetEnvoi();
                    clsUseraddresstableWSBLL mloclsUseraddresstableWSBLL = new clsUseraddresstableWSBLL();
                    mloEnvoi.OE_PARAM = obj_clsObjetEnvoiListe.OE_PARAM;
                    // pvgChargerDansDataSetPourCombo must return a first table with at least the
                    // UserAddressID and FullAddress columns.
                    mloRetour.SetValue(true, mloclsUseraddresstableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, mloEnvoi), "Operation successfully completed !!!");
                    if (mloRetour.OR_BOOLEEN)
                    {
                        if (mloRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in mloRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                                mloDTOUseraddresstable.clsResultat = new clsResultat();
                                // Only the id and the address text are filled. The DTO's other
                                // address fields are left as the constructor sets them, which
                                // suits lists that need just a key and a label.
                                mloDTOUseraddresstable.UserAddressID= row["UserAddressID"].ToString();
                                mloDTOUseraddresstable.FullAddress= row["FullAddress"].ToString();
                                mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "TRUE";
                                mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                            }
                        }
                        else
                        {
                            // No rows for an item adds one GNE0280 entry, as in the full list, so
                            // a mixed batch can hold both SUCCESS rows and failure entries.
                            clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                            mloDTOUseraddresstable.clsResultat = new clsResultat();
                            mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                            mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "No items found !!!";
                            mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                        }
                    }
                    else
                    {
                        clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                        mloDTOUseraddresstable.clsResultat = new clsResultat();
                        mloDTOUseraddresstable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                        mloDTOUseraddresstable.clsResultat.SL_MESSAGE = "No items found !!!";
                        mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException soSQLEx)
            {
                // Errors after the transaction starts end the remaining items and add one FALSE
                // entry carrying the exception message.
                clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                mloDTOUseraddresstable.clsResultat = new clsResultat();
                mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                mloDTOUseraddresstable.clsResultat.SL_MESSAGE = soSQLEx.Message;
                mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
            }
            catch (Exception Ex)
            {
                clsUseraddresstable mloDTOUseraddresstable = new clsUseraddresstable();
                mloDTOUseraddresstable.clsResultat = new clsResultat();
                mloDTOUseraddresstable.clsResultat.SL_RESULTAT = "FALSE";
                mloDTOUseraddresstable.clsResultat.SL_MESSAGE = Ex.Message;
                mlstDTOUseraddresstable.Add(mloDTOUseraddresstable);
            }
            finally
            {
                //Termine la transaction
                clsDonnee.pvgTerminerTransaction(!mloRetour.OR_BOOLEEN);
            }
            // Callers must check SL_RESULTAT on each entry, because successful rows and failure
            // entries come back in the same list.
            return mlstDTOUseraddresstable;
        }
        // end #Useraddresstable_Service_combo Code Generated 
    }
}
