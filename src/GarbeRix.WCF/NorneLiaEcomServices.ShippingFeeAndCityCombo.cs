/*
 * Exposes three service operations: two that read city rows and shipping-fee rows from the
 * business layer into result lists, and one that writes shipping-fee records through it. Each
 * operation copies two application settings onto the shared clsDonnee member and switches the
 * current thread to the fr-FR culture. It then checks every input entry before any database work
 * and handles all entries inside one transaction, which is closed in a finally block. Outcomes are
 * reported through clsResultat fields (code, TRUE/FALSE flag, message), not by throwing.
 * Exceptions raised inside the transaction become a trailing failure entry.
 */
using System.Collections.Generic;
using System;
using GarbeRix.BOJ;
using System.Data.SqlClient;
using System.Data.OleDb;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using System.Data;
using System.Configuration;
using System.Globalization;
using System.Threading;
using clsShippingfeetable = GarbeRix.DTO.clsShippingfeetable;
using clsCitytable = GarbeRix.DTO.clsCitytable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Returns one clsCitytable per row of the first table of each lookup, in request order. If
        /// a request entry is invalid, it returns a single GNE0001 entry instead. If a lookup fails
        /// or finds no rows, it adds one GNE0280 entry for that request entry. For example, two
        /// request entries where the first yields 3 rows and the second yields none give 4 items: 3
        /// SUCCESS, then 1 FALSE.
        /// </summary>
        public List<clsCitytable> pvgListeCityCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi myObjetEnvoi = new clsObjetEnvoi();
            // The AppSettings indexer yields null for a missing key, and that null is what reaches
            // clsDonnee.
            myObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            myObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // These values go onto clsDonnee before the transaction starts, so every
            // business-layer call below uses them. The per-entry clsObjetEnvoi objects built later
            // do not carry them.
            clsDonnee.vogCleCryptage = myObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = myObjetEnvoi.OE_X;
            List<clsCitytable> myObjetListe = new List<clsCitytable>();
            // The culture stays on the thread for the whole call. Any number or date converted
            // with ToString below uses fr-FR formatting, with a comma as the decimal separator.
            CultureInfo newCulture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = newCulture;

            // Validation runs over all entries before the transaction opens. The first bad entry
            // ends the call, so no entry is processed, even the valid ones. An empty list passes
            // straight through and yields an empty result.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsCitytable monObjet = new clsCitytable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    myObjetListe.Add(monObjet);
                    // Only the first invalid entry is reported, as the sole element of the
                    // returned list.
                    return myObjetListe;
                }

                if (String.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCitytable monObjet = new clsCitytable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    myObjetListe.Add(monObjet);
                    return myObjetListe;
                }
            }

            try
            {
                // A single transaction covers all lookups in the loop below and is closed once in
                // the finally block.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // A fresh send object per entry means only this entry's OE_PARAM reaches the
                    // business layer.
                    myObjetEnvoi = new clsObjetEnvoi();
                    clsCitytableWSBLL myObjetWSBLL = new clsCitytableWSBLL();
                    myObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // clsObjetRetour is reused across iterations. After the loop, or after an
                    // exception, its OR_BOOLEEN holds the last value set, and the finally block
                    // decides the transaction outcome from that value alone.
                    clsObjetRetour.SetValue(true, (myObjetWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, myObjetEnvoi)), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned data set is read. If the data set
                        // has no table, this index throws and the general catch reports it.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow Ligne in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsCitytable monObjet = new clsCitytable();
                                monObjet.clsResultat = new clsResultat();
                                // A DBNull column value turns into an empty string through
                                // ToString, not null.
                                monObjet.CityID = Ligne["CityID"].ToString();
                                monObjet.CityName = Ligne["CityName"].ToString();            
                                monObjet.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                monObjet.clsResultat.SL_RESULTAT = "TRUE";
                                monObjet.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                myObjetListe.Add(monObjet);
                            }
                        }
                        else
                        {
                            // An empty table adds exactly one GNE0280 marker for this request
                            // entry, so callers cannot tell an empty lookup from a failed one.
                            clsCitytable monObjet = new clsCitytable();
                            monObjet.clsResultat = new clsResultat();
                            monObjet.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            monObjet.clsResultat.SL_RESULTAT = "FALSE";
                            monObjet.clsResultat.SL_MESSAGE = "No items found !!!";
                            myObjetListe.Add(monObjet);
                        }
                    }
                    else
                    {
                        clsCitytable monObjet = new clsCitytable();
                        monObjet.clsResultat = new clsResultat();
                        monObjet.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        monObjet.clsResultat.SL_RESULTAT = "FALSE";
                        monObjet.clsResultat.SL_MESSAGE = "No items found !!!";
                        myObjetListe.Add(monObjet);
                    }
                }
            }
            catch (SqlException Ex)
            {
                // This entry has no SL_CODEMESSAGE. Entries added before the exception stay in the
                // list, so the caller gets partial rows followed by this error entry.
                clsCitytable monObjet = new clsCitytable();
                monObjet.clsResultat = new clsResultat();
                monObjet.clsResultat.SL_RESULTAT = "FALSE";
                monObjet.clsResultat.SL_MESSAGE = Ex.Message;
                myObjetListe.Add(monObjet);
            }
            catch (Exception Ex)
            {
                // Same shape as the SqlException entry. It also catches a missing column in the
                // row mapping above.
                clsCitytable monObjet = new clsCitytable();
                monObjet.clsResultat = new clsResultat();
                monObjet.clsResultat.SL_RESULTAT = "FALSE";
                monObjet.clsResultat.SL_MESSAGE = Ex.Message;
                myObjetListe.Add(monObjet);
            }
            finally
            {
                // True is passed exactly when the last stored result flag is false. An exception
                // does not change that flag here.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return myObjetListe;
        }

        /// <summary>
        /// Validates each record according to its own TYPEOPERATION, then sends every record to the
        /// business layer in one transaction. It returns a single result: the last entry collected.
        /// For "1" and "2", ShippingFeeID is required. For "0" and "1", CityID, ShippingFee,
        /// DeliveryTimeinDays and StatusID are required. For any other TYPEOPERATION value, only
        /// clsObjetEnvoi and TYPEOPERATION are checked.
        /// </summary>
        public clsShippingfeetable pvgMajShippingFee(List<clsShippingfeetable> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi myObjetEnvoi = new clsObjetEnvoi();
            myObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            myObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = myObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = myObjetEnvoi.OE_X;
            List<clsShippingfeetable> myObjetListe = new List<clsShippingfeetable>();
            CultureInfo newCulture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = newCulture;

            // Example: a record with TYPEOPERATION "2" and only ShippingFeeID "7" set passes,
            // while "1" needs all five fields. The first record that fails stops the call before
            // the transaction opens.
            foreach (clsShippingfeetable clsShippingfeetable in Objets)
            {
                if (clsShippingfeetable.clsObjetEnvoi == null)
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    myObjetListe.Add(monObjet);
                    // The list is still empty at this point, so index 0 is the entry just added.
                    return myObjetListe[0];
                }

                if (String.IsNullOrEmpty(clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    myObjetListe.Add(monObjet);
                    return myObjetListe[0];
                }

                // An empty string counts as missing, the same as null, because of IsNullOrEmpty.
                if (String.IsNullOrEmpty(clsShippingfeetable.ShippingFeeID) && (clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "1" || clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! ShippingFeeID";
                    myObjetListe.Add(monObjet);
                    return myObjetListe[0];
                }

                if (String.IsNullOrEmpty(clsShippingfeetable.CityID) && (clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "0" || clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! CityID";
                    myObjetListe.Add(monObjet);
                    return myObjetListe[0];
                }

                if (String.IsNullOrEmpty(clsShippingfeetable.ShippingFee) && (clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "0" || clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! ShippingFee";
                    myObjetListe.Add(monObjet);
                    return myObjetListe[0];
                }

                if (String.IsNullOrEmpty(clsShippingfeetable.DeliveryTimeinDays) && (clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "0" || clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! DeliveryTimeinDays";
                    myObjetListe.Add(monObjet);
                    return myObjetListe[0];
                }

                if (String.IsNullOrEmpty(clsShippingfeetable.StatusID) && (clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "0" || clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    myObjetListe.Add(monObjet);
                    return myObjetListe[0];
                }
            }

            // Exceptions are tracked separately from the result flag so that a failure raised
            // after a successful call still changes the argument given to the transaction close.
            bool vlbEchec = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                // Records are handled in input order inside the single transaction. A later
                // exception affects the close call for records already sent.
                foreach (clsShippingfeetable clsShippingfeetable in Objets)
                {
                    myObjetEnvoi = new clsObjetEnvoi();
                    clsShippingfeetableWSBLL myObjetWSBLL = new clsShippingfeetableWSBLL();

                    // The incoming record holds strings. This business object receives them as
                    // they are, except ShippingFee, which is converted to a float.
                    GarbeRix.BOJ.clsShippingfeetable ObjMettreajour = new GarbeRix.BOJ.clsShippingfeetable();
                    ObjMettreajour.ShippingFeeID = clsShippingfeetable.ShippingFeeID;
                    ObjMettreajour.CityID = clsShippingfeetable.CityID;
                    // The conversion uses the fr-FR culture set above, so "12,5" becomes 12.5. A
                    // text that does not parse throws a FormatException, which the general catch
                    // turns into a FALSE entry with vlbEchec set. An empty ShippingFee leaves the
                    // object's default value.
                    if (!String.IsNullOrEmpty(clsShippingfeetable.ShippingFee)) ObjMettreajour.ShippingFee = float.Parse(clsShippingfeetable.ShippingFee);
                    ObjMettreajour.DeliveryTimeinDays = clsShippingfeetable.DeliveryTimeinDays;
                    ObjMettreajour.StatusID = clsShippingfeetable.StatusID;
                    // The business layer receives the operation code on the object itself. The
                    // send object passed next carries no OE_PARAM.
                    ObjMettreajour.TYPEOPERATION = clsShippingfeetable.clsObjetEnvoi.TYPEOPERATION;

                    clsObjetRetour.SetValue(true, (myObjetWSBLL.pvgMiseajour(clsDonnee, ObjMettreajour, myObjetEnvoi)), "Operation successfully completed !!!");

                    // Only a true flag adds an entry. When the flag is false, nothing is recorded
                    // for this record and the loop moves to the next one.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsShippingfeetable monObjet = new clsShippingfeetable();
                        monObjet.clsResultat = new clsResultat();

                        monObjet.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        monObjet.clsResultat.SL_RESULTAT = "TRUE";
                        monObjet.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        myObjetListe.Add(monObjet);
                    }
                }
            }
            catch (SqlException Ex)
            {
                // Setting the flag here ensures the finally block sees the failure whatever
                // OR_BOOLEEN last held.
                vlbEchec = true;
                clsShippingfeetable monObjet = new clsShippingfeetable();
                monObjet.clsResultat = new clsResultat();
                monObjet.clsResultat.SL_RESULTAT = "FALSE";
                monObjet.clsResultat.SL_MESSAGE = Ex.Message;
                myObjetListe.Add(monObjet);
            }
            catch (Exception Ex)
            {
                vlbEchec = true;
                clsShippingfeetable monObjet = new clsShippingfeetable();
                monObjet.clsResultat = new clsResultat();
                monObjet.clsResultat.SL_RESULTAT = "FALSE";
                monObjet.clsResultat.SL_MESSAGE = Ex.Message;
                myObjetListe.Add(monObjet);
            }
            finally
            {
                // True is passed when an exception occurred or the last stored result flag is
                // false. The same single call closes the transaction for every record sent above.
                clsDonnee.pvgTerminerTransaction(vlbEchec || !clsObjetRetour.OR_BOOLEEN);
            }

            // The last collected entry wins: after an exception it is the error entry, otherwise
            // the SUCCESS entry of the final record. If nothing was collected, for example with an
            // empty input list, a new SUCCESS result is built.
            return myObjetListe.Count > 0 ? myObjetListe[myObjetListe.Count - 1] : new clsShippingfeetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Same flow as the city lookup, but it loads data through pvgChargerDansDataSet and maps
        /// five shipping-fee columns per row. Input checks, GNE0001 and GNE0280 entries, and the
        /// transaction handling follow the same rules.
        /// </summary>
        public List<clsShippingfeetable> pvgListeShippingFee(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi myObjetEnvoi = new clsObjetEnvoi();
            myObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            myObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = myObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = myObjetEnvoi.OE_X;
            List<clsShippingfeetable> myObjetListe = new List<clsShippingfeetable>();
            CultureInfo newCulture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = newCulture;

            // As with the city lookup, one invalid entry stops the call before the transaction
            // opens, so no database work is done at all.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    myObjetListe.Add(monObjet);
                    return myObjetListe;
                }

                if (String.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsShippingfeetable monObjet = new clsShippingfeetable();
                    monObjet.clsResultat = new clsResultat();
                    monObjet.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    monObjet.clsResultat.SL_RESULTAT = "FALSE";
                    monObjet.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    myObjetListe.Add(monObjet);
                    return myObjetListe;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                // Each request entry contributes its rows, or one GNE0280 marker, to the same flat
                // list, so results for several entries are only told apart by their content.
                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    myObjetEnvoi = new clsObjetEnvoi();
                    clsShippingfeetableWSBLL myObjetWSBLL = new clsShippingfeetableWSBLL();
                    // The entry's OE_PARAM is the only input passed on. How it filters the rows is
                    // decided by the business layer.
                    myObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    clsObjetRetour.SetValue(true, (myObjetWSBLL.pvgChargerDansDataSet(clsDonnee, myObjetEnvoi)), "Operation successfully completed !!!");

                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow Ligne in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsShippingfeetable monObjet = new clsShippingfeetable();
                                monObjet.clsResultat = new clsResultat();
                                // Columns are read by name. A column missing from the first table
                                // throws an ArgumentException, which becomes a FALSE entry after
                                // any rows already added.
                                monObjet.ShippingFeeID = Ligne["ShippingFeeID"].ToString();
                                monObjet.CityID = Ligne["CityID"].ToString();
                                // If this column holds a number, ToString under fr-FR writes it
                                // with a comma, for example 12.5 as "12,5". float.Parse in
                                // pvgMajShippingFee reads that form back under the same culture.
                                monObjet.ShippingFee = Ligne["ShippingFee"].ToString();
                                monObjet.DeliveryTimeinDays = Ligne["DeliveryTimeinDays"].ToString();                                
                                monObjet.StatusID = Ligne["StatusID"].ToString();                                
                                monObjet.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                monObjet.clsResultat.SL_RESULTAT = "TRUE";
                                monObjet.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                myObjetListe.Add(monObjet);
                            }
                        }
                        else
                        {
                            clsShippingfeetable monObjet = new clsShippingfeetable();
                            monObjet.clsResultat = new clsResultat();
                            monObjet.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            monObjet.clsResultat.SL_RESULTAT = "FALSE";
                            monObjet.clsResultat.SL_MESSAGE = "No items found !!!";
                            myObjetListe.Add(monObjet);
                        }
                    }
                    else
                    {
                        clsShippingfeetable monObjet = new clsShippingfeetable();
                        monObjet.clsResultat = new clsResultat();
                        monObjet.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        monObjet.clsResultat.SL_RESULTAT = "FALSE";
                        monObjet.clsResultat.SL_MESSAGE = "No items found !!!";
                        myObjetListe.Add(monObjet);
                    }
                }
            }
            catch (SqlException Ex)
            {
                // An exception ends the loop, so later request entries are not looked up. Their
                // absence is signalled only by this trailing entry.
                clsShippingfeetable monObjet = new clsShippingfeetable();
                monObjet.clsResultat = new clsResultat();
                monObjet.clsResultat.SL_RESULTAT = "FALSE";
                monObjet.clsResultat.SL_MESSAGE = Ex.Message;
                myObjetListe.Add(monObjet);
            }
            catch (Exception Ex)
            {
                clsShippingfeetable monObjet = new clsShippingfeetable();
                monObjet.clsResultat = new clsResultat();
                monObjet.clsResultat.SL_RESULTAT = "FALSE";
                monObjet.clsResultat.SL_MESSAGE = Ex.Message;
                myObjetListe.Add(monObjet);
            }
            finally
            {
                // As in the city lookup, the argument depends only on the last result flag, even
                // when an exception was caught.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return myObjetListe;
        }
    }
}
