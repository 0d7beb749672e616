/*
 * Exposes three service operations on one partial class: two read address types, and one applies
 * status changes. Each operation copies the OE_D and OE_X app settings into the class-level
 * clsDonnee and sets the thread culture to fr-FR. It then checks every input item, answering with
 * a single failure entry at the first bad one. Only after that does it open a transaction, call a
 * fresh WSBLL object for each item, and turn each outcome into a DTO carrying a clsResultat. The
 * finally block always calls pvgTerminerTransaction with a flag built from
 * clsObjetRetour.OR_BOOLEEN.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;

using System.Globalization;
using System.Threading;

using GarbeRix.WSTOOLS;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using System.Data;
using clsObjetRetour = GarbeRix.BOJ.clsObjetRetour;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsAddresstypetable = GarbeRix.DTO.clsAddresstypetable;
using clsStatustable = GarbeRix.DTO.clsStatustable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices 
    {
        //************************************   ADDRESSTYPETABLE ************************** //
        public List<clsAddresstypetable> pvgListeAddressType(List<clsObjetEnvoiListe> Objets)
        {
            // Declared before the try block because the finally block reads OR_BOOLEEN from it,
            // including when an exception stops the loop early.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // ConfigurationManager.AppSettings returns null for a missing key, and these values go
            // unchecked into clsDonnee. This clsObjetEnvoi only carries them there; the processing
            // loop replaces it.
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            // clsDonnee is state shared across the class, so these two assignments must happen
            // before pvgDemarrerTransaction opens the transaction.
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsAddresstypetable> vlLstAddresstypetableListe = new List<clsAddresstypetable>();

            CultureInfo culture;
            culture = new CultureInfo("fr-FR");

            // Sets the culture for culture-sensitive conversions on this thread, such as ToString
            // on non-string column values below. Nothing in this method sets it back.
            Thread.CurrentThread.CurrentCulture = culture;

            // A first pass checks every item before any database work, so bad input never opens a
            // transaction. An empty Objets list skips both loops, opens and ends an empty
            // transaction, and returns an empty list.
            foreach (clsObjetEnvoiListe vlObjetEnvoiListe in Objets)
            {
                // The first item without a clsObjetEnvoi ends the call with a one-entry list coded
                // GNE0001; later items are not checked.
                if (vlObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsAddresstypetable vlobjAddresstypetable = new clsAddresstypetable();
                    vlobjAddresstypetable.clsResultat = new clsResultat();
                    vlobjAddresstypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlobjAddresstypetable.clsResultat.SL_RESULTAT = "FALSE";
                    vlobjAddresstypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlLstAddresstypetableListe.Add(vlobjAddresstypetable);
                    return vlLstAddresstypetableListe;
                }

                // TYPEOPERATION only has to be non-empty here; its value plays no part in the
                // listing path below.
                if (string.IsNullOrEmpty(vlObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsAddresstypetable vlobjAddresstypetable = new clsAddresstypetable();
                    vlobjAddresstypetable.clsResultat = new clsResultat();
                    vlobjAddresstypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlobjAddresstypetable.clsResultat.SL_RESULTAT = "FALSE";
                    vlobjAddresstypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlLstAddresstypetableListe.Add(vlobjAddresstypetable);
                    return vlLstAddresstypetableListe;
                }

            }

            try
            {
                // Starting the transaction inside the try block lets both catch blocks record a
                // failure, while the finally block still ends the transaction.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe vlObjetEnvoiListe in Objets)
                {
                    // Each item gets a new clsObjetEnvoi carrying only its OE_PARAM; the key and
                    // user values reach the BLL through clsDonnee instead.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsAddresstypetableWSBLL vlobjAddresstypetable = new clsAddresstypetableWSBLL();
                    clsObjetEnvoi.OE_PARAM = vlObjetEnvoiListe.OE_PARAM;
                    // The DataSet returned by the BLL is wrapped with a true flag and a success
                    // message; the next line reads that flag back through OR_BOOLEEN.
                    clsObjetRetour.SetValue(true, vlobjAddresstypetable.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table is read, and each row becomes one success entry.
                        // For example, two items returning 3 rows and 0 rows give four entries:
                        // three SUCCESS entries and one GNE0280 entry.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsAddresstypetable vlobjAddresstypetable2 = new clsAddresstypetable();
                                vlobjAddresstypetable2.clsResultat = new clsResultat();
                                // On a DBNull cell, ToString gives an empty string. A missing
                                // column throws an ArgumentException, which ends up in the generic
                                // catch block.
                                vlobjAddresstypetable2.AddressTypeID = row["AddressTypeID"].ToString();
                                vlobjAddresstypetable2.AddressType = row["AddressType"].ToString();

                                vlobjAddresstypetable2.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vlobjAddresstypetable2.clsResultat.SL_RESULTAT = "TRUE";
                                vlobjAddresstypetable2.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlLstAddresstypetableListe.Add(vlobjAddresstypetable2);
                            }
                        }
                        else
                        {
                            clsAddresstypetable vlobjAddresstypetable3 = new clsAddresstypetable();
                            vlobjAddresstypetable3.clsResultat = new clsResultat();
                            vlobjAddresstypetable3.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vlobjAddresstypetable3.clsResultat.SL_RESULTAT = "FALSE";
                            vlobjAddresstypetable3.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlLstAddresstypetableListe.Add(vlobjAddresstypetable3);
                        }
                    }
                    else
                    {
                        // Uses the same GNE0280 code and message as the empty-table case, so
                        // callers cannot tell the two outcomes apart.
                        clsAddresstypetable vlobjAddresstypetable4 = new clsAddresstypetable();
                        vlobjAddresstypetable4.clsResultat = new clsResultat();
                        vlobjAddresstypetable4.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vlobjAddresstypetable4.clsResultat.SL_RESULTAT = "FALSE";
                        vlobjAddresstypetable4.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlLstAddresstypetableListe.Add(vlobjAddresstypetable4);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException vleSQLex)
            {
                // Entries added before the failure stay in the list, so the caller can get
                // successes followed by this error entry. SL_CODEMESSAGE is left unset here.
                clsAddresstypetable vlobjAddresstypetable = new clsAddresstypetable();
                vlobjAddresstypetable.clsResultat = new clsResultat();
                vlobjAddresstypetable.clsResultat.SL_RESULTAT = "FALSE";
                vlobjAddresstypetable.clsResultat.SL_MESSAGE = vleSQLex.Message;
                vlLstAddresstypetableListe.Add(vlobjAddresstypetable);
            }
            catch (Exception vleEx)
            {
                // The SqlException handler comes first because SqlException derives from
                // Exception; putting this general handler first would never let the specific one
                // run.
                clsAddresstypetable vlobjAddresstypetable = new clsAddresstypetable();
                vlobjAddresstypetable.clsResultat = new clsResultat();
                vlobjAddresstypetable.clsResultat.SL_RESULTAT = "FALSE";
                vlobjAddresstypetable.clsResultat.SL_MESSAGE = vleEx.Message;
                vlLstAddresstypetableListe.Add(vlobjAddresstypetable);
            }
            finally
            {
                // The flag depends only on the state left by the last SetValue. Neither catch
                // block changes clsObjetRetour, whereas pvgMajStatus also ORs in its own error
                // flag.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return vlLstAddresstypetableListe;
        }

        /// <summary>
        /// Same flow, validation and messages as pvgListeAddressType. Only the BLL call differs,
        /// and its first table must still hold AddressTypeID and AddressType columns.
        /// </summary>
        public List<clsAddresstypetable> pvgListeAddressTypeCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsAddresstypetable> vlLstAddresstypetableListe = new List<clsAddresstypetable>();

            CultureInfo culture;
            culture = new CultureInfo("fr-FR");

            Thread.CurrentThread.CurrentCulture = culture;

            foreach (clsObjetEnvoiListe vlObjetEnvoiListe in Objets)
            {
                if (vlObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsAddresstypetable vlobjAddresstypetable = new clsAddresstypetable();
                    vlobjAddresstypetable.clsResultat = new clsResultat();
                    vlobjAddresstypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlobjAddresstypetable.clsResultat.SL_RESULTAT = "FALSE";
                    vlobjAddresstypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlLstAddresstypetableListe.Add(vlobjAddresstypetable);
                    return vlLstAddresstypetableListe;
                }

                if (string.IsNullOrEmpty(vlObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsAddresstypetable vlobjAddresstypetable = new clsAddresstypetable();
                    vlobjAddresstypetable.clsResultat = new clsResultat();
                    vlobjAddresstypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlobjAddresstypetable.clsResultat.SL_RESULTAT = "FALSE";
                    vlobjAddresstypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlLstAddresstypetableListe.Add(vlobjAddresstypetable);
                    return vlLstAddresstypetableListe;
                }

            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe vlObjetEnvoiListe in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsAddresstypetableWSBLL vlobjAddresstypetable = new clsAddresstypetableWSBLL();
                    clsObjetEnvoi.OE_PARAM = vlObjetEnvoiListe.OE_PARAM;
                    // The combo loader receives the same clsDonnee and an envelope holding only
                    // OE_PARAM, and its result is checked exactly like the full listing.
                    clsObjetRetour.SetValue(true, vlobjAddresstypetable.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsAddresstypetable vlobjAddresstypetable2 = new clsAddresstypetable();
                                vlobjAddresstypetable2.clsResultat = new clsResultat();
                                vlobjAddresstypetable2.AddressTypeID = row["AddressTypeID"].ToString();
                                vlobjAddresstypetable2.AddressType = row["AddressType"].ToString();

                                // Every mapped row carries its own SUCCESS result, so a combo list
                                // of n rows holds n success entries and no separate summary entry.
                                vlobjAddresstypetable2.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                vlobjAddresstypetable2.clsResultat.SL_RESULTAT = "TRUE";
                                vlobjAddresstypetable2.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlLstAddresstypetableListe.Add(vlobjAddresstypetable2);
                            }
                        }
                        else
                        {
                            clsAddresstypetable vlobjAddresstypetable3 = new clsAddresstypetable();
                            vlobjAddresstypetable3.clsResultat = new clsResultat();
                            vlobjAddresstypetable3.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vlobjAddresstypetable3.clsResultat.SL_RESULTAT = "FALSE";
                            vlobjAddresstypetable3.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlLstAddresstypetableListe.Add(vlobjAddresstypetable3);
                        }
                    }
                    else
                    {
                        clsAddresstypetable vlobjAddresstypetable4 = new clsAddresstypetable();
                        vlobjAddresstypetable4.clsResultat = new clsResultat();
                        vlobjAddresstypetable4.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vlobjAddresstypetable4.clsResultat.SL_RESULTAT = "FALSE";
                        vlobjAddresstypetable4.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlLstAddresstypetableListe.Add(vlobjAddresstypetable4);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException vleSQLex)
            {
                clsAddresstypetable vlobjAddresstypetable = new clsAddresstypetable();
                vlobjAddresstypetable.clsResultat = new clsResultat();
                vlobjAddresstypetable.clsResultat.SL_RESULTAT = "FALSE";
                vlobjAddresstypetable.clsResultat.SL_MESSAGE = vleSQLex.Message;
                vlLstAddresstypetableListe.Add(vlobjAddresstypetable);
            }
            catch (Exception vleEx)
            {
                clsAddresstypetable vlobjAddresstypetable = new clsAddresstypetable();
                vlobjAddresstypetable.clsResultat = new clsResultat();
                vlobjAddresstypetable.clsResultat.SL_RESULTAT = "FALSE";
                vlobjAddresstypetable.clsResultat.SL_MESSAGE = vleEx.Message;
                vlLstAddresstypetableListe.Add(vlobjAddresstypetable);
            }
            finally
            {
                // As in the listing method, the flag comes only from OR_BOOLEEN, whatever either
                // catch block recorded.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            return vlLstAddresstypetableListe;
        }

        //************************************  STATUS ************************** //
        public clsStatustable pvgMajStatus(List<clsStatustable> Objets)
        {
            // Unlike the listing methods, this one returns a single clsStatustable: the last entry
            // of a working list, or a made-up success entry when that list is empty.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsStatustable> vlLstStatustableListe = new List<clsStatustable>();

            CultureInfo culture;
            culture = new CultureInfo("fr-FR");

            Thread.CurrentThread.CurrentCulture = culture;

            // Required fields depend on TYPEOPERATION. "0" needs StatusTitle, "1" needs StatusID
            // and StatusTitle, and "2" needs StatusID. Any other non-empty value needs neither.
            // For example, "2" with an empty StatusTitle passes, and so does "0" with an empty
            // StatusID.
            foreach (clsStatustable vlObjetClient in Objets)
            {
                if (vlObjetClient.clsObjetEnvoi == null)
                {
                    clsStatustable vlobjStatustable = new clsStatustable();
                    vlobjStatustable.clsResultat = new clsResultat();
                    vlobjStatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlobjStatustable.clsResultat.SL_RESULTAT = "FALSE";
                    vlobjStatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlLstStatustableListe.Add(vlobjStatustable);
                    // The list is empty before this Add, so index 0 is the failure entry just
                    // created.
                    return vlLstStatustableListe[0];
                }

                if (string.IsNullOrEmpty(vlObjetClient.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsStatustable vlobjStatustable = new clsStatustable();
                    vlobjStatustable.clsResultat = new clsResultat();
                    vlobjStatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlobjStatustable.clsResultat.SL_RESULTAT = "FALSE";
                    vlobjStatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlLstStatustableListe.Add(vlobjStatustable);
                    return vlLstStatustableListe[0];
                }

                // The single | is the non-short-circuit boolean OR. Both string comparisons run,
                // but the result equals what || would give.
                if (string.IsNullOrEmpty(vlObjetClient.StatusID) && (vlObjetClient.clsObjetEnvoi.TYPEOPERATION == "1" | vlObjetClient.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsStatustable vlobjStatustable = new clsStatustable();
                    vlobjStatustable.clsResultat = new clsResultat();
                    vlobjStatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlobjStatustable.clsResultat.SL_RESULTAT = "FALSE";
                    vlobjStatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    vlLstStatustableListe.Add(vlobjStatustable);
                    return vlLstStatustableListe[0];
                }
                // Stops at the first item that breaks any rule, so a call with several bad items
                // reports only the first problem.
                if (string.IsNullOrEmpty(vlObjetClient.StatusTitle) && (vlObjetClient.clsObjetEnvoi.TYPEOPERATION == "0" | vlObjetClient.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsStatustable vlobjStatustable = new clsStatustable();
                    vlobjStatustable.clsResultat = new clsResultat();
                    vlobjStatustable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlobjStatustable.clsResultat.SL_RESULTAT = "FALSE";
                    vlobjStatustable.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusTitle";
                    vlLstStatustableListe.Add(vlobjStatustable);
                    return vlLstStatustableListe[0];
                }
            }

            // Records that an exception was caught, so the finally block signals failure even when
            // the last SetValue left OR_BOOLEEN true.
            bool vlbErreur = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsStatustable vlObjetClient in Objets)
                {
                    // A new, empty envelope is made for each item; unlike the listing path, no
                    // OE_PARAM is copied into it.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsStatustableWSBLL vlobjStatustable = new clsStatustableWSBLL();
                    // Copies the DTO fields onto the BOJ status type. TYPEOPERATION moves from the
                    // nested clsObjetEnvoi onto the BOJ object that pvgMiseajour receives.
                    GarbeRix.BOJ.clsStatustable vlobjClientBOJ = new GarbeRix.BOJ.clsStatustable();
                    vlobjClientBOJ.StatusID = vlObjetClient.StatusID;
                    vlobjClientBOJ.StatusTitle = vlObjetClient.StatusTitle;
                    vlobjClientBOJ.TYPEOPERATION = vlObjetClient.clsObjetEnvoi.TYPEOPERATION;
                    clsObjetRetour.SetValue(true, vlobjStatustable.pvgMiseajour(clsDonnee, vlobjClientBOJ, clsObjetEnvoi), "Operation successfully completed !!!");
                    // Only a true OR_BOOLEEN adds an entry; an item for which it is false adds
                    // nothing to the list.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        clsStatustable vlobjStatustable3 = new clsStatustable();
                        vlobjStatustable3.clsResultat = new clsResultat();
                        vlobjStatustable3.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        vlobjStatustable3.clsResultat.SL_RESULTAT = "TRUE";
                        vlobjStatustable3.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        vlLstStatustableListe.Add(vlobjStatustable3);
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException vleSQLex)
            {
                // Processing stops at the failing item. Earlier success entries stay in the list,
                // and this error entry becomes the last one.
                vlbErreur = true;
                clsStatustable vlobjStatustable = new clsStatustable();
                vlobjStatustable.clsResultat = new clsResultat();
                vlobjStatustable.clsResultat.SL_RESULTAT = "FALSE";
                vlobjStatustable.clsResultat.SL_MESSAGE = vleSQLex.Message;
                vlLstStatustableListe.Add(vlobjStatustable);
            }
            catch (Exception vleEx)
            {
                vlbErreur = true;
                clsStatustable vlobjStatustable = new clsStatustable();
                vlobjStatustable.clsResultat = new clsResultat();
                vlobjStatustable.clsResultat.SL_RESULTAT = "FALSE";
                vlobjStatustable.clsResultat.SL_MESSAGE = vleEx.Message;
                vlLstStatustableListe.Add(vlobjStatustable);
            }
            finally
            {
                // The flag is true when the last SetValue left OR_BOOLEEN false or when either
                // catch block ran.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlbErreur);
            }

            // Returns the newest entry. For example, with three items where the third throws, the
            // list holds two successes and an error, and the error is returned. If nothing was
            // added, as with an empty Objets list, a new SUCCESS entry is built and returned.
            return vlLstStatustableListe.Count > 0 ? vlLstStatustableListe[vlLstStatustableListe.Count - 1] : new clsStatustable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
    }
}
