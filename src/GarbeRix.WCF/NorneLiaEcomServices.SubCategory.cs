/*
 * Exposes two service operations on subcategory records. One validates a batch of subcategory
 * entries and writes them through clsSubcategorytableWSBLL.pvgMiseajour. The other runs one or
 * more list queries through pvgChargerDansDataSet and maps the rows back into clsSubcategorytable
 * objects. Both first copy the OE_D and OE_X app settings into clsDonnee and switch the current
 * thread to the French culture. They then validate every input item before opening a transaction
 * with clsDonnee.pvgDemarrerTransaction, and the finally block hands that transaction to
 * pvgTerminerTransaction with a flag computed from the outcome. Errors after validation come back
 * as clsResultat entries with SL_RESULTAT "FALSE" rather than as exceptions.
 */
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Data;
using System.Globalization;
using System.Threading;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;

using System.Configuration;

using System.Data.SqlClient;

using GarbeRix.WSBLL;


using clsObjetRetour = GarbeRix.BOJ.clsObjetRetour;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsSubcategorytableBEAN = GarbeRix.BOJ.clsSubcategorytable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        /// <summary>
        /// Validates the whole batch first, so one bad item means nothing is written. It then
        /// applies each item in order and returns a single result: the first validation error, the
        /// last entry added during the write loop, or a default success object when no entry was
        /// added. With three items where the second makes pvgMiseajour throw, the list ends as one
        /// SUCCESS entry followed by one FALSE entry, and the FALSE entry is what the caller gets.
        /// </summary>
        public clsSubcategorytable pvgMajSubCategory(List<clsSubcategorytable> Objets)
        {
            clsObjetRetour lOE_RETOUR = new clsObjetRetour();

            clsObjetEnvoi lOE_PARAM = new clsObjetEnvoi();

            // These settings reach the data layer only through clsDonnee below, because lOE_PARAM
            // is replaced by a fresh object for each item in the write loop.
            lOE_PARAM.OE_D = ConfigurationManager.AppSettings["OE_D"];
            lOE_PARAM.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = lOE_PARAM.OE_D;
            clsDonnee.vogUtilisateur = lOE_PARAM.OE_X;

            List<clsSubcategorytable> LeRetourNorneliatransport = new List<clsSubcategorytable>();

            // The culture must be set before the write loop, because DateTime.Parse there uses the
            // thread's culture and so reads CreatedDate and CreatedTime in French day-before-month
            // order. The setting stays on the thread after this call returns.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            // A null Objets list throws NullReferenceException here, before the try block, so it
            // reaches the caller as an exception instead of a clsResultat. Each check returns at
            // the first failing item and field, and items after it are not looked at.
            foreach (clsSubcategorytable itm in Objets)
            {
                if (itm.clsObjetEnvoi == null)
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                        }
                    });
                    // Index 0 is the entry just added, since the list is still empty during
                    // validation.
                    return LeRetourNorneliatransport[0];
                }

                if (string.IsNullOrEmpty(itm.clsObjetEnvoi.TYPEOPERATION))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
                // TYPEOPERATION "1" and "2" need a Sub_CategoryID, while any other non-empty code,
                // "0" included, skips this check.
                if (string.IsNullOrEmpty(itm.Sub_CategoryID) && (itm.clsObjetEnvoi.TYPEOPERATION == "1" || itm.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! Sub_CategoryID"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
                // The field checks from here on apply only to codes "0" and "1". For "2" only
                // Sub_CategoryID is required, and codes other than "0", "1" and "2" pass with no
                // field checks at all.
                if (string.IsNullOrEmpty(itm.Sub_CategoryTitle) && (itm.clsObjetEnvoi.TYPEOPERATION == "0" || itm.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! Sub_CategoryTitle"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
                if (string.IsNullOrEmpty(itm.Cat_CategoryID) && (itm.clsObjetEnvoi.TYPEOPERATION == "0" || itm.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! Cat_CategoryID"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
                if (string.IsNullOrEmpty(itm.CreatedBy_UserID) && (itm.clsObjetEnvoi.TYPEOPERATION == "0" || itm.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
                if (string.IsNullOrEmpty(itm.CreatedDate) && (itm.clsObjetEnvoi.TYPEOPERATION == "0" || itm.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! CreatedDate"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
                if (string.IsNullOrEmpty(itm.CreatedTime) && (itm.clsObjetEnvoi.TYPEOPERATION == "0" || itm.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! CreatedTime"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
                if (string.IsNullOrEmpty(itm.StatusID) && (itm.clsObjetEnvoi.TYPEOPERATION == "0" || itm.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! StatusID"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
                if (string.IsNullOrEmpty(itm.CreatedBy_UserID) && (itm.clsObjetEnvoi.TYPEOPERATION == "0" || itm.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID"
                        }
                    });
                    return LeRetourNorneliatransport[0];
                }
            }

            // An exception from pvgDemarrerTransaction is caught like any other and still goes
            // through the finally block.
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                // Items are written in input order within the one transaction. An exception stops
                // the loop, so items after the failing one are not sent.
                foreach (clsSubcategorytable itm in Objets)
                {
                    // A fresh clsObjetEnvoi is passed on each call, without OE_D or OE_X set on
                    // it.
                    lOE_PARAM = new clsObjetEnvoi();


                    clsSubcategorytableWSBLL LaClasseclsSubcategorytable = new clsSubcategorytableWSBLL();
                    // An empty CreatedDate or CreatedTime becomes SqlDateTime.MinValue, the lowest
                    // value SQL Server's datetime type accepts. After validation, only codes other
                    // than "0" and "1" can reach that case. A non-empty string that DateTime.Parse
                    // cannot read throws FormatException, which the general catch turns into a
                    // FALSE entry.
                    clsSubcategorytableBEAN LaBeanclsSubcategorytable = new clsSubcategorytableBEAN()
                    {
                        Sub_CategoryID = itm.Sub_CategoryID,
                        Sub_CategoryNumber = itm.Sub_CategoryNumber,
                        Sub_CategoryTitle = itm.Sub_CategoryTitle,
                        Cat_CategoryID = itm.Cat_CategoryID,
                        CreatedBy_UserID = itm.CreatedBy_UserID,
                        CreatedDate = string.IsNullOrEmpty(itm.CreatedDate) ? SqlDateTime.MinValue.Value : DateTime.Parse(itm.CreatedDate),
                        CreatedTime = string.IsNullOrEmpty(itm.CreatedTime) ? SqlDateTime.MinValue.Value : DateTime.Parse(itm.CreatedTime),
                        StatusID = itm.StatusID,
                        Sub_CategoryDescription = itm.Sub_CategoryDescription,
                        TYPEOPERATION = itm.clsObjetEnvoi.TYPEOPERATION
                    };

                    // SetValue receives the pvgMiseajour result as its second argument.
                    // OR_BOOLEEN, read next and again in the finally block, decides whether a
                    // SUCCESS entry is added for this item.
                    lOE_RETOUR.SetValue(true, LaClasseclsSubcategorytable.pvgMiseajour(clsDonnee, LaBeanclsSubcategorytable, lOE_PARAM), "Operation successfully completed !!!");

                    if (lOE_RETOUR.OR_BOOLEEN)
                    {
                        LeRetourNorneliatransport.Add(new clsSubcategorytable()
                        {
                            clsResultat = new clsResultat()
                            {
                                SL_CODEMESSAGE = "SUCCESS",
                                SL_RESULTAT = "TRUE",
                                SL_MESSAGE = "Operation successfully completed !!!"
                            }
                        });
                    }
                }
            }
            catch (SqlException ex)
            {
                // Exception entries set only SL_RESULTAT and the exception text, with no
                // SL_CODEMESSAGE.
                LeRetourNorneliatransport.Add(new clsSubcategorytable()
                {
                    clsResultat = new clsResultat()
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = ex.Message
                    }
                });
            }
            catch (Exception ex)
            {
                LeRetourNorneliatransport.Add(new clsSubcategorytable()
                {
                    clsResultat = new clsResultat()
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = ex.Message
                    }
                });
            }
            finally
            {
                // The flag is true when OR_BOOLEEN is false or when any collected entry has
                // SL_RESULTAT "FALSE". After an exception it is always true, because both catch
                // blocks add such an entry.
                clsDonnee.pvgTerminerTransaction(!lOE_RETOUR.OR_BOOLEEN || LeRetourNorneliatransport.Exists(r => r.clsResultat != null && r.clsResultat.SL_RESULTAT == "FALSE"));
            }

            // Count is zero when Objets is empty, or when OR_BOOLEEN stayed false for every item
            // without an exception. In either case a success object is built here instead of
            // indexing an empty list.
            return LeRetourNorneliatransport.Count > 0 ? LeRetourNorneliatransport[LeRetourNorneliatransport.Count - 1] : new clsSubcategorytable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Runs each clsObjetEnvoiListe as a separate query and concatenates all results into one
        /// list, in request order. Two requests where the first yields three rows and the second
        /// none give four entries: three SUCCESS rows followed by one GNE0280 "No items found"
        /// entry. Only clsObjetEnvoi and TYPEOPERATION are validated, and an empty Objets list
        /// returns an empty list.
        /// </summary>
        public List<clsSubcategorytable> pvgListeSubCategory(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour lOE_RETOUR = new clsObjetRetour();

            clsObjetEnvoi lOE_PARAM = new clsObjetEnvoi();

            lOE_PARAM.OE_D = ConfigurationManager.AppSettings["OE_D"];
            lOE_PARAM.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = lOE_PARAM.OE_D;
            clsDonnee.vogUtilisateur = lOE_PARAM.OE_X;

            List<clsSubcategorytable> LeRetourNorneliatransport = new List<clsSubcategorytable>();

            // Row values turned into text with ToString below are formatted with this culture when
            // they are date or decimal values.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            foreach (clsObjetEnvoiListe itm in Objets)
            {
                if (itm.clsObjetEnvoi == null)
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                        }
                    });
                    // A validation error returns a one-entry list, and no query is run for any
                    // item.
                    return LeRetourNorneliatransport;
                }

                if (string.IsNullOrEmpty(itm.clsObjetEnvoi.TYPEOPERATION))
                {
                    LeRetourNorneliatransport.Add(new clsSubcategorytable()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                        }
                    });
                    return LeRetourNorneliatransport;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe itm in Objets)
                {
                    // Only OE_PARAM is carried from the request. TYPEOPERATION was checked above
                    // but is not copied into the parameters passed to pvgChargerDansDataSet.
                    lOE_PARAM = new clsObjetEnvoi();

                    clsSubcategorytableWSBLL LaClasseclsSubcategorytable = new clsSubcategorytableWSBLL();

                    lOE_PARAM.OE_PARAM = itm.OE_PARAM;

                    // Results are read from OR_DATASET.Tables[0] below. If the query fills no
                    // table, that index throws and the general catch reports it as a FALSE entry.
                    lOE_RETOUR.SetValue(true, LaClasseclsSubcategorytable.pvgChargerDansDataSet(clsDonnee, lOE_PARAM), "Operation successfully completed !!!");

                    if (lOE_RETOUR.OR_BOOLEEN)
                    {
                        if (lOE_RETOUR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row gives one entry. A NULL column reads as an empty string
                            // through DBNull.ToString, while a missing column name makes the
                            // indexer throw and ends the whole call in the general catch.
                            foreach (DataRow r in lOE_RETOUR.OR_DATASET.Tables[0].Rows)
                            {
                                clsSubcategorytable LeRetourNorneliatransportClient = new clsSubcategorytable()
                                {
                                    clsResultat = new clsResultat(),
                                    Sub_CategoryID = r["Sub_CategoryID"].ToString(),
                                    Sub_CategoryNumber = r["Sub_CategoryNumber"].ToString(),
                                    Sub_CategoryTitle = r["Sub_CategoryTitle"].ToString(),
                                    Cat_CategoryID = r["Cat_CategoryID"].ToString(),
                                    Cat_CategoryNumber = r["Cat_CategoryNumber"].ToString(),
                                    Cat_CategoryTitle = r["Cat_CategoryTitle"].ToString(),
                                    CreatedBy_UserID = r["CreatedBy_UserID"].ToString(),
                                    UserNumber = r["UserNumber"].ToString(),
                                    FirstName = r["FirstName"].ToString(),
                                    LastName = r["LastName"].ToString(),
                                    CreatedDate = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(r["CreatedDate"].ToString()),
                                    CreatedTime = r["CreatedTime"].ToString(),
                                    StatusID = r["StatusID"].ToString(),
                                    Sub_CategoryDescription = r["Sub_CategoryDescription"].ToString(),
                                };
                                // Every row entry carries its own success result, so callers check
                                // clsResultat on each element, not just the first.
                                LeRetourNorneliatransportClient.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                LeRetourNorneliatransportClient.clsResultat.SL_RESULTAT = "TRUE";
                                LeRetourNorneliatransportClient.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                LeRetourNorneliatransport.Add(LeRetourNorneliatransportClient);
                            }
                        }
                        else
                        {
                            // An empty result set is reported as a FALSE entry for that request,
                            // but the finally flag ignores it, so it does not count as a failure
                            // there.
                            LeRetourNorneliatransport.Add(new clsSubcategorytable()
                            {
                                clsResultat = new clsResultat()
                                {
                                    SL_CODEMESSAGE = "GNE0280",
                                    SL_RESULTAT = "FALSE",
                                    SL_MESSAGE = "No items found !!!"
                                }
                            });
                        }
                    }
                    else
                    {
                        // This is the same entry as for an empty result set, so the caller cannot
                        // tell the two cases apart.
                        LeRetourNorneliatransport.Add(new clsSubcategorytable()
                        {
                            clsResultat = new clsResultat()
                            {
                                SL_CODEMESSAGE = "GNE0280",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "No items found !!!"
                            }
                        });
                    }
                }
            }
            catch (SqlException ex)
            {
                // Entries already added for earlier requests or rows stay in the list, and this
                // FALSE entry is appended after them.
                LeRetourNorneliatransport.Add(new clsSubcategorytable()
                {
                    clsResultat = new clsResultat()
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = ex.Message
                    }
                });
            }
            catch (Exception ex)
            {
                LeRetourNorneliatransport.Add(new clsSubcategorytable()
                {
                    clsResultat = new clsResultat()
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = ex.Message
                    }
                });
            }
            finally
            {
                // Unlike the write method, only OR_BOOLEEN decides the flag here, and FALSE
                // entries from empty results or exceptions do not change it.
                clsDonnee.pvgTerminerTransaction(!lOE_RETOUR.OR_BOOLEEN);
            }

            // The list is returned even after an exception, so callers see the partial results
            // followed by the error entry.
            return LeRetourNorneliatransport;
        }
    }
}
