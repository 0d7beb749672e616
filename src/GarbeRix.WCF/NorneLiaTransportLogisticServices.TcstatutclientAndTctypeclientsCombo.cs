/*
 * Exposes three service operations on the partial service class: a combo list of client types, and
 * an update and a list of client statuses. Each one copies two app settings onto the shared
 * clsDonnee member and sets the current thread to fr-FR. It then checks every input item before
 * any data access, opens one transaction on clsDonnee, calls a business-layer object per item and
 * ends the transaction in finally. Outcomes, including caught exceptions, come back inside
 * returned DTOs whose clsResultat holds a code, a "TRUE"/"FALSE" text flag and a message. A
 * validation failure returns before the transaction starts, so pvgDemarrerTransaction and
 * pvgTerminerTransaction are paired only on the try path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Configuration;
using System.Globalization;
using System.Threading;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using clsTcstatutclient = GarbeRix.DTO.clsTcstatutclient;
using clsTctypeclients = GarbeRix.DTO.clsTctypeclients;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region Gestion tctypeclients

        /// <summary>
        /// Returns client types as code and label pairs, one DTO per row, across all request items.
        /// Each item's OE_PARAM goes to pvgChargerDansDataSetPourCombo on a fresh clsObjetEnvoi,
        /// and the rows of table 0 are mapped. An item with no rows adds one GNE0280 entry. For
        /// example, two items where the first yields 3 rows and the second none give a list of 4
        /// entries. An empty Objets skips both loops and returns an empty list, after opening and
        /// ending a transaction.
        /// </summary>
        public List<clsTctypeclients> pvgListeTctypeclientsCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            // The settings are read on every call and written onto clsDonnee before any
            // transaction starts, so data access in this call sees them.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTctypeclients> clsOject = new List<clsTctypeclients>();

            // Setting the culture on the current thread makes later conversions on that thread,
            // such as the ToString calls below, use French number and date formats. The setting
            // stays on the thread after the method returns.
            CultureInfo cultureinfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureinfo;

            // This pass checks every item before any database work. The first item without
            // clsObjetEnvoi or TYPEOPERATION ends the call with a one-entry GNE0001 list, so a bad
            // item anywhere means nothing is queried.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsTctypeclients clsClass = new clsTctypeclients();

                    clsClass.clsResultat = new clsResultat();
                    clsClass.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsClass.clsResultat.SL_RESULTAT = "FALSE";
                    clsClass.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsOject.Add(clsClass);
                    return clsOject;
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctypeclients clsClass = new clsTctypeclients();

                    clsClass.clsResultat = new clsResultat();
                    clsClass.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsClass.clsResultat.SL_RESULTAT = "FALSE";
                    clsClass.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsOject.Add(clsClass);
                    return clsOject;
                }
            }
            try
            {
                // The transaction is opened once, before the loop, so all items run inside the
                // same transaction.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    // A new clsObjetEnvoi is built for each item. Only OE_PARAM is copied onto it,
                    // so OE_D and OE_X from the top of the method are not carried on this object.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctypeclientsWSBLL clsBLL = new clsTctypeclientsWSBLL();
                    {
                        clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                        // The business call's result goes into clsRetour, whose OR_BOOLEEN and
                        // OR_DATASET are read next. Each item overwrites the previous item's
                        // values.
                        clsRetour.SetValue(true, clsBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    }
                    if (clsRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table of the returned dataset is read. Any other tables
                        // are ignored.
                        if (clsRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTctypeclients clsClass = new clsTctypeclients();
                                clsClass.clsResultat = new clsResultat();
                                // ToString on a DBNull column value gives an empty string, so null
                                // codes or labels arrive as "" rather than null.
                                clsClass.TY_CODETYPECLIENT = dr["TY_CODETYPECLIENT"].ToString();
                                clsClass.TY_LIBELLETYPECLIENT = dr["TY_LIBELLETYPECLIENT"].ToString();
                                clsClass.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsClass.clsResultat.SL_RESULTAT = "TRUE";
                                clsClass.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsOject.Add(clsClass);
                            }
                        }
                        else
                        {
                            clsTctypeclients clsClass = new clsTctypeclients();
                            clsClass.clsResultat = new clsResultat();
                            clsClass.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsClass.clsResultat.SL_RESULTAT = "FALSE";
                            clsClass.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsOject.Add(clsClass);
                        }
                    }
                    else
                    {
                        clsTctypeclients clsClass = new clsTctypeclients();
                        clsClass.clsResultat = new clsResultat();
                        clsClass.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsClass.clsResultat.SL_RESULTAT = "FALSE";
                        clsClass.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsOject.Add(clsClass);
                    }
                }
            }
            catch (SqlException sex)
            {
                clsTctypeclients clsClass = new clsTctypeclients();
                clsClass.clsResultat = new clsResultat();
                clsClass.clsResultat.SL_RESULTAT = "FALSE";
                clsClass.clsResultat.SL_MESSAGE = sex.Message;
                clsOject.Add(clsClass);

            }
            catch (Exception ex)
            {
                clsTctypeclients clsClass = new clsTctypeclients();
                clsClass.clsResultat = new clsResultat();
                clsClass.clsResultat.SL_RESULTAT = "FALSE";
                clsClass.clsResultat.SL_MESSAGE = ex.Message;
                clsOject.Add(clsClass);
            }
            finally
            {
                // The argument is the negation of the last flag held by clsRetour. If an exception
                // came before any SetValue, it reflects clsRetour's initial state.
                clsDonnee.pvgTerminerTransaction(!clsRetour.OR_BOOLEEN);
            }
            return clsOject;
        }
        #endregion

        #region Gestion tcstatutclient

        /// <summary>
        /// Applies create, update or delete style changes to client statuses and returns one result
        /// object. TYPEOPERATION decides which fields are mandatory: "1" needs both code and label,
        /// "2" needs only the code, "0" needs only the label, and any other non-empty value needs
        /// neither. Every item is checked before the transaction opens. The returned object is the
        /// last entry added, or a synthesized success when no entry was added.
        /// </summary>
        public clsTcstatutclient pvgMajTcstatutclient(List<clsTcstatutclient> Objets)
        {
            clsObjetRetour clsRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcstatutclient> clsOject = new List<clsTcstatutclient>();

            CultureInfo cultureinfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureinfo;

            foreach (clsTcstatutclient item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsTcstatutclient clsClass = new clsTcstatutclient();

                    clsClass.clsResultat = new clsResultat();
                    clsClass.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsClass.clsResultat.SL_RESULTAT = "FALSE";
                    clsClass.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsOject.Add(clsClass);
                    // At this point the list holds only the entry just added, so index 0 returns
                    // that error.
                    return clsOject[0];
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcstatutclient clsClass = new clsTcstatutclient();

                    clsClass.clsResultat = new clsResultat();
                    clsClass.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsClass.clsResultat.SL_RESULTAT = "FALSE";
                    clsClass.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsOject.Add(clsClass);
                    return clsOject[0];
                }

                  // Code is required for TYPEOPERATION "1" or "2". An item with "0" and an empty
                  // code passes this check.
                  if (string.IsNullOrEmpty(item.ST_CODESTATUTCLIENT) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTcstatutclient clsClass = new clsTcstatutclient();

                    clsClass.clsResultat = new clsResultat();
                    clsClass.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsClass.clsResultat.SL_RESULTAT = "FALSE";
                    clsClass.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_CODESTATUTCLIENT";
                    clsOject.Add(clsClass);
                    return clsOject[0];
                }

                  // Label is required for TYPEOPERATION "0" or "1". An item with "2" and an empty
                  // label passes this check.
                  if (string.IsNullOrEmpty(item.ST_LIBELLESTATUTCLIENT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTcstatutclient clsClass = new clsTcstatutclient();

                    clsClass.clsResultat = new clsResultat();
                    clsClass.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsClass.clsResultat.SL_RESULTAT = "FALSE";
                    clsClass.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_LIBELLESTATUTCLIENT";
                    clsOject.Add(clsClass);
                    return clsOject[0];
                }

              
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsTcstatutclient item in Objets)
                {
                    // The clsObjetEnvoi passed to pvgMiseajour is new for each item and carries
                    // none of the request's own clsObjetEnvoi values. The operation type travels
                    // on clsParam instead.
                    clsObjetEnvoi = new clsObjetEnvoi();

                    clsTcstatutclientWSBLL clsBLL = new clsTcstatutclientWSBLL();
                    // The fields are copied onto the business-object type of the same name, which
                    // is distinct from the DTO alias used for input and output.
                    BOJ.clsTcstatutclient clsParam = new BOJ.clsTcstatutclient();
                    clsParam.ST_CODESTATUTCLIENT = item.ST_CODESTATUTCLIENT;
                    clsParam.ST_LIBELLESTATUTCLIENT = item.ST_LIBELLESTATUTCLIENT;

                    clsParam.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;

                    clsRetour.SetValue(true, clsBLL.pvgMiseajour(clsDonnee, clsParam, clsObjetEnvoi), "Operation successfully completed !!!");

                    // A success entry is added only when the flag is true. Otherwise the item adds
                    // nothing.
                    if (clsRetour.OR_BOOLEEN == true)
                    {
                        clsTcstatutclient clsClass = new clsTcstatutclient();
                        clsClass.clsResultat = new clsResultat();

                        clsClass.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsClass.clsResultat.SL_RESULTAT = "TRUE";
                        clsClass.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        clsOject.Add(clsClass);
                    }

                }

            }
            catch (SqlException sex)
            {
                clsTcstatutclient clsClass = new clsTcstatutclient();
                clsClass.clsResultat = new clsResultat();
                clsClass.clsResultat.SL_RESULTAT = "FALSE";
                clsClass.clsResultat.SL_MESSAGE = sex.Message;
                clsOject.Add(clsClass);

            }
            catch (Exception ex)
            {
                clsTcstatutclient clsClass = new clsTcstatutclient();
                clsClass.clsResultat = new clsResultat();
                clsClass.clsResultat.SL_RESULTAT = "FALSE";
                clsClass.clsResultat.SL_MESSAGE = ex.Message;
                clsOject.Add(clsClass);
            }
            finally
            {
                // The argument is true if the last flag is false or if any entry is "FALSE". Both
                // catch blocks append a "FALSE" entry, so a caught exception always makes it true.
                // For example, with three items where the second throws, the list is [SUCCESS,
                // FALSE] and the argument is true.
                clsDonnee.pvgTerminerTransaction(!clsRetour.OR_BOOLEEN || clsOject.Exists(o => o.clsResultat.SL_RESULTAT == "FALSE"));
            }
            // The last entry decides the result. In the example above that is the FALSE entry, so
            // earlier successes are not reported. When no entry exists, as with an empty Objets, a
            // SUCCESS object is built here.
            return clsOject.Count > 0 ? clsOject[clsOject.Count - 1] : new clsTcstatutclient { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Lists client statuses the same way the combo method lists client types. It calls
        /// pvgChargerDansDataSet instead and maps the ST_CODESTATUTCLIENT and
        /// ST_LIBELLESTATUTCLIENT columns.
        /// </summary>
        public List<clsTcstatutclient> pvgListeTcstatutclient(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcstatutclient> clsOject = new List<clsTcstatutclient>();

            CultureInfo cultureinfo = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = cultureinfo;

            // Only clsObjetEnvoi and TYPEOPERATION are checked here. TYPEOPERATION is required
            // even though the loop below does not pass it on.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsTcstatutclient clsClass = new clsTcstatutclient();

                    clsClass.clsResultat = new clsResultat();
                    clsClass.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsClass.clsResultat.SL_RESULTAT = "FALSE";
                    clsClass.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    clsOject.Add(clsClass);
                    return clsOject;
                }
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcstatutclient clsClass = new clsTcstatutclient();

                    clsClass.clsResultat = new clsResultat();
                    clsClass.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsClass.clsResultat.SL_RESULTAT = "FALSE";
                    clsClass.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    clsOject.Add(clsClass);
                    return clsOject;
                }
            }
            try
            {
                // One transaction covers the loading of every item, as in the combo method.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTcstatutclientWSBLL clsBLL = new clsTcstatutclientWSBLL();
                    {
                        clsObjetEnvoi.OE_PARAM = item.OE_PARAM;
                        // Only OE_PARAM is forwarded. It presumably carries the lookup parameters
                        // for pvgChargerDansDataSet.
                        clsRetour.SetValue(true, clsBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    }
                    if (clsRetour.OR_BOOLEEN == true)
                    {
                        // Rows from table 0 are mapped one DTO per row. An empty table adds one
                        // GNE0280 "No items found" entry for that item instead.
                        if (clsRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcstatutclient clsClass = new clsTcstatutclient();
                                clsClass.clsResultat = new clsResultat();
                                clsClass.ST_CODESTATUTCLIENT = dr["ST_CODESTATUTCLIENT"].ToString();
                                clsClass.ST_LIBELLESTATUTCLIENT = dr["ST_LIBELLESTATUTCLIENT"].ToString();
                                clsClass.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsClass.clsResultat.SL_RESULTAT = "TRUE";
                                clsClass.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                clsOject.Add(clsClass);
                            }
                        }
                        else
                        {
                            clsTcstatutclient clsClass = new clsTcstatutclient();
                            clsClass.clsResultat = new clsResultat();
                            clsClass.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsClass.clsResultat.SL_RESULTAT = "FALSE";
                            clsClass.clsResultat.SL_MESSAGE = "No items found !!!";
                            clsOject.Add(clsClass);
                        }
                    }
                    else
                    {
                        // This branch adds the same GNE0280 entry as an empty table, so a caller
                        // cannot tell an empty result from a false flag by code alone.
                        clsTcstatutclient clsClass = new clsTcstatutclient();
                        clsClass.clsResultat = new clsResultat();
                        clsClass.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsClass.clsResultat.SL_RESULTAT = "FALSE";
                        clsClass.clsResultat.SL_MESSAGE = "No items found !!!";
                        clsOject.Add(clsClass);
                    }
                }
            }
            catch (SqlException sex)
            {
                // A SQL exception stops the loop. Earlier entries stay, and the message is
                // appended without an SL_CODEMESSAGE.
                clsTcstatutclient clsClass = new clsTcstatutclient();
                clsClass.clsResultat = new clsResultat();
                clsClass.clsResultat.SL_RESULTAT = "FALSE";
                clsClass.clsResultat.SL_MESSAGE = sex.Message;
                clsOject.Add(clsClass);

            }
            catch (Exception ex)
            {
                clsTcstatutclient clsClass = new clsTcstatutclient();
                clsClass.clsResultat = new clsResultat();
                clsClass.clsResultat.SL_RESULTAT = "FALSE";
                clsClass.clsResultat.SL_MESSAGE = ex.Message;
                clsOject.Add(clsClass);
            }
            finally
            {
                // As in the combo method, only the last clsRetour flag decides the argument. FALSE
                // entries in the list do not affect it.
                clsDonnee.pvgTerminerTransaction(!clsRetour.OR_BOOLEEN);
            }
            return clsOject;
        }

        #endregion
    }
}
