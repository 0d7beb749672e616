/*
 * Exposes three service operations that pass request DTOs to the lower WSBLL layer and turn its
 * answers into DTOs that carry a clsResultat: a combo lookup of Tccontacte, a save of
 * Tcplancomptable items, and a listing of Tcplancomptable entries. Each operation runs in the same
 * order. It copies the OE_D and OE_X settings onto the shared clsDonnee, switches the thread
 * culture to fr-FR and validates every input item before any database work. It then starts a
 * transaction, processes each item through a new WSBLL object, and ends the transaction in a
 * finally block. A validation failure returns at once with a single GNE0001 entry and never
 * reaches the transaction calls, while exceptions raised inside the try block are reported as
 * FALSE results instead of being thrown to the caller.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using DTO = GarbeRix.DTO;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        //__CONTACT________***************
        public List<DTO.clsTccontacte> pvgListeTccontacteCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            // Each item's SetValue call is made on this one tabObjRetour, and the finally block
            // reads its OR_BOOLEEN only once, after the loop has stopped.
            clsObjetRetour tabObjRetour = new clsObjetRetour();
            clsObjetEnvoi tobj = new clsObjetEnvoi();

            // A key missing from the application settings gives null, and that null is what gets
            // assigned to clsDonnee below.
            tobj.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            tobj.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            // clsDonnee is shared by all operations of this class; these assignments happen before
            // pvgDemarrerTransaction and before every WSBLL call that receives clsDonnee.
            clsDonnee.vogCleCryptage = tobj.OE_D;
            clsDonnee.vogUtilisateur = tobj.OE_X;

            List<DTO.clsTccontacte> lstRetour = new List<DTO.clsTccontacte>();


            // Setting fr-FR on the current thread makes later culture-sensitive conversions in
            // this call, such as ToString on numeric or date columns, use French formatting, for
            // example 1234.5 becoming "1234,5".
            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Every item is checked before any database work, so one invalid item stops the whole
            // batch and the returned list holds only that error.
            foreach (DTO.Common.clsObjetEnvoiListe oobj in Objets)
            {
                #region validate inputs
                if (oobj.clsObjetEnvoi == null)
                {

                    var otccontacte = new DTO.clsTccontacte();
                    otccontacte.clsResultat = new DTO.Common.clsResultat();
                    otccontacte.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otccontacte.clsResultat.SL_RESULTAT = "FALSE";
                    otccontacte.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";


                    lstRetour.Add(otccontacte);
                    return lstRetour;
                }
                // Only the presence of TYPEOPERATION is checked; its value is not used again in
                // this method.
                if (string.IsNullOrEmpty(oobj.clsObjetEnvoi.TYPEOPERATION))
                {

                    var otccontacte = new DTO.clsTccontacte();
                    otccontacte.clsResultat = new DTO.Common.clsResultat();
                    otccontacte.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otccontacte.clsResultat.SL_RESULTAT = "FALSE";
                    otccontacte.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";


                    lstRetour.Add(otccontacte);
                    return lstRetour;
                }

                #endregion

            }
            try
            {
                // The transaction is started inside try, so the finally block still ends it if
                // starting it, loading data or reading rows throws.
                clsDonnee.pvgDemarrerTransaction();

                foreach (DTO.Common.clsObjetEnvoiListe oobj in Objets)
                {
                    // Each item gets a fresh request object that carries only its OE_PARAM; the
                    // OE_D and OE_X values set on the first tobj are not copied here and remain
                    // only on clsDonnee.
                    tobj = new clsObjetEnvoi();
                    clsTccontacteWSBLL fctWSBLL = new clsTccontacteWSBLL();

                    tobj.OE_PARAM = oobj.OE_PARAM;
                    // The dataset returned by pvgChargerDansDataSetPourCombo is stored through
                    // SetValue and read back as OR_DATASET, of which only Tables[0] is used.
                    tabObjRetour.SetValue(true, fctWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, tobj), "Operation successfully completed !!!");
                    if (tabObjRetour.OR_BOOLEEN)
                    {
                        //SEND ARRAYLIST RESPONSE
                        if (tabObjRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Rows from all items are appended to one list. With two items where
                            // the first yields 3 rows and the second none, the list holds 3
                            // SUCCESS entries followed by 1 GNE0280 entry.
                            foreach (DataRow odr in tabObjRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var otccontacte = new DTO.clsTccontacte();
                                otccontacte.clsResultat = new DTO.Common.clsResultat();


                                // ToString turns a DBNull column value into an empty string, so
                                // missing values arrive as "" rather than null; a column absent
                                // from the table throws ArgumentException, which the generic catch
                                // below handles.
                                otccontacte.CT_IDCONTACT = odr["CT_IDCONTACT"].ToString();
                                otccontacte.CT_NOMETPRENOMS = odr["CT_NOMETPRENOMS"].ToString();
   
                                otccontacte.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                otccontacte.clsResultat.SL_RESULTAT = "TRUE";
                                otccontacte.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lstRetour.Add(otccontacte);
                            }
                        }
                        else
                        {
                            //SEND EMPTY OBJECT RESPONSE
                            var otccontacte = new DTO.clsTccontacte();
                            otccontacte.clsResultat = new DTO.Common.clsResultat();


                            otccontacte.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            otccontacte.clsResultat.SL_RESULTAT = "FALSE";
                            otccontacte.clsResultat.SL_MESSAGE = "No items found !!!";

                            lstRetour.Add(otccontacte);
                        }
                    }
                    else
                    {
                        //SEND EMPTY OBJECT RESPONSE
                        var otccontacte = new DTO.clsTccontacte();
                        otccontacte.clsResultat = new DTO.Common.clsResultat();


                        // When OR_BOOLEEN is false the item gets the same GNE0280 code and message
                        // as an empty result, so the caller sees both cases alike.
                        otccontacte.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        otccontacte.clsResultat.SL_RESULTAT = "FALSE";
                        otccontacte.clsResultat.SL_MESSAGE = "No items found !!!";

                        lstRetour.Add(otccontacte);
                    }
                }




            }
            catch (SqlException se)
            {
                // Unlike every other entry, exception entries set no SL_CODEMESSAGE. They are
                // appended after any rows already collected, and the remaining items are not
                // processed.
                var otccontacte = new DTO.clsTccontacte();
                otccontacte.clsResultat = new DTO.Common.clsResultat();

                otccontacte.clsResultat.SL_RESULTAT = "FALSE";
                otccontacte.clsResultat.SL_MESSAGE = se.Message;


                lstRetour.Add(otccontacte);
            }
            catch (Exception e)
            {
                var otccontacte = new DTO.clsTccontacte();
                otccontacte.clsResultat = new DTO.Common.clsResultat();

                otccontacte.clsResultat.SL_RESULTAT = "FALSE";
                otccontacte.clsResultat.SL_MESSAGE = e.Message;


                lstRetour.Add(otccontacte);
            }
            finally { clsDonnee.pvgTerminerTransaction(!tabObjRetour.OR_BOOLEEN); }

            // Before this return, pvgTerminerTransaction has received the negation of the
            // OR_BOOLEEN value left by the last processed item, whether or not an exception
            // occurred.
            return lstRetour;
        }

        //__PLANCOMPTABLE________***************
        public DTO.clsTcplancomptable pvgMajTcplancomptable(List<DTO.clsTcplancomptable> Objets)
        {
            // Saves a batch of Tcplancomptable items in one transaction and returns a single DTO;
            // the per-item results collect in lstRetour and only the last one is returned.
            clsObjetRetour tabObjRetour = new clsObjetRetour();
            clsObjetEnvoi tobj = new clsObjetEnvoi();

            tobj.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            tobj.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = tobj.OE_D;
            clsDonnee.vogUtilisateur = tobj.OE_X;

            List<DTO.clsTcplancomptable> lstRetour = new List<DTO.clsTcplancomptable>();


            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            // On the first failure lstRetour is still empty, so lstRetour[0] is the error entry
            // just added and no item of the batch is saved.
            foreach (DTO.clsTcplancomptable oobj in Objets)
            {
				#region validate inputs
              if (oobj.clsObjetEnvoi == null)
                {

                    var otcplancomptable = new DTO.clsTcplancomptable();
                    otcplancomptable.clsResultat = new DTO.Common.clsResultat();
                    otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                    otcplancomptable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";


                    lstRetour.Add(otcplancomptable);
                    return lstRetour[0];
                }
                if (string.IsNullOrEmpty(oobj.clsObjetEnvoi.TYPEOPERATION))
                {

                    var otcplancomptable = new DTO.clsTcplancomptable();
                    otcplancomptable.clsResultat = new DTO.Common.clsResultat();
                    otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                    otcplancomptable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";


                    lstRetour.Add(otcplancomptable);
                    return lstRetour[0];
                }

                // Required fields depend on TYPEOPERATION. "0" needs LIBELLE_PLANCOMPTABLE,
                // ID_SOCIETE and NUMCOMPTE_PLANCOMPTABLE; "1" needs those plus ID_PLANCOMPTABLE;
                // "2" needs only ID_PLANCOMPTABLE; any other non-empty value passes these checks.
                if (string.IsNullOrEmpty(oobj.ID_PLANCOMPTABLE) && (oobj.clsObjetEnvoi.TYPEOPERATION == "1" || oobj.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var otcplancomptable = new DTO.clsTcplancomptable();
                    otcplancomptable.clsResultat = new DTO.Common.clsResultat();
                    otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                    otcplancomptable.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_PLANCOMPTABLE";


                    lstRetour.Add(otcplancomptable);
                    return lstRetour[0];
                }

                // The checks run in this order, so an item with TYPEOPERATION "1" that lacks both
                // ID_PLANCOMPTABLE and LIBELLE_PLANCOMPTABLE reports only ID_PLANCOMPTABLE.
                if (string.IsNullOrEmpty(oobj.LIBELLE_PLANCOMPTABLE) && (oobj.clsObjetEnvoi.TYPEOPERATION == "0" || oobj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var otcplancomptable = new DTO.clsTcplancomptable();
                    otcplancomptable.clsResultat = new DTO.Common.clsResultat();
                    otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                    otcplancomptable.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_PLANCOMPTABLE";


                    lstRetour.Add(otcplancomptable);
                    return lstRetour[0];
                }

                if (string.IsNullOrEmpty(oobj.ID_SOCIETE) && (oobj.clsObjetEnvoi.TYPEOPERATION == "0" || oobj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var otcplancomptable = new DTO.clsTcplancomptable();
                    otcplancomptable.clsResultat = new DTO.Common.clsResultat();
                    otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                    otcplancomptable.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_SOCIETE";


                    lstRetour.Add(otcplancomptable);
                    return lstRetour[0];
                }

                if (string.IsNullOrEmpty(oobj.NUMCOMPTE_PLANCOMPTABLE) && (oobj.clsObjetEnvoi.TYPEOPERATION == "0" || oobj.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var otcplancomptable = new DTO.clsTcplancomptable();
                    otcplancomptable.clsResultat = new DTO.Common.clsResultat();
                    otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                    otcplancomptable.clsResultat.SL_MESSAGE = "Mandatory input !!! NUMCOMPTE_PLANCOMPTABLE";


                    lstRetour.Add(otcplancomptable);
                    return lstRetour[0];
                }


                #endregion

            }
            // vlbErreur starts true and is cleared only after the loop finishes without an
            // exception, so any throw leaves it true for the finally block.
            bool vlbErreur = true;
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (DTO.clsTcplancomptable oobj in Objets)
                {
					// Unlike the list methods, no OE_PARAM is copied onto this per-item request
					// object; the item's data travels in the BOJ object built below.
					tobj = new clsObjetEnvoi();
                    clsTcplancomptableWSBLL fctWSBLL = new clsTcplancomptableWSBLL();
                    BOJ.clsTcplancomptable objTcplancomptable = new BOJ.clsTcplancomptable();

                    objTcplancomptable.ID_PLANCOMPTABLE = oobj.ID_PLANCOMPTABLE;
                    objTcplancomptable.LIBELLE_PLANCOMPTABLE = oobj.LIBELLE_PLANCOMPTABLE;
                    objTcplancomptable.ID_SOCIETE = oobj.ID_SOCIETE;
                    objTcplancomptable.NUMCOMPTE_PLANCOMPTABLE = oobj.NUMCOMPTE_PLANCOMPTABLE;

                    // The operation code validated above is copied onto the BOJ object, so
                    // pvgMiseajour receives it together with the four copied fields.
                    objTcplancomptable.TYPEOPERATION = oobj.clsObjetEnvoi.TYPEOPERATION;
                    tabObjRetour.SetValue(true, fctWSBLL.pvgMiseajour(clsDonnee, objTcplancomptable, tobj), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, nothing is added for this item and the loop moves
                    // on to the next one.
                    if (tabObjRetour.OR_BOOLEEN)
                    {
                        // SEND OBJECT RESPONSE
                        var otcplancomptable = new DTO.clsTcplancomptable();
                        otcplancomptable.clsResultat = new DTO.Common.clsResultat();

                        otcplancomptable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        otcplancomptable.clsResultat.SL_RESULTAT = "TRUE";
                        otcplancomptable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        lstRetour.Add(otcplancomptable);
                    }
                }

                vlbErreur = false;
            }
            catch (SqlException se)
            {
                // The error entry follows any SUCCESS entries already added, so it becomes the
                // last entry and is what the method returns.
                var otcplancomptable = new DTO.clsTcplancomptable();
                otcplancomptable.clsResultat = new DTO.Common.clsResultat();

                otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                otcplancomptable.clsResultat.SL_MESSAGE = se.Message;


                lstRetour.Add(otcplancomptable);
            }
            catch (Exception e)
            {
                var otcplancomptable = new DTO.clsTcplancomptable();
                otcplancomptable.clsResultat = new DTO.Common.clsResultat();

                otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                otcplancomptable.clsResultat.SL_MESSAGE = e.Message;


                lstRetour.Add(otcplancomptable);
            }
            finally { clsDonnee.pvgTerminerTransaction(!tabObjRetour.OR_BOOLEEN || vlbErreur); }

            // pvgTerminerTransaction has received true if the last OR_BOOLEEN was false or an
            // exception occurred. The last entry of lstRetour is returned: with three items where
            // the second throws, the list is SUCCESS then error, and the error comes back. With an
            // empty input list, a new SUCCESS result is returned.
            return lstRetour.Count > 0 ? lstRetour[lstRetour.Count - 1] : new DTO.clsTcplancomptable { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }


        /// <summary>
        /// Lists Tcplancomptable entries with the same validate-then-load steps as the contact
        /// combo, but it loads through pvgChargerDansDataSet and maps four columns per row.
        /// </summary>
        public List<DTO.clsTcplancomptable> pvgListeTcplancomptable(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour tabObjRetour = new clsObjetRetour();
            clsObjetEnvoi tobj = new clsObjetEnvoi();

            tobj.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            tobj.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = tobj.OE_D;
            clsDonnee.vogUtilisateur = tobj.OE_X;

            List<DTO.clsTcplancomptable> lstRetour = new List<DTO.clsTcplancomptable>();


            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Validation covers all items before the transaction starts, and the first failing
            // item ends the call with a one-entry list.
            foreach (DTO.Common.clsObjetEnvoiListe oobj in Objets)
            {
                #region validate inputs
                if (oobj.clsObjetEnvoi == null)
                {

                    var otcplancomptable = new DTO.clsTcplancomptable();
                    otcplancomptable.clsResultat = new DTO.Common.clsResultat();
                    otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                    otcplancomptable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";


                    lstRetour.Add(otcplancomptable);
                    return lstRetour;
                }
                // Only the presence of TYPEOPERATION is required here; its value plays no further
                // part in the listing.
                if (string.IsNullOrEmpty(oobj.clsObjetEnvoi.TYPEOPERATION))
                {

                    var otcplancomptable = new DTO.clsTcplancomptable();
                    otcplancomptable.clsResultat = new DTO.Common.clsResultat();
                    otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                    otcplancomptable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";


                    lstRetour.Add(otcplancomptable);
                    return lstRetour;
                }

                #endregion

            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (DTO.Common.clsObjetEnvoiListe oobj in Objets)
                {
                    // A new request object per item carries only that item's OE_PARAM to
                    // pvgChargerDansDataSet; OE_D and OE_X stay on clsDonnee.
                    tobj = new clsObjetEnvoi();
                    clsTcplancomptableWSBLL fctWSBLL = new clsTcplancomptableWSBLL();

                    tobj.OE_PARAM = oobj.OE_PARAM;
                    tabObjRetour.SetValue(true, fctWSBLL.pvgChargerDansDataSet(clsDonnee, tobj), "Operation successfully completed !!!");
                    if (tabObjRetour.OR_BOOLEEN)
                    {
                        //SEND ARRAYLIST RESPONSE
                        if (tabObjRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Rows from every item are concatenated in input order, so the caller
                            // gets one flat list for the whole batch.
                            foreach (DataRow odr in tabObjRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var otcplancomptable = new DTO.clsTcplancomptable();
                                otcplancomptable.clsResultat = new DTO.Common.clsResultat();


                                // Each column is read by name and converted with ToString, so
                                // DBNull becomes "" and a missing column throws ArgumentException,
                                // which lands in the generic catch below.
                                otcplancomptable.ID_PLANCOMPTABLE = odr["ID_PLANCOMPTABLE"].ToString();
                                otcplancomptable.LIBELLE_PLANCOMPTABLE = odr["LIBELLE_PLANCOMPTABLE"].ToString();
                                otcplancomptable.ID_SOCIETE = odr["ID_SOCIETE"].ToString();
                                otcplancomptable.NUMCOMPTE_PLANCOMPTABLE = odr["NUMCOMPTE_PLANCOMPTABLE"].ToString();

                                otcplancomptable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                otcplancomptable.clsResultat.SL_RESULTAT = "TRUE";
                                otcplancomptable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lstRetour.Add(otcplancomptable);
                            }
                        }
                        else
                        {
                            //SEND EMPTY OBJECT RESPONSE
                            var otcplancomptable = new DTO.clsTcplancomptable();
                            otcplancomptable.clsResultat = new DTO.Common.clsResultat();


                            otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                            otcplancomptable.clsResultat.SL_MESSAGE = "No items found !!!";

                            lstRetour.Add(otcplancomptable);
                        }
                    }
                    else
                    {
                        //SEND EMPTY OBJECT RESPONSE
                        var otcplancomptable = new DTO.clsTcplancomptable();
                        otcplancomptable.clsResultat = new DTO.Common.clsResultat();


                        // A false OR_BOOLEEN is reported with the same GNE0280 entry as an empty
                        // table, so the caller cannot tell the two apart.
                        otcplancomptable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                        otcplancomptable.clsResultat.SL_MESSAGE = "No items found !!!";

                        lstRetour.Add(otcplancomptable);
                    }
                }




            }
            catch (SqlException se)
            {
                // An SqlException adds one entry without SL_CODEMESSAGE after any rows from
                // earlier items and stops the loop.
                var otcplancomptable = new DTO.clsTcplancomptable();
                otcplancomptable.clsResultat = new DTO.Common.clsResultat();

                otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                otcplancomptable.clsResultat.SL_MESSAGE = se.Message;


                lstRetour.Add(otcplancomptable);
            }
            catch (Exception e)
            {
                // Any other exception, including ArgumentException from a missing column, is
                // reported the same way, with its own message.
                var otcplancomptable = new DTO.clsTcplancomptable();
                otcplancomptable.clsResultat = new DTO.Common.clsResultat();

                otcplancomptable.clsResultat.SL_RESULTAT = "FALSE";
                otcplancomptable.clsResultat.SL_MESSAGE = e.Message;


                lstRetour.Add(otcplancomptable);
            }
            finally { clsDonnee.pvgTerminerTransaction(!tabObjRetour.OR_BOOLEEN); }

            // The list may combine rows from earlier items with one error entry from a later
            // failure; the finally call has already received the negation of the last OR_BOOLEEN
            // value.
            return lstRetour;
        }

    }

}
