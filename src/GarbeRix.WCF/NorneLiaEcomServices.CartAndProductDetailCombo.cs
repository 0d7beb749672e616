/*
 * Exposes three service operations: one lists product detail combo rows, one lists cart rows and
 * one updates cart rows, each wrapping a business-layer call. Every operation copies the OE_D and
 * OE_X app settings into the class's clsDonnee object and sets the thread culture to fr-FR. It
 * then checks every input before calling clsDonnee.pvgDemarrerTransaction, and the first invalid
 * input ends the call with a single GNE0001 element and no transaction. Valid inputs go one at a
 * time to clsProductdetailtableWSBLL or clsCarttableWSBLL, and each result or exception becomes an
 * element carrying a clsResultat status. Once the try block is entered, the finally block calls
 * pvgTerminerTransaction with the negated status flag.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.ServiceModel;
using System.Globalization;
using System.Threading;
using clsCarttable = GarbeRix.DTO.clsCarttable;
using clsProductdetailtable = GarbeRix.DTO.clsProductdetailtable;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices :   INorneLiaEcomServices
    {
        #region clsProductdetailtable
        /// <summary>
        /// Builds one flat list from all requests. Each request adds either one element per
        /// returned row (ProductDetailID, Quantity) or one GNE0280 "No items found" element, in
        /// request order. Objets must not be null, because the validation loop runs outside the try
        /// and a null list throws out of the method.
        /// </summary>
        public List<clsProductdetailtable> pvgListeProductDetailCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour oRetour = new clsObjetRetour();

            clsObjetEnvoi oEnvoi = new clsObjetEnvoi();
            // The settings are copied into clsDonnee before any business call. Inside the loop,
            // oEnvoi is replaced by a new object, so per-request objects carry only OE_PARAM and
            // not these values.
            oEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            oEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnvoi.OE_D;
            clsDonnee.vogUtilisateur = oEnvoi.OE_X;

            List<clsProductdetailtable> Liste = new List<clsProductdetailtable>();

            // The culture is set on the whole current thread. It affects any culture-sensitive
            // parsing and formatting later on that thread, such as the double and int conversions
            // in the cart methods.
            CultureInfo culture = new CultureInfo("fr-FR" );
            Thread.CurrentThread.CurrentCulture = culture;

            // Validation covers every request before any database work. On the first request with
            // a missing clsObjetEnvoi or TYPEOPERATION, the method returns a list holding only
            // that error element, and the later requests are not processed.
            foreach (clsObjetEnvoiListe s in Objets)
            {
                if (s.clsObjetEnvoi == null)
                {
                    var newElem = new clsProductdetailtable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Liste.Add(newElem);
                    return Liste;
                }
                // IsNullOrEmpty rejects both null and "". A whitespace-only TYPEOPERATION such as
                // " " passes this check.
                if (string.IsNullOrEmpty(s.clsObjetEnvoi.TYPEOPERATION))
                {
                    var newElem = new clsProductdetailtable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Liste.Add(newElem);
                    return Liste;
                }
            }
            try
            {
                // From here on, the finally block runs whatever happens, so every path that opens
                // the transaction also reaches pvgTerminerTransaction.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe s in Objets)
                {
                    oEnvoi = new clsObjetEnvoi();
                    clsProductdetailtableWSBLL clsBLL = new clsProductdetailtableWSBLL();
                    oEnvoi.OE_PARAM = s.OE_PARAM;
                    // The same oRetour is reused for every request, so after the loop OR_BOOLEEN
                    // holds the status from the last SetValue call. That value decides the flag
                    // passed to pvgTerminerTransaction.
                    oRetour.SetValue(true, clsBLL.pvgChargerDansDataSetPourCombo(clsDonnee, oEnvoi), "Operation successfully completed !!!");
                    if (oRetour.OR_BOOLEEN == true)
                    {
                        // If the dataset holds no table, Tables[0] throws. The general catch below
                        // then turns that into a failure entry and stops the remaining requests.
                        if (oRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in oRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var newElem = new clsProductdetailtable();
                                newElem.clsResultat = new clsResultat();
                                newElem.ProductDetailID = row["ProductDetailID"].ToString();
                                newElem.Quantity = row["Quantity"].ToString();
                                newElem.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                newElem.clsResultat.SL_RESULTAT = "TRUE";
                                newElem.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Liste.Add(newElem);
                            }
                        }
                        else
                        {
                            // An empty result still produces an element, so a caller sees one
                            // GNE0280 entry for that request rather than nothing.
                            var newElem = new clsProductdetailtable();
                            newElem.clsResultat = new clsResultat();
                            newElem.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            newElem.clsResultat.SL_RESULTAT = "FALSE";
                            newElem.clsResultat.SL_MESSAGE = "No items found !!!";
                            Liste.Add(newElem);
                        }
                    }
                    else
                    {
                        var newElem = new clsProductdetailtable();
                        newElem.clsResultat = new clsResultat();
                        newElem.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        newElem.clsResultat.SL_RESULTAT = "FALSE";
                        newElem.clsResultat.SL_MESSAGE = "No items found !!!";
                        Liste.Add(newElem);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // Exception entries set SL_RESULTAT and SL_MESSAGE but no SL_CODEMESSAGE. Elements
                // added for earlier requests stay in the list, and the requests after the failing
                // one are skipped.
                var newElem = new clsProductdetailtable();
                newElem.clsResultat = new clsResultat();
                newElem.clsResultat.SL_RESULTAT = "FALSE";
                newElem.clsResultat.SL_MESSAGE = e.Message;
                Liste.Add(newElem);
            }
            catch (Exception e)
            {
                var newElem = new clsProductdetailtable();
                newElem.clsResultat = new clsResultat();
                newElem.clsResultat.SL_RESULTAT = "FALSE";
                newElem.clsResultat.SL_MESSAGE = e.Message;
                Liste.Add(newElem);
            }
            finally
            {
                // oRetour is not reset in these catches, so after an exception the flag reflects
                // the last completed SetValue, or a fresh clsObjetRetour if none ran.
                clsDonnee.pvgTerminerTransaction(!oRetour.OR_BOOLEEN);
            }
            return Liste;
        }
        #endregion
        #region clsCarttable

        /// <summary>
        /// Updates cart rows from a list of requests but returns a single element: the last one
        /// added. If all items succeed, that is the last SUCCESS entry. If an exception occurs, it
        /// is the failure entry.
        /// </summary>
        public clsCarttable pvgMajCart(List<clsCarttable> Objets)
        {
            clsObjetRetour oRetour = new clsObjetRetour();

            clsObjetEnvoi oEnvoi = new clsObjetEnvoi();
            oEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            oEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnvoi.OE_D;
            clsDonnee.vogUtilisateur = oEnvoi.OE_X;

            List<clsCarttable> Liste = new List<clsCarttable>();

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            // Required fields depend on TYPEOPERATION. "1" and "2" need CartID. "0" and "1" need
            // ProductDetailID, Quantity, DiscountID, UniqueNo and UnitPrice. Any other value needs
            // only clsObjetEnvoi and TYPEOPERATION. For example, "2" with only a CartID passes,
            // and "0" without a CartID passes.
            foreach (clsCarttable s in Objets)
            {
                if (s.clsObjetEnvoi == null)
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Liste.Add(newElem);
                    // Liste is still empty when validation fails, so Liste[0] is the error element
                    // just added.
                    return (Liste[0]);
                }
                if (string.IsNullOrEmpty(s.clsObjetEnvoi.TYPEOPERATION))
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Liste.Add(newElem);
                    return (Liste[0]);
                }
                // Worked case: TYPEOPERATION "1" must pass this CartID check and all five field
                // checks below. "1" is the only value that requires all six fields.
                if (string.IsNullOrEmpty(s.CartID) && (s.clsObjetEnvoi.TYPEOPERATION == "1" || s.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! CartID";
                    Liste.Add(newElem);
                    return (Liste[0]);
                }
                if (string.IsNullOrEmpty(s.ProductDetailID) && (s.clsObjetEnvoi.TYPEOPERATION == "0" || s.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductDetailID";
                    Liste.Add(newElem);
                    return (Liste[0]);
                }
                if (string.IsNullOrEmpty(s.Quantity) && (s.clsObjetEnvoi.TYPEOPERATION == "0" || s.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! Quantity";
                    Liste.Add(newElem);
                    return (Liste[0]);
                }
                if (string.IsNullOrEmpty(s.DiscountID) && (s.clsObjetEnvoi.TYPEOPERATION == "0" || s.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! DiscountID";
                    Liste.Add(newElem);
                    return (Liste[0]);
                }
                if (string.IsNullOrEmpty(s.UniqueNo) && (s.clsObjetEnvoi.TYPEOPERATION == "0" || s.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! UniqueNo";
                    Liste.Add(newElem);
                    return (Liste[0]);
                }
                // UnitPrice is only checked for presence here. Its text is parsed later inside the
                // try, so a value that is not a number under fr-FR fails there as an exception,
                // not as GNE0001.
                if (string.IsNullOrEmpty(s.UnitPrice) && (s.clsObjetEnvoi.TYPEOPERATION == "0" || s.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! UnitPrice";
                    Liste.Add(newElem);
                    return (Liste[0]);
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsCarttable s in Objets)
                {
                    oEnvoi = new clsObjetEnvoi();
                    clsCarttableWSBLL clsBLL = new clsCarttableWSBLL();
                    // The service-side DTO is copied field by field into the business object type
                    // that pvgMiseajour accepts.
                    GarbeRix.BOJ.clsCarttable offreRetrait = new GarbeRix.BOJ.clsCarttable();
                    offreRetrait.CartID = s.CartID;
                    offreRetrait.ProductDetailID = s.ProductDetailID;
                    offreRetrait.Quantity = s.Quantity;
                    offreRetrait.DiscountID = s.DiscountID;
                    offreRetrait.UniqueNo = s.UniqueNo;
                    // Under the fr-FR culture set above, "12,5" parses to 12.5. An empty
                    // UnitPrice, allowed for other TYPEOPERATION values, leaves the property at
                    // its default.
                    if (!string.IsNullOrEmpty(s.UnitPrice))
                        offreRetrait.UnitPrice = double.Parse(s.UnitPrice);
                    // TYPEOPERATION travels on the business object, not on oEnvoi, which stays a
                    // new empty clsObjetEnvoi for each item.
                    offreRetrait.TYPEOPERATION = s.clsObjetEnvoi.TYPEOPERATION;
                    oRetour.SetValue(true, clsBLL.pvgMiseajour(clsDonnee, offreRetrait, oEnvoi), "Operation successfully completed !!!");
                    // When the status is not true, nothing is added for that item. In that case
                    // the returned element comes from an earlier item or from the default success
                    // object.
                    if (oRetour.OR_BOOLEEN == true)
                    {
                        var newElem = new clsCarttable();
                        newElem.clsResultat = new clsResultat();
                        newElem.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        newElem.clsResultat.SL_RESULTAT = "TRUE";
                        newElem.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        Liste.Add(newElem);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                var newElem = new clsCarttable();
                newElem.clsResultat = new clsResultat();
                newElem.clsResultat.SL_RESULTAT = "FALSE";
                newElem.clsResultat.SL_MESSAGE = e.Message;
                Liste.Add(newElem);
                // Replacing oRetour means the flag passed to pvgTerminerTransaction comes from a
                // new clsObjetRetour, not from the last successful item.
                oRetour = new clsObjetRetour();
            }
            catch (Exception e)
            {
                var newElem = new clsCarttable();
                newElem.clsResultat = new clsResultat();
                newElem.clsResultat.SL_RESULTAT = "FALSE";
                newElem.clsResultat.SL_MESSAGE = e.Message;
                Liste.Add(newElem);
                oRetour = new clsObjetRetour();
            }
            finally
            {
                clsDonnee.pvgTerminerTransaction(!oRetour.OR_BOOLEEN);
            }
            // Worked case: with three items where the third throws, Liste holds two SUCCESS
            // entries and then the failure, and the failure is returned. With an empty Objets
            // list, nothing is added and a success element is built here.
            return (Liste.Count > 0 ? Liste[Liste.Count - 1] : new clsCarttable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }

        /// <summary>
        /// Lists cart rows per request. It follows the same validation, transaction and error
        /// pattern as the combo listing but maps six columns per row. Objets must not be null,
        /// because the validation loop runs outside the try.
        /// </summary>
        public List<clsCarttable> pvgListeCart(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour oRetour = new clsObjetRetour();

            clsObjetEnvoi oEnvoi = new clsObjetEnvoi();
            oEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            oEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnvoi.OE_D;
            clsDonnee.vogUtilisateur = oEnvoi.OE_X;

            List<clsCarttable> Liste = new List<clsCarttable>();

            CultureInfo culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            foreach (clsObjetEnvoiListe s in Objets)
            {
                if (s.clsObjetEnvoi == null)
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Liste.Add(newElem);
                    return Liste;
                }
                if (string.IsNullOrEmpty(s.clsObjetEnvoi.TYPEOPERATION))
                {
                    var newElem = new clsCarttable();
                    newElem.clsResultat = new clsResultat();
                    newElem.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    newElem.clsResultat.SL_RESULTAT = "FALSE";
                    newElem.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    Liste.Add(newElem);
                    return Liste;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe s in Objets)
                {
                    oEnvoi = new clsObjetEnvoi();
                    clsCarttableWSBLL clsBLL = new clsCarttableWSBLL();
                    // Only OE_PARAM is forwarded to pvgChargerDansDataSet for each request.
                    // TYPEOPERATION is required by validation but is not passed on.
                    oEnvoi.OE_PARAM = s.OE_PARAM;
                    oRetour.SetValue(true, clsBLL.pvgChargerDansDataSet(clsDonnee, oEnvoi), "Operation successfully completed !!!");
                    if (oRetour.OR_BOOLEEN == true)
                    {
                        if (oRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in oRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var newElem = new clsCarttable();
                                newElem.clsResultat = new clsResultat();
                                newElem.CartID = row["CartID"].ToString();
                                newElem.ProductDetailID = row["ProductDetailID"].ToString();
                                // Parsing and re-printing normalises the text, for example "007"
                                // becomes "7". A DBNull column gives "" and non-integer text such
                                // as "3,00" throws FormatException, which the general catch
                                // reports.
                                newElem.Quantity = int.Parse(row["Quantity"].ToString()).ToString();
                                newElem.DiscountID = row["DiscountID"].ToString();
                                newElem.UniqueNo = row["UniqueNo"].ToString();
                                // Re-formatting uses the fr-FR culture, so a stored 12.5 is
                                // returned as "12,5". A DBNull UnitPrice gives "" and throws here.
                                newElem.UnitPrice = double.Parse(row["UnitPrice"].ToString()).ToString();
                                newElem.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                newElem.clsResultat.SL_RESULTAT = "TRUE";
                                newElem.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Liste.Add(newElem);
                            }
                        }
                        else
                        {
                            // Each request with no rows adds one GNE0280 element, so callers rely
                            // on element order to tell which request each element answers.
                            var newElem = new clsCarttable();
                            newElem.clsResultat = new clsResultat();
                            newElem.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            newElem.clsResultat.SL_RESULTAT = "FALSE";
                            newElem.clsResultat.SL_MESSAGE = "No items found !!!";
                            Liste.Add(newElem);
                        }
                    }
                    else
                    {
                        var newElem = new clsCarttable();
                        newElem.clsResultat = new clsResultat();
                        newElem.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        newElem.clsResultat.SL_RESULTAT = "FALSE";
                        newElem.clsResultat.SL_MESSAGE = "No items found !!!";
                        Liste.Add(newElem);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // As in the combo listing, no SL_CODEMESSAGE is set. Rows mapped before the
                // exception remain in the returned list.
                var newElem = new clsCarttable();
                newElem.clsResultat = new clsResultat();
                newElem.clsResultat.SL_RESULTAT = "FALSE";
                newElem.clsResultat.SL_MESSAGE = e.Message;
                Liste.Add(newElem);
            }
            catch (Exception e)
            {
                var newElem = new clsCarttable();
                newElem.clsResultat = new clsResultat();
                newElem.clsResultat.SL_RESULTAT = "FALSE";
                newElem.clsResultat.SL_MESSAGE = e.Message;
                Liste.Add(newElem);
            }
            finally
            {
                // oRetour is not reset in these catches, so the flag comes from the last completed
                // SetValue.
                clsDonnee.pvgTerminerTransaction(!oRetour.OR_BOOLEEN);
            }
            // The list always holds at least one element once the try block has run with a
            // non-empty Objets. An empty Objets list returns an empty list.
            return Liste;
        }
        #endregion
    }
}
