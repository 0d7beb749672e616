/*
 * Exposes two service calls that read product categories through clsCategoryTableWSBLL and return
 * them as clsCategoryTable items, each carrying its own clsResultat status. Both calls follow the
 * same path. They copy the OE_D and OE_X app settings into the shared clsDonnee and switch the
 * thread culture to fr-FR. They then check every request entry before touching data, and run all
 * queries inside one transaction that starts before the loop and ends in finally. Failures are not
 * thrown to the caller: they come back as items whose SL_RESULTAT is "FALSE", mixed in the same
 * list as any successful rows.
 */
namespace GarbeRix.WCF
{
    using GarbeRix.BOJ;
    using GarbeRix.DTO;
    using GarbeRix.DTO.Common;
    using GarbeRix.WSBLL;
    using GarbeRix.WSTOOLS;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Threading;
    using WEB.WSTOOLS.clsDate;
    using clsCategoryTable = GarbeRix.DTO.clsCategoryTable;

    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Returns the full detail of categories for each request entry, with one item per data
        /// row, or one marker item for an entry that found nothing. Validation runs over all
        /// entries before the transaction opens, so a bad entry means no query runs at all.
        /// </summary>
        public List<clsCategoryTable> pvgListeCategoryList(List<clsObjetEnvoiListe> Objets)
        {
            // Kept outside the loop so that the finally block can read the flag set by the last
            // SetValue call.
            var clsObjetRetour = new clsObjetRetour();
            var clsObjetEnvoi = new clsObjetEnvoi
            {
                OE_D = ConfigurationManager.AppSettings["OE_D"],
                OE_X = ConfigurationManager.AppSettings["OE_X"]
            };
            // clsDonnee is shared state that the BLL call later receives, so the key and user must
            // be set on it before any query runs.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            var myList = new List<clsCategoryTable>();
            // The culture is set on the current thread and not restored, so it also governs
            // parsing and formatting for later work on that thread. Under fr-FR the comma is the
            // decimal separator, which double.Parse below depends on.
            var ci = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            // Only the first bad entry is reported: the method returns a one-item list at once,
            // and that list holds no data rows from any other entry.
            foreach (var clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    var Col = new clsCategoryTable
                    {
                        clsResultat = new clsResultat
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                        }
                    };

                    myList.Add(Col);
                    // This return comes before the try block, so no transaction is started and
                    // pvgTerminerTransaction is not called.
                    return myList;
                }

                // TYPEOPERATION must be non-empty here, yet the loop below forwards only OE_PARAM
                // to the BLL.
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    var Col = new clsCategoryTable
                    {
                        clsResultat = new clsResultat
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                        }
                    };

                    myList.Add(Col);
                    return myList;
                }
            }

            try
            {
                // One transaction spans every entry. The finally block passes !OR_BOOLEEN to
                // pvgTerminerTransaction, so how the transaction ends depends on the flag left by
                // the last SetValue, or on its initial value if the first query throws.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var clsObjetEnvoiListe in Objets)
                {
                    // A fresh clsObjetEnvoi is built for each entry, so the OE_D and OE_X values
                    // set earlier are not carried over; clsDonnee already holds them.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    var clsBLL = new clsCategoryTableWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // SetValue wraps the data set returned for this entry, and the code then reads
                    // its first table as the result rows.
                    clsObjetRetour.SetValue(true, clsBLL.pvgChargerDansDataSetCategoryList(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Rows are appended entry after entry, so with two entries returning 3 and
                        // 0 rows the list holds 3 success items followed by one GNE0280 marker.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow item in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // Every column is converted with ToString. The product count is
                                // parsed as a double and printed again under fr-FR, so "12,50"
                                // comes back as "12,5". A value that will not parse throws; the
                                // general catch then adds an error item and stops processing the
                                // remaining entries.
                                var Col = new clsCategoryTable
                                {
                                    clsResultat = new clsResultat(),
                                    Cat_CategoryID = item["Cat_CategoryID"].ToString(),
                                    Cat_CategoryNumber = item["Cat_CategoryNumber"].ToString(),
                                    Cat_CategoryTitle = item["Cat_CategoryTitle"].ToString(),
                                    CreatedBy_UserID = item["CreatedBy_UserID"].ToString(),
                                    FirstName = item["FirstName"].ToString(),
                                    LastName = item["LastName"].ToString(),
                                    Cat_CategoryNombreProduit = double.Parse(item["Cat_CategoryNombreProduit"].ToString()).ToString(),
                                    Cat_CreatedDate = ClasseDate.pvgFormaterDate(item["Cat_CreatedDate"].ToString()),
                                    StatusID = item["StatusID"].ToString(),
                                    Cat_CategoryDescription = item["Cat_CategoryDescription"].ToString(),
                                    Cat_CategoryUrlImage = item["Cat_CategoryUrlImage"].ToString(),
                                };

                                // Every data row carries its own success status, so callers can
                                // check each item on its own.
                                Col.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Col.clsResultat.SL_RESULTAT = "TRUE";
                                Col.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                myList.Add(Col);
                            }
                        }
                        else
                        {
                            // An empty table still adds one item, so every entry that passes
                            // validation adds at least one item unless an exception is thrown.
                            var Col = new clsCategoryTable
                            {
                                clsResultat = new clsResultat
                                {
                                    SL_CODEMESSAGE = "GNE0280",
                                    SL_RESULTAT = "FALSE",
                                    SL_MESSAGE = "No items found !!!"
                                }
                            };
                            myList.Add(Col);
                        }
                    }
                    else
                    {
                        // Reached only if SetValue leaves OR_BOOLEEN false; it yields the same
                        // marker as an empty result.
                        var Col = new clsCategoryTable
                        {
                            clsResultat = new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0280",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "No items found !!!"
                            }
                        };

                        myList.Add(Col);
                    }
                }
            }
            catch (SqlException ex)
            {
                // This error item has no SL_CODEMESSAGE, unlike the other failure items. Items
                // already added for earlier entries stay in the list.
                var Col = new clsCategoryTable
                {
                    clsResultat = new clsResultat
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = ex.Message
                    }
                };

                myList.Add(Col);
            }
            catch (Exception ex)
            {
                // Catches any non-SQL failure, including parse errors from the row mapping, and
                // reports it in the same shape as the SQL handler; the more specific handler has
                // to stay first.
                var Col = new clsCategoryTable
                {
                    clsResultat = new clsResultat
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = ex.Message
                    }
                };

                myList.Add(Col);
            }
            finally { clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN); }

            // The list is never empty once validation passes and the loop runs at least once, but
            // it may mix success rows and failure items.
            return myList;
        }

        /// <summary>
        /// Works the same way as pvgListeCategoryList but calls pvgChargerDansDataSetPourCombo and
        /// fills only the ID and title, which is enough for a selection list.
        /// </summary>
        public List<clsCategoryTable> pvgListeCategoryCombo(List<clsObjetEnvoiListe> Objets)
        {
            var clsObjetRetour = new clsObjetRetour();
            var clsObjetEnvoi = new clsObjetEnvoi
            {
                OE_D = ConfigurationManager.AppSettings["OE_D"],
                OE_X = ConfigurationManager.AppSettings["OE_X"]
            };
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            var myList = new List<clsCategoryTable>();
            var ci = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            // Uses the same all-or-nothing check: the first entry with a missing clsObjetEnvoi or
            // an empty TYPEOPERATION ends the call before any transaction starts.
            foreach (var clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    var Col = new clsCategoryTable
                    {
                        clsResultat = new clsResultat
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                        }
                    };

                    myList.Add(Col);
                    return myList;
                }

                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    var Col = new clsCategoryTable
                    {
                        clsResultat = new clsResultat
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                        }
                    };

                    myList.Add(Col);
                    return myList;
                }
            }

            try
            {
                // As in the list method, a single transaction covers all entries and is ended in
                // finally using the last OR_BOOLEEN value.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var clsObjetEnvoiListe in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    var clsBLL = new clsCategoryTableWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    // Only OE_PARAM from the request entry reaches the BLL; the validated
                    // TYPEOPERATION is not forwarded.
                    clsObjetRetour.SetValue(true, clsBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow item in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // No numeric or date columns are converted here, so the parse
                                // failures that can occur in pvgListeCategoryList cannot happen in
                                // this mapping.
                                var Col = new clsCategoryTable
                                {
                                    clsResultat = new clsResultat(),
                                    Cat_CategoryID = item["Cat_CategoryID"].ToString(),
                                    Cat_CategoryTitle = item["Cat_CategoryTitle"].ToString(),
                                };

                                Col.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Col.clsResultat.SL_RESULTAT = "TRUE";
                                Col.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                myList.Add(Col);
                            }
                        }
                        else
                        {
                            // Marks an entry whose first table has no rows; other entries may
                            // still contribute rows to the same list.
                            var Col = new clsCategoryTable
                            {
                                clsResultat = new clsResultat
                                {
                                    SL_CODEMESSAGE = "GNE0280",
                                    SL_RESULTAT = "FALSE",
                                    SL_MESSAGE = "No items found !!!"
                                }
                            };
                            myList.Add(Col);
                        }
                    }
                    else
                    {
                        var Col = new clsCategoryTable
                        {
                            clsResultat = new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0280",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "No items found !!!"
                            }
                        };

                        myList.Add(Col);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Adds an item with only the exception message and no code, then leaves the loop,
                // so later entries are not queried.
                var Col = new clsCategoryTable
                {
                    clsResultat = new clsResultat
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = ex.Message
                    }
                };

                myList.Add(Col);
            }
            catch (Exception ex)
            {
                // Same shape as the SQL handler and placed after it, so SQL errors are still
                // handled by the first catch.
                var Col = new clsCategoryTable
                {
                    clsResultat = new clsResultat
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = ex.Message
                    }
                };

                myList.Add(Col);
            }
            finally { clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN); }

            // Returns successful rows and failure items together in request order; callers must
            // check each item's SL_RESULTAT.
            return myList;
        }
    }
}
