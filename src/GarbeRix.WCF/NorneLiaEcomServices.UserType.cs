/*
 * Exposes three service operations for user types: a batch update, a list load and a combo list
 * load. Each one copies two settings onto the shared clsDonnee field and sets the thread culture.
 * It then checks every request and returns an error result at the first bad one, before any
 * database work. Only then does it open one transaction through clsDonnee, hand each request to
 * clsUsertypetableWSBLL and close the transaction in finally. Results and errors come back as
 * clsUsertypetable objects whose clsResultat holds a message code, a "TRUE"/"FALSE" flag and a
 * message text.
 */
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using System.Data.SqlClient;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.WSTOOLS;
using System.Configuration;
using System.Data;
using GarbeRix.WSBLL;
using System;
using GarbeRix.DTO.Common;
using clsUsertypetable = GarbeRix.DTO.clsUsertypetable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region   -------------Methodes de la case UserType-------------
          /*---------------Methodes de la case UserType-------------*/
        //Méthode de la mise à jour d'une case UserType
        public clsUsertypetable pvgMajUserType(List<clsUsertypetable> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // The settings are read on every call and copied onto clsDonnee, a field shared by the
            // class, before any validation or database call.
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsUsertypetable> ListclsUsertypetable = new List<clsUsertypetable>();
            // Sets the culture on the current thread, not only for this method, so number and date
            // text on this thread then follows fr-FR rules, for example 1,5 rather than 1.5.
            CultureInfo crtUserCulture = new CultureInfo("fr-FR");  // Or whichever culture you wish to use
            Thread.CurrentThread.CurrentCulture = crtUserCulture;
            // Validates every item before the transaction starts, so one bad item in a batch stops
            // the call before anything is written.
            foreach (clsUsertypetable clsObjet in Objets)
            {
                if (clsObjet.clsObjetEnvoi == null)
                {
                    clsUsertypetable clsResultClasse = new clsUsertypetable();
                    clsResultClasse.clsResultat = new clsResultat();
                    clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                    clsResultClasse.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ListclsUsertypetable.Add(clsResultClasse);
                    // The list is still empty at this point, so index 0 is always the error just
                    // added.
                    return ListclsUsertypetable[0];
                }
                if (string.IsNullOrEmpty(clsObjet.clsObjetEnvoi.TYPEOPERATION))
                {

                    clsUsertypetable clsResultClasse = new clsUsertypetable();
                    clsResultClasse.clsResultat = new clsResultat();
                    clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                    clsResultClasse.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ListclsUsertypetable.Add(clsResultClasse);
                    return ListclsUsertypetable[0];
                }
                // UserTypeID is required when TYPEOPERATION is "1" or "2".
                if (string.IsNullOrEmpty(clsObjet.UserTypeID) && (clsObjet.clsObjetEnvoi.TYPEOPERATION == "1" || clsObjet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {

                    clsUsertypetable clsResultClasse = new clsUsertypetable();
                    clsResultClasse.clsResultat = new clsResultat();
                    clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                    clsResultClasse.clsResultat.SL_MESSAGE = "Mandatory input !!! UserTypeID";
                    ListclsUsertypetable.Add(clsResultClasse);
                    return ListclsUsertypetable[0];
                }
                // UserType is required for "0" or "1". For example, "1" needs both fields, "0"
                // needs only UserType, "2" needs only UserTypeID, and any other value needs
                // neither.
                if (string.IsNullOrEmpty(clsObjet.UserType) && (clsObjet.clsObjetEnvoi.TYPEOPERATION == "0" || clsObjet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {

                    clsUsertypetable clsResultClasse = new clsUsertypetable();
                    clsResultClasse.clsResultat = new clsResultat();
                    clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                    clsResultClasse.clsResultat.SL_MESSAGE = "Mandatory input !!! UserType";
                    ListclsUsertypetable.Add(clsResultClasse);
                    return ListclsUsertypetable[0];
                }
            }
            // Set by both catch blocks so that finally can tell an exception apart from a normal
            // end.
            bool vlbEchec = false;
            try
            {
                // A single transaction covers the whole batch, so the outcome decided in finally
                // applies to every item.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsUsertypetable clsObjet in Objets)
                {
                    // A fresh envoi object is passed to the update. It does not carry the OE_D and
                    // OE_X values read above; those were copied onto clsDonnee.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsUsertypetableWSBLL clsUsertypetableWSBLL = new clsUsertypetableWSBLL();
                    GarbeRix.BOJ.clsUsertypetable clsUsertypetable = new GarbeRix.BOJ.clsUsertypetable();
                    clsUsertypetable.UserTypeID = clsObjet.UserTypeID;
                    clsUsertypetable.UserType = clsObjet.UserType;
                    // TYPEOPERATION comes from the request's envoi object but travels to the
                    // update on the business object.
                    clsUsertypetable.TYPEOPERATION = clsObjet.clsObjetEnvoi.TYPEOPERATION;
                    // clsObjetRetour is reused for every item, so after the loop OR_BOOLEEN
                    // reflects the last item that was processed.
                    clsObjetRetour.SetValue(true, clsUsertypetableWSBLL.pvgMiseajour(clsDonnee, clsUsertypetable, clsObjetEnvoi), "Operation successfully completed !!!");
                    // A success entry is added only when OR_BOOLEEN is true. Otherwise the item
                    // adds nothing, and if no item adds an entry, the default success at the end
                    // is returned.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {

                        clsUsertypetable clsResultClasse = new clsUsertypetable();
                        clsResultClasse.clsResultat = new clsResultat();
                        clsResultClasse.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsResultClasse.clsResultat.SL_RESULTAT = "TRUE";
                        clsResultClasse.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        ListclsUsertypetable.Add(clsResultClasse);
                    }
                }

            }
            catch (SqlException ex)
            {
                vlbEchec = true;
                clsUsertypetable clsResultClasse = new clsUsertypetable();
                clsResultClasse.clsResultat = new clsResultat();
                clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                clsResultClasse.clsResultat.SL_MESSAGE = ex.Message;
                // The error is inserted at index 0 so it wins over any earlier successes. For
                // example, if item 1 succeeds and item 2 throws, the list becomes [error, success]
                // and the error is returned.
                ListclsUsertypetable.Insert(0, clsResultClasse);

            }
            catch (Exception ex)
            {
                vlbEchec = true;
                clsUsertypetable clsResultClasse = new clsUsertypetable();
                clsResultClasse.clsResultat = new clsResultat();
                clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                clsResultClasse.clsResultat.SL_MESSAGE = ex.Message;
                ListclsUsertypetable.Insert(0, clsResultClasse);

            }
            finally
            {
                // Passes false only when OR_BOOLEEN is true and no exception was caught. For
                // example, true and not true gives true, so false is passed. Any other outcome
                // passes true.
                clsDonnee.pvgTerminerTransaction(clsObjetRetour.OR_BOOLEEN && !vlbEchec ? false : true);
            }
            // An empty list, such as from an empty input or from no item setting OR_BOOLEEN,
            // yields a new success result rather than an index error.
            return ListclsUsertypetable.Count > 0 ? ListclsUsertypetable[0] : new clsUsertypetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        /*
        //Méthode du chargement dans un dataset des cases UserType
        */
        public List<clsUsertypetable> pvgListeUserType(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsUsertypetable> ListclsUsertypetable = new List<clsUsertypetable>();
            CultureInfo crtUserCulture = new CultureInfo("fr-FR");  // Or whichever culture you wish to use
            Thread.CurrentThread.CurrentCulture = crtUserCulture;
            // Checks only that each request has an envoi object with a TYPEOPERATION; an error
            // here returns a list holding just that one entry.
            foreach (clsObjetEnvoiListe clsObjet in Objets)
            {
                if (clsObjet.clsObjetEnvoi == null)
                {
                    clsUsertypetable clsResultClasse = new clsUsertypetable();
                    clsResultClasse.clsResultat = new clsResultat();
                    clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                    clsResultClasse.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ListclsUsertypetable.Add(clsResultClasse);
                    return ListclsUsertypetable;
                }
                if (string.IsNullOrEmpty(clsObjet.clsObjetEnvoi.TYPEOPERATION))
                {

                    clsUsertypetable clsResultClasse = new clsUsertypetable();
                    clsResultClasse.clsResultat = new clsResultat();
                    clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                    clsResultClasse.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ListclsUsertypetable.Add(clsResultClasse);
                    return ListclsUsertypetable;
                }
            }
            try
            {
                // The loads run inside a transaction opened on the shared clsDonnee.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe clsObjet in Objets)
                {
                    // Of each request, only OE_PARAM is forwarded to the load.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsUsertypetableWSBLL clsUsertypetableWSBLL = new clsUsertypetableWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjet.OE_PARAM;
                    // OR_BOOLEEN after this call chooses between mapping rows and adding the "No
                    // items found" entry.
                    clsObjetRetour.SetValue(true, clsUsertypetableWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read. A missing table or
                        // a null DataSet throws, and the general catch below turns that into a
                        // FALSE entry.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUsertypetable clsResultClasse = new clsUsertypetable();
                                clsResultClasse.clsResultat = new clsResultat();
                                // DataRow columns are read by name. A DBNull value turns into an
                                // empty string through ToString.
                                clsResultClasse.UserTypeID = dr["UserTypeID"].ToString();
                                clsResultClasse.UserType = dr["UserType"].ToString();
                                clsResultClasse.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsResultClasse.clsResultat.SL_RESULTAT = "TRUE";
                                clsResultClasse.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ListclsUsertypetable.Add(clsResultClasse);
                            }
                        }
                        else
                        {
                            // An empty result adds one GNE0280 entry instead of rows. For example,
                            // if request 1 returns three rows and request 2 returns none, the list
                            // holds four entries: three SUCCESS and one GNE0280.
                            clsUsertypetable clsResultClasse = new clsUsertypetable();
                            clsResultClasse.clsResultat = new clsResultat();
                            clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                            clsResultClasse.clsResultat.SL_MESSAGE = "No items found !!!";
                            ListclsUsertypetable.Add(clsResultClasse);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN is reported the same way as an empty table.
                        clsUsertypetable clsResultClasse = new clsUsertypetable();
                        clsResultClasse.clsResultat = new clsResultat();
                        clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                        clsResultClasse.clsResultat.SL_MESSAGE = "No items found !!!";
                        ListclsUsertypetable.Add(clsResultClasse);
                    }
                }
            }
            catch (SqlException ex)
            {
                clsUsertypetable clsResultClasse = new clsUsertypetable();
                clsResultClasse.clsResultat = new clsResultat();
                clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                clsResultClasse.clsResultat.SL_MESSAGE = ex.Message;
                // Errors are appended after any rows already collected, so callers must scan the
                // whole list rather than read only the first entry.
                ListclsUsertypetable.Add(clsResultClasse);

            }
            catch (Exception ex)
            {
                clsUsertypetable clsResultClasse = new clsUsertypetable();
                clsResultClasse.clsResultat = new clsResultat();
                clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                clsResultClasse.clsResultat.SL_MESSAGE = ex.Message;
                ListclsUsertypetable.Add(clsResultClasse);

            }
            finally
            {
                // The argument depends only on the last OR_BOOLEEN: false when it is true, true
                // otherwise. An exception thrown after a successful load still passes false.
                clsDonnee.pvgTerminerTransaction(clsObjetRetour.OR_BOOLEEN ? false : true);
            }
            // The list is never empty for a non-empty input that passes validation: each request
            // adds rows or a "No items found" entry, or an error is appended.
            return ListclsUsertypetable;
        }
        /*
        //Méthode du chargement d'une combo des cases UserType
        */
        public List<clsUsertypetable> pvgListeUserTypeCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsUsertypetable> ListclsUsertypetable = new List<clsUsertypetable>();
            CultureInfo crtUserCulture = new CultureInfo("fr-FR");  // Or whichever culture you wish to use
            Thread.CurrentThread.CurrentCulture = crtUserCulture;
            // Validation matches the list load: an envoi object and a TYPEOPERATION are required,
            // and the first failure returns at once.
            foreach (clsObjetEnvoiListe clsObjet in Objets)
            {
                if (clsObjet.clsObjetEnvoi == null)
                {
                    clsUsertypetable clsResultClasse = new clsUsertypetable();
                    clsResultClasse.clsResultat = new clsResultat();
                    clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                    clsResultClasse.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ListclsUsertypetable.Add(clsResultClasse);
                    return ListclsUsertypetable;
                }
                if (string.IsNullOrEmpty(clsObjet.clsObjetEnvoi.TYPEOPERATION))
                {

                    clsUsertypetable clsResultClasse = new clsUsertypetable();
                    clsResultClasse.clsResultat = new clsResultat();
                    clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                    clsResultClasse.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ListclsUsertypetable.Add(clsResultClasse);
                    return ListclsUsertypetable;
                }
            }
            try
            {
                // One transaction wraps every combo load for the request list.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe clsObjet in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsUsertypetableWSBLL clsUsertypetableWSBLL = new clsUsertypetableWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjet.OE_PARAM;
                    // The combo load gets only OE_PARAM, on a fresh envoi object.
                    clsObjetRetour.SetValue(true, clsUsertypetableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Each request's rows are appended in turn, so the results of several
                        // requests end up merged into one list.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsUsertypetable clsResultClasse = new clsUsertypetable();
                                clsResultClasse.clsResultat = new clsResultat();
                                clsResultClasse.UserTypeID = dr["UserTypeID"].ToString();
                                clsResultClasse.UserType = dr["UserType"].ToString();
                                clsResultClasse.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsResultClasse.clsResultat.SL_RESULTAT = "TRUE";
                                clsResultClasse.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ListclsUsertypetable.Add(clsResultClasse);
                            }
                        }
                        else
                        {
                            // A request with no rows adds one GNE0280 entry among the other
                            // results.
                            clsUsertypetable clsResultClasse = new clsUsertypetable();
                            clsResultClasse.clsResultat = new clsResultat();
                            clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                            clsResultClasse.clsResultat.SL_MESSAGE = "No items found !!!";
                            ListclsUsertypetable.Add(clsResultClasse);
                        }
                    }
                    else
                    {
                        clsUsertypetable clsResultClasse = new clsUsertypetable();
                        clsResultClasse.clsResultat = new clsResultat();
                        clsResultClasse.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                        clsResultClasse.clsResultat.SL_MESSAGE = "No items found !!!";
                        ListclsUsertypetable.Add(clsResultClasse);
                    }
                }
            }
            catch (SqlException ex)
            {
                clsUsertypetable clsResultClasse = new clsUsertypetable();
                clsResultClasse.clsResultat = new clsResultat();
                clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                clsResultClasse.clsResultat.SL_MESSAGE = ex.Message;
                // Errors are appended at the end, after any rows from earlier requests.
                ListclsUsertypetable.Add(clsResultClasse);

            }
            catch (Exception ex)
            {
                clsUsertypetable clsResultClasse = new clsUsertypetable();
                clsResultClasse.clsResultat = new clsResultat();
                clsResultClasse.clsResultat.SL_RESULTAT = "FALSE";
                clsResultClasse.clsResultat.SL_MESSAGE = ex.Message;
                ListclsUsertypetable.Add(clsResultClasse);

            }
            finally
            {
                // As in the list load, only the last OR_BOOLEEN decides the argument, not whether
                // an exception occurred.
                clsDonnee.pvgTerminerTransaction(clsObjetRetour.OR_BOOLEEN ? false : true);
            }
            return ListclsUsertypetable;
        }
         #endregion
        
    }
}
