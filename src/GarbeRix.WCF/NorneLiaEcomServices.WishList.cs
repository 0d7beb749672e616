/*
 * Wish-list operations for the WCF service: one method writes wish-list rows and two read them.
 * Each first checks the request items, then does its database work inside a transaction that is
 * opened and closed on the shared clsDonnee member. All three copy the OE_D and OE_X app settings
 * onto clsDonnee and set the thread culture to fr-FR before anything else, so dates parsed or
 * printed later follow that culture. Outcomes are reported as clsResultat entries (code,
 * TRUE/FALSE flag, message) on clsWishlisttable objects rather than as exceptions. The exception
 * is a null request list or a null item, which throws before any try block. The write path returns
 * one object and the read paths return lists.
 */
#region Nom de l'espace de noms
namespace GarbeRix.WCF
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using System.ServiceModel.Configuration;
    using System.Timers;
    using System.Web.Configuration;

    using GarbeRix.WSBLL;
    using GarbeRix.WSTOOLS;
    using GarbeRix.BOJ;
    using GarbeRix.DTO;
    using Newtonsoft.Json;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.Configuration;
    using System.Web;
    using GarbeRix.DTO.Common;
    using clsWishlisttable = GarbeRix.DTO.clsWishlisttable;
    using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

    #endregion

    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region zone de déclaration des variables
        /// <summary>
        /// Validates every item before touching the database, then sends each item to
        /// clsWishlisttableWSBLL.pvgMiseajour within one transaction, and returns only the first
        /// result object built. TYPEOPERATION decides which fields are mandatory: WishListID for
        /// "1" and "2", and user, product and AddDate for "0" and "1". So "1" needs all four
        /// fields. Any other non-empty TYPEOPERATION passes every check.
        /// </summary>
        public clsWishlisttable pvgMajWishList(List<clsWishlisttable> Objets)
        {

            #region zone déclarations des variables
            // SetValue writes its OR_BOOLEEN flag for each item, and the finally block hands that
            // flag, negated, to pvgTerminerTransaction. The last value written therefore decides
            // how the transaction is closed.
            clsObjetRetour OBJCLSOBJETRETOUR = new clsObjetRetour();
            clsObjetEnvoi OBJCLSOBJENVOI = new clsObjetEnvoi();
            //Creation de l'objet de connexion à la base
            OBJCLSOBJENVOI.OE_D = ConfigurationManager.AppSettings["OE_D"];
            // These settings reach the database layer through clsDonnee, not through
            // OBJCLSOBJENVOI, which is replaced by a fresh object for each item further down.
            OBJCLSOBJENVOI.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OBJCLSOBJENVOI.OE_D;
            clsDonnee.vogUtilisateur = OBJCLSOBJENVOI.OE_X;

            // initialisation du résultat
            var OBJSELF = new List<clsWishlisttable>();
            //setting thread culture for DateTime format (gave me problems with SQLError when manipulating DateTime)
            CultureInfo ci = new CultureInfo("fr-FR");
            // The culture is not restored in this method, so it stays on the thread after the call
            // returns. DateTime.Parse further down reads day before month because of it.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            #endregion

            // Validation pass. The first item that fails a check ends the call with a single
            // GNE0001 entry naming the missing field, and no transaction is started, so valid
            // items earlier in the list are not written either. An empty list passes straight
            // through.
            foreach (var OBJItem in Objets)
            {
                if (OBJItem.clsObjetEnvoi == null)
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    OBJSELF.Add(OBJClientRetour);
                    // The list holds only the entry just added, so index 0 is that failure.
                    return OBJSELF[0];

                }
                // This check runs only after the null check above, since it dereferences
                // clsObjetEnvoi.
                if (string.IsNullOrEmpty(OBJItem.clsObjetEnvoi.TYPEOPERATION))
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF[0];

                }
                // For example, an item with TYPEOPERATION "0" and an empty WishListID passes this
                // check, but it must carry user, product and AddDate below.
                if ((string.IsNullOrEmpty(OBJItem.WishListID) && (OBJItem.clsObjetEnvoi.TYPEOPERATION == "1" || OBJItem.clsObjetEnvoi.TYPEOPERATION == "2")))
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! WishListID";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF[0];

                }
                // For "2" this check and the next two are skipped, so an item of that type needs
                // only WishListID.
                if ((string.IsNullOrEmpty(OBJItem.WishList_UserID) && (OBJItem.clsObjetEnvoi.TYPEOPERATION == "0" || OBJItem.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! WishList_UserID";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF[0];

                }
                if ((string.IsNullOrEmpty(OBJItem.ProductHeaderID) && (OBJItem.clsObjetEnvoi.TYPEOPERATION == "0" || OBJItem.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderID";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF[0];

                }
                // AddDate is only checked for presence here. Its format is first tested when
                // DateTime.Parse runs inside the try, where unparsable text ends in the general
                // catch.
                if ((string.IsNullOrEmpty(OBJItem.AddDate) && (OBJItem.clsObjetEnvoi.TYPEOPERATION == "0" || OBJItem.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! AddDate";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF[0];

                }
            }
            // The transaction covers every item, so writes from all items in the request share one
            // commit or rollback decision.
            try
            {
                //démarrer une transaction Bdd
                clsDonnee.pvgDemarrerTransaction();

                // Each item gets fresh BLL, envoi and BOJ objects. The unqualified
                // clsWishlisttable is the DTO type through the using alias, while the BOJ one
                // built here is what the BLL receives.
                foreach (var OBJItem in Objets)
                {
                    OBJCLSOBJENVOI = new clsObjetEnvoi();
                    var OBJWSBLL = new clsWishlisttableWSBLL();
                    var OBJCLIENTSDAO = new GarbeRix.BOJ.clsWishlisttable();

                    OBJCLIENTSDAO.WishListID = OBJItem.WishListID;
                    OBJCLIENTSDAO.WishList_UserID = OBJItem.WishList_UserID;
                    OBJCLIENTSDAO.ProductHeaderID = OBJItem.ProductHeaderID;
                    // The guard lets type "2" items, which may omit AddDate, through without
                    // parsing. Text in day/month/year order is read that way under fr-FR, and
                    // anything unparsable throws FormatException.
                    if (!string.IsNullOrEmpty(OBJItem.AddDate))
                        OBJCLIENTSDAO.AddDate = DateTime.Parse(OBJItem.AddDate);

                    OBJCLIENTSDAO.TYPEOPERATION = OBJItem.clsObjetEnvoi.TYPEOPERATION;
                    // pvgMiseajour's result goes into SetValue, and the flag is read back on the
                    // next line. An item whose flag ends false adds no entry, and the loop carries
                    // on with the next item.
                    OBJCLSOBJETRETOUR.SetValue(true, OBJWSBLL.pvgMiseajour(clsDonnee, OBJCLIENTSDAO, OBJCLSOBJENVOI), "Operation successfully completed !!!");
                    if (OBJCLSOBJETRETOUR.OR_BOOLEEN)
                    {
                        var OBJClientRetour = new clsWishlisttable();
                        OBJClientRetour.clsResultat = new clsResultat();
                        OBJClientRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        OBJClientRetour.clsResultat.SL_RESULTAT = "TRUE";
                        OBJClientRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        // Several successful items each add an entry, but only OBJSELF[0] is
                        // returned to the caller.
                        OBJSELF.Add(OBJClientRetour);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                // C# requires this SqlException catch to come before the general one. Forcing the
                // flag false makes the finally block receive true. Clearing the list makes the
                // returned first entry this failure rather than an earlier success. SL_CODEMESSAGE
                // is left unset on this entry.
                OBJCLSOBJETRETOUR.OR_BOOLEEN = false;
                OBJSELF.Clear();
                var OBJClientRetour = new clsWishlisttable();
                OBJClientRetour.clsResultat = new clsResultat();
                OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                OBJClientRetour.clsResultat.SL_MESSAGE = exc.Message;
                OBJSELF.Add(OBJClientRetour);
            }
            catch (Exception exc)
            {
                // The same handling applies to any other exception, including FormatException from
                // DateTime.Parse and whatever the BLL throws.
                OBJCLSOBJETRETOUR.OR_BOOLEEN = false;
                OBJSELF.Clear();
                var OBJClientRetour = new clsWishlisttable();
                OBJClientRetour.clsResultat = new clsResultat();
                OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                OBJClientRetour.clsResultat.SL_MESSAGE = exc.Message;
                OBJSELF.Add(OBJClientRetour);

            }//essai
            finally
            {
                //clôturer la transaction Bdd
                clsDonnee.pvgTerminerTransaction(!OBJCLSOBJETRETOUR.OR_BOOLEEN);
            }//final


            // An empty list arrives here from an empty request, or when every item's flag ended
            // false. Both cases get a freshly built SUCCESS entry identical to the one the loop
            // builds.
            return OBJSELF.Count > 0 ? OBJSELF[0] : new clsWishlisttable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Checks that each request item has clsObjetEnvoi and a TYPEOPERATION, then runs
        /// pvgChargerDansDataSet once per item with that item's OE_PARAM. The rows of each first
        /// table are flattened into one list in request order. The value of TYPEOPERATION is not
        /// used after validation, and the entries carry no marker of which request item produced
        /// them.
        /// </summary>
        public List<clsWishlisttable> pvgListeWishList(List<clsObjetEnvoiListe> Objets)
        {

            #region zone déclarations des variables
            clsObjetRetour OBJCLSOBJETRETOUR = new clsObjetRetour();
            clsObjetEnvoi OBJCLSOBJENVOI = new clsObjetEnvoi();
            //Creation de l'objet de connexion à la base
            OBJCLSOBJENVOI.OE_D = ConfigurationManager.AppSettings["OE_D"];
            // As in pvgMajWishList, these values reach the BLL only through clsDonnee. The
            // per-item envoi object below carries OE_PARAM alone.
            OBJCLSOBJENVOI.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OBJCLSOBJENVOI.OE_D;
            clsDonnee.vogUtilisateur = OBJCLSOBJENVOI.OE_X;

            // initialisation du résultat
            var OBJSELF = new List<clsWishlisttable>();
            //setting thread culture for DateTime format (gave me problems with SQLError when manipulating DateTime)
            CultureInfo ci = new CultureInfo("fr-FR");
            // Row values turned to text below, such as a DateTime AddDate column, are formatted
            // under this culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            #endregion

            // A failed check returns a one-entry GNE0001 list at once. An empty request skips this
            // loop and the query loop and returns an empty list after the transaction is opened
            // and closed.
            foreach (var OBJItem in Objets)
            {
                if (OBJItem.clsObjetEnvoi == null)
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF;

                }
                if (string.IsNullOrEmpty(OBJItem.clsObjetEnvoi.TYPEOPERATION))
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF;

                }

            }
            try
            {
                //démarrer une transaction Bdd
                clsDonnee.pvgDemarrerTransaction();

                // Every query runs inside the one transaction opened above, and the finally block
                // closes it once for all items.
                foreach (var OBJItem in Objets)
                {
                    OBJCLSOBJENVOI = new clsObjetEnvoi();
                    var OBJWSBLL = new clsWishlisttableWSBLL();
                    // Only OE_PARAM is copied, so whatever selection pvgChargerDansDataSet applies
                    // is driven by this value alone.
                    OBJCLSOBJENVOI.OE_PARAM = OBJItem.OE_PARAM;

                    OBJCLSOBJETRETOUR.SetValue(true, OBJWSBLL.pvgChargerDansDataSet(clsDonnee, OBJCLSOBJENVOI), "Operation successfully completed !!!");
                    if (OBJCLSOBJETRETOUR.OR_BOOLEEN)
                    {
                        // Only Tables[0] is read. A null dataset, or one with no tables, throws
                        // here and lands in a catch.
                        if (OBJCLSOBJETRETOUR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in OBJCLSOBJETRETOUR.OR_DATASET.Tables[0].Rows)
                            {
                                var OBJClientRetour = new clsWishlisttable();
                                OBJClientRetour.clsResultat = new clsResultat();

                                // Column names must match the query result exactly, or the DataRow
                                // indexer throws. Database nulls become empty strings, because
                                // DBNull.ToString returns one.
                                OBJClientRetour.WishListID = row["WishListID"].ToString();
                                OBJClientRetour.WishList_UserID = row["WishList_UserID"].ToString();
                                OBJClientRetour.ProductHeaderID = row["ProductHeaderID"].ToString();
                                OBJClientRetour.AddDate = row["AddDate"].ToString();
                                OBJClientRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                OBJClientRetour.clsResultat.SL_RESULTAT = "TRUE";
                                OBJClientRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                OBJSELF.Add(OBJClientRetour);
                            }
                        }
                        else
                        {
                            // A query with no rows adds one GNE0280 entry. For example, a two-item
                            // request where only the second query finds 3 rows yields four
                            // entries: the GNE0280 one, then 3 SUCCESS ones.
                            var OBJClientRetour = new clsWishlisttable();
                            OBJClientRetour.clsResultat = new clsResultat();
                            OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                            OBJClientRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            OBJSELF.Add(OBJClientRetour);
                        }
                    }
                    else
                    {
                        // A false flag gets the same code and message as an empty result, so a
                        // caller cannot tell the two apart from the entry.
                        var OBJClientRetour = new clsWishlisttable();
                        OBJClientRetour.clsResultat = new clsResultat();
                        OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                        OBJClientRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        OBJSELF.Add(OBJClientRetour);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                // Unlike pvgMajWishList, this catch neither clears the list nor resets the flag.
                // Rows gathered before the exception stay, the failure entry (with no
                // SL_CODEMESSAGE) comes last, and the finally block gets whatever flag
                // OBJCLSOBJETRETOUR held when the exception was raised.
                var OBJClientRetour = new clsWishlisttable();
                OBJClientRetour.clsResultat = new clsResultat();
                OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                OBJClientRetour.clsResultat.SL_MESSAGE = exc.Message;
                OBJSELF.Add(OBJClientRetour);
            }
            catch (Exception exc)
            {
                // Handled like the SqlException case, so earlier entries remain and this one is
                // appended after them.
                var OBJClientRetour = new clsWishlisttable();
                OBJClientRetour.clsResultat = new clsResultat();
                OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                OBJClientRetour.clsResultat.SL_MESSAGE = exc.Message;
                OBJSELF.Add(OBJClientRetour);

            }//essai
            finally
            {
                //clôturer la transaction Bdd
                clsDonnee.pvgTerminerTransaction(!OBJCLSOBJETRETOUR.OR_BOOLEEN);
            }//final


            // Callers need to check each entry's SL_RESULTAT, because one list can mix SUCCESS
            // rows with GNE0280 and exception entries.
            return OBJSELF;
        }
        /// <summary>
        /// Same flow as pvgListeWishList, but it calls pvgChargerDansDataSetPourCombo and maps only
        /// WishListID and AddDate. WishList_UserID and ProductHeaderID are never assigned on the
        /// returned entries.
        /// </summary>
        public List<clsWishlisttable> pvgListeWishListCombo(List<clsObjetEnvoiListe> Objets)
        {

            #region zone déclarations des variables
            clsObjetRetour OBJCLSOBJETRETOUR = new clsObjetRetour();
            clsObjetEnvoi OBJCLSOBJENVOI = new clsObjetEnvoi();
            //Creation de l'objet de connexion à la base
            OBJCLSOBJENVOI.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OBJCLSOBJENVOI.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OBJCLSOBJENVOI.OE_D;
            clsDonnee.vogUtilisateur = OBJCLSOBJENVOI.OE_X;

            // initialisation du résultat
            var OBJSELF = new List<clsWishlisttable>();
            //setting thread culture for DateTime format (gave me problems with SQLError when manipulating DateTime)
            CultureInfo ci = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            #endregion

            // The same two checks as in pvgListeWishList apply: the first failing item returns a
            // one-entry GNE0001 list before any transaction starts.
            foreach (var OBJItem in Objets)
            {
                if (OBJItem.clsObjetEnvoi == null)
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF;

                }
                if (string.IsNullOrEmpty(OBJItem.clsObjetEnvoi.TYPEOPERATION))
                {
                    var OBJClientRetour = new clsWishlisttable();
                    OBJClientRetour.clsResultat = new clsResultat();
                    OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                    OBJClientRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    OBJSELF.Add(OBJClientRetour);
                    return OBJSELF;

                }

            }
            try
            {
                //démarrer une transaction Bdd
                clsDonnee.pvgDemarrerTransaction();

                foreach (var OBJItem in Objets)
                {
                    OBJCLSOBJENVOI = new clsObjetEnvoi();
                    var OBJWSBLL = new clsWishlisttableWSBLL();
                    OBJCLSOBJENVOI.OE_PARAM = OBJItem.OE_PARAM;

                    // Only the BLL method differs from pvgListeWishList. Its first table needs
                    // just the WishListID and AddDate columns read below.
                    OBJCLSOBJETRETOUR.SetValue(true, OBJWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, OBJCLSOBJENVOI), "Operation successfully completed !!!");
                    if (OBJCLSOBJETRETOUR.OR_BOOLEEN)
                    {
                        // With zero rows, a single GNE0280 entry stands in for this item, appended
                        // among any rows from other items.
                        if (OBJCLSOBJETRETOUR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in OBJCLSOBJETRETOUR.OR_DATASET.Tables[0].Rows)
                            {
                                var OBJClientRetour = new clsWishlisttable();
                                OBJClientRetour.clsResultat = new clsResultat();

                                // A missing column throws and ends in a catch with the entries
                                // collected so far kept. AddDate text follows the fr-FR culture
                                // set above when the column holds a DateTime.
                                OBJClientRetour.WishListID = row["WishListID"].ToString();
                                OBJClientRetour.AddDate = row["AddDate"].ToString();
                                OBJClientRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                OBJClientRetour.clsResultat.SL_RESULTAT = "TRUE";
                                OBJClientRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                OBJSELF.Add(OBJClientRetour);
                            }
                        }
                        else
                        {
                            var OBJClientRetour = new clsWishlisttable();
                            OBJClientRetour.clsResultat = new clsResultat();
                            OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                            OBJClientRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                            OBJSELF.Add(OBJClientRetour);
                        }
                    }
                    else
                    {
                        // A false flag produces the same GNE0280 entry as an empty table.
                        var OBJClientRetour = new clsWishlisttable();
                        OBJClientRetour.clsResultat = new clsResultat();
                        OBJClientRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                        OBJClientRetour.clsResultat.SL_MESSAGE = "No items found !!!";
                        OBJSELF.Add(OBJClientRetour);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                // As in pvgListeWishList, earlier entries are kept, the flag is not reset, and the
                // failure entry is appended last.
                var OBJClientRetour = new clsWishlisttable();
                OBJClientRetour.clsResultat = new clsResultat();
                OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                OBJClientRetour.clsResultat.SL_MESSAGE = exc.Message;
                OBJSELF.Add(OBJClientRetour);
            }
            catch (Exception exc)
            {
                var OBJClientRetour = new clsWishlisttable();
                OBJClientRetour.clsResultat = new clsResultat();
                OBJClientRetour.clsResultat.SL_RESULTAT = "FALSE";
                OBJClientRetour.clsResultat.SL_MESSAGE = exc.Message;
                OBJSELF.Add(OBJClientRetour);

            }//essai
            finally
            {
                //clôturer la transaction Bdd
                clsDonnee.pvgTerminerTransaction(!OBJCLSOBJETRETOUR.OR_BOOLEEN);
            }//final


            // The list may be empty only when the request itself was empty, because every
            // processed item adds at least one entry.
            return OBJSELF;
        }
        #endregion
    }//Fin 
}//Fin
#endregion
