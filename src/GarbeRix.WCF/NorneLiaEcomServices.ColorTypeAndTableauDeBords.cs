/*
 * Exposes three service operations that each take a list of request records, check every record
 * first, then run one data-layer call per record inside a single transaction opened and closed on
 * clsDonnee. Before any work, each operation copies the OE_D and OE_X application settings onto
 * clsDonnee and switches the current thread to the fr-FR culture, which governs how numbers are
 * parsed and formatted later. pvgTableauDeBords and pvgListeColorType turn the rows of the first
 * returned table into result objects. pvgMajColorType sends one update per record and reports a
 * single outcome. Failures caught inside the try blocks come back as entries whose clsResultat has
 * SL_RESULTAT "FALSE" rather than as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System.Globalization;
using System.Threading;
using System.Configuration;
using System.Data.SqlClient;
using clsColortypetable = GarbeRix.DTO.clsColortypetable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Builds dashboard totals for each request record. The result list is flat: rows from all
        /// records are appended in request order, and a single GNE0280 entry stands in for a record
        /// that yielded no rows. Callers must therefore inspect clsResultat on each entry rather
        /// than assume one entry per record.
        /// </summary>
        public List<clsTableaudeBord> pvgTableauDeBords(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vlrRetour = new clsObjetRetour();
            clsObjetEnvoi vlrObjetEnvoi = new clsObjetEnvoi();
            // The settings are read and copied onto clsDonnee on every call, before the checks
            // below, so they are set even when the method returns early.
            vlrObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlrObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlrObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlrObjetEnvoi.OE_X;
            List<clsTableaudeBord> vlrLstTableaudeBord = new List<clsTableaudeBord>();
            CultureInfo culture = new CultureInfo("fr-FR");

            // The culture is not restored afterwards, so it stays on the thread after this method
            // returns. Under fr-FR the double.Parse and ToString calls below use a comma as the
            // decimal separator.
            Thread.CurrentThread.CurrentCulture = culture;
            // All records are checked before the transaction starts. The first record lacking
            // clsObjetEnvoi or TYPEOPERATION makes the method return a one-entry error list, and
            // no record is processed, including valid records placed before it. This loop sits
            // outside the try block, so a null Objets list throws instead of producing an error
            // entry.
            foreach (clsObjetEnvoiListe enregistrement in Objets)
            {
                if (enregistrement.clsObjetEnvoi == null)
                {
                    var clsTableaudeBord = new clsTableaudeBord();
                    clsTableaudeBord.clsResultat = new clsResultat();
                    clsTableaudeBord.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTableaudeBord.clsResultat.SL_RESULTAT = "FALSE";
                    clsTableaudeBord.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlrLstTableaudeBord.Add(clsTableaudeBord);
                    return vlrLstTableaudeBord;
                }
                else if (String.IsNullOrEmpty(enregistrement.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsTableaudeBord = new clsTableaudeBord();
                    clsTableaudeBord.clsResultat = new clsResultat();
                    clsTableaudeBord.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTableaudeBord.clsResultat.SL_RESULTAT = "FALSE";
                    clsTableaudeBord.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlrLstTableaudeBord.Add(clsTableaudeBord);
                    return vlrLstTableaudeBord;
                }
            }
            try
            {
                // One transaction spans all records, and the finally block ends it once for the
                // whole batch. An empty Objets list still opens and closes the transaction and
                // returns an empty list.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var objet in Objets)
                {
                    // A fresh clsObjetEnvoi is built for each record, and only OE_PARAM is copied
                    // onto it from the request. The OE_D and OE_X values set above and
                    // TYPEOPERATION are not carried into it.
                    vlrObjetEnvoi = new clsObjetEnvoi();
                    clsOrderheadertableWSBLL vlrWSBLL = new clsOrderheadertableWSBLL();
                    vlrObjetEnvoi.OE_PARAM = objet.OE_PARAM;
                    // vlrRetour is shared across iterations, so after the loop OR_BOOLEEN reflects
                    // the last SetValue call, which is the value the finally block reads.
                    vlrRetour.SetValue(true, vlrWSBLL.pvgChargerDansDataSetTableauDeBordAdmin(clsDonnee, vlrObjetEnvoi),
                    "Operation successfully completed !!!");
                    if (vlrRetour.OR_BOOLEEN)
                    {
                        // Only Tables[0] is read. An empty table yields one GNE0280 entry for that
                        // record, and the loop moves on to the next record.
                        if (vlrRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow enregistrement in vlrRetour.OR_DATASET.Tables[0].Rows)

                            {
                                var clsTableaudeBord = new clsTableaudeBord();
                                clsTableaudeBord.clsResultat = new clsResultat();
                                    // Each total is handled the same way: an empty string, which
                                    // is also what ToString gives for a DBNull column, becomes
                                    // "0"; otherwise the text is parsed and written back. For
                                    // example, "007" in TOTALCUSTOMER becomes "7". Text that does
                                    // not parse throws FormatException and ends the batch in the
                                    // general catch.
                                    if(enregistrement["TOTALCUSTOMER"].ToString() != "")
                                    clsTableaudeBord.TOTALCUSTOMER = int.Parse(enregistrement["TOTALCUSTOMER"].ToString()).ToString();
                                    else
                                    clsTableaudeBord.TOTALCUSTOMER = "0";
                                    if (enregistrement["TOTALBRAND"].ToString() != "")
                                    clsTableaudeBord.TOTALBRAND = int.Parse(enregistrement["TOTALBRAND"].ToString()).ToString();
                            else
                                    clsTableaudeBord.TOTALBRAND = "0";
                                    // Sales totals are parsed as double under fr-FR rules, not
                                    // invariant ones. For example, "1234,5" is read as 1234.5 and
                                    // written back as "1234,5".
                                    if (enregistrement["TOTALDAILYSALES"].ToString() != "")
                                    clsTableaudeBord.TOTALDAILYSALES = double.Parse(enregistrement["TOTALDAILYSALES"].ToString()).ToString();
                            else
                                    clsTableaudeBord.TOTALDAILYSALES = "0";
                                    if (enregistrement["TOTALMONTHLYSALES"].ToString() != "")
                                    clsTableaudeBord.TOTALMONTHLYSALES = double.Parse(enregistrement["TOTALMONTHLYSALES"].ToString()).ToString();
                            else
                                    clsTableaudeBord.TOTALMONTHLYSALES = "0";
                                    if (enregistrement["TOTALANNUALSALES"].ToString() != "")
                                    clsTableaudeBord.TOTALANNUALSALES = double.Parse(enregistrement["TOTALANNUALSALES"].ToString()).ToString();
                            else
                                    clsTableaudeBord.TOTALANNUALSALES = "0";
                                    if (enregistrement["TOTALGLOBALSALES"].ToString() != "")
                                    clsTableaudeBord.TOTALGLOBALSALES = double.Parse(enregistrement["TOTALGLOBALSALES"].ToString()).ToString();
                            else
                                    clsTableaudeBord.TOTALGLOBALSALES = "0";
                                    // Order counts use int.Parse like TOTALCUSTOMER and
                                    // TOTALBRAND, so a decimal text such as "3,0" fails to parse
                                    // and stops the remaining records.
                                    if (enregistrement["TOTALORDERSRECEIVED"].ToString() != "")
                                    clsTableaudeBord.TOTALORDERSRECEIVED = int.Parse(enregistrement["TOTALORDERSRECEIVED"].ToString()).ToString();
                                    else
                                    clsTableaudeBord.TOTALORDERSRECEIVED = "0";
                                    if (enregistrement["TOTALDELIVEREDORDERS"].ToString() != "")
                                    clsTableaudeBord.TOTALDELIVEREDORDERS = int.Parse(enregistrement["TOTALDELIVEREDORDERS"].ToString()).ToString();
                                    else
                                    clsTableaudeBord.TOTALDELIVEREDORDERS = "0";
                                    // Every mapped row carries its own success status, because the
                                    // returned list has no status of its own.
                                    clsTableaudeBord.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                    clsTableaudeBord.clsResultat.SL_RESULTAT = "TRUE";
                                    clsTableaudeBord.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                    vlrLstTableaudeBord.Add(clsTableaudeBord);
                            }
                        }
                        else
                        {
                            var clsTableaudeBord = new clsTableaudeBord();
                            clsTableaudeBord.clsResultat = new clsResultat();
                            clsTableaudeBord.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTableaudeBord.clsResultat.SL_RESULTAT = "FALSE";
                            clsTableaudeBord.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlrLstTableaudeBord.Add(clsTableaudeBord);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN is reported with the same code and message as an
                        // empty table, so callers cannot tell the two cases apart from the result.
                        var clsTableaudeBord = new clsTableaudeBord();
                        clsTableaudeBord.clsResultat = new clsResultat();
                        clsTableaudeBord.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTableaudeBord.clsResultat.SL_RESULTAT = "FALSE";
                        clsTableaudeBord.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlrLstTableaudeBord.Add(clsTableaudeBord);
                    }
                }
            }
            catch (SqlException vpeTEX)
            {
                // A SqlException stops the loop. Entries already added for earlier records stay in
                // the list, and this entry, which has no SL_CODEMESSAGE, is appended last. C#
                // requires this handler to precede the general Exception handler.
                var clsTableaudeBord = new clsTableaudeBord();
                clsTableaudeBord.clsResultat = new clsResultat();
                clsTableaudeBord.clsResultat.SL_RESULTAT = "FALSE";
                clsTableaudeBord.clsResultat.SL_MESSAGE = vpeTEX.Message;
                vlrLstTableaudeBord.Add(clsTableaudeBord);
            }
            catch (Exception vpeEX)
            {
                var clsTableaudeBord = new clsTableaudeBord();
                clsTableaudeBord.clsResultat = new clsResultat();
                clsTableaudeBord.clsResultat.SL_RESULTAT = "FALSE";
                clsTableaudeBord.clsResultat.SL_MESSAGE = vpeEX.Message;
                vlrLstTableaudeBord.Add(clsTableaudeBord);
            }
            finally
            {
                // Passes the negation of the last OR_BOOLEEN value. The catch blocks leave
                // vlrRetour unchanged, so after an exception the value passed depends on the last
                // call that completed. pvgMajColorType differs here: it also passes true when an
                // exception was caught.
                clsDonnee.pvgTerminerTransaction(!vlrRetour.OR_BOOLEEN);
            }
            return vlrLstTableaudeBord;
        }


        /// <summary>
        /// Sends each color type record to pvgMiseajour with its TYPEOPERATION code and returns one
        /// result object rather than a list. That object is the last entry added, or a default
        /// success object when no entry was added.
        /// </summary>
        public clsColortypetable pvgMajColorType(List<clsColortypetable> Objets)

        {
            clsObjetRetour vlrRetour = new clsObjetRetour();
            clsObjetEnvoi vlrObjetEnvoi = new clsObjetEnvoi();
            vlrObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlrObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlrObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlrObjetEnvoi.OE_X;
            List<clsColortypetable> vlrLstcolortypetable = new List<clsColortypetable>();
            // Records that an exception was caught, so the finally block can signal failure even
            // when the last OR_BOOLEEN was true.
            bool vlbEchec = false;
            CultureInfo culture = new CultureInfo("fr-FR");

            Thread.CurrentThread.CurrentCulture = culture;
            // Checks run in a fixed order, and the first failing one decides the message. For
            // example, a record with TYPEOPERATION "1" and both ColorTypeID and ColorTitle empty
            // is reported as missing ColorTypeID.
            foreach (clsColortypetable enregistrement in Objets)
            {
                if (enregistrement.clsObjetEnvoi == null)
                {
                    var clsColortypetable = new clsColortypetable();
                    clsColortypetable.clsResultat = new clsResultat();
                    clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsColortypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlrLstcolortypetable.Add(clsColortypetable);
                    // The list is empty before this point, so index 0 is the entry just added.
                    return vlrLstcolortypetable[0];

                }
                else if (String.IsNullOrEmpty(enregistrement.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsColortypetable = new clsColortypetable();
                    clsColortypetable.clsResultat = new clsResultat();
                    clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsColortypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlrLstcolortypetable.Add(clsColortypetable);
                    return vlrLstcolortypetable[0];

                }
                else if (String.IsNullOrEmpty(enregistrement.ColorTypeID) && (enregistrement.clsObjetEnvoi.TYPEOPERATION == "1" || enregistrement.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var clsColortypetable = new clsColortypetable();
                    clsColortypetable.clsResultat = new clsResultat();
                    clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsColortypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! ColorTypeID";
                    vlrLstcolortypetable.Add(clsColortypetable);
                    return vlrLstcolortypetable[0];
                }
                else if (String.IsNullOrEmpty(enregistrement.ColorTitle) && (enregistrement.clsObjetEnvoi.TYPEOPERATION == "0" || enregistrement.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsColortypetable = new clsColortypetable();
                    clsColortypetable.clsResultat = new clsResultat();
                    clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsColortypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! ColorTitle";
                    vlrLstcolortypetable.Add(clsColortypetable);
                    return vlrLstcolortypetable[0];
                }
                else if (String.IsNullOrEmpty(enregistrement.ColorCode) && (enregistrement.clsObjetEnvoi.TYPEOPERATION == "0" || enregistrement.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsColortypetable = new clsColortypetable();
                    clsColortypetable.clsResultat = new clsResultat();
                    clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsColortypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! ColorCode";
                    vlrLstcolortypetable.Add(clsColortypetable);
                    return vlrLstcolortypetable[0];
                }
                else if (String.IsNullOrEmpty(enregistrement.StatusID) && (enregistrement.clsObjetEnvoi.TYPEOPERATION == "0" || enregistrement.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var clsColortypetable = new clsColortypetable();
                    clsColortypetable.clsResultat = new clsResultat();
                    clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsColortypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                    vlrLstcolortypetable.Add(clsColortypetable);
                    return vlrLstcolortypetable[0];

                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var objet in Objets)
                {
                    vlrObjetEnvoi = new clsObjetEnvoi();
                    clsColortypetableWSBLL vlrWSBLL = new clsColortypetableWSBLL();
                    // The DTO fields are copied into the BOJ type that pvgMiseajour receives.
                    // TYPEOPERATION moves from the nested clsObjetEnvoi onto this object.
                    GarbeRix.BOJ.clsColortypetable vlrcolortypetable = new GarbeRix.BOJ.clsColortypetable();
                    vlrcolortypetable.ColorTypeID = objet.ColorTypeID;
                    vlrcolortypetable.ColorTitle = objet.ColorTitle;
                    vlrcolortypetable.ColorCode = objet.ColorCode;
                    vlrcolortypetable.StatusID = objet.StatusID;
                    vlrcolortypetable.TYPEOPERATION = objet.clsObjetEnvoi.TYPEOPERATION;

                    // The clsObjetEnvoi passed here is a fresh one with no fields set. Apart from
                    // TYPEOPERATION, nothing from the request's clsObjetEnvoi reaches the data
                    // layer.
                    vlrRetour.SetValue(true, vlrWSBLL.pvgMiseajour(clsDonnee, vlrcolortypetable, vlrObjetEnvoi),
                   "Operation successfully completed !!!");
                    // A false OR_BOOLEEN adds no entry, so that record leaves no trace in the
                    // result. Only the finally block sees the false value.
                    if (vlrRetour.OR_BOOLEEN)
                    {
                        var clsColortypetable = new clsColortypetable();
                        clsColortypetable.clsResultat = new clsResultat();
                        clsColortypetable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsColortypetable.clsResultat.SL_RESULTAT = "TRUE";
                        clsColortypetable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        vlrLstcolortypetable.Add(clsColortypetable);
                    }
                }
            }
            catch (SqlException vpeTEX)
            {

                var clsColortypetable = new clsColortypetable();
                clsColortypetable.clsResultat = new clsResultat();
                clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                clsColortypetable.clsResultat.SL_MESSAGE = vpeTEX.Message;
                vlrLstcolortypetable.Add(clsColortypetable);
                // Setting this flag makes the finally block pass true even if the last OR_BOOLEEN
                // read was true.
                vlbEchec = true;
            }
            catch (Exception vpeEX)
            {
                var clsColortypetable = new clsColortypetable();
                clsColortypetable.clsResultat = new clsResultat();
                clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                clsColortypetable.clsResultat.SL_MESSAGE = vpeEX.Message;
                vlrLstcolortypetable.Add(clsColortypetable);
                vlbEchec = true;
            }
            finally
            {
                // The argument is true when the last call's OR_BOOLEEN was false or when either
                // catch block ran.
                clsDonnee.pvgTerminerTransaction(!vlrRetour.OR_BOOLEEN || vlbEchec);
            }
            // Only the last entry is returned. With three successful records, the list holds three
            // success entries and the third is returned. If the second record throws, the list
            // holds one success entry followed by the error entry, and the error is returned. If
            // nothing was added, because Objets was empty or every call gave a false OR_BOOLEEN, a
            // new success object is returned.
            return vlrLstcolortypetable.Count > 0 ? vlrLstcolortypetable[vlrLstcolortypetable.Count - 1] : new clsColortypetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }


        /// <summary>
        /// Lists color types. For each request record it loads a data set using that record's
        /// OE_PARAM and turns each row of the first table into a clsColortypetable, appending the
        /// results of all records to one flat list in request order.
        /// </summary>
        public List<clsColortypetable> pvgListeColorType(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vlrRetour = new clsObjetRetour();
            clsObjetEnvoi vlrObjetEnvoi = new clsObjetEnvoi();
            vlrObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlrObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlrObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlrObjetEnvoi.OE_X;
            List<clsColortypetable> vlrLstColorType = new List<clsColortypetable>();
            CultureInfo culture = new CultureInfo("fr-FR");

            Thread.CurrentThread.CurrentCulture = culture;
            // Same up-front checks as pvgTableauDeBords: only clsObjetEnvoi and TYPEOPERATION are
            // required, and the first failure returns a one-entry list without opening the
            // transaction.
            foreach (clsObjetEnvoiListe enregistrement in Objets)
            {
                if (enregistrement.clsObjetEnvoi == null)
                {
                    var clsColortypetable = new clsColortypetable();
                    clsColortypetable.clsResultat = new clsResultat();
                    clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsColortypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlrLstColorType.Add(clsColortypetable);
                    return vlrLstColorType;

                }
                else if (String.IsNullOrEmpty(enregistrement.clsObjetEnvoi.TYPEOPERATION))
                {
                    var clsColortypetable = new clsColortypetable();
                    clsColortypetable.clsResultat = new clsResultat();
                    clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                    clsColortypetable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlrLstColorType.Add(clsColortypetable);
                    return vlrLstColorType;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var objet in Objets)
                {
                    vlrObjetEnvoi = new clsObjetEnvoi();
                    clsColortypetableWSBLL vlrWSBLL = new clsColortypetableWSBLL();
                    // Only OE_PARAM is forwarded to the data layer; TYPEOPERATION is not used past
                    // the checks.
                    vlrObjetEnvoi.OE_PARAM = objet.OE_PARAM;
                    vlrRetour.SetValue(true, vlrWSBLL.pvgChargerDansDataSet(clsDonnee, vlrObjetEnvoi),
                    "Operation successfully completed !!!");
                    if (vlrRetour.OR_BOOLEEN)
                    {
                        if (vlrRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow enregistrement in vlrRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var clsColortypetable = new clsColortypetable();
                                clsColortypetable.clsResultat = new clsResultat();
                                // Columns are copied as text without parsing, so a DBNull column
                                // becomes an empty string and the values themselves cannot raise a
                                // format error. A column name absent from the table makes the
                                // DataRow indexer throw ArgumentException, which the general catch
                                // reports.
                                clsColortypetable.ColorTypeID = enregistrement["ColorTypeID"].ToString();
                                clsColortypetable.ColorTitle = enregistrement["ColorTitle"].ToString();
                                clsColortypetable.ColorCode = enregistrement["ColorCode"].ToString();
                                clsColortypetable.StatusID = enregistrement["StatusID"].ToString();
                                clsColortypetable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsColortypetable.clsResultat.SL_RESULTAT = "TRUE";
                                clsColortypetable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlrLstColorType.Add(clsColortypetable);
                            }
                        }
                        else
                        {
                            // An empty first table adds one GNE0280 entry for this record, and
                            // processing continues with the next record.
                            var clsColortypetable = new clsColortypetable();
                            clsColortypetable.clsResultat = new clsResultat();
                            clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                            clsColortypetable.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlrLstColorType.Add(clsColortypetable);
                        }
                    }
                    else
                    {
                        // Same code and message as the empty-table case, so the two outcomes look
                        // identical to callers.
                        var clsColortypetable = new clsColortypetable();
                        clsColortypetable.clsResultat = new clsResultat();
                        clsColortypetable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                        clsColortypetable.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlrLstColorType.Add(clsColortypetable);
                    }
                }
            }
            catch (SqlException vpeTEX)
            {
                // Unlike the success and empty-table entries, the error entries leave
                // SL_CODEMESSAGE unset, so callers should test SL_RESULTAT.
                var clsColortypetable = new clsColortypetable();
                clsColortypetable.clsResultat = new clsResultat();
                clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                clsColortypetable.clsResultat.SL_MESSAGE = vpeTEX.Message;
                vlrLstColorType.Add(clsColortypetable);
            }
            catch (Exception vpeEX)
            {
                var clsColortypetable = new clsColortypetable();
                clsColortypetable.clsResultat = new clsResultat();
                clsColortypetable.clsResultat.SL_RESULTAT = "FALSE";
                clsColortypetable.clsResultat.SL_MESSAGE = vpeEX.Message;
                vlrLstColorType.Add(clsColortypetable);
            }
            finally
            {
                // Same rule as pvgTableauDeBords: an exception does not set a failure flag here;
                // only the last OR_BOOLEEN is passed, negated.
                clsDonnee.pvgTerminerTransaction(!vlrRetour.OR_BOOLEEN);
            }
            // After an exception, the list ends with the error entry, following any rows already
            // mapped for earlier records.
            return vlrLstColorType;
        }

    }
}
