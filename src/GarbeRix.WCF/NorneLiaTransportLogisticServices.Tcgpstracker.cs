/*
 * Exposes GPS tracker records through three service methods: one batch write (create, update and
 * the other operations chosen by TYPEOPERATION) and two list reads, one full and one reduced for
 * combo boxes. Each method first reads the OE_D and OE_X app settings into the shared clsDonnee
 * and switches the current thread to the fr-FR culture. It then validates every request item
 * before opening a transaction. Each item goes to a new clsTcgpstrackerWSBLL inside one
 * transaction on clsDonnee, and the answer comes back as DTOs whose clsResultat holds
 * SL_CODEMESSAGE, SL_RESULTAT and SL_MESSAGE. The transaction is ended in a finally block whose
 * flag depends on the shared clsObjetRetour.
 */
#region NameSpaces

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
using System.Threading;
using clsTcgpstracker = GarbeRix.DTO.clsTcgpstracker;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsObjetRetour = GarbeRix.BOJ.clsObjetRetour;
using clsResultat = GarbeRix.DTO.Common.clsResultat;

#endregion

namespace GarbeRix.WCF
{
    /// <summary>
    /// Classe des méthodes servcices de la table Tcgpstracker
    /// </summary>
    public partial class NorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Méthode pour créer, modifier, activer, désactiver ou supprimer un enregestrement
        /// </summary>
        /// <param name="Objets">Liste d'objet de la classe clsTcgpstracker</param>
        /// <returns>Code retour dans un objet de la classe clsTcgpstracker</returns>
        public clsTcgpstracker pvgMajTcgpstracker(List<clsTcgpstracker> Objets)
        {
            // A single return object is shared by every item of the batch, so after the loop its
            // OR_BOOLEEN reflects the last pvgMiseajour call; the finally block reads it to decide
            // the flag passed when the transaction ends.
            clsObjetRetour vLobjObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vLobjObjetEnvoi = new clsObjetEnvoi();
            // The two settings are copied into clsDonnee just below, and clsDonnee is what every
            // data call receives. This matters because the clsObjetEnvoi rebuilt for each item in
            // the write loop does not carry OE_D or OE_X.
            vLobjObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vLobjObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            this.clsDonnee.vogCleCryptage = vLobjObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = vLobjObjetEnvoi.OE_X;
            List<clsTcgpstracker> vLobjObjetsSortie = new List<clsTcgpstracker>();
            // The fr-FR culture is set on the calling thread and nothing restores it, so it stays
            // in effect on that thread after the method returns.
            var vLocCurrentCulture = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = vLocCurrentCulture;

            // The validation pass runs outside the try block and before any transaction is
            // started. It stops at the first invalid item and returns that single GNE0001 entry.
            // For example, if the third of three items has TYPEOPERATION "0" and an empty
            // NUMSERIE, the two valid items before it are never written. An exception raised here,
            // such as from a null list, reaches the caller rather than being turned into a result.
            foreach (clsTcgpstracker item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    // The output list is still empty when this line is reached, so index 0 is the
                    // error entry just added; the same holds for every early return in this loop.
                    return vLobjObjetsSortie[0];
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    return vLobjObjetsSortie[0];
                }
                
                // ID_DEVICE is required only for TYPEOPERATION "1" and "2". An item with
                // TYPEOPERATION "0" and an empty ID_DEVICE passes this check.
                if ((string.IsNullOrEmpty(item.ID_DEVICE)) && ((item.clsObjetEnvoi.TYPEOPERATION == "1") || (item.clsObjetEnvoi.TYPEOPERATION == "2")))
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_DEVICE";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    return vLobjObjetsSortie[0];
                }

                // LIBELLEDEVICE and, in the next check, NUMSERIE are required only for
                // TYPEOPERATION "0" and "1", so "2" needs only ID_DEVICE. Any other non-empty
                // code, such as "3", passes all three field checks unvalidated.
                if ((string.IsNullOrEmpty(item.LIBELLEDEVICE)) && ((item.clsObjetEnvoi.TYPEOPERATION == "0") || (item.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLEDEVICE";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    return vLobjObjetsSortie[0];
                }

                if ((string.IsNullOrEmpty(item.NUMSERIE)) && ((item.clsObjetEnvoi.TYPEOPERATION == "0") || (item.clsObjetEnvoi.TYPEOPERATION == "1")))
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! NUMSERIE";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    return vLobjObjetsSortie[0];
                }
            }
            try
            {
                // All items of the batch are written inside this one transaction, which is ended
                // in the finally block whatever happens in the loop.
                this.clsDonnee.pvgDemarrerTransaction();
                foreach (clsTcgpstracker item in Objets)
                {
                    // The envelope is recreated for each item with no fields set, so the operation
                    // type reaches the BLL only through the business object built below.
                    vLobjObjetEnvoi = new clsObjetEnvoi();
                    clsTcgpstrackerWSBLL vLobjTcgpstrackerWSBLL = new clsTcgpstrackerWSBLL();

                    GarbeRix.BOJ.clsTcgpstracker vLobjTcgpstracker = new GarbeRix.BOJ.clsTcgpstracker();
                    vLobjTcgpstracker.ID_DEVICE = item.ID_DEVICE;
                    vLobjTcgpstracker.LIBELLEDEVICE = item.LIBELLEDEVICE;
                    vLobjTcgpstracker.NUMSERIE = item.NUMSERIE;
                    // The operation code comes from the item's envelope, not from the DTO itself,
                    // and tells pvgMiseajour which kind of change to apply.
                    vLobjTcgpstracker.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;

                    // A success entry is added only when OR_BOOLEEN reads true after this call.
                    // When it reads false, the item adds nothing to the output, and that false
                    // value is what the finally block sees if this was the last item.
                    vLobjObjetRetour.SetValue(true, vLobjTcgpstrackerWSBLL.pvgMiseajour(this.clsDonnee, vLobjTcgpstracker, vLobjObjetEnvoi), "Operation successfully completed !!!");
                    if (vLobjObjetRetour.OR_BOOLEEN)
                    {
                        clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                        clsTcgpstracker.clsResultat = new clsResultat();
                        clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsTcgpstracker.clsResultat.SL_RESULTAT = "TRUE";
                        clsTcgpstracker.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        vLobjObjetsSortie.Add(clsTcgpstracker);
                    }

                }
            }
            catch (SqlException vvErrBadExec)
            {

                // The loop is abandoned at the failing item, so later items are not sent. Insert
                // at index 0 makes this error the entry the method returns, ahead of success
                // entries from earlier items. For example, with items A and B, where B fails, the
                // list becomes [B error, A success] and the error is returned.
                clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                clsTcgpstracker.clsResultat = new clsResultat();
                clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstracker.clsResultat.SL_MESSAGE = vvErrBadExec.Message;
                vLobjObjetsSortie.Insert(0, clsTcgpstracker);
            }
            catch (Exception vvErrBadGen)
            {

                // Non-SQL exceptions are handled the same way, with the message copied and the
                // entry placed first. SL_CODEMESSAGE is left unset here and in the SQL branch
                // above.
                clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                clsTcgpstracker.clsResultat = new clsResultat();
                clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstracker.clsResultat.SL_MESSAGE = vvErrBadGen.Message;
                vLobjObjetsSortie.Insert(0, clsTcgpstracker);
            }
            finally
            {
                // The flag is true when the last return object reports failure or when any
                // collected entry has SL_RESULTAT "FALSE". An exception after earlier successful
                // items therefore raises the flag even though OR_BOOLEEN may still be true from a
                // previous item.
                this.clsDonnee.pvgTerminerTransaction(!vLobjObjetRetour.OR_BOOLEEN || vLobjObjetsSortie.Exists(x => x.clsResultat.SL_RESULTAT == "FALSE"));
            }
            // The first entry is returned: the inserted error if one was caught, otherwise the
            // first success. When no entry was collected, as with an empty input list, a fresh
            // success result is returned instead.
            return vLobjObjetsSortie.Count > 0 ? vLobjObjetsSortie[0] : new clsTcgpstracker { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Méthode pour récupérer la liste des Tcgpstracker
        /// </summary>
        /// <param name="Objets">Liste d'objet de la classe clsObjetEnvoiListe</param>
        /// <returns>Liste d'objet de la classe clsTcgpstracker après avoir récupéré la liste</returns>
        public List<clsTcgpstracker> pvgListeTcgpstracker(List<clsObjetEnvoiListe> Objets)
        {
            // This return object is shared across request items, and only its final OR_BOOLEEN
            // decides the flag passed when the transaction ends.
            clsObjetRetour vLobjObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vLobjObjetEnvoi = new clsObjetEnvoi();
            vLobjObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vLobjObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            this.clsDonnee.vogCleCryptage = vLobjObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = vLobjObjetEnvoi.OE_X;
            List<clsTcgpstracker> vLobjObjetsSortie = new List<clsTcgpstracker>();
            var vLocCurrentCulture = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = vLocCurrentCulture;

            // Only the envelope and its TYPEOPERATION are checked here, with no device fields. The
            // first failing item returns a one-entry list before any transaction is opened.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    return vLobjObjetsSortie;
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    return vLobjObjetsSortie;
                }
            }
            try
            {
                // Every request item is loaded within this one transaction, and the entries of all
                // items are appended to one output list in input order.
                this.clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    vLobjObjetEnvoi = new clsObjetEnvoi();
                    clsTcgpstrackerWSBLL vLobjTcgpstrackerWSBLL = new clsTcgpstrackerWSBLL();


                    // Only OE_PARAM is passed on from the request item, and pvgChargerDansDataSet
                    // receives it in this otherwise fresh envelope.
                    vLobjObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    vLobjObjetRetour.SetValue(true, vLobjTcgpstrackerWSBLL.pvgChargerDansDataSet(this.clsDonnee, vLobjObjetEnvoi), "Operation successfully completed !!!");
                    if (vLobjObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned DataSet is read, and any further
                        // tables are ignored.
                        if (vLobjObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {

                            // Each row becomes one success entry. For example, two request items
                            // whose loads return three rows and zero rows give four entries: three
                            // SUCCESS entries, then one GNE0280.
                            foreach (DataRow dr in vLobjObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                                clsTcgpstracker.clsResultat = new clsResultat();
                                // ToString on a DBNull column value yields an empty string, so
                                // null database values arrive as empty strings rather than null.
                                clsTcgpstracker.ID_DEVICE = dr["ID_DEVICE"].ToString();
                                clsTcgpstracker.LIBELLEDEVICE = dr["LIBELLEDEVICE"].ToString();
                                clsTcgpstracker.NUMSERIE = dr["NUMSERIE"].ToString();
                                clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcgpstracker.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcgpstracker.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vLobjObjetsSortie.Add(clsTcgpstracker);
                            }
                        }
                        else
                        {
                            // An empty first table still adds one entry, so every request item
                            // contributes at least one entry unless an exception stops the loop.
                            clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                            clsTcgpstracker.clsResultat = new clsResultat();
                            clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcgpstracker.clsResultat.SL_MESSAGE = "No items found !!!";
                            vLobjObjetsSortie.Add(clsTcgpstracker);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN produces the same GNE0280 entry as an empty table, so
                        // the caller cannot tell the two cases apart from the result.
                        clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                        clsTcgpstracker.clsResultat = new clsResultat();
                        clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcgpstracker.clsResultat.SL_MESSAGE = "No items found !!!";
                        vLobjObjetsSortie.Add(clsTcgpstracker);
                    }

                }
            }
            catch (SqlException vvErrBadExec)
            {

                // Unlike the write method, the error is appended after the entries already
                // collected, so callers must scan the list rather than read only the first
                // element.
                clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                clsTcgpstracker.clsResultat = new clsResultat();
                clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstracker.clsResultat.SL_MESSAGE = vvErrBadExec.Message;
                vLobjObjetsSortie.Add(clsTcgpstracker);
            }
            catch (Exception vvErrBadGen)
            {

                clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                clsTcgpstracker.clsResultat = new clsResultat();
                clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstracker.clsResultat.SL_MESSAGE = vvErrBadGen.Message;
                vLobjObjetsSortie.Add(clsTcgpstracker);
            }
            finally
            {
                // The flag depends only on OR_BOOLEEN; "No items found" entries with SL_RESULTAT
                // "FALSE" do not raise it.
                this.clsDonnee.pvgTerminerTransaction(!vLobjObjetRetour.OR_BOOLEEN);
            }
            // The list can mix success rows, GNE0280 entries and one trailing exception entry.
            return vLobjObjetsSortie;
        }

        /// <summary>
        /// Méthode pour récupérer la liste des Tcgpstracker
        /// </summary>
        /// <param name="Objets">Liste d'objet de la classe clsObjetEnvoiListe</param>
        /// <returns>Liste d'objet de la classe clsTcgpstracker après avoir récupéré la liste</returns>
        public List<clsTcgpstracker> pvgListeTcgpstrackerCombo(List<clsObjetEnvoiListe> Objets)
        {
            // The setup and validation here repeat pvgListeTcgpstracker; only the BLL call and the
            // mapped columns differ.
            clsObjetRetour vLobjObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vLobjObjetEnvoi = new clsObjetEnvoi();
            vLobjObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vLobjObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            this.clsDonnee.vogCleCryptage = vLobjObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = vLobjObjetEnvoi.OE_X;
            List<clsTcgpstracker> vLobjObjetsSortie = new List<clsTcgpstracker>();
            var vLocCurrentCulture = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = vLocCurrentCulture;

            // As in the full list, this loop checks only the envelope and TYPEOPERATION, and it
            // returns a one-entry error list on the first failure.
            foreach (clsObjetEnvoiListe item in Objets)
            {
                if (item.clsObjetEnvoi == null)
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    return vLobjObjetsSortie;
                }

                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                    clsTcgpstracker.clsResultat = new clsResultat();
                    clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcgpstracker.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vLobjObjetsSortie.Add(clsTcgpstracker);
                    return vLobjObjetsSortie;
                }
            }
            try
            {
                this.clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe item in Objets)
                {
                    vLobjObjetEnvoi = new clsObjetEnvoi();
                    clsTcgpstrackerWSBLL vLobjTcgpstrackerWSBLL = new clsTcgpstrackerWSBLL();


                    vLobjObjetEnvoi.OE_PARAM = item.OE_PARAM;
                    // The combo loader receives the same envelope built from OE_PARAM and is
                    // expected to return ID_DEVICE and LIBELLEDEVICE in its first table.
                    vLobjObjetRetour.SetValue(true, vLobjTcgpstrackerWSBLL.pvgChargerDansDataSetPourCombo(this.clsDonnee, vLobjObjetEnvoi), "Operation successfully completed !!!");
                    if (vLobjObjetRetour.OR_BOOLEEN)
                    {
                        if (vLobjObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {

                            foreach (DataRow dr in vLobjObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                                clsTcgpstracker.clsResultat = new clsResultat();
                                // Only the identifier and the label are mapped, so NUMSERIE stays
                                // unset on every combo entry.
                                clsTcgpstracker.ID_DEVICE = dr["ID_DEVICE"].ToString();
                                clsTcgpstracker.LIBELLEDEVICE = dr["LIBELLEDEVICE"].ToString();
                                clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcgpstracker.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcgpstracker.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vLobjObjetsSortie.Add(clsTcgpstracker);
                            }
                        }
                        else
                        {
                            // An empty result adds the same GNE0280 entry as the full list, and so
                            // does a false OR_BOOLEEN below.
                            clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                            clsTcgpstracker.clsResultat = new clsResultat();
                            clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcgpstracker.clsResultat.SL_MESSAGE = "No items found !!!";
                            vLobjObjetsSortie.Add(clsTcgpstracker);
                        }
                    }
                    else
                    {
                        clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                        clsTcgpstracker.clsResultat = new clsResultat();
                        clsTcgpstracker.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcgpstracker.clsResultat.SL_MESSAGE = "No items found !!!";
                        vLobjObjetsSortie.Add(clsTcgpstracker);
                    }

                }
            }
            catch (SqlException vvErrBadExec)
            {

                // Errors are appended after any rows already collected from earlier request items,
                // exactly as in the full list method.
                clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                clsTcgpstracker.clsResultat = new clsResultat();
                clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstracker.clsResultat.SL_MESSAGE = vvErrBadExec.Message;
                vLobjObjetsSortie.Add(clsTcgpstracker);
            }
            catch (Exception vvErrBadGen)
            {

                clsTcgpstracker clsTcgpstracker = new clsTcgpstracker();
                clsTcgpstracker.clsResultat = new clsResultat();
                clsTcgpstracker.clsResultat.SL_RESULTAT = "FALSE";
                clsTcgpstracker.clsResultat.SL_MESSAGE = vvErrBadGen.Message;
                vLobjObjetsSortie.Add(clsTcgpstracker);
            }
            finally
            {
                // As in the full list method, only the last OR_BOOLEEN decides this flag.
                this.clsDonnee.pvgTerminerTransaction(!vLobjObjetRetour.OR_BOOLEEN);
            }
            // The caller receives every collected entry, including any trailing error entry.
            return vLobjObjetsSortie;
        }
    }
}
