/*
 * Provides two service operations: one lists size-type-by-level rows for a combo, the other writes
 * product headers and their detail lines. Both copy the OE_D and OE_X settings onto the shared
 * clsDonnee object and switch the thread culture to fr-FR. They then check every input before any
 * data work and return a single error entry at the first failure. The remaining work runs inside
 * one transaction, opened by pvgDemarrerTransaction and closed in finally by
 * pvgTerminerTransaction, with a flag built from the stored outcome. Each result is reported as a
 * clsResultat whose SL_RESULTAT is "TRUE" or "FALSE".
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsObjetRetour = GarbeRix.BOJ.clsObjetRetour;
using clsSizetypebyleveltable = GarbeRix.DTO.clsSizetypebyleveltable;
using clsProductheadertable = GarbeRix.DTO.clsProductheadertable;
using clsProductdetailtable = GarbeRix.DTO.clsProductdetailtable;
using clsResultat = GarbeRix.DTO.Common.clsResultat;
using clsDonnee = GarbeRix.WSTOOLS.clsDonnee;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        #region   ::::::::::::::::::::::::::::::::::: Size Type By Level
        /// <summary>
        /// Returns one flat list for all inputs, in input order. Each input adds one entry per row
        /// found, or a single GNE0280 entry when there are none. For example, with two inputs where
        /// the first yields 3 rows and the second none, the list holds three SUCCESS entries
        /// followed by one GNE0280 entry.
        /// </summary>
        public List<clsSizetypebyleveltable> pvgListeSizeTypeByLevelCombo(List<clsObjetEnvoiListe> Objets)
        {
            // objretour is shared by every iteration, and each SetValue overwrites it. The finally
            // block reads whatever the last call stored.
            clsObjetRetour objretour = new clsObjetRetour();
            clsObjetEnvoi objEnvoi = new clsObjetEnvoi();
            objEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            objEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            // The BLL calls below receive clsDonnee itself, not objEnvoi, so these two assignments
            // are what carry the settings into the data layer.
            clsDonnee.vogCleCryptage = objEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objEnvoi.OE_X;
            List<clsSizetypebyleveltable> lstclsSizetypebyleveltable = new List<clsSizetypebyleveltable>();
            // This changes the culture of the current thread, not of a local formatter. It affects
            // every culture-sensitive ToString and Parse that runs later on this thread.
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;
            //1)**** Gestion Aucune objectEnvoi
            foreach (clsObjetEnvoiListe cls in Objets)
            {
                // Validation runs over the whole list before the transaction is opened, so an
                // early return here leaves nothing to end or roll back. The first invalid entry
                // wins, and entries before it are not processed either.
                if (cls.clsObjetEnvoi == null)
                {
                    clsSizetypebyleveltable clse = new clsSizetypebyleveltable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    lstclsSizetypebyleveltable.Add(clse);
                    return lstclsSizetypebyleveltable;
                }

                // A TYPEOPERATION that is null or empty is rejected. Its value is not checked
                // further, and it is not passed on to the combo query.
                if (String.IsNullOrEmpty(cls.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSizetypebyleveltable clse = new clsSizetypebyleveltable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    lstclsSizetypebyleveltable.Add(clse);
                    return lstclsSizetypebyleveltable;
                }
            }

            try
            {
                // Everything between here and finally shares one transaction on clsDonnee.
                // pvgTerminerTransaction in finally must run even when a call throws.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe cls in Objets)
                {
                    // A fresh objEnvoi is built per input, so the OE_D and OE_X values set at the
                    // top do not travel with it. Only OE_PARAM is carried into the call.
                    objEnvoi = new clsObjetEnvoi();
                    clsSizetypebyleveltableWSBLL pclsSizetypebyleveltableWSBLL = new clsSizetypebyleveltableWSBLL();
                    objEnvoi.OE_PARAM = cls.OE_PARAM;
                    // The dataset returned by the BLL is stored in objretour and read back through
                    // OR_BOOLEEN and OR_DATASET. Only the first table of the dataset is used.
                    objretour.SetValue(true, pclsSizetypebyleveltableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, objEnvoi), "Operation successfully completed !!!");
                    if (objretour.OR_BOOLEEN)
                    {
                        // An empty first table produces a GNE0280 entry instead of an empty
                        // contribution. The caller can therefore tell which input found nothing.
                        if (objretour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in objretour.OR_DATASET.Tables[0].Rows)
                            {
                                clsSizetypebyleveltable clse = new clsSizetypebyleveltable();
                                clse.clsResultat = new clsResultat();

                                // ToString on a cell follows the fr-FR culture set above. A
                                // numeric value of 1.5 comes back as "1,5", and a DBNull cell
                                // comes back as an empty string.
                                clse.SizeTypeByLevelID = dr["SizeTypeByLevelID"].ToString();
                                clse.SizeLevelValue = dr["SizeLevelValue"].ToString();

                                clse.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clse.clsResultat.SL_RESULTAT = "TRUE";
                                clse.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                lstclsSizetypebyleveltable.Add(clse);
                            }
                        }
                        else
                        {
                            clsSizetypebyleveltable clse = new clsSizetypebyleveltable();
                            clse.clsResultat = new clsResultat();
                            clse.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clse.clsResultat.SL_RESULTAT = "FALSE";
                            clse.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstclsSizetypebyleveltable.Add(clse);
                        }
                    }
                    else
                    {
                        // This branch yields the same GNE0280 entry as an empty table. The caller
                        // cannot tell a failed load from one that returned no rows.
                        clsSizetypebyleveltable clse = new clsSizetypebyleveltable();
                        clse.clsResultat = new clsResultat();
                        clse.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clse.clsResultat.SL_RESULTAT = "FALSE";
                        clse.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstclsSizetypebyleveltable.Add(clse);
                    }
                }
            }
            catch (SqlException e)
            {
                // Error entries carry no SL_CODEMESSAGE. They are appended after any entries
                // already added, so a partial list of successes can end with the error. Inputs
                // after the failing one are not processed.
                clsSizetypebyleveltable clse = new clsSizetypebyleveltable();
                clse.clsResultat = new clsResultat();
                clse.clsResultat.SL_RESULTAT = "FALSE";
                clse.clsResultat.SL_MESSAGE = e.Message;
                lstclsSizetypebyleveltable.Add(clse);
            }
            catch (Exception e)
            {
                clsSizetypebyleveltable clse = new clsSizetypebyleveltable();
                clse.clsResultat = new clsResultat();
                clse.clsResultat.SL_RESULTAT = "FALSE";
                clse.clsResultat.SL_MESSAGE = e.Message;
                lstclsSizetypebyleveltable.Add(clse);
            }
            finally
            {
                // The flag is true when the last stored result is not successful. A caught
                // exception does not change objretour, so here the flag reflects only the last
                // SetValue.
                clsDonnee.pvgTerminerTransaction(!objretour.OR_BOOLEEN);
            }

            // On success this is the accumulated list. An empty Objets list gives an empty list.
            return lstclsSizetypebyleveltable;
        }
        #endregion
        #region   ::::::::::::::::::::::::::::::::::: Product header 
        /// <summary>
        /// The TYPEOPERATION of each header decides which fields are mandatory. ProductHeaderID is
        /// required for "1" and "2". The descriptive fields are required for "0" and "1".
        /// UpdatedBy_UserID is required only for "1". Details are written with the ID returned by
        /// the header write. Only one entry is returned: the last one added.
        /// </summary>
        public clsProductheadertable pvgMajProductHeader(List<clsProductheadertable> Objets)
        {
            clsObjetRetour objretour = new clsObjetRetour();
            clsObjetEnvoi objEnvoi = new clsObjetEnvoi();
            objEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            objEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = objEnvoi.OE_D;
            clsDonnee.vogUtilisateur = objEnvoi.OE_X;
            List<clsProductheadertable> lstclsProductheadertable = new List<clsProductheadertable>();
            // Set only by the catch blocks. In finally it forces a true flag even when the last
            // stored result was successful.
            bool vlbErreur = false;
            CultureInfo ci = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = ci;

            //1)**** Gestion Aucune objectEnvoi
            #region 1) Gestion Aucune objectEnvoi
            foreach (clsProductheadertable cls in Objets)
            {
                // Because the list is still empty during validation, index 0 is always the error
                // entry just added. Each check below returns it the same way.
                if (cls.clsObjetEnvoi == null)
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "clsObjetEnvoi";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];

                }

                // Only emptiness is tested. A value other than "0", "1" or "2" passes every later
                // check, since each of those applies only to specific operation codes.
                if (String.IsNullOrEmpty(cls.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "TYPEOPERATION";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];

                }
                // For "0" the header ID may be empty, because the ID used for the details is taken
                // from the header write's result, not from this field.
                if (String.IsNullOrEmpty(cls.ProductHeaderID) && (cls.clsObjetEnvoi.TYPEOPERATION == "1" || cls.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ProductHeaderID";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }

                // The checks run in a fixed order, so an input missing several fields reports only
                // the first one. For example, with both Main_CategoryID and BrandID empty, only
                // Main_CategoryID is named.
                if (String.IsNullOrEmpty(cls.Main_CategoryID) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "Main_CategoryID";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }

                if (String.IsNullOrEmpty(cls.Sub_CategoryID) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "Sub_CategoryID";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }
                if (String.IsNullOrEmpty(cls.ProductTitle) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ProductTitle";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }

                if (String.IsNullOrEmpty(cls.BrandID) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "BrandID";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }
                if (String.IsNullOrEmpty(cls.CreatadBy_UserID) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "CreatadBy_UserID";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];

                }
                // Unlike the other descriptive fields, the updater is required only for operation
                // "1". Operations "0" and "2" may leave it empty.
                if (String.IsNullOrEmpty(cls.UpdatedBy_UserID) && cls.clsObjetEnvoi.TYPEOPERATION == "1")
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "UpdatedBy_UserID";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];

                }
                if (String.IsNullOrEmpty(cls.ProductInformation) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ProductInformation";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }

                if (String.IsNullOrEmpty(cls.SKUCode) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "SKUCode";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }

                if (String.IsNullOrEmpty(cls.QuantityMin) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "QuantityMin";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }

                if (String.IsNullOrEmpty(cls.ProductHeaderUrlImage) && (cls.clsObjetEnvoi.TYPEOPERATION == "0" || cls.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsProductheadertable clse = new clsProductheadertable();
                    clse.clsResultat = new clsResultat();
                    clse.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clse.clsResultat.SL_RESULTAT = "FALSE";
                    clse.clsResultat.SL_MESSAGE = "Mandatory input !!! " + "ProductHeaderUrlImage";
                    lstclsProductheadertable.Add(clse);
                    return lstclsProductheadertable[0];
                }
            }
            #endregion

            // Headers are written one after another in the same transaction. An exception in any
            // header or detail leaves the loop, so the remaining headers are not written.
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsProductheadertable cls in Objets)
                {
                    objEnvoi = new clsObjetEnvoi();
                    clsProductheadertableWSBLL pclsProductheadertableWSBLL = new clsProductheadertableWSBLL();

                    // The incoming DTO is copied field by field into the BOJ type the BLL takes. A
                    // field added to one type must also be copied here to reach the data layer.
                    GarbeRix.BOJ.clsProductheadertable pclsProductheadertable = new GarbeRix.BOJ.clsProductheadertable();

                    pclsProductheadertable.ProductHeaderID = cls.ProductHeaderID;
                    pclsProductheadertable.Main_CategoryID = cls.Main_CategoryID;
                    pclsProductheadertable.Sub_CategoryID = cls.Sub_CategoryID;
                    pclsProductheadertable.ProductTitle = cls.ProductTitle;
                    pclsProductheadertable.BrandID = cls.BrandID;
                    pclsProductheadertable.CreatadBy_UserID = cls.CreatadBy_UserID;
                    pclsProductheadertable.UpdatedBy_UserID = cls.UpdatedBy_UserID;
                    pclsProductheadertable.ProductInformation = cls.ProductInformation;
                    pclsProductheadertable.SKUCode = cls.SKUCode;
                    pclsProductheadertable.QuantityMin = cls.QuantityMin;
                    pclsProductheadertable.ProductHeaderUrlImage = cls.ProductHeaderUrlImage;
                    // TYPEOPERATION moves from the nested clsObjetEnvoi onto the BOJ object
                    // itself. The objEnvoi passed alongside stays empty apart from what its
                    // constructor sets.
                    pclsProductheadertable.TYPEOPERATION = cls.clsObjetEnvoi.TYPEOPERATION;

                    // The header write's result goes into the shared objretour. A header whose
                    // result is not successful adds no entry to the list, and the loop goes on
                    // with the next header.
                    objretour.SetValue(true, pclsProductheadertableWSBLL.pvgMiseajour(clsDonnee, pclsProductheadertable, objEnvoi), "Operation successfully completed !!!");
                    if (objretour.OR_BOOLEEN)
                    {
                        if ( cls.clsProductdetailtables != null)
                        {
                            // The ID is read before the detail loop because each detail's SetValue
                            // below overwrites objretour. Reading OR_STRING afterwards would give
                            // a detail's result instead. Every detail of this header is linked to
                            // this returned ID, whatever ProductHeaderID was on the detail.
                            string ProductHeaderID = objretour.OR_STRING;
                            foreach (clsProductdetailtable pclsProductdetailtable in cls.clsProductdetailtables)
                            {
                                objEnvoi = new clsObjetEnvoi();
                                clsProductdetailtableWSBLL pclsProductdetailtableWSBLL = new clsProductdetailtableWSBLL();

                                GarbeRix.BOJ.clsProductdetailtable pclsProductdetail = new GarbeRix.BOJ.clsProductdetailtable();

                                pclsProductdetail.ProductDetailID = pclsProductdetailtable.ProductDetailID;
                                pclsProductdetail.ProductHeaderID = ProductHeaderID;
                                pclsProductdetail.ColorTypeID = pclsProductdetailtable.ColorTypeID;
                                pclsProductdetail.SizeTypeByLevelID = pclsProductdetailtable.SizeTypeByLevelID;
                                pclsProductdetail.UnitID = pclsProductdetailtable.UnitID;
                                // A detail's own clsObjetEnvoi is not validated earlier. If it is
                                // null, this line throws and the general catch records the error.
                                // For operation "2" the numeric fields are not parsed and keep the
                                // BOJ type's defaults.
                                if (pclsProductdetailtable.clsObjetEnvoi.TYPEOPERATION != "2")
                                {
                                    // Parsing follows the fr-FR thread culture, so a price of
                                    // "12,5" reads as 12.5. A null string throws, as does text not
                                    // in French number format. Either failure is caught below and
                                    // sets vlbErreur.
                                    pclsProductdetail.Quantity = int.Parse(pclsProductdetailtable.Quantity);
                                    pclsProductdetail.UnitPrice = double.Parse(pclsProductdetailtable.UnitPrice);
                                    pclsProductdetail.UnitPriceFake = double.Parse(pclsProductdetailtable.UnitPriceFake);
                                }
                                pclsProductdetail.Barcode = pclsProductdetailtable.Barcode;    
                                pclsProductdetail.StatusID = pclsProductdetailtable.StatusID;
                                pclsProductdetail.CreatedBy_UserID = pclsProductdetailtable.CreatedBy_UserID;
                                pclsProductdetail.UpdatedBy_UserID = pclsProductdetailtable.UpdatedBy_UserID;
                                pclsProductdetail.TYPEOPERATION = pclsProductdetailtable.clsObjetEnvoi.TYPEOPERATION;

                                // Each detail result replaces objretour in turn and is not checked
                                // inside this loop. The last detail's OR_BOOLEEN is what finally
                                // sees if this is the last header.
                                objretour.SetValue(true, pclsProductdetailtableWSBLL.pvgMiseajour(clsDonnee, pclsProductdetail, objEnvoi), "Operation successfully completed !!!");
                            }
                        }
                        // A SUCCESS entry is added once per header whose own write succeeded,
                        // after all its details have been sent.
                        clsProductheadertable clse = new clsProductheadertable();
                        clse.clsResultat = new clsResultat();
  
                        clse.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clse.clsResultat.SL_RESULTAT = "TRUE";
                        clse.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                        lstclsProductheadertable.Add(clse);
                    }

                }
            }
            catch (SqlException e)
            {
                // Error entries carry no SL_CODEMESSAGE. Since the method returns the last entry,
                // this error becomes the reply, even when earlier headers already added SUCCESS
                // entries.
                vlbErreur = true;
                clsProductheadertable clse = new clsProductheadertable();
                clse.clsResultat = new clsResultat();
                clse.clsResultat.SL_RESULTAT = "FALSE";
                clse.clsResultat.SL_MESSAGE = e.Message;
                lstclsProductheadertable.Add(clse);
            }
            catch (Exception e)
            {
                vlbErreur = true;
                clsProductheadertable clse = new clsProductheadertable();
                clse.clsResultat = new clsResultat();
                clse.clsResultat.SL_RESULTAT = "FALSE";
                clse.clsResultat.SL_MESSAGE = e.Message;
                lstclsProductheadertable.Add(clse);
            }
            finally
            {
                // The flag is true if either an exception was caught or the last stored result,
                // from a header or a detail, was not successful.
                clsDonnee.pvgTerminerTransaction(!objretour.OR_BOOLEEN || vlbErreur);
            }

            // Only the last entry is returned. For example, with three headers where the third
            // throws, the caller gets the error entry. If the list is empty, because Objets was
            // empty or no header write reported success, a new SUCCESS entry is returned.
            return lstclsProductheadertable.Count > 0 ? lstclsProductheadertable[lstclsProductheadertable.Count - 1] : new clsProductheadertable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };

        }
        #endregion
    }
}
