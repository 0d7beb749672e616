/*
 * Exposes service operations that list user QR code records and record an uploaded QR code file,
 * each working through a business-layer object and a transaction on the shared clsDonnee. Every
 * operation first copies the OE_D and OE_X app settings into clsDonnee and switches the current
 * thread to the fr-FR culture. It then opens a transaction, calls the business layer, and closes
 * the transaction in a finally block using the negation of the last OR_BOOLEEN. The two list
 * operations validate every request entry before touching the database and turn each row of the
 * first returned table into a DTO. Errors raised inside the transaction and empty results come
 * back as DTO items whose clsResultat holds a code, a TRUE/FALSE flag and a message.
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
using System.Data.SqlClient;
using System.Globalization;
using clsTcutilisateursqrcode = GarbeRix.DTO.clsTcutilisateursqrcode;
namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
      /// <summary>
      /// Returns full QR code records for each entry of Objets and joins the results of all entries
      /// into one list. An entry with no rows adds one GNE0280 item instead of records, so a caller
      /// must check each item's clsResultat, not only the first. An empty Objets passes validation
      /// and yields an empty list.
      /// </summary>
      public List<clsTcutilisateursqrcode> pvgListeTcutilisateursqrcode(List<clsObjetEnvoiListe> Objets)
        {
            // One result holder is reused for every entry, so after the loop OR_BOOLEEN reflects
            // only the last business-layer call, and that value decides the argument given to
            // pvgTerminerTransaction.
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            // These two settings are kept only on clsDonnee; the per-entry clsObjetEnvoi built
            // later gets just OE_PARAM.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcutilisateursqrcode> lstTcutilisateursqrcode = new List<clsTcutilisateursqrcode>();

            // The culture is set for the rest of the work on this thread and is not restored
            // afterwards, so later formatting on the same thread also uses fr-FR.
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // Validation runs over all entries before the transaction opens. The first entry with
            // no clsObjetEnvoi or an empty TYPEOPERATION ends the call with a single GNE0001 item,
            // and no entry is queried, not even a valid earlier one. A null Objets throws here,
            // outside the try, before any transaction starts.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                    clsTcutilisateursqrcode.clsResultat = new clsResultat();
                    clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                    return lstTcutilisateursqrcode;
                }
                // TYPEOPERATION is only checked for presence. Its value is not passed on, since
                // the query uses OE_PARAM from the outer entry.
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                    clsTcutilisateursqrcode.clsResultat = new clsResultat();
                    clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                    return lstTcutilisateursqrcode;
                }

            }

            try
            {
                // The transaction is opened inside the try so the finally block closes it, whether
                // the loop completes or an exception is caught below.
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // A fresh clsObjetEnvoi per entry carries only that entry's OE_PARAM, so
                    // parameters from one entry do not carry into the next.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTcutilisateursqrcodeWSBLL clsTcutilisateursqrcodeBLL = new clsTcutilisateursqrcodeWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;
                    clsObjetRetour.SetValue(true, clsTcutilisateursqrcodeBLL.pvgChargerDansDataSet(clsDonnee,
                        clsObjetEnvoi),
                        "Operation successfully completed !!!");


                    // When OR_BOOLEEN is false, the entry gets the same GNE0280 'No items found'
                    // item as an empty table, so the two cases cannot be told apart from the
                    // result.
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read; any further tables
                        // are ignored.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                                clsTcutilisateursqrcode.clsResultat = new clsResultat();

                                // Each column is read by name and converted with ToString, so a
                                // DBNull value becomes an empty string. A missing column throws
                                // and is reported by the general catch.
                                clsTcutilisateursqrcode.ID_QRCODE = row["ID_QRCODE"].ToString();
                                clsTcutilisateursqrcode.ID_UTILISATEUR = row["ID_UTILISATEUR"].ToString();
                                clsTcutilisateursqrcode.QR_STATUTQRCODE = row["QR_STATUTQRCODE"].ToString();
                                // The stored value is joined to the URL_ROOT_DOSSIER_SUJET setting
                                // by plain concatenation: a root of 'files/' and a stored
                                // 'qr1.png' give 'files/qr1.png'. No separator is added, and if
                                // the setting is absent, the null root concatenates as empty and
                                // leaves only the stored value.
                                clsTcutilisateursqrcode.QR_URLQRCODE = ConfigurationManager.AppSettings["URL_ROOT_DOSSIER_SUJET"] + row["QR_URLQRCODE"].ToString();
                                clsTcutilisateursqrcode.OP_IDOPERATEURQRCODE = row["OP_IDOPERATEURQRCODE"].ToString();
                                clsTcutilisateursqrcode.OP_NOMOPERATEURQRCODE = row["OP_NOMOPERATEURQRCODE"].ToString();
                                clsTcutilisateursqrcode.NOMPRENOMS_UTILISATEUR = row["NOMPRENOMS_UTILISATEUR"].ToString();
                                clsTcutilisateursqrcode.EMAIL_UTILISATEUR = row["EMAIL_UTILISATEUR"].ToString();
                                clsTcutilisateursqrcode.TELEPHONE_UTILISATEUR = row["TELEPHONE_UTILISATEUR"].ToString();
                                clsTcutilisateursqrcode.QR_TYPEQRCODE = row["QR_TYPEQRCODE"].ToString();

                                clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                            }
                        }
                        else
                        {
                            // An entry whose query returns an empty table still adds one item, so
                            // each entry that completes contributes at least one item to the list.
                            clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                            clsTcutilisateursqrcode.clsResultat = new clsResultat();
                            clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                        }
                    }
                    else
                    {
                        clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                        clsTcutilisateursqrcode.clsResultat = new clsResultat();
                        clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                    }
                }
              
            }
            catch (SqlException sqlEx)
            {
                // SQL errors get no SL_CODEMESSAGE, only FALSE and the exception text. Items
                // already added for earlier entries stay in the list ahead of this one, and later
                // entries are not processed.
                clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                clsTcutilisateursqrcode.clsResultat = new clsResultat();
                clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = sqlEx.Message;
                lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
            }
            catch (Exception ex)
            {
                clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                clsTcutilisateursqrcode.clsResultat = new clsResultat();
                clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = ex.Message;
                lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
            }
            finally
            {
                // Passes true whenever the last business call left OR_BOOLEEN false. If an
                // exception came before any SetValue, the value is whatever clsObjetRetour was
                // created with.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            //Termine
            return lstTcutilisateursqrcode;
        }

        /// <summary>
        /// Follows the same flow as pvgListeTcutilisateursqrcode, but calls the combo query and
        /// fills only the two identifiers of each row, giving a lighter list.
        /// </summary>
        public List<clsTcutilisateursqrcode> pvgListeTcutilisateursqrcodeCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            List<clsTcutilisateursqrcode> lstTcutilisateursqrcode = new List<clsTcutilisateursqrcode>();

            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            // Validation matches the full listing: the whole call is rejected with one GNE0001
            // item at the first entry lacking clsObjetEnvoi or TYPEOPERATION.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                    clsTcutilisateursqrcode.clsResultat = new clsResultat();
                    clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                    return lstTcutilisateursqrcode;
                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                    clsTcutilisateursqrcode.clsResultat = new clsResultat();
                    clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                    return lstTcutilisateursqrcode;
                }

            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTcutilisateursqrcodeWSBLL clsTcutilisateursqrcodeBLL = new clsTcutilisateursqrcodeWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;    
                    // The only difference from the full listing call is
                    // pvgChargerDansDataSetPourCombo, whose first table must contain at least the
                    // ID_QRCODE and ID_UTILISATEUR columns read below.
                    clsObjetRetour.SetValue(true, clsTcutilisateursqrcodeBLL.pvgChargerDansDataSetPourCombo(clsDonnee,
                        clsObjetEnvoi),
                        "Operation successfully completed !!!");


                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                                clsTcutilisateursqrcode.clsResultat = new clsResultat();

                                // Other DTO fields, such as QR_URLQRCODE, keep their defaults in
                                // this variant.
                                clsTcutilisateursqrcode.ID_QRCODE = row["ID_QRCODE"].ToString();
                                clsTcutilisateursqrcode.ID_UTILISATEUR = row["ID_UTILISATEUR"].ToString();
                                                            
                                clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                            }
                        }
                        else
                        {
                            clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                            clsTcutilisateursqrcode.clsResultat = new clsResultat();
                            clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "No items found !!!";
                            lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                        }
                    }
                    else
                    {
                        clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                        clsTcutilisateursqrcode.clsResultat = new clsResultat();
                        clsTcutilisateursqrcode.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = "No items found !!!";
                        lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                clsTcutilisateursqrcode.clsResultat = new clsResultat();
                clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = sqlEx.Message;
                lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
            }
            catch (Exception ex)
            {
                clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                clsTcutilisateursqrcode.clsResultat = new clsResultat();
                clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = ex.Message;
                lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
            }
            finally
            {
                // As in the full listing, the flag comes only from the last entry's call.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            //Termine
            return lstTcutilisateursqrcode;
        }

        /// <summary>
        /// Records an uploaded QR code file against a QR code id through an update call with
        /// TYPEOPERATION '3'. It takes no parameters: the id and the file come from static members
        /// of clsDeclaration, which must be filled before the call. The outcome is returned as one
        /// DTO.
        /// </summary>
        public clsTcutilisateursqrcode pvgUPloadQRCODEFile()
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();

            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // The list only collects the single result item; the return takes its first element.
            List<clsTcutilisateursqrcode> lstTcutilisateursqrcode = new List<clsTcutilisateursqrcode>();

            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                // Replaces the instance that held OE_D and OE_X with an empty one, so pvgMiseajour
                // receives those values only through clsDonnee.
                clsObjetEnvoi = new clsObjetEnvoi();

                clsTcutilisateursqrcodeWSBLL clsTcutilisateursqrcodeBLL = new clsTcutilisateursqrcodeWSBLL();
                // The update uses the business-object type from GarbeRix.BOJ, not the DTO aliased
                // at the top, which serves only for the returned result.
                BOJ.clsTcutilisateursqrcode clsTcutilisateursqrcode = new BOJ.clsTcutilisateursqrcode();


                // Only the first element of id_qr is used. An empty array throws
                // IndexOutOfRangeException, which the general catch turns into a FALSE result; a
                // null id_qr leaves ID_QRCODE at its default.
                if (clsDeclaration.id_qr != null)
                    clsTcutilisateursqrcode.ID_QRCODE = clsDeclaration.id_qr[0];

                // Spaces are stripped from the uploaded file name, so 'qr code 1.png' is stored as
                // 'qrcode1.png'. When no file is set, QR_URLQRCODE keeps its default.
                if (clsDeclaration.DOCUMENT_FICHIER != null)
                    clsTcutilisateursqrcode.QR_URLQRCODE = clsDeclaration.DOCUMENT_FICHIER.FileName.Replace(" ", "");

                // The business layer receives the operation code '3' as a string.
                clsTcutilisateursqrcode.TYPEOPERATION = "3";

                // The update result is passed as the second argument, and the branch below reads
                // OR_BOOLEEN to choose between SUCCESS and GNE0284.
                clsObjetRetour.SetValue(true, clsTcutilisateursqrcodeBLL.pvgMiseajour(clsDonnee, clsTcutilisateursqrcode, clsObjetEnvoi), "Operation successfully completed !!!");


                if (clsObjetRetour.OR_BOOLEEN)
                {
                    clsTcutilisateursqrcode clsResulsql = new clsTcutilisateursqrcode();
                    clsResulsql.clsResultat = new clsResultat();
                    clsResulsql.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                    clsResulsql.clsResultat.SL_RESULTAT = "TRUE";
                    clsResulsql.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                    lstTcutilisateursqrcode.Add(clsResulsql);
                }
                else
                {
                    clsTcutilisateursqrcode clsTcutilisateursqrcode1 = new clsTcutilisateursqrcode();
                    clsTcutilisateursqrcode1.clsResultat = new clsResultat();
                    clsTcutilisateursqrcode1.clsResultat.SL_CODEMESSAGE = "GNE0284";
                    clsTcutilisateursqrcode1.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcode1.clsResultat.SL_MESSAGE = "Operation not performed !!!";
                    lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode1);
                }
            }
            catch (SqlException sqlEx)
            {
                // As in the listings, exception results carry no SL_CODEMESSAGE.
                clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                clsTcutilisateursqrcode.clsResultat = new clsResultat();
                clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = sqlEx.Message;
                lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
            }
            catch (Exception ex)
            {
                clsTcutilisateursqrcode clsTcutilisateursqrcode = new clsTcutilisateursqrcode();
                clsTcutilisateursqrcode.clsResultat = new clsResultat();
                clsTcutilisateursqrcode.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcode.clsResultat.SL_MESSAGE = ex.Message;
                lstTcutilisateursqrcode.Add(clsTcutilisateursqrcode);
            }
            finally
            {
                // A failed update, with OR_BOOLEEN false, passes true here; a successful one
                // passes false.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }

            // Each path through the try and catches adds exactly one item, so the first item is
            // the outcome of this call.
            return lstTcutilisateursqrcode.Count > 0 ? lstTcutilisateursqrcode[0] : new clsTcutilisateursqrcode { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

    }
}
