/*
 * Serves three operations: a product-header list for a combo box, a basket total, and a
 * product-header image update chosen by TYPEOPERATION. Every method sets the thread culture to
 * fr-FR, checks all input items before doing any work, and returns one GNE0001 result naming the
 * first missing field. Inside its try block, any exception becomes a result whose clsResultat
 * holds SL_RESULTAT "FALSE" and the exception message. The two database methods load OE_D and OE_X
 * from appSettings into the shared clsDonnee, open one transaction on it for the whole batch, and
 * pass it to a WSBLL class for each item. They close the transaction in finally with a flag taken
 * from OR. The basket calculation never touches clsDonnee and only sums parsed strings.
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
using System.Globalization;
using System.Threading;
using clsProductheaderimagetable = GarbeRix.DTO.clsProductheaderimagetable;
using clsProductheadertable = GarbeRix.DTO.clsProductheadertable;

namespace GarbeRix.WCF
{

    /// <summary>
    /// Services e-commerce
    /// </summary>
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {



        /// <summary>
        /// Lister les entête de produit pour mettre dans le combobox
        /// </summary>
        /// <param name="Objets"></param>
        /// <returns></returns>
        public List<clsProductheadertable> pvgListeProductHeaderCombo(List<clsObjetEnvoiListe> Objets)
        {
            // One OR object serves every item in the loop, so when finally runs it holds the state
            // left by the last SetValue that finished.
            clsObjetRetour OR = new clsObjetRetour();
            clsObjetEnvoi OE = new clsObjetEnvoi();

            //On passe par la WebConfig pour activer le cryptage
            OE.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            // clsDonnee gets the configured values before validation, so they are set even when
            // the call ends with a validation error. The same clsDonnee later carries the
            // transaction and is handed to the BLL.
            clsDonnee.vogCleCryptage = OE.OE_D;
            clsDonnee.vogUtilisateur = OE.OE_X;

            // Data rows and error entries share this element type, so callers must read
            // clsResultat on each element to tell them apart.
            List<clsProductheadertable> LesResultats = new List<clsProductheadertable>();

            CultureInfo culture;
            culture = new CultureInfo("fr-FR");
            // CurrentCulture is not restored before returning, so fr-FR stays on the thread and
            // governs culture-sensitive formatting and parsing after this call too.
            Thread.CurrentThread.CurrentCulture = culture;

            //Vérifiation des variables nécessaires
            foreach (var item in Objets)
            {

                // Validation runs outside try, so a failure returns before any transaction is
                // opened and finally never calls pvgTerminerTransaction. The first bad item ends
                // the call with a one-element list.
                if (item.clsObjetEnvoi == null)
                {
                    //Une exception envoyé à l'utilisateur
                    clsProductheadertable resultats = new clsProductheadertable();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    LesResultats.Add(resultats);
                    return LesResultats;
                }

                // IsNullOrEmpty rejects an empty string as well as null.
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    //Une exception envoyé à l'utilisateur
                    clsProductheadertable resultats = new clsProductheadertable();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    LesResultats.Add(resultats);
                    return LesResultats;
                }

            }
            try
            {
                // One transaction covers the whole batch. The finally block closes it whether the
                // loop finishes, returns or throws.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    // A fresh OE is built for each item, so only that item's OE_PARAM reaches the
                    // BLL. The OE_D and OE_X values set on the first OE are not copied onto it.
                    OE = new clsObjetEnvoi();
                    clsProductheadertableWSBLL ClasseMetier = new clsProductheadertableWSBLL();
                    OE.OE_PARAM = item.OE_PARAM;
                    // The DataSet returned by pvgChargerDansDataSetPourCombo is stored in OR and
                    // read back through OR_DATASET below.
                    OR.SetValue(true, ClasseMetier.pvgChargerDansDataSetPourCombo(clsDonnee, OE), "Operation successfully completed !!!");
                    if (OR.OR_BOOLEEN == true)
                    {
                        // Only the first table is read. If it has no rows, a GNE0280 entry is
                        // added instead of data.
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row becomes one entry with its own success clsResultat. For
                            // example, two items returning 3 and 2 rows give 5 entries, in item
                            // order and then row order.
                            foreach (DataRow dr in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsProductheadertable Leclsproductheader = new clsProductheadertable();
                                Leclsproductheader.clsResultat = new clsResultat();
                                // A missing column throws ArgumentException, which the generic
                                // catch turns into an error entry. A DBNull value becomes an empty
                                // string through ToString.
                                Leclsproductheader.ProductHeaderID =dr["ProductHeaderID"].ToString();                       
                                Leclsproductheader.ProductTitle = dr["ProductTitle"].ToString();
                                Leclsproductheader.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Leclsproductheader.clsResultat.SL_RESULTAT = "TRUE";
                                Leclsproductheader.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                LesResultats.Add(Leclsproductheader);
                            }

                        }
                        else
                        {
                            //Une exception envoyé à l'utilisateur
                            clsProductheadertable resultats = new clsProductheadertable();
                            resultats.clsResultat = new clsResultat();
                            // The not-found entry is per item, and the loop goes on. The returned
                            // list can therefore mix data rows with GNE0280 entries.
                            resultats.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            resultats.clsResultat.SL_RESULTAT = "FALSE";
                            resultats.clsResultat.SL_MESSAGE = "No items found !!!";
                            LesResultats.Add(resultats);
                        }

                    }
                    else
                    {
                        //Une exception envoyé à l'utilisateur
                        clsProductheadertable resultats = new clsProductheadertable();
                        resultats.clsResultat = new clsResultat();
                        resultats.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        resultats.clsResultat.SL_RESULTAT = "FALSE";
                        resultats.clsResultat.SL_MESSAGE = "No items found !!!";
                        LesResultats.Add(resultats);
                    }
                }
                // With an empty Objets list, the loop body never runs and an empty list is
                // returned.
                return LesResultats;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                //Une exception envoyé à l'utilisateur
                clsProductheadertable resultats = new clsProductheadertable();
                // These error entries set no SL_CODEMESSAGE. Rows added before the exception stay
                // in the list, ahead of this error entry.
                resultats.clsResultat = new clsResultat();
                resultats.clsResultat.SL_RESULTAT = "FALSE";
                resultats.clsResultat.SL_MESSAGE = ex.Message;
                LesResultats.Add(resultats);
                return LesResultats;
            }
            catch (Exception ex)
            {
                //Une exception envoyé à l'utilisateur
                clsProductheadertable resultats = new clsProductheadertable();
                resultats.clsResultat = new clsResultat();
                resultats.clsResultat.SL_RESULTAT = "FALSE";
                resultats.clsResultat.SL_MESSAGE = ex.Message;
                LesResultats.Add(resultats);
                return LesResultats;
            }
            finally
            {
                // The argument is the negation of OR.OR_BOOLEEN. An exception does not change OR,
                // so the value comes from the last completed SetValue, or from OR's starting state
                // if none ran.
                clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }
        }


        /// <summary>
        /// CALCULER LES MONTANTS DU PANIER
        /// </summary>
        /// <param name="Objets"></param>
        /// <returns></returns>
        public clsPanierCalcules pvgCalculePanier(List<clsPanierCalcules> Objets)
        {
            clsObjetRetour OR = new clsObjetRetour();

            // This list never holds more than one entry before a return, so each return of
            // LesResultats[0] hands back that single result.
            List<clsPanierCalcules> LesResultats = new List<clsPanierCalcules>();

            CultureInfo culture;
            culture = new CultureInfo("fr-FR");
            // Here fr-FR decides how double.Parse reads the input below and how ToString writes
            // the totals. The comma is the decimal separator, so "250,5" parses as 250.5.
            Thread.CurrentThread.CurrentCulture = culture;

            //Vérifiation des variables nécessaires
            foreach (var item in Objets)
            {

                // All eight fields of every item are checked before any arithmetic. The first
                // empty one returns an error naming that field.
                if (item.clsObjetEnvoi == null)
                {
                    //Une exception envoyé à l'utilisateur
                    clsPanierCalcules resultats = new clsPanierCalcules();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    //Une exception envoyé à l'utilisateur
                    clsPanierCalcules resultats = new clsPanierCalcules();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }

                if (string.IsNullOrEmpty(item.ProductHeaderID))
                {
                    //Une exception envoyé à l'utilisateur
                    clsPanierCalcules resultats = new clsPanierCalcules();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderID";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }

                if (string.IsNullOrEmpty(item.ProductTitle))
                {
                    //Une exception envoyé à l'utilisateur
                    clsPanierCalcules resultats = new clsPanierCalcules();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductTitle";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }
                // Quantity and UnitPrice are strings, so only their presence is checked here.
                // Their numeric format is checked by double.Parse inside try.
                if (string.IsNullOrEmpty(item.Quantity))
                {
                    //Une exception envoyé à l'utilisateur
                    clsPanierCalcules resultats = new clsPanierCalcules();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! Quantity";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }
                if (string.IsNullOrEmpty(item.UnitPrice))
                {
                    //Une exception envoyé à l'utilisateur
                    clsPanierCalcules resultats = new clsPanierCalcules();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! UnitPrice";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }
                if (string.IsNullOrEmpty(item.UnitPriceFake))
                {
                    //Une exception envoyé à l'utilisateur
                    clsPanierCalcules resultats = new clsPanierCalcules();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! UnitPriceFake";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }
                if (string.IsNullOrEmpty(item.TotalArticle))
                {
                    //Une exception envoyé à l'utilisateur
                    clsPanierCalcules resultats = new clsPanierCalcules();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! TotalArticle";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }
            }
            try
            {
                // All totals start at zero. An empty Objets list therefore returns 0 for the
                // article total, the delivery and the invoice.
                double MntPanier = 0;
                double mntFacture = 0;
                double Livraison = 0;

                foreach (var item in Objets)
                {

                    // A value that does not parse under fr-FR throws FormatException, which the
                    // generic catch reports. Example: item A has UnitPrice "1500" and Quantity
                    // "2", item B has "250,5" and "4", giving 3000 + 1002 = 4002.
                    var MntUnitPrice = double.Parse(item.UnitPrice);
                    var MntQte = double.Parse(item.Quantity);
                    // Livraison is assigned, not added. The last item with a non-empty Livraison
                    // sets the delivery amount, and it stays 0 if no item has one.
                    if (!string.IsNullOrEmpty(item.Livraison)) Livraison = double.Parse(item.Livraison);
                    MntPanier = MntPanier + (MntUnitPrice * MntQte);
                }
                // Continuing the example, a Livraison of "1000" on item B gives 4002 + 1000 = 5002
                // for the invoice.
                mntFacture = MntPanier + Livraison;

                var LefClsPanierCalcules = new clsPanierCalcules();

                // Each amount is turned into a string with ToString under fr-FR and then passed
                // through pvgFormatageEnMillier with "M". The result carries formatted strings,
                // not numbers.
                LefClsPanierCalcules.TotalArticle = clsNombreMontant.ClasseNombre.pvgFormatageEnMillier(MntPanier.ToString(), "M");
                LefClsPanierCalcules.TotalFacture = clsNombreMontant.ClasseNombre.pvgFormatageEnMillier(mntFacture.ToString(), "M");
                LefClsPanierCalcules.Livraison = clsNombreMontant.ClasseNombre.pvgFormatageEnMillier(Livraison.ToString(), "M");

                LefClsPanierCalcules.clsResultat = new clsResultat();
                LefClsPanierCalcules.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                LefClsPanierCalcules.clsResultat.SL_RESULTAT = "TRUE";
                LefClsPanierCalcules.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                LesResultats.Add(LefClsPanierCalcules);
                return LesResultats[0];
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                //Une exception envoyé à l'utilisateur
                clsPanierCalcules resultats = new clsPanierCalcules();
                // Parse failures and overflows from the loop land in the generic catch below. The
                // exception message is the only detail returned, with no SL_CODEMESSAGE.
                resultats.clsResultat = new clsResultat();
                resultats.clsResultat.SL_RESULTAT = "FALSE";
                resultats.clsResultat.SL_MESSAGE = ex.Message;
                LesResultats.Add(resultats);
                return LesResultats[0];
            }
            catch (Exception ex)
            {
                //Une exception envoyé à l'utilisateur
                clsPanierCalcules resultats = new clsPanierCalcules();
                resultats.clsResultat = new clsResultat();
                resultats.clsResultat.SL_RESULTAT = "FALSE";
                resultats.clsResultat.SL_MESSAGE = ex.Message;
                LesResultats.Add(resultats);
                return LesResultats[0];
            }
            finally
            {
            }
        }


        /// <summary>
        /// METTRE A JOUR L'IMAGE D'UNE ENTETE DE PRODUIT
        /// </summary>
        /// <param name="Objets"></param>
        /// <returns></returns>
        public clsProductheaderimagetable pvgMajProductHeaderImage(List<clsProductheaderimagetable> Objets)
        {
            // As in the combo method, this single OR is reused for every item, and finally reads
            // its flag.
            clsObjetRetour OR = new clsObjetRetour();
            clsObjetEnvoi OE = new clsObjetEnvoi();

            //On passe par la WebConfig pour activer le cryptage
            OE.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OE.OE_D;
            // The configured values are copied into the shared clsDonnee before validation, ahead
            // of the transaction that pvgMiseajour runs against.
            clsDonnee.vogUtilisateur = OE.OE_X;

            // Only success entries are added in the loop, and the caller receives just the first
            // one.
            List<clsProductheaderimagetable> LesResultats = new List<clsProductheaderimagetable>();

            CultureInfo culture;
            culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;

            //Vérifiation des variables nécessaires
            foreach (var item in Objets)
            {

                if (item.clsObjetEnvoi == null)
                {
                    //Une exception envoyé à l'utilisateur
                    clsProductheaderimagetable resultats = new clsProductheaderimagetable();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    //Une exception envoyé à l'utilisateur
                    clsProductheaderimagetable resultats = new clsProductheaderimagetable();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }

                // Required fields depend on TYPEOPERATION. "1" or "2" needs ProductHeaderImageId,
                // "0" or "1" needs ProductHeaderID and ProductHeaderImageUrlImage, so "1" needs
                // all three. For example, "2" with only ProductHeaderImageId passes. Any other
                // value needs only TYPEOPERATION itself.
                if (string.IsNullOrEmpty(item.ProductHeaderImageId) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    //Une exception envoyé à l'utilisateur
                    clsProductheaderimagetable resultats = new clsProductheaderimagetable();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderImageId";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }
                if (string.IsNullOrEmpty(item.ProductHeaderID) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //Une exception envoyé à l'utilisateur
                    clsProductheaderimagetable resultats = new clsProductheaderimagetable();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderID";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }
                if (string.IsNullOrEmpty(item.ProductHeaderImageUrlImage) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //Une exception envoyé à l'utilisateur
                    clsProductheaderimagetable resultats = new clsProductheaderimagetable();
                    resultats.clsResultat = new clsResultat();
                    resultats.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultats.clsResultat.SL_RESULTAT = "FALSE";
                    resultats.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductHeaderImageUrlImage";
                    LesResultats.Add(resultats);
                    return LesResultats[0];
                }
            }
            // vlpErreur records that an exception was caught. This lets finally pass true even
            // when OR_BOOLEEN is still true from an earlier item that succeeded.
            bool vlpErreur = false;
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var item in Objets)
                {
                    // The OE given to pvgMiseajour is new and empty. All item data travels in
                    // clsPHI instead.
                    OE = new clsObjetEnvoi();
                    clsProductheaderimagetableWSBLL ClasseMetier = new clsProductheaderimagetableWSBLL();
                    // This is the BOJ type, written with its full name because the using alias
                    // binds clsProductheaderimagetable to the DTO. Fields are copied one by one,
                    // including ProductHeaderImageSequence, which is never validated.
                    var clsPHI = new GarbeRix.BOJ.clsProductheaderimagetable();
                    clsPHI.ProductHeaderImageId = item.ProductHeaderImageId;
                    clsPHI.ProductHeaderID = item.ProductHeaderID;
                    clsPHI.ProductHeaderImageUrlImage = item.ProductHeaderImageUrlImage;
                    clsPHI.ProductHeaderImageSequence = item.ProductHeaderImageSequence;
                    // TYPEOPERATION is copied onto the BOJ object, so pvgMiseajour receives the
                    // same code the validation above checked.
                    clsPHI.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;

                    // The value returned by pvgMiseajour is stored in OR along with true and the
                    // success message.
                    OR.SetValue(true, ClasseMetier.pvgMiseajour(clsDonnee, clsPHI, OE), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, nothing is added for that item and the loop goes
                    // on.
                    if (OR.OR_BOOLEEN == true)
                    {
                        clsProductheaderimagetable resultats = new clsProductheaderimagetable();
                        resultats.clsResultat = new clsResultat();
                        resultats.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        resultats.clsResultat.SL_RESULTAT = "TRUE";
                        resultats.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        LesResultats.Add(resultats);
                    }
                }
                // However many items were processed, only the first success entry is returned. For
                // example, three successful updates still yield one result object.
                return LesResultats[0];
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                vlpErreur = true;
                //Une exception envoyé à l'utilisateur
                clsProductheaderimagetable resultats = new clsProductheaderimagetable();
                resultats.clsResultat = new clsResultat();
                resultats.clsResultat.SL_RESULTAT = "FALSE";
                resultats.clsResultat.SL_MESSAGE = ex.Message;
                LesResultats.Add(resultats);
                // The new error object is returned directly, not LesResultats[0]. Earlier
                // successes may already sit in the list, so index 0 could be a success entry.
                return resultats;
            }
            catch (Exception ex)
            {
                vlpErreur = true;
                //Une exception envoyé à l'utilisateur
                clsProductheaderimagetable resultats = new clsProductheaderimagetable();
                resultats.clsResultat = new clsResultat();
                resultats.clsResultat.SL_RESULTAT = "FALSE";
                resultats.clsResultat.SL_MESSAGE = ex.Message;
                LesResultats.Add(resultats);
                return resultats;
            }
            finally
            {
                // The argument is true if the last OR_BOOLEEN is false or any exception was
                // caught, and false only when neither happened.
                clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN || vlpErreur);
            }
        }
    }
}
