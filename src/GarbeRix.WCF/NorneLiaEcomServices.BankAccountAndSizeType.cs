/*
 * Exposes three service operations: two list bank accounts in full or trimmed form, and one
 * applies a batch of size-type changes. Each operation follows the same path. It copies two app
 * settings into the shared clsDonnee, switches the thread culture to fr-FR, and validates every
 * input item before touching data. It then calls pvgDemarrerTransaction, runs one business-layer
 * call per item, and ends with pvgTerminerTransaction in a finally block. Results and errors
 * travel back as DTOs whose clsResultat carries SL_CODEMESSAGE, SL_RESULTAT ("TRUE"/"FALSE") and
 * SL_MESSAGE, not as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using GarbeRix.WSTOOLS;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using System.Data.SqlClient;
using System.Data;
using System.ServiceModel;
using GarbeRix.DTO.Common;
using System.Globalization;
using System.Threading;
using System.Web.Http;
using System.Configuration;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsBankaccounttable = GarbeRix.DTO.clsBankaccounttable;
using clsSizetypetable = GarbeRix.DTO.clsSizetypetable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        #region BankAccounttable

        /// <summary>
        /// Returns one DTO per bank-account row for each request item, or one "No items found" DTO
        /// for an item whose query gave no rows. Objets must not be null, because the validation
        /// loop dereferences it outside any try block. An empty Objets list skips validation and
        /// returns an empty list.
        /// </summary>
        public List<clsBankaccounttable> pvgListeBankAccount(List<clsObjetEnvoiListe> Objets)
        {
            // OR is reused across all items, so the finally block sees only the outcome of the
            // last SetValue call.
            var OR = new clsObjetRetour();
            var OE = new clsObjetEnvoi();
            // The two settings are stored on clsDonnee, which is shared by the whole service
            // instance, so they take effect for the data layer before the transaction starts.
            OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OE.OE_D;
            clsDonnee.vogUtilisateur = OE.OE_X;
            List<clsBankaccounttable> mesResultats = new List<clsBankaccounttable>();
            // Setting CurrentCulture persists on the thread after return, and it governs the
            // ToString calls below; for example, a decimal 12.5 in a row becomes "12,5".
            CultureInfo Culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = Culture;

            // All items are validated before any data work, so one bad item rejects the whole
            // batch and no transaction is opened.
            foreach (var Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsBankaccounttable mesResultat = new clsBankaccounttable();
                    mesResultat.clsResultat = new clsResultat();
                    mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                    mesResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    mesResultats.Add(mesResultat);
                    // The returned list holds only this single error DTO, because nothing has been
                    // added before validation finishes.
                    return mesResultats;
                }
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsBankaccounttable mesResultat = new clsBankaccounttable();
                    mesResultat.clsResultat = new clsResultat();
                    mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                    mesResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    mesResultats.Add(mesResultat);
                    return mesResultats;
                }
            }


            try
            {
                // The transaction spans every item in the batch, and its end is decided once in
                // the finally block.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Objet in Objets)
                {
                    // The fresh OE carries only OE_PARAM; the key and user values reach the data
                    // layer through clsDonnee instead.
                    OE = new clsObjetEnvoi();
                    clsBankaccounttableWSBLL CLSWSBLL = new clsBankaccounttableWSBLL();
                    OE.OE_PARAM = Objet.OE_PARAM;
                    // The dataset returned by pvgChargerDansDataSet is wrapped in OR with true as
                    // the first argument, and OR_BOOLEEN is read back just below.
                    OR.SetValue(true, CLSWSBLL.pvgChargerDansDataSet(this.clsDonnee, OE), "Operation successfully completed !!!");

                    if (OR.OR_BOOLEEN)
                    {
                        // Only the first table of the dataset is read, so the business call must
                        // return at least one table.
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow laRow in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsBankaccounttable mesResultat = new clsBankaccounttable();
                                mesResultat.clsResultat = new clsResultat();
                                // Each column is turned into a string with ToString, so a DBNull
                                // value becomes an empty string rather than null.
                                mesResultat.BankAccountID = laRow["BankAccountID"].ToString();
                                mesResultat.BankName = laRow["BankName"].ToString();
                                mesResultat.AccountTitle = laRow["AccountTitle"].ToString();
                                mesResultat.AccountNo = laRow["AccountNo"].ToString();
                                mesResultat.IBANNo = laRow["IBANNo"].ToString();
                                mesResultat.StatusID = laRow["StatusID"].ToString();
                                mesResultat.CreatedBy_UserID = laRow["CreatedBy_UserID"].ToString();
                                mesResultat.PaymentTypeID = laRow["PaymentTypeID"].ToString();

                                mesResultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                mesResultat.clsResultat.SL_RESULTAT = "TRUE";
                                mesResultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                mesResultats.Add(mesResultat);
                            }
                        }
                        else
                        {
                            // An empty result for one item adds a single GNE0280 DTO and the loop
                            // moves on to the next item.
                            clsBankaccounttable mesResultat = new clsBankaccounttable();
                            mesResultat.clsResultat = new clsResultat();
                            mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                            mesResultat.clsResultat.SL_MESSAGE = "No items found !!!";
                            mesResultats.Add(mesResultat);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN is reported with the same GNE0280 code and message as
                        // an empty table, so callers cannot tell the two cases apart.
                        clsBankaccounttable mesResultat = new clsBankaccounttable();
                        mesResultat.clsResultat = new clsResultat();
                        mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                        mesResultat.clsResultat.SL_MESSAGE = "No items found !!!";
                        mesResultats.Add(mesResultat);
                    }
                }
            }
            catch (SqlException ex)
            {
                // DTOs already added for earlier items stay in the list, so a caller can receive
                // success rows followed by one FALSE row carrying the exception message and no
                // SL_CODEMESSAGE.
                clsBankaccounttable mesResultat = new clsBankaccounttable();
                mesResultat.clsResultat = new clsResultat();
                mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                mesResultat.clsResultat.SL_MESSAGE = ex.Message;
                mesResultats.Add(mesResultat);
            }
            catch (Exception ex)
            {
                clsBankaccounttable mesResultat = new clsBankaccounttable();
                mesResultat.clsResultat = new clsResultat();
                mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                mesResultat.clsResultat.SL_MESSAGE = ex.Message;
                mesResultats.Add(mesResultat);
            }
            finally
            {
                // The argument is true only when the last stored OR_BOOLEEN is false; an exception
                // does not change it by itself.
                clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }

            return mesResultats;
        }

        /// <summary>
        /// Works like pvgListeBankAccount, but it calls pvgChargerDansDataSetPourCombo and fills
        /// only BankAccountID and BankName, which is enough for a picker list. The same validation,
        /// transaction and error rules apply.
        /// </summary>
        public List<clsBankaccounttable> pvgListeBankAccountCombo(List<clsObjetEnvoiListe> Objets)
        {
            var OR = new clsObjetRetour();
            var OE = new clsObjetEnvoi();
            OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
            // These values go into the instance-wide clsDonnee, the same as in the full listing.
            clsDonnee.vogCleCryptage = OE.OE_D;
            clsDonnee.vogUtilisateur = OE.OE_X;
            List<clsBankaccounttable> mesResultats = new List<clsBankaccounttable>();
            CultureInfo Culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = Culture;

            // Any item with no clsObjetEnvoi or an empty TYPEOPERATION rejects the whole batch
            // before a transaction is opened.
            foreach (var Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsBankaccounttable mesResultat = new clsBankaccounttable();
                    mesResultat.clsResultat = new clsResultat();
                    mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                    mesResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    mesResultats.Add(mesResultat);
                    return mesResultats;
                }
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsBankaccounttable mesResultat = new clsBankaccounttable();
                    mesResultat.clsResultat = new clsResultat();
                    mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                    mesResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    mesResultats.Add(mesResultat);
                    return mesResultats;
                }
            }


            try
            {
                // One transaction covers all items of the request.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Objet in Objets)
                {
                    OE = new clsObjetEnvoi();
                    clsBankaccounttableWSBLL CLSWSBLL = new clsBankaccounttableWSBLL();
                    OE.OE_PARAM = Objet.OE_PARAM;
                    // Only the business call differs from the full listing; the rest of the loop
                    // maps rows the same way.
                    OR.SetValue(true, CLSWSBLL.pvgChargerDansDataSetPourCombo(this.clsDonnee, OE), "Operation successfully completed !!!");

                    if (OR.OR_BOOLEEN)
                    {
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row yields one DTO with only the two combo columns set, and the
                            // other properties keep their defaults.
                            foreach (DataRow laRow in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsBankaccounttable mesResultat = new clsBankaccounttable();
                                mesResultat.clsResultat = new clsResultat();
                                mesResultat.BankAccountID = laRow["BankAccountID"].ToString();
                                mesResultat.BankName = laRow["BankName"].ToString();

                                mesResultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                mesResultat.clsResultat.SL_RESULTAT = "TRUE";
                                mesResultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                mesResultats.Add(mesResultat);
                            }
                        }
                        else
                        {
                            // A request item with no rows adds one GNE0280 DTO, so the list can
                            // mix rows for some items with "not found" entries for others.
                            clsBankaccounttable mesResultat = new clsBankaccounttable();
                            mesResultat.clsResultat = new clsResultat();
                            mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                            mesResultat.clsResultat.SL_MESSAGE = "No items found !!!";
                            mesResultats.Add(mesResultat);
                        }
                    }
                    else
                    {
                        clsBankaccounttable mesResultat = new clsBankaccounttable();
                        mesResultat.clsResultat = new clsResultat();
                        mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                        mesResultat.clsResultat.SL_MESSAGE = "No items found !!!";
                        mesResultats.Add(mesResultat);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Rows collected before the exception remain ahead of this FALSE entry.
                clsBankaccounttable mesResultat = new clsBankaccounttable();
                mesResultat.clsResultat = new clsResultat();
                mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                mesResultat.clsResultat.SL_MESSAGE = ex.Message;
                mesResultats.Add(mesResultat);
            }
            catch (Exception ex)
            {
                clsBankaccounttable mesResultat = new clsBankaccounttable();
                mesResultat.clsResultat = new clsResultat();
                mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                mesResultat.clsResultat.SL_MESSAGE = ex.Message;
                mesResultats.Add(mesResultat);
            }
            finally
            {
                // The argument depends only on the last OR_BOOLEEN, as in the full listing.
                clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }

            return mesResultats;
        }

        #endregion

        #region Sizetypetable
        /// <summary>
        /// Applies an insert, update or delete-style change for each size type in one transaction
        /// and returns a single summary DTO instead of a list. Every item is validated first, then
        /// each is passed to pvgMiseajour. The DTO reported comes from the failure and success
        /// entries gathered along the way.
        /// </summary>
        public clsSizetypetable pvgMajSizeType(List<clsSizetypetable> Objets)
        {
            var OR = new clsObjetRetour();
            var OE = new clsObjetEnvoi();
            OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OE.OE_D;
            clsDonnee.vogUtilisateur = OE.OE_X;
            List<clsSizetypetable> mesResultats = new List<clsSizetypetable>();
            // vlbEchec records that an exception occurred, because OR_BOOLEEN alone may still
            // reflect an earlier successful item.
            bool vlbEchec = false;
            CultureInfo Culture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = Culture;

            foreach (var Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsSizetypetable mesResultat = new clsSizetypetable();
                    mesResultat.clsResultat = new clsResultat();
                    mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                    mesResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    mesResultats.Add(mesResultat);
                    // The list holds exactly this one DTO here, so index 0 is the rejection
                    // reason.
                    return mesResultats[0];
                }
                if (string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsSizetypetable mesResultat = new clsSizetypetable();
                    mesResultat.clsResultat = new clsResultat();
                    mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                    mesResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    mesResultats.Add(mesResultat);
                    return mesResultats[0];
                }

                // TYPEOPERATION "1" or "2" needs SizeTypeID, and "0" or "1" needs SizeType; for
                // example, "1" needs both, "0" only SizeType and "2" only SizeTypeID. Any other
                // code passes both checks.
                if (string.IsNullOrEmpty(Objet.SizeTypeID) && (Objet.clsObjetEnvoi.TYPEOPERATION == "1" || Objet.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsSizetypetable mesResultat = new clsSizetypetable();
                    mesResultat.clsResultat = new clsResultat();
                    mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                    mesResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! SizeTypeID";
                    mesResultats.Add(mesResultat);
                    return mesResultats[0];
                }

                if (string.IsNullOrEmpty(Objet.SizeType) && (Objet.clsObjetEnvoi.TYPEOPERATION == "0" || Objet.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsSizetypetable mesResultat = new clsSizetypetable();
                    mesResultat.clsResultat = new clsResultat();
                    mesResultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                    mesResultat.clsResultat.SL_MESSAGE = "Mandatory input !!! SizeType";
                    mesResultats.Add(mesResultat);
                    return mesResultats[0];
                }
            }


            try
            {
                // All size-type changes share this one transaction, so the finally decision covers
                // the whole batch.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Objet in Objets)
                {
                    OE = new clsObjetEnvoi();
                    clsSizetypetableWSBLL CLSWSBLL = new clsSizetypetableWSBLL();
                    // The DTO fields are copied into the business object type, with TYPEOPERATION
                    // taken from clsObjetEnvoi; the OE passed alongside is freshly created and
                    // carries no settings.
                    GarbeRix.BOJ.clsSizetypetable clsObjet = new GarbeRix.BOJ.clsSizetypetable();
                    clsObjet.SizeTypeID = Objet.SizeTypeID;
                    clsObjet.SizeType = Objet.SizeType;
                    clsObjet.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;
                    // Each pvgMiseajour result overwrites OR, so only the last item's outcome
                    // survives to the finally block.
                    OR.SetValue(true, CLSWSBLL.pvgMiseajour(this.clsDonnee, clsObjet, OE), "Operation successfully completed !!!");

                    // Only successful items add a DTO; a false OR_BOOLEEN adds nothing for that
                    // item.
                    if (OR.OR_BOOLEEN)
                    {
                        clsSizetypetable mesResultat = new clsSizetypetable();
                        mesResultat.clsResultat = new clsResultat();
                        mesResultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        mesResultat.clsResultat.SL_RESULTAT = "TRUE";
                        mesResultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        mesResultats.Add(mesResultat);
                    }

                }
            }
            catch (SqlException ex)
            {
                // The exception stops the loop, so later items are not processed.
                vlbEchec = true;
                clsSizetypetable mesResultat = new clsSizetypetable();
                mesResultat.clsResultat = new clsResultat();
                mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                mesResultat.clsResultat.SL_MESSAGE = ex.Message;
                mesResultats.Add(mesResultat);
            }
            catch (Exception ex)
            {
                vlbEchec = true;
                clsSizetypetable mesResultat = new clsSizetypetable();
                mesResultat.clsResultat = new clsResultat();
                mesResultat.clsResultat.SL_RESULTAT = "FALSE";
                mesResultat.clsResultat.SL_MESSAGE = ex.Message;
                mesResultats.Add(mesResultat);
            }
            finally
            {
                // The argument is true when the last item's OR_BOOLEEN was false or when either
                // catch ran.
                clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN || vlbEchec);
            }

            // The first FALSE entry wins, otherwise the first entry is returned, and an empty list
            // yields a new success DTO. For example, if item 2 of 3 throws, the list is [success,
            // failure] and the failure is returned. An empty Objets list adds nothing and returns
            // the synthesized success.
            return mesResultats.Find(r => r.clsResultat != null && r.clsResultat.SL_RESULTAT == "FALSE") ?? (mesResultats.Count > 0 ? mesResultats[0] : new clsSizetypetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }
        #endregion

    }
}
