/*
 * Serves three service operations: two read unit records and one writes tag records through the
 * business layer, each outcome being wrapped in a result object with a code, a TRUE or FALSE flag
 * and a message. Each method copies two application settings onto clsDonnee, sets the thread
 * culture to fr-FR, then checks every input item and returns a single error result at the first
 * bad item before any transaction is opened. Only when all items pass does it start a transaction
 * on clsDonnee and call a business-layer class once per item, turning each outcome into result
 * entries. The finally block ends the transaction with a flag built from the last call's outcome,
 * and for tags also from any caught exception.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using clsTagtable = GarbeRix.DTO.clsTagtable;
using clsUnittable = GarbeRix.DTO.clsUnittable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    /// <summary>
    /// Classe de gestion des services WCF
    /// </summary>
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region 1. Unittable

        /// <summary>
        /// Obtention d'un objet métier qui représente l'enregistrement du ou des unités
        /// </summary>
        /// <param name="Objets">La liste des objets à envoyer.</param>
        /// <returns>La liste des unités.</returns>
        public List<clsUnittable> pvgListeUnit(List<clsObjetEnvoiListe> Objets)
        {
            // One clsObjetRetour is reused for every item, so after the loop it holds only the
            // last item's outcome, and that outcome decides the flag given to
            // pvgTerminerTransaction in the finally block.
            var clsObjetrecherche = new clsObjetRetour();
            var clsobjetenvoi = new clsObjetEnvoi
            {
                OE_D = ConfigurationManager.AppSettings["OE_D"],
                OE_X = ConfigurationManager.AppSettings["OE_X"]
            };
            // The two settings go onto clsDonnee rather than onto the per-item send objects built
            // later, so every data call below works with the same key and user values.
            clsDonnee.vogCleCryptage = clsobjetenvoi.OE_D;
            clsDonnee.vogUtilisateur = clsobjetenvoi.OE_X;

            var lstUnit = new List<clsUnittable>();

            // The culture is assigned to the current thread, so it governs the ToString
            // conversions below and stays set on that thread after this method returns.
            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Validation runs over every item before the transaction starts; the first item with a
            // missing clsObjetEnvoi or an empty TYPEOPERATION ends the call, and the returned list
            // then holds only that one error, so no item is loaded.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var objrep = new clsUnittable
                    {
                        clsResultat =
                            new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0001",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                            }
                    };
                    lstUnit.Add(objrep);
                    return lstUnit;
                }

                if (item.clsObjetEnvoi != null && String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var objrep = new clsUnittable
                    {
                        clsResultat =
                            new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0001",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                            }
                    };
                    lstUnit.Add(objrep);
                    return lstUnit;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                // The items are read a second time, now inside the transaction, so the earlier
                // checks apply to every item before any database work begins.
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    // A fresh send object is created for each item and carries only that item's
                    // OE_PARAM, so no parameter from an earlier item carries over to the next.
                    clsobjetenvoi = new clsObjetEnvoi();

                    clsUnittableWSBLL clsUnittableWsbll = new clsUnittableWSBLL();

                    clsobjetenvoi.OE_PARAM = item.OE_PARAM;

                    // The dataset returned by the business layer is stored in clsObjetrecherche,
                    // whose OR_BOOLEEN and OR_DATASET are read just below.
                    clsObjetrecherche.SetValue(true, clsUnittableWsbll.pvgChargerDansDataSet(clsDonnee, clsobjetenvoi),
                        "Operation successfully completed !!!");

                    if (clsObjetrecherche.OR_BOOLEEN)
                    {
                        // Only the first table is read, and each row becomes one success entry.
                        // For example, with two items where the first yields 3 rows and the second
                        // 0 rows, the list ends with 3 success entries followed by one GNE0280
                        // entry.
                        if (clsObjetrecherche.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetrecherche.OR_DATASET.Tables[0].Rows)
                            {
                                var objres = new clsUnittable
                                {
                                    clsResultat =
                                        new clsResultat
                                        {
                                            SL_CODEMESSAGE = "SUCCESS",
                                            SL_RESULTAT = "TRUE",
                                            SL_MESSAGE = "Operation successfully completed !!!"
                                        }
                                };
                                // The table must contain UnitID and UnitTitle columns; if one is
                                // missing the indexer throws, and the general catch below appends
                                // a failure entry after the entries already added.
                                objres.UnitID = dr["UnitID"].ToString();
                                objres.UnitTitle = dr["UnitTitle"].ToString();

                                lstUnit.Add(objres);
                            }
                        }
                        else
                        {
                            var objreslt = new clsUnittable
                            {
                                clsResultat =
                                    new clsResultat
                                    {
                                        SL_CODEMESSAGE = "GNE0280",
                                        SL_RESULTAT = "FALSE",
                                        SL_MESSAGE = "No items found !!!"
                                    }
                            };
                            lstUnit.Add(objreslt);
                        }
                    }
                    else
                    {
                        var objreslt = new clsUnittable
                        {
                            clsResultat =
                                new clsResultat
                                {
                                    SL_CODEMESSAGE = "GNE0280",
                                    SL_RESULTAT = "FALSE",
                                    SL_MESSAGE = "No items found !!!"
                                }
                        };
                        lstUnit.Add(objreslt);
                    }
                }
            }
            catch (SqlException ex)
            {
                // No SL_CODEMESSAGE is set on exception entries, and entries added before the
                // exception stay in the list, so a caller may receive successes followed by one
                // failure.
                var objres = new clsUnittable
                {
                    clsResultat =
                        new clsResultat { SL_RESULTAT = "FALSE", SL_MESSAGE = ex.Message }
                };
                lstUnit.Add(objres);
            }
            catch (Exception ex)
            {
                var objres = new clsUnittable
                {
                    clsResultat =
                        new clsResultat { SL_RESULTAT = "FALSE", SL_MESSAGE = ex.Message }
                };
                lstUnit.Add(objres);
            }
            finally
            {
                // The flag comes only from clsObjetrecherche; the catch blocks above do not change
                // it, so after an exception it reflects the last SetValue that completed.
                clsDonnee.pvgTerminerTransaction(!clsObjetrecherche.OR_BOOLEEN);
            }

            return lstUnit;
        }

        /// <summary>
        /// Obtention d'un objet métier qui représente l'enregistrement du ou des unités pour une liste de choix
        /// </summary>
        /// <param name="Objets">La liste des objets à envoyer.</param>
        /// <returns>La liste des unités pour une liste de choix.</returns>
        public List<clsUnittable> pvgListeUnitCombo(List<clsObjetEnvoiListe> Objets)
        {
            // Follows the same steps as pvgListeUnit: the same validation, the same transaction
            // handling and the same mapping of results into entries.
            var clsObjetrecherche = new clsObjetRetour();
            var clsobjetenvoi = new clsObjetEnvoi
            {
                OE_D = ConfigurationManager.AppSettings["OE_D"],
                OE_X = ConfigurationManager.AppSettings["OE_X"]
            };
            clsDonnee.vogCleCryptage = clsobjetenvoi.OE_D;
            clsDonnee.vogUtilisateur = clsobjetenvoi.OE_X;

            var lstUnit = new List<clsUnittable>();

            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var objrep = new clsUnittable
                    {
                        clsResultat =
                            new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0001",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                            }
                    };
                    lstUnit.Add(objrep);
                    return lstUnit;
                }

                if (item.clsObjetEnvoi != null && String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var objrep = new clsUnittable
                    {
                        clsResultat =
                            new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0001",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                            }
                    };
                    lstUnit.Add(objrep);
                    return lstUnit;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe item in Objets)
                {
                    clsobjetenvoi = new clsObjetEnvoi();

                    clsUnittableWSBLL clsUnittableWsbll = new clsUnittableWSBLL();

                    clsobjetenvoi.OE_PARAM = item.OE_PARAM;

                    // The difference is the combo loader, whose first table must also expose
                    // UnitID and UnitTitle, because the same columns are read below.
                    clsObjetrecherche.SetValue(true, clsUnittableWsbll.pvgChargerDansDataSetPourCombo(clsDonnee, clsobjetenvoi),
                        "Operation successfully completed !!!");

                    if (clsObjetrecherche.OR_BOOLEEN)
                    {
                        if (clsObjetrecherche.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetrecherche.OR_DATASET.Tables[0].Rows)
                            {
                                var objres = new clsUnittable
                                {
                                    clsResultat =
                                        new clsResultat
                                        {
                                            SL_CODEMESSAGE = "SUCCESS",
                                            SL_RESULTAT = "TRUE",
                                            SL_MESSAGE = "Operation successfully completed !!!"
                                        }
                                };
                                objres.UnitID = dr["UnitID"].ToString();
                                objres.UnitTitle = dr["UnitTitle"].ToString();

                                lstUnit.Add(objres);
                            }
                        }
                        else
                        {
                            var objreslt = new clsUnittable
                            {
                                clsResultat =
                                    new clsResultat
                                    {
                                        SL_CODEMESSAGE = "GNE0280",
                                        SL_RESULTAT = "FALSE",
                                        SL_MESSAGE = "No items found !!!"
                                    }
                            };
                            lstUnit.Add(objreslt);
                        }
                    }
                    else
                    {
                        var objreslt = new clsUnittable
                        {
                            clsResultat =
                                new clsResultat
                                {
                                    SL_CODEMESSAGE = "GNE0280",
                                    SL_RESULTAT = "FALSE",
                                    SL_MESSAGE = "No items found !!!"
                                }
                        };
                        lstUnit.Add(objreslt);
                    }
                }
            }
            catch (SqlException ex)
            {
                var objres = new clsUnittable
                {
                    clsResultat =
                        new clsResultat { SL_RESULTAT = "FALSE", SL_MESSAGE = ex.Message }
                };
                lstUnit.Add(objres);
            }
            catch (Exception ex)
            {
                var objres = new clsUnittable
                {
                    clsResultat =
                        new clsResultat { SL_RESULTAT = "FALSE", SL_MESSAGE = ex.Message }
                };
                lstUnit.Add(objres);
            }
            finally
            {
                // As in pvgListeUnit, the transaction end flag depends only on the outcome of the
                // last load.
                clsDonnee.pvgTerminerTransaction(!clsObjetrecherche.OR_BOOLEEN);
            }

            return lstUnit;
        }
        #endregion
        #region 2. MAJ Des tag

        /// <summary>
        /// Obtention d'un objet métier qui représente l'enregistrement ou la mise a jour du ou des tag
        /// </summary>
        /// <param name="Objets">La liste des objets à envoyer.</param>
        /// <returns>L'enregistrement d'un ou plusieurs tag.</returns>
        public clsTagtable pvgMajTag(List<clsTagtable> Objets)
        {
            // Unlike the unit methods, this one returns a single result object; the list collects
            // entries, and only one of them is handed back at the end.
            var clsObjetrecherche = new clsObjetRetour();
            var clsobjetenvoi = new clsObjetEnvoi
            {
                OE_D = ConfigurationManager.AppSettings["OE_D"],
                OE_X = ConfigurationManager.AppSettings["OE_X"]
            };
            clsDonnee.vogCleCryptage = clsobjetenvoi.OE_D;
            clsDonnee.vogUtilisateur = clsobjetenvoi.OE_X;

            var lstUnit = new List<clsTagtable>();

            var culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Each tag must pass all four checks before anything is written, and the first failure
            // is returned as the only entry.
            foreach (clsTagtable item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    var objrep = new clsTagtable
                    {
                        clsResultat =
                            new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0001",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                            }
                    };
                    lstUnit.Add(objrep);
                    return lstUnit[0];
                }

                if (item.clsObjetEnvoi != null && String.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    var objrep = new clsTagtable
                    {
                        clsResultat =
                            new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0001",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                            }
                    };
                    lstUnit.Add(objrep);
                    return lstUnit[0];
                }

                // Here clsObjetEnvoi is already known to be non-null. TagID is required when
                // TYPEOPERATION is "1" or "2", while TagTitle is required for "0" or "1". So "0"
                // with only a title passes, "2" with only an ID passes, and "1" needs both.
                if (String.IsNullOrEmpty(item.TagID) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var objrep = new clsTagtable
                    {
                        clsResultat =
                            new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0001",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "Mandatory input !!! TagID"
                            }
                    };
                    lstUnit.Add(objrep);
                    return lstUnit[0];
                }

                if (String.IsNullOrEmpty(item.TagTitle) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var objrep = new clsTagtable
                    {
                        clsResultat =
                            new clsResultat
                            {
                                SL_CODEMESSAGE = "GNE0001",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "Mandatory input !!! TagTitle"
                            }
                    };
                    lstUnit.Add(objrep);
                    return lstUnit[0];
                }
            }

            // vlbErreur records a caught exception, so the transaction end flag still reflects a
            // failure even when the last completed call left OR_BOOLEEN true.
            bool vlbErreur = false;

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsTagtable item in Objets)
                {
                    // The send object passed to pvgMiseajour is fresh and empty for each item; the
                    // operation type travels on the tag object instead.
                    clsobjetenvoi = new clsObjetEnvoi();

                    clsTagtableWSBLL clsTagtablewsbll = new clsTagtableWSBLL();

                    // The incoming tag is copied field by field into the business-object tag type
                    // expected by clsTagtableWSBLL, and only TagID, TagTitle and TYPEOPERATION are
                    // carried over.
                    GarbeRix.BOJ.clsTagtable clstagtable = new GarbeRix.BOJ.clsTagtable();

                    clstagtable.TagID = item.TagID;

                    clstagtable.TagTitle = item.TagTitle;

                    clstagtable.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;

                    clsObjetrecherche.SetValue(true, clsTagtablewsbll.pvgMiseajour(clsDonnee, clstagtable, clsobjetenvoi),
                        "Operation successfully completed !!!");

                    // A success entry is added only when OR_BOOLEEN is true; an item whose call
                    // reports false adds no entry and does not stop the loop.
                    if (clsObjetrecherche.OR_BOOLEEN)
                    {
                        var objres = new clsTagtable
                        {
                            clsResultat =
                                new clsResultat
                                {
                                    SL_CODEMESSAGE = "SUCCESS",
                                    SL_RESULTAT = "TRUE",
                                    SL_MESSAGE = "Operation successfully completed !!!"
                                }
                        };

                        lstUnit.Add(objres);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Any exception ends the loop, so the items after the failing one are never
                // written, and this entry becomes the last one in the list.
                vlbErreur = true;
                var objres = new clsTagtable
                {
                    clsResultat =
                        new clsResultat { SL_RESULTAT = "FALSE", SL_MESSAGE = ex.Message }
                };
                lstUnit.Add(objres);
            }
            catch (Exception ex)
            {
                vlbErreur = true;
                var objres = new clsTagtable
                {
                    clsResultat =
                        new clsResultat { SL_RESULTAT = "FALSE", SL_MESSAGE = ex.Message }
                };
                lstUnit.Add(objres);
            }
            finally
            {
                // The flag is true when an exception was caught or when the last call reported
                // false; otherwise it is false.
                clsDonnee.pvgTerminerTransaction(vlbErreur || !clsObjetrecherche.OR_BOOLEEN);
            }

            // The last entry is returned: the exception entry if one was caught, otherwise the
            // success entry of the last item that succeeded. For example, three tags that all
            // succeed give three entries, and the third is returned. When the list is empty,
            // including for an empty Objets, a new success result is built and returned instead.
            return lstUnit.Count > 0 ? lstUnit[lstUnit.Count - 1] : new clsTagtable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion
    }
}
