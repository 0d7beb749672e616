/*
 * Exposes three service operations of this partial class: two read operations that turn query rows
 * into clsTctypepiece entries, and one update operation for clsTcmodelivraison. Each turns every
 * input item into a business-layer call on the shared clsDonnee field and reports status in-band
 * through the SL_CODEMESSAGE, SL_RESULTAT and SL_MESSAGE strings of a clsResultat, never by
 * throwing. All three follow the same order. They copy the OE_D and OE_X app settings onto
 * clsDonnee and set the thread culture to fr-FR. They then validate every item, returning a single
 * error entry at the first failure, and only then start one transaction for all items, which
 * finally ends with a flag derived from the outcome.
 */
namespace GarbeRix.WCF
{
    using GarbeRix.BOJ;
    using GarbeRix.DTO;
    using GarbeRix.DTO.Common;
    using GarbeRix.WSTOOLS;
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Threading;
    using System.Collections.Generic;
    using GarbeRix.WSBLL;
    using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
    using clsTctypepiece = GarbeRix.DTO.clsTctypepiece;
    using clsTcmodelivraison = GarbeRix.DTO.clsTcmodelivraison;

    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region Tctypepiece

        #region Webservice_Tctypepiece
        /// <summary>
        /// Returns a flat list built from all items' query results: each row becomes a "SUCCESS"
        /// entry, and each item with no rows adds one "GNE0280" entry. For example, two items
        /// returning 3 rows and 0 rows yield 4 entries, the last being "No items found". Callers
        /// must inspect each entry's clsResultat rather than assume the list holds only data.
        /// </summary>
        public List<clsTctypepiece> pvgListeTctypepiece(List<clsObjetEnvoiListe> Objets)
        {
            var vlObjectRetour = new clsObjetRetour();
            var vlObjectEnvoi = new clsObjetEnvoi();

            // The settings are read on every call and pushed onto clsDonnee, which the other
            // operations of this partial class share, so they must be in place before
            // pvgDemarrerTransaction runs below.
            vlObjectEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjectEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlObjectEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjectEnvoi.OE_X;

            var vlTctypepiece = new List<clsTctypepiece>();
            // The culture is set on the calling thread and stays in place after the method
            // returns; it governs how ToString formats the row values below, such as dates and
            // decimals.
            CultureInfo dateCult = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = dateCult;
            // Validation runs over all items before any database work, so a bad item anywhere in
            // the list prevents the transaction from starting; the first failure ends the method
            // with a list holding only that one error entry.
            foreach (var Objet in Objets)
            { 
                // clsObjetEnvoi must be checked for null first because the TYPEOPERATION test
                // below dereferences it.
                if(Objet.clsObjetEnvoi == null)
                {
                    var vlError = new clsTctypepiece();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlTctypepiece.Add(vlError);
                    return vlTctypepiece;
                }
                // TYPEOPERATION only has to be non-empty here; this read operation does not use
                // its value further.
                if(string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    var vlError = new clsTctypepiece();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlTctypepiece.Add(vlError);
                    return vlTctypepiece;
                }
            }
            
            try
            {
                // One transaction spans all items, so every query runs under the same clsDonnee
                // transaction, and pvgTerminerTransaction in finally closes it whichever path is
                // taken.
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Objet in Objets)
                {
                    // A fresh envelope per item carries only that item's OE_PARAM to the business
                    // layer; the OE_D and OE_X values read above are assigned to clsDonnee, not to
                    // this envelope.
                    vlObjectEnvoi = new clsObjetEnvoi();
                    var vlClsTctypepieceWSBLL = new clsTctypepieceWSBLL();
                    vlObjectEnvoi.OE_PARAM = Objet.OE_PARAM;
                    // The same vlObjectRetour is reused across items, so after the loop OR_BOOLEEN
                    // holds whatever the last SetValue call left, and that is what the finally
                    // block reads.
                    vlObjectRetour.SetValue(true, vlClsTctypepieceWSBLL.pvgChargerDansDataSet(clsDonnee, vlObjectEnvoi), "Operation successfully completed !!!");
                    if (vlObjectRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the returned dataset is read; each row must have
                        // ID_TYPEPIECE and LIBELLE_TYPEPIECE columns, or the indexer throws and
                        // the catch below records the message.
                        if (vlObjectRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow vlRow in vlObjectRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var Tctypepiece = new clsTctypepiece();
                                Tctypepiece.clsResultat = new clsResultat();
                                Tctypepiece.ID_TYPEPIECE = vlRow["ID_TYPEPIECE"].ToString();
                                Tctypepiece.LIBELLE_TYPEPIECE = vlRow["LIBELLE_TYPEPIECE"].ToString();
                                Tctypepiece.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Tctypepiece.clsResultat.SL_RESULTAT = "TRUE";
                                Tctypepiece.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlTctypepiece.Add(Tctypepiece);
                            }
                        }
                        else
                        {
                            // An empty result for one item does not stop the loop; this error
                            // entry sits among the data entries from the other items.
                            var vlError = new clsTctypepiece();
                            vlError.clsResultat = new clsResultat();
                            vlError.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vlError.clsResultat.SL_RESULTAT = "FALSE";
                            vlError.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlTctypepiece.Add(vlError);
                        }
                    }
                    else
                    {
                        var vlError = new clsTctypepiece();
                        vlError.clsResultat = new clsResultat();
                        vlError.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vlError.clsResultat.SL_RESULTAT = "FALSE";
                        vlError.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlTctypepiece.Add(vlError);
                    }                    
                }
            }
            catch (SqlException ex)
            {
                // Entries added before the failure stay in the list, so the caller receives
                // partial results followed by this error entry; SL_CODEMESSAGE is left unset on
                // exception entries.
                var vlError = new clsTctypepiece();
                vlError.clsResultat = new clsResultat();
                vlError.clsResultat.SL_RESULTAT = "FALSE";
                vlError.clsResultat.SL_MESSAGE = ex.Message;
                vlTctypepiece.Add(vlError);
            }
            catch (Exception ex)
            {
                var vlError = new clsTctypepiece();
                vlError.clsResultat = new clsResultat();
                vlError.clsResultat.SL_RESULTAT = "FALSE";
                vlError.clsResultat.SL_MESSAGE = ex.Message;
                vlTctypepiece.Add(vlError);
            }
            finally
            {
                // The flag is the negation of the last recorded OR_BOOLEEN, so it depends on the
                // last SetValue call reached before the loop ended or threw.
                clsDonnee.pvgTerminerTransaction(!vlObjectRetour.OR_BOOLEEN);
            }
            
            return vlTctypepiece;
        }

        #endregion Webservice_Tctypepiece
        #region Combobox_Tctypepiece
        /// <summary>
        /// Same contract and flow as pvgListeTctypepiece, including validation, one transaction for
        /// all items and in-band error entries. Only the business call differs, using
        /// pvgChargerDansDataSetPourCombo, and the same two columns are mapped from its first
        /// table.
        /// </summary>
        public List<clsTctypepiece> pvgListeTctypepieceCombo(List<clsObjetEnvoiListe> Objets)
        {
            var vlObjectRetour = new clsObjetRetour();
            var vlObjectEnvoi = new clsObjetEnvoi();

            vlObjectEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjectEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlObjectEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjectEnvoi.OE_X;

            var vlTctypepiece = new List<clsTctypepiece>();
			CultureInfo dateCult = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = dateCult;
            foreach (var Objet in Objets)
            { 
                if(Objet.clsObjetEnvoi == null)
                {
                    var vlError = new clsTctypepiece();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlTctypepiece.Add(vlError);
                    return vlTctypepiece;
                }
                if(string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    var vlError = new clsTctypepiece();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlTctypepiece.Add(vlError);
                    return vlTctypepiece;
                }
            }
            
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Objet in Objets)
                {
                    vlObjectEnvoi = new clsObjetEnvoi();
                    var vlClsTctypepieceWSBLL = new clsTctypepieceWSBLL();
                    vlObjectEnvoi.OE_PARAM = Objet.OE_PARAM;
                    // Any change to the columns this combo query returns must keep ID_TYPEPIECE
                    // and LIBELLE_TYPEPIECE, which the mapping below reads by name.
                    vlObjectRetour.SetValue(true, vlClsTctypepieceWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, vlObjectEnvoi), "Operation successfully completed !!!");
                    if (vlObjectRetour.OR_BOOLEEN)
                    {
                        if (vlObjectRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow vlRow in vlObjectRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var Tctypepiece = new clsTctypepiece();
                                Tctypepiece.clsResultat = new clsResultat();
                                Tctypepiece.ID_TYPEPIECE = vlRow["ID_TYPEPIECE"].ToString();
                                Tctypepiece.LIBELLE_TYPEPIECE = vlRow["LIBELLE_TYPEPIECE"].ToString();
                                Tctypepiece.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Tctypepiece.clsResultat.SL_RESULTAT = "TRUE";
                                Tctypepiece.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlTctypepiece.Add(Tctypepiece);
                            }
                        }
                        else
                        {
                            var vlError = new clsTctypepiece();
                            vlError.clsResultat = new clsResultat();
                            vlError.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            vlError.clsResultat.SL_RESULTAT = "FALSE";
                            vlError.clsResultat.SL_MESSAGE = "No items found !!!";
                            vlTctypepiece.Add(vlError);
                        }
                    }
                    else
                    {
                        var vlError = new clsTctypepiece();
                        vlError.clsResultat = new clsResultat();
                        vlError.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        vlError.clsResultat.SL_RESULTAT = "FALSE";
                        vlError.clsResultat.SL_MESSAGE = "No items found !!!";
                        vlTctypepiece.Add(vlError);
                    }                    
                }
            }
            catch (SqlException ex)
            {
                var vlError = new clsTctypepiece();
                vlError.clsResultat = new clsResultat();
                vlError.clsResultat.SL_RESULTAT = "FALSE";
                vlError.clsResultat.SL_MESSAGE = ex.Message;
                vlTctypepiece.Add(vlError);
            }
            catch (Exception ex)
            {
                var vlError = new clsTctypepiece();
                vlError.clsResultat = new clsResultat();
                vlError.clsResultat.SL_RESULTAT = "FALSE";
                vlError.clsResultat.SL_MESSAGE = ex.Message;
                vlTctypepiece.Add(vlError);
            }
            finally
            {
                // As in the list operation, the flag comes only from the last OR_BOOLEEN value.
                clsDonnee.pvgTerminerTransaction(!vlObjectRetour.OR_BOOLEEN);
            }
            
            return vlTctypepiece;
        }

        #endregion Combobox_Tctypepiece
        #endregion Tctypepiece


        #region Tcmodelivraison

        #region Webservice_Tcmodelivraison
        /// <summary>
        /// Applies every item through pvgMiseajour inside one transaction and returns a single
        /// clsTcmodelivraison that carries only a status, not the saved values. The returned object
        /// is the last entry added: the error entry if an exception occurred, otherwise the last
        /// item's success entry, or a newly built success entry when nothing was added.
        /// </summary>
        public clsTcmodelivraison pvgMajTcmodelivraison(List<clsTcmodelivraison> Objets)
        {
            var vlObjectRetour = new clsObjetRetour();
            var vlObjectEnvoi = new clsObjetEnvoi();

            vlObjectEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlObjectEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = vlObjectEnvoi.OE_D;
            clsDonnee.vogUtilisateur = vlObjectEnvoi.OE_X;

            var vlTcmodelivraison = new List<clsTcmodelivraison>();
            // vlEchec records that an exception was caught, so the finally block can signal
            // failure even when OR_BOOLEEN was left true by an earlier item's call.
            bool vlEchec = false;
            CultureInfo dateCult = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = dateCult;
            foreach (var Objet in Objets)
            { 
                if(Objet.clsObjetEnvoi == null)
                {
                    var vlError = new clsTcmodelivraison();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlTcmodelivraison.Add(vlError);
                    // The list is empty while validation runs, so index 0 is the error entry just
                    // added.
                    return vlTcmodelivraison[0];
                }
                if(string.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                {
                    var vlError = new clsTcmodelivraison();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlTcmodelivraison.Add(vlError);
                    return vlTcmodelivraison[0];
                }
                // Required fields depend on TYPEOPERATION: ID_MODELIVRAISON for "1" and "2", and
                // LIBELLE_MODELIVRAISON and STATUT_MODELIVRAISON for "0" and "1". So an item with
                // TYPEOPERATION "2" and only an ID passes, and "0" with no ID passes if label and
                // status are present. Any other value skips these field checks entirely.
                if(string.IsNullOrEmpty(Objet.ID_MODELIVRAISON) && ( Objet.clsObjetEnvoi.TYPEOPERATION== "1" || Objet.clsObjetEnvoi.TYPEOPERATION== "2"))
                {
                    var vlError = new clsTcmodelivraison();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_MODELIVRAISON";
                    vlTcmodelivraison.Add(vlError);
                    return vlTcmodelivraison[0];
                }
                if(string.IsNullOrEmpty(Objet.LIBELLE_MODELIVRAISON) && ( Objet.clsObjetEnvoi.TYPEOPERATION== "0" || Objet.clsObjetEnvoi.TYPEOPERATION== "1"))
                {
                    var vlError = new clsTcmodelivraison();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! LIBELLE_MODELIVRAISON";
                    vlTcmodelivraison.Add(vlError);
                    return vlTcmodelivraison[0];
                }
                if(string.IsNullOrEmpty(Objet.STATUT_MODELIVRAISON) && ( Objet.clsObjetEnvoi.TYPEOPERATION== "0" || Objet.clsObjetEnvoi.TYPEOPERATION== "1"))
                {
                    var vlError = new clsTcmodelivraison();
                    vlError.clsResultat = new clsResultat();
                    vlError.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    vlError.clsResultat.SL_RESULTAT = "FALSE";
                    vlError.clsResultat.SL_MESSAGE = "Mandatory input !!! STATUT_MODELIVRAISON";
                    vlTcmodelivraison.Add(vlError);
                    return vlTcmodelivraison[0];
                }
            }
            
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (var Objet in Objets)
                {
                    vlObjectEnvoi = new clsObjetEnvoi();
                    var vlClsTcmodelivraisonWSBLL = new clsTcmodelivraisonWSBLL();
                    // The DTO is copied field by field into the business-object type of the same
                    // name, hence the full GarbeRix.BOJ name. TYPEOPERATION moves from the
                    // envelope onto the business object, so pvgMiseajour receives it with the
                    // data.
                    var vlTcmodelivraisonBOJ = new GarbeRix.BOJ.clsTcmodelivraison();
                    vlTcmodelivraisonBOJ.ID_MODELIVRAISON = Objet.ID_MODELIVRAISON;
                    vlTcmodelivraisonBOJ.LIBELLE_MODELIVRAISON = Objet.LIBELLE_MODELIVRAISON;
                    vlTcmodelivraisonBOJ.STATUT_MODELIVRAISON = Objet.STATUT_MODELIVRAISON;
                    vlTcmodelivraisonBOJ.TYPEOPERATION = Objet.clsObjetEnvoi.TYPEOPERATION;
                    // The result of pvgMiseajour is passed to SetValue as the stored value;
                    // vlObjectEnvoi here is a fresh envelope with nothing assigned to it.
                    vlObjectRetour.SetValue(true, vlClsTcmodelivraisonWSBLL.pvgMiseajour(clsDonnee,vlTcmodelivraisonBOJ, vlObjectEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false no entry is added for that item, and the loop moves
                    // on to the next item.
                    if (vlObjectRetour.OR_BOOLEEN)
                    {
                        var Tcmodelivraison = new clsTcmodelivraison();
                        Tcmodelivraison.clsResultat = new clsResultat();
                        Tcmodelivraison.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        Tcmodelivraison.clsResultat.SL_RESULTAT = "TRUE";
                        Tcmodelivraison.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        vlTcmodelivraison.Add(Tcmodelivraison);
                    }                    
                }
            }
            catch (SqlException ex)
            {
                // vlEchec is set before the error entry is built, so the finally flag is true
                // whatever OR_BOOLEEN holds.
                vlEchec = true;
                var vlError = new clsTcmodelivraison();
                vlError.clsResultat = new clsResultat();
                vlError.clsResultat.SL_RESULTAT = "FALSE";
                vlError.clsResultat.SL_MESSAGE = ex.Message;
                vlTcmodelivraison.Add(vlError);
            }
            catch (Exception ex)
            {
                vlEchec = true;
                var vlError = new clsTcmodelivraison();
                vlError.clsResultat = new clsResultat();
                vlError.clsResultat.SL_RESULTAT = "FALSE";
                vlError.clsResultat.SL_MESSAGE = ex.Message;
                vlTcmodelivraison.Add(vlError);
            }
            finally
            {
                // Passes true when the last recorded OR_BOOLEEN is false or an exception was
                // caught. For example, if item 1 succeeds and item 2 throws, OR_BOOLEEN may still
                // be true from item 1, but vlEchec makes the flag true.
                clsDonnee.pvgTerminerTransaction(!vlObjectRetour.OR_BOOLEEN || vlEchec);
            }
            
            // An exception ends the loop, so its entry is always added after any successes, and
            // taking the last entry makes it what the caller sees. For example, three successful
            // items give three entries and the third is returned.
            return vlTcmodelivraison.Count > 0 ? vlTcmodelivraison[vlTcmodelivraison.Count - 1] : new clsTcmodelivraison { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        #endregion Webservice_Tcmodelivraison
        #endregion Tcmodelivraison
    }
}
