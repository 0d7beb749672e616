/*
 * Serves three operations of the partial service class: a discount list for combo boxes, a country
 * list, and a country write that acts on each item according to its TYPEOPERATION code. Each
 * method first copies the OE_D and OE_X app settings into the shared clsDonnee object and sets the
 * current thread to the fr-FR culture. It then checks every input item and returns a single error
 * entry at the first bad one, before any transaction is opened. Once all items pass, it opens a
 * transaction on clsDonnee, calls a WSBLL class once per item, and maps each result into DTO
 * entries whose clsResultat holds a code, a TRUE/FALSE flag and a message. Exceptions become an
 * error entry instead of being thrown, and a finally block ends the transaction with a flag taken
 * from the last result.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Net.Mail;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceModel.Channels;
using System.Threading;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using clsCountrytable = GarbeRix.DTO.clsCountrytable;
using clsDiscounttable = GarbeRix.DTO.clsDiscounttable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region Discounttable
        #region liste Discount Combo     

        /// <summary>
        /// Returns a flat list built from all request items: one entry per row loaded for each
        /// item, or one GNE0280 entry for an item that yields no rows. For example, if two items
        /// load 3 rows and 0 rows, the list holds 4 entries: three SUCCESS rows followed by one "No
        /// items found" entry. An empty Objets list returns an empty list.
        /// </summary>
        public List<clsDiscounttable> pvgListeDiscountCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vlObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlObjetEnvoi = new clsObjetEnvoi();

            // These settings go into clsDonnee as its key and user. The per-item request objects
            // built later carry only OE_PARAM, so the data layer can reach these values only
            // through clsDonnee.
            vlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjetEnvoi.OE_X;

            List<clsDiscounttable> vlLstDiscounttable = new List<clsDiscounttable>();
            // The thread keeps this culture after the method returns. Any culture-sensitive
            // formatting done later on the same thread, such as ToString on row values, uses
            // French rules.
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = customCulture;

            // This first pass only validates the items. A failure returns at once with a single
            // error entry and never reaches pvgDemarrerTransaction, so no transaction is left
            // open.
            foreach (clsObjetEnvoiListe instObj in Objets)
            {
                //Test Si valeur de sebtrabsmissio null
                if (instObj.clsObjetEnvoi == null)
                {
                    clsDiscounttable instDiscounttable = new clsDiscounttable();
                    instDiscounttable.clsResultat = new clsResultat();
                    instDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    instDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlLstDiscounttable.Add(instDiscounttable);
                    // The returned list holds only this error entry. Items after the bad one are
                    // not checked.
                    return vlLstDiscounttable;
                }
                //TYPEOPERATION
                //Verification si TYPEOPERATION obligatoire
                if (string.IsNullOrEmpty(instObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsDiscounttable instDiscounttable = new clsDiscounttable();
                    instDiscounttable.clsResultat = new clsResultat();
                    instDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    instDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlLstDiscounttable.Add(instDiscounttable);
                    return vlLstDiscounttable;
                }
            }
            try
            {
                // The transaction spans every item in the request, and the finally block below is
                // its only closing point.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe instObj in Objets)
                {
                    // A fresh request object is built for each item, so no OE_PARAM value carries
                    // over from one item to the next.
                    vlObjetEnvoi = new clsObjetEnvoi();
                    clsDiscounttableWSBLL vlClsDiscounttableWSBLL = new clsDiscounttableWSBLL();
                    vlObjetEnvoi.OE_PARAM = instObj.OE_PARAM;
                    // OR_BOOLEEN and OR_DATASET below are read from vlObjetRetour as SetValue
                    // fills it from the loaded DataSet. Only the first table of that DataSet is
                    // used.
                    vlObjetRetour.SetValue(true, vlClsDiscounttableWSBLL.pvgChargerDansDataSetPourCombo(this.clsDonnee, vlObjetEnvoi), "Operation successfully completed !!!"); //inform sur la chargement sur le dataset

                    if (vlObjetRetour.OR_BOOLEEN) //prendre la resultat de dataset si = true
                    {
                        // The DiscountID and DiscountTitle columns must exist in the first table.
                        // A missing column throws, and the general catch turns it into an error
                        // entry.
                        if (vlObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow vlDaRowItem in vlObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsDiscounttable instDiscounttable = new clsDiscounttable();
                                instDiscounttable.clsResultat = new clsResultat();
                                instDiscounttable.DiscountID = vlDaRowItem["DiscountID"].ToString();
                                instDiscounttable.DiscountTitle = vlDaRowItem["DiscountTitle"].ToString();
                                instDiscounttable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                instDiscounttable.clsResultat.SL_RESULTAT = "TRUE";
                                instDiscounttable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlLstDiscounttable.Add(instDiscounttable);
                            }
                        }
                        else
                        {
                            // The empty-table case and the case where OR_BOOLEEN is false both
                            // produce the same GNE0280 entry, so a caller cannot tell them apart
                            // from the result.
                            clsDiscounttable instDiscounttable = new clsDiscounttable();
                            instDiscounttable.clsResultat = new clsResultat();
                            instDiscounttable.clsResultat.SL_CODEMESSAGE ="GNE0280";
                            instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                            instDiscounttable.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlLstDiscounttable.Add(instDiscounttable);
                        }
                    }
                    else
                    {
                        clsDiscounttable instDiscounttable = new clsDiscounttable();
                        instDiscounttable.clsResultat = new clsResultat();
                        instDiscounttable.clsResultat.SL_CODEMESSAGE ="GNE0280";
                        instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                        instDiscounttable.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlLstDiscounttable.Add(instDiscounttable);
                    }
                    
                }


            }
            catch (SqlException sqlExc)
            {
                // An exception stops the loop. Entries already added stay in the list, this error
                // entry comes last, and SL_CODEMESSAGE is left unset.
                string strMessage = sqlExc.Message;
                clsDiscounttable instDiscounttable = new clsDiscounttable();
                instDiscounttable.clsResultat = new clsResultat();
                instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                instDiscounttable.clsResultat.SL_MESSAGE = strMessage;
                vlLstDiscounttable.Add(instDiscounttable);
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                clsDiscounttable instDiscounttable = new clsDiscounttable();
                instDiscounttable.clsResultat = new clsResultat();
                instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                instDiscounttable.clsResultat.SL_MESSAGE = strMessage;
                vlLstDiscounttable.Add(instDiscounttable);
            }
            finally
            {
                // If the BLL call threw, SetValue did not run for that item. The flag then comes
                // from the previous item's result, or from the initial state of vlObjetRetour for
                // the first item.
                clsDonnee.pvgTerminerTransaction(!vlObjetRetour.OR_BOOLEEN);
            }
            // This list is also returned after a caught exception, so callers must inspect each
            // clsResultat rather than expect an exception.
            return vlLstDiscounttable;
        }        
        #endregion

        #endregion

        #region Country
        #region mise a jour
        /// <summary>
        /// Returns one clsCountrytable that stands for the whole batch: the first validation error,
        /// the entry added last, or a default SUCCESS object when nothing was added.
        /// </summary>
        public clsCountrytable pvgMajCountry(List<clsCountrytable> Objets)
        {

            clsObjetRetour vlObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlObjetEnvoi = new clsObjetEnvoi();
            vlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjetEnvoi.OE_X;
            List<clsCountrytable> vlLstCountry = new List<clsCountrytable>();
            // vlEchec records a caught exception separately from OR_BOOLEEN, so the transaction
            // end call sees the failure even when the last SetValue reported true.
            bool vlEchec = false;
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = customCulture;
            // Validation covers every item before any write. A batch with one bad item in third
            // place writes nothing and returns that item's error.
            foreach (clsCountrytable instObj in Objets)
            {
                //Test Si valeur de sendS null
                if (instObj.clsObjetEnvoi == null)
                {
                    clsCountrytable instCountry = new clsCountrytable();
                    instCountry.clsResultat = new clsResultat();
                    instCountry.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    instCountry.clsResultat.SL_RESULTAT = "FALSE";
                    instCountry.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlLstCountry.Add(instCountry);
                    // vlLstCountry is still empty at this point, so index 0 is the error entry
                    // that was just added.
                    return vlLstCountry[0]; ;
                }
                //TYPEOPERATION
                //Verification si TYPEOPERATION obligatoire
                if (string.IsNullOrEmpty(instObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCountrytable instCountry = new clsCountrytable();
                    instCountry.clsResultat = new clsResultat();
                    instCountry.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    instCountry.clsResultat.SL_RESULTAT = "FALSE";
                    instCountry.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlLstCountry.Add(instCountry);
                    return vlLstCountry[0]; ;
                }
                //verification si CountryID est vide dans le maj ou suppresion
                //MAJ,suppresion
                if (string.IsNullOrEmpty(instObj.CountryID) && (instObj.clsObjetEnvoi.TYPEOPERATION == "1" || instObj.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    // Codes "1" and "2" need CountryID, and codes "0" and "1" need CountryTitle.
                    // For example, "2" with an empty title passes, while "1" must have both
                    // fields. Any other non-empty code passes both checks.
                    clsCountrytable instCountry = new clsCountrytable();
                    instCountry.clsResultat = new clsResultat();
                    instCountry.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    instCountry.clsResultat.SL_RESULTAT = "FALSE";
                    instCountry.clsResultat.SL_MESSAGE = "Mandatory input !!! CountryID";
                    vlLstCountry.Add(instCountry);
                    return vlLstCountry[0]; ;
                }
                //insert,MAJ
                if (string.IsNullOrEmpty(instObj.CountryTitle) && (instObj.clsObjetEnvoi.TYPEOPERATION == "0" || instObj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsCountrytable instCountry = new clsCountrytable();
                    instCountry.clsResultat = new clsResultat();
                    instCountry.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    instCountry.clsResultat.SL_RESULTAT = "FALSE";
                    instCountry.clsResultat.SL_MESSAGE = "Mandatory input !!! CountryTitle";
                    vlLstCountry.Add(instCountry);
                    return vlLstCountry[0]; ;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsCountrytable instObj in Objets)
                {
                    vlObjetEnvoi = new clsObjetEnvoi();
                    clsCountrytableWSBLL vlClsCountryWSBLL = new clsCountrytableWSBLL();
                    // The BOJ type used here is different from the DTO clsCountrytable received as
                    // input. Only the ID, the title and the operation code are copied across.
                    GarbeRix.BOJ.clsCountrytable vlObjetEnvoiSend = new GarbeRix.BOJ.clsCountrytable();

                    vlObjetEnvoiSend.CountryID = instObj.CountryID;
                    vlObjetEnvoiSend.CountryTitle = instObj.CountryTitle;

                    vlObjetEnvoiSend.TYPEOPERATION = instObj.clsObjetEnvoi.TYPEOPERATION;
                    // vlObjetEnvoi here is a fresh object with no OE_PARAM or settings, so the key
                    // and user reach the BLL only through clsDonnee.
                    vlObjetRetour.SetValue(true, vlClsCountryWSBLL.pvgMiseajour(this.clsDonnee, vlObjetEnvoiSend, vlObjetEnvoi), "Operation successfully completed !!!");

                    // A success entry is added only when OR_BOOLEEN is true. A false result adds
                    // nothing, but it still makes the transaction end call receive true.
                    if (vlObjetRetour.OR_BOOLEEN)
                    {

                        clsCountrytable instcountry = new clsCountrytable();
                        instcountry.clsResultat = new clsResultat();
                        instcountry.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        instcountry.clsResultat.SL_RESULTAT = "TRUE";
                        instcountry.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        vlLstCountry.Add(instcountry);

                    }
                }


            }
            catch (SqlException sqlExc)
            {
                // As in the list methods, the loop stops at the exception and its message becomes
                // the final entry in the list. For example, if the second of three items throws,
                // the list holds one success entry and then this one.
                vlEchec = true;
                string strMessage = sqlExc.Message;
                clsCountrytable instCountry = new clsCountrytable();
                instCountry.clsResultat = new clsResultat();
                instCountry.clsResultat.SL_RESULTAT = "FALSE";
                instCountry.clsResultat.SL_MESSAGE = strMessage;
                vlLstCountry.Add(instCountry);
            }
            catch (Exception ex)
            {
                vlEchec = true;
                string strMessage = ex.Message;
                clsCountrytable instCountry = new clsCountrytable();
                instCountry.clsResultat = new clsResultat();
                instCountry.clsResultat.SL_RESULTAT = "FALSE";
                instCountry.clsResultat.SL_MESSAGE = strMessage;
                vlLstCountry.Add(instCountry);
            }
            finally
            {
                // Passes true whenever the last SetValue left OR_BOOLEEN false or any exception
                // was caught. Success entries already in the list still reach the caller through
                // the return below, but only the last one is returned.
                clsDonnee.pvgTerminerTransaction(vlEchec || !vlObjetRetour.OR_BOOLEEN);
            }
            // After a caught exception, the last entry is always the error entry. An empty input
            // list, or a batch in which no item reached OR_BOOLEEN true, returns this default
            // success object.
            return vlLstCountry.Count > 0 ? vlLstCountry[vlLstCountry.Count - 1] : new clsCountrytable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };


        }
        #endregion

        #region liste

        /// <summary>
        /// Same flow as pvgListeDiscountCombo, but it calls pvgChargerDansDataSet on the country
        /// BLL and maps the CountryID and CountryTitle columns. The variables keep their discount
        /// names even though they hold country entries.
        /// </summary>
        public List<clsCountrytable> pvgListeCountry(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vlObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlObjetEnvoi = new clsObjetEnvoi();

            vlObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjetEnvoi.OE_X;

            List<clsCountrytable> vlLstDiscounttable = new List<clsCountrytable>();
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = customCulture;

            // A null clsObjetEnvoi or an empty TYPEOPERATION on any item stops the method here,
            // before the transaction starts. TYPEOPERATION is not passed on, and only OE_PARAM
            // goes to the BLL.
            foreach (clsObjetEnvoiListe instObj in Objets)
            {
                //Test Si valeur de sebtrabsmissio null
                if (instObj.clsObjetEnvoi == null)
                {
                    clsCountrytable instDiscounttable = new clsCountrytable();
                    instDiscounttable.clsResultat = new clsResultat();
                    instDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    instDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlLstDiscounttable.Add(instDiscounttable);
                    return vlLstDiscounttable;
                }
                //TYPEOPERATION
                //Verification si TYPEOPERATION obligatoire
                if (string.IsNullOrEmpty(instObj.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsCountrytable instDiscounttable = new clsCountrytable();
                    instDiscounttable.clsResultat = new clsResultat();
                    instDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                    instDiscounttable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlLstDiscounttable.Add(instDiscounttable);
                    return vlLstDiscounttable;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe instObj in Objets)
                {
                    vlObjetEnvoi = new clsObjetEnvoi();
                    clsCountrytableWSBLL vlClsDiscounttableWSBLL = new clsCountrytableWSBLL();
                    vlObjetEnvoi.OE_PARAM = instObj.OE_PARAM;
                    // One call per request item. With two items that load 2 and 4 rows, the result
                    // holds six country entries in input order.
                    vlObjetRetour.SetValue(true, vlClsDiscounttableWSBLL.pvgChargerDansDataSet(this.clsDonnee, vlObjetEnvoi), "Operation successfully completed !!!"); //inform sur la chargement sur le dataset

                    if (vlObjetRetour.OR_BOOLEEN) //prendre la resultat de dataset si = true
                    {
                        if (vlObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow vlDaRowItem in vlObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsCountrytable instDiscounttable = new clsCountrytable();
                                instDiscounttable.clsResultat = new clsResultat();
                                // ToString gives an empty string for a DBNull cell, so a null
                                // column shows up as an empty field rather than an error.
                                instDiscounttable.CountryID = vlDaRowItem["CountryID"].ToString();
                                instDiscounttable.CountryTitle = vlDaRowItem["CountryTitle"].ToString();
                                instDiscounttable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                instDiscounttable.clsResultat.SL_RESULTAT = "TRUE";
                                instDiscounttable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlLstDiscounttable.Add(instDiscounttable);
                            }
                        }
                        else
                        {
                            // An empty first table adds a single GNE0280 entry for this item, and
                            // the loop then moves on to the next item.
                            clsCountrytable instDiscounttable = new clsCountrytable();
                            instDiscounttable.clsResultat = new clsResultat();
                            instDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                            instDiscounttable.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlLstDiscounttable.Add(instDiscounttable);
                        }
                    }
                    else
                    {
                        clsCountrytable instDiscounttable = new clsCountrytable();
                        instDiscounttable.clsResultat = new clsResultat();
                        instDiscounttable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                        instDiscounttable.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlLstDiscounttable.Add(instDiscounttable);
                    }

                }


            }
            catch (SqlException sqlExc)
            {
                // Entries built before the exception remain in the list, and this entry carries
                // only the exception message and the FALSE flag.
                string strMessage = sqlExc.Message;
                clsCountrytable instDiscounttable = new clsCountrytable();
                instDiscounttable.clsResultat = new clsResultat();
                instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                instDiscounttable.clsResultat.SL_MESSAGE = strMessage;
                vlLstDiscounttable.Add(instDiscounttable);
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                clsCountrytable instDiscounttable = new clsCountrytable();
                instDiscounttable.clsResultat = new clsResultat();
                instDiscounttable.clsResultat.SL_RESULTAT = "FALSE";
                instDiscounttable.clsResultat.SL_MESSAGE = strMessage;
                vlLstDiscounttable.Add(instDiscounttable);
            }
            finally
            {
                // The flag reflects only the last SetValue that completed. Earlier items whose
                // load returned false do not affect it.
                clsDonnee.pvgTerminerTransaction(!vlObjetRetour.OR_BOOLEEN);
            }
            // The caller gets all success and error entries together, so it has to check
            // SL_RESULTAT on each entry.
            return vlLstDiscounttable;
        }
        #endregion

        #endregion
    }
}
