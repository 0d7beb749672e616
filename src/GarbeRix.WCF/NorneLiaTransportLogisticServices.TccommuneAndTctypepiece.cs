/*
 * Serves three service operations: two read commune rows and turn them into DTOs, and one applies
 * changes to type-piece records. Each call copies the OE_D and OE_X app settings onto the class's
 * shared clsDonnee and switches the current thread to fr-FR culture. It then checks every input
 * item before any database work and stops at the first bad item. Valid requests process all items
 * in order inside one transaction, opened by clsDonnee.pvgDemarrerTransaction and closed in
 * finally by pvgTerminerTransaction. Outcomes and exception messages from the transaction block
 * come back in each DTO's clsResultat rather than being thrown.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.WSTOOLS;
using GarbeRix.WSBLL;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Globalization;
using System.Threading;
using GarbeRix.DTO.Common;
using clsTctypepiece = GarbeRix.DTO.clsTctypepiece;
using clsTccommune = GarbeRix.DTO.clsTccommune;
namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
       /// <summary>
       /// Loads communes for each item through clsTccommuneWSBLL.pvgChargerDansDataSet and flattens
       /// the results into one list: one success entry per row, or one GNE0280 entry for an item
       /// that gives no rows. For example, two items where the first returns 3 rows and the second
       /// returns none give 4 entries: 3 successes followed by 1 "No items found".
       /// </summary>
       public  List<clsTccommune> pvgListeTccommune(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // These settings are read on every call and overwrite the key and user held by the
            // shared clsDonnee before the transaction starts.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTccommune> Listes = new List<clsTccommune>();
            // Culture-sensitive conversions later on this thread, such as the DataRow values'
            // ToString below, use French formatting.
            CultureInfo culture = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;

            // Checks all items before opening a transaction, so a bad third item returns a single
            // error entry even when the first two are valid, and nothing is loaded.
            foreach(clsObjetEnvoiListe  vPortee in Objets)
            {
                if (vPortee.clsObjetEnvoi == null)
                {
                    clsTccommune clsTccommune = new clsTccommune();
                    clsTccommune.clsResultat = new clsResultat();
                    clsTccommune.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccommune.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Listes.Add(clsTccommune);

                    return Listes;
                }
                // TYPEOPERATION only has to be non-empty here; its value is not used again in this
                // method.
                if (string.IsNullOrEmpty(vPortee.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTccommune clsTccommune = new clsTccommune();
                    clsTccommune.clsResultat = new clsResultat();
                    clsTccommune.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccommune.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Listes.Add(clsTccommune);

                    return Listes;
                }
            
            }
            try
            {
               
                // One transaction covers the loads for every item, and the finally block below
                // ends it.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe vPortee in Objets)
                {
                    // A new clsObjetEnvoi is created for each item and only OE_PARAM is copied
                    // onto it, so the OE_D and OE_X values set earlier are not passed to the BLL
                    // call.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTccommuneWSBLL clsTccommuneWSBLL = new clsTccommuneWSBLL();
                    clsObjetEnvoi.OE_PARAM = vPortee.OE_PARAM;
                    // The branch below depends on OR_BOOLEEN as SetValue leaves it, with the
                    // loaded DataSet held in OR_DATASET.
                    clsObjetRetour.SetValue(true, clsTccommuneWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table of the returned DataSet is read.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow DataRow in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTccommune clsTccommune = new clsTccommune();
                                clsTccommune.clsResultat = new clsResultat();

                                // Values go through ToString, so a DBNull column becomes an empty
                                // string instead of null.
                                clsTccommune.ID_COMMUNE = DataRow["ID_COMMUNE"].ToString();
                                clsTccommune.LIBELLE_COMMUNE = DataRow["LIBELLE_COMMUNE"].ToString();
                                clsTccommune.ID_VILLE = DataRow["ID_VILLE"].ToString();
                                clsTccommune.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTccommune.clsResultat.SL_RESULTAT = "TRUE";
                                clsTccommune.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Listes.Add(clsTccommune);
                            }
                        }
                        else
                        {
                                clsTccommune clsTccommune = new clsTccommune();
                                clsTccommune.clsResultat = new clsResultat();
                                clsTccommune.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                                clsTccommune.clsResultat.SL_MESSAGE = "No items found !!!";
                                Listes.Add(clsTccommune);
                        }
                    }
                    else
                    {
                        clsTccommune clsTccommune = new clsTccommune();
                        clsTccommune.clsResultat = new clsResultat();
                        clsTccommune.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                        clsTccommune.clsResultat.SL_MESSAGE = "No items found !!!";
                        Listes.Add(clsTccommune);
                    }
                }      
            }
            catch (SqlException e)
            {
                clsTccommune clsTccommune = new clsTccommune();
                clsTccommune.clsResultat = new clsResultat();
                clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                clsTccommune.clsResultat.SL_MESSAGE = e.Message;
                Listes.Add(clsTccommune);
            }
            catch (Exception e)
            {
                clsTccommune clsTccommune = new clsTccommune();
                clsTccommune.clsResultat = new clsResultat();
                clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                clsTccommune.clsResultat.SL_MESSAGE = e.Message;
                Listes.Add(clsTccommune);
            }
            finally
            {
                // The argument is the negation of OR_BOOLEEN from the last SetValue, or of a fresh
                // clsObjetRetour's value if the exception happened before any SetValue.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return Listes;
        }

       /// <summary>
       /// Works like pvgListeTccommune, except it calls pvgChargerDansDataSetPourCombo and fills
       /// only the identifier and label of each commune.
       /// </summary>
       public  List<clsTccommune> pvgListeTccommuneCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTccommune> Listes = new List<clsTccommune>();
            CultureInfo culture = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;

            // Same validation as the full list: the first item with no clsObjetEnvoi or an empty
            // TYPEOPERATION ends the call before any transaction.
            foreach (clsObjetEnvoiListe vPortee in Objets)
            {
                if (vPortee.clsObjetEnvoi == null)
                {
                    clsTccommune clsTccommune = new clsTccommune();
                    clsTccommune.clsResultat = new clsResultat();
                    clsTccommune.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccommune.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Listes.Add(clsTccommune);

                    return Listes;
                }
                if (string.IsNullOrEmpty(vPortee.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTccommune clsTccommune = new clsTccommune();
                    clsTccommune.clsResultat = new clsResultat();
                    clsTccommune.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                    clsTccommune.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Listes.Add(clsTccommune);

                    return Listes;
                }

            }
            try
            {

                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe vPortee in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTccommuneWSBLL clsTccommuneWSBLL = new clsTccommuneWSBLL();
                    clsObjetEnvoi.OE_PARAM = vPortee.OE_PARAM;
                    // Loads through the combo query, and only OE_PARAM from the current item
                    // reaches it.
                    clsObjetRetour.SetValue(true, clsTccommuneWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN == true)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow DataRow in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTccommune clsTccommune = new clsTccommune();
                                clsTccommune.clsResultat = new clsResultat();

                                // Only two columns are mapped here, so ID_VILLE stays unset on
                                // these entries.
                                clsTccommune.ID_COMMUNE = DataRow["ID_COMMUNE"].ToString();
                                clsTccommune.LIBELLE_COMMUNE = DataRow["LIBELLE_COMMUNE"].ToString();
                                clsTccommune.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTccommune.clsResultat.SL_RESULTAT = "TRUE";
                                clsTccommune.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Listes.Add(clsTccommune);
                            }
                        }
                        else
                        {
                            // An item with no rows adds one GNE0280 entry and the loop goes on to
                            // the next item.
                            clsTccommune clsTccommune = new clsTccommune();
                            clsTccommune.clsResultat = new clsResultat();
                            clsTccommune.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                            clsTccommune.clsResultat.SL_MESSAGE = "No items found !!!";
                            Listes.Add(clsTccommune);
                        }
                    }
                    else
                    {
                        clsTccommune clsTccommune = new clsTccommune();
                        clsTccommune.clsResultat = new clsResultat();
                        clsTccommune.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                        clsTccommune.clsResultat.SL_MESSAGE = "No items found !!!";
                        Listes.Add(clsTccommune);
                    }
                }
            }
            catch (SqlException e)
            {
                clsTccommune clsTccommune = new clsTccommune();
                clsTccommune.clsResultat = new clsResultat();
                clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                clsTccommune.clsResultat.SL_MESSAGE = e.Message;
                Listes.Add(clsTccommune);
            }
            catch (Exception e)
            {
                clsTccommune clsTccommune = new clsTccommune();
                clsTccommune.clsResultat = new clsResultat();
                clsTccommune.clsResultat.SL_RESULTAT = "FALSE";
                clsTccommune.clsResultat.SL_MESSAGE = e.Message;
                Listes.Add(clsTccommune);
            }
            finally
            {
                // Ends the transaction with the same negated OR_BOOLEEN argument as the full list.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return Listes;
        }

       /// <summary>
       /// Checks every type-piece DTO, then maps each one to a GarbeRix.BOJ.clsTctypepiece and
       /// applies it with clsTctypepieceWSBLL.pvgMiseajour inside one transaction. It returns only
       /// a single DTO, the first entry of the internal list, so per-item outcomes after the first
       /// are not reported.
       /// </summary>
       public  clsTctypepiece pvgMajTctypepiece(List<clsTctypepiece> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTctypepiece> Listes = new List<clsTctypepiece>();
            // Set only by the catch blocks, so the finally block ends the transaction with true
            // after an exception, even when OR_BOOLEEN is still true from an earlier item.
            bool vlbEchec = false;
            CultureInfo culture = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;

            foreach (clsTctypepiece vPortee in Objets)
            {
                // The envelope is read through the clsEntityBase view of the DTO; a DTO whose
                // envelope is null fails here before any update runs.
                if ((vPortee as clsEntityBase).clsObjetEnvoi == null)
                {
                    clsTctypepiece clsTctypepiece = new clsTctypepiece();
                    clsTctypepiece.clsResultat = new clsResultat();
                    clsTctypepiece.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctypepiece.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctypepiece.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Listes.Add(clsTctypepiece);
                    return Listes[0];
                }
                if (string.IsNullOrEmpty((vPortee as clsEntityBase).clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctypepiece clsTctypepiece = new clsTctypepiece();
                    clsTctypepiece.clsResultat = new clsResultat();
                    clsTctypepiece.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctypepiece.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctypepiece.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Listes.Add(clsTctypepiece);
                    return Listes[0];
                }

                // TYPEOPERATION "1" or "2" requires ID_TYPEPIECE, and the next check requires
                // LIBELLE_TYPEPIECE for "0" or "1". For example, "2" with an empty label passes,
                // "0" with an empty ID passes, and any other non-empty value such as "3" passes
                // both checks.
                if (((vPortee as clsEntityBase).clsObjetEnvoi.TYPEOPERATION == "1" || (vPortee as clsEntityBase).clsObjetEnvoi.TYPEOPERATION == "2") && (string.IsNullOrEmpty(vPortee.ID_TYPEPIECE)))
                {
                    clsTctypepiece clsTctypepiece = new clsTctypepiece();
                    clsTctypepiece.clsResultat = new clsResultat();
                    clsTctypepiece.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctypepiece.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctypepiece.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPEPIECE";
                    Listes.Add(clsTctypepiece);
                    return Listes[0];
                }

                if (((vPortee as clsEntityBase).clsObjetEnvoi.TYPEOPERATION == "0" || (vPortee as clsEntityBase).clsObjetEnvoi.TYPEOPERATION == "1") && (string.IsNullOrEmpty(vPortee.LIBELLE_TYPEPIECE) ) )
                {
                    clsTctypepiece clsTctypepiece = new clsTctypepiece();
                    clsTctypepiece.clsResultat = new clsResultat();
                    clsTctypepiece.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTctypepiece.clsResultat.SL_RESULTAT = "FALSE";
                    clsTctypepiece.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_TYPEPIECE";
                    Listes.Add(clsTctypepiece);
                    return Listes[0];
                }

            }
            // Validation is complete for all items, so from here every item is sent to the update
            // in list order.
            try
            {

                clsDonnee.pvgDemarrerTransaction();
                foreach (clsTctypepiece vPortee in Objets)
                {
                    // A fresh clsObjetEnvoi with no fields set is passed to pvgMiseajour; the
                    // operation data goes through the BOJ object instead.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctypepieceWSBLL clsTctypepieceWSBLL = new clsTctypepieceWSBLL();
                    GarbeRix.BOJ.clsTctypepiece cls = new GarbeRix.BOJ.clsTctypepiece();
                    cls.ID_TYPEPIECE = vPortee.ID_TYPEPIECE;
                    cls.LIBELLE_TYPEPIECE = vPortee.LIBELLE_TYPEPIECE;
                    // The operation code moves from the DTO's envelope onto the BOJ object, where
                    // pvgMiseajour receives it along with the identifier and label.
                    cls.TYPEOPERATION = (vPortee as clsEntityBase).clsObjetEnvoi.TYPEOPERATION;
                    clsObjetRetour.SetValue(true, clsTctypepieceWSBLL.pvgMiseajour(clsDonnee, cls, clsObjetEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false after SetValue, nothing is added for that item, and
                    // the loop goes on.
                    if (clsObjetRetour.OR_BOOLEEN == true)
                    {
                       
                        clsTctypepiece clsTctypepiece = new clsTctypepiece();
                        clsTctypepiece.clsResultat = new clsResultat();

                        clsTctypepiece.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsTctypepiece.clsResultat.SL_RESULTAT = "TRUE";
                        clsTctypepiece.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        Listes.Add(clsTctypepiece);  
                    }
                }
            }
            catch (SqlException e)
            {
                // The flag makes the finally block pass true no matter what OR_BOOLEEN holds.
                vlbEchec = true;
                clsTctypepiece clsTctypepiece = new clsTctypepiece();
                clsTctypepiece.clsResultat = new clsResultat();
                clsTctypepiece.clsResultat.SL_RESULTAT = "FALSE";
                clsTctypepiece.clsResultat.SL_MESSAGE = e.Message;
                // Inserted at index 0 so the error is what gets returned. For example, with two
                // items where the first succeeds and the second throws, the list is [error,
                // success] and the caller gets the error.
                Listes.Insert(0, clsTctypepiece);
            }
            catch (Exception e)
            {
                vlbEchec = true;
                clsTctypepiece clsTctypepiece = new clsTctypepiece();
                clsTctypepiece.clsResultat = new clsResultat();
                clsTctypepiece.clsResultat.SL_RESULTAT = "FALSE";
                clsTctypepiece.clsResultat.SL_MESSAGE = e.Message;
                Listes.Insert(0, clsTctypepiece);
            }
            finally
            {
                // True after any caught exception or when the last SetValue left OR_BOOLEEN false;
                // false only when neither happened.
                clsDonnee.pvgTerminerTransaction(vlbEchec || !clsObjetRetour.OR_BOOLEEN);
            }
            // An empty list, as with an empty input or with no items confirmed and no exception,
            // still yields a made-up SUCCESS result. Otherwise the first entry is returned: an
            // inserted error if one exists, or else the first success.
            return Listes.Count > 0 ? Listes[0] : new clsTctypepiece { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
    }
}
