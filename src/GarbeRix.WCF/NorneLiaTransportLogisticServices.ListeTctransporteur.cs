/*
 * Answers list requests for carrier records by loading them through the business-layer classes and
 * turning each returned data row into a clsTctransporteur whose clsResultat carries a success or
 * failure code. Both public methods follow the same path: copy two app settings onto clsDonnee,
 * switch the thread to fr-FR, validate every request, then open one transaction, load each request
 * in turn and close the transaction in finally. pvgListeTctransporteur fills every carrier column
 * and makes two further loads per carrier, for vehicle types and zones, inside the same
 * transaction. pvgListeTctransporteurCombo reads only the identifier and name of each carrier.
 * Errors come back as entries in the returned list instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using System.Threading;
using System.Globalization;
using System.Configuration;
using WEB.WSTOOLS.clsDate;
using GarbeRix.DTO.Common;
using GarbeRix.WSTOOLS;
using clsTctransporteur = GarbeRix.DTO.clsTctransporteur;
using clsTctransporteurzones = GarbeRix.DTO.clsTctransporteurzones;
using clsTctransporteurtypevehicule = GarbeRix.DTO.clsTctransporteurtypevehicule;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Returns one flat list for all requests together: carrier entries in request order, with
        /// a "No items found" entry standing in for any request that yields no rows. For example, a
        /// first request giving two rows and a second giving none produces three entries: two
        /// carriers marked SUCCESS, then one GNE0280 entry. A null Objets throws in the validation
        /// loop, which sits outside the try. An empty Objets skips validation and loading, and
        /// returns an empty list after opening and closing the transaction.
        /// </summary>
        public List<clsTctransporteur> pvgListeTctransporteur(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // clsDonnee is not declared in this method, so the OE_D and OE_X values written onto
            // it are set on each call and outlive the call itself.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTctransporteur> liste = new List<clsTctransporteur>();
            // The fr-FR culture governs the Double.Parse and ToString calls below, so a column
            // value that reads "12,50" under this culture parses to 12.5 and is returned as
            // "12,5". The culture is assigned to the current thread and stays set after the method
            // returns.
            CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            // Every request is checked before any database work. The first one lacking
            // clsObjetEnvoi or TYPEOPERATION ends the call with a list holding only that GNE0001
            // entry, and no transaction is opened. TYPEOPERATION is only tested for presence and
            // is not read again in this method.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListecourant in Objets)
            {
                if (clsObjetEnvoiListecourant.clsObjetEnvoi == null)
                {
                    clsTctransporteur erreur = new clsTctransporteur();
                    erreur.clsResultat = new clsResultat();
                    erreur.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    erreur.clsResultat.SL_RESULTAT = "FALSE";
                    erreur.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    liste.Add(erreur);
                    return liste;
                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListecourant.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransporteur erreur = new clsTctransporteur();
                    erreur.clsResultat = new clsResultat();
                    erreur.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    erreur.clsResultat.SL_RESULTAT = "FALSE";
                    erreur.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    liste.Add(erreur);
                    return liste;
                }
            }
            try
            {
                // One transaction covers the main loads and the nested vehicle-type and zone loads
                // for every request. It is closed only in finally, so an exception thrown partway
                // through still reaches pvgTerminerTransaction.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe clsObjetEnvoiListecourant in Objets)
                {
                    // A fresh clsObjetEnvoi is created per request and carries only the OE_PARAM
                    // taken from the list element itself, not from its nested clsObjetEnvoi; the
                    // OE_D and OE_X set on the first instance are not copied onto it.
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctransporteurWSBLL clsTctransporteurWSBLL = new clsTctransporteurWSBLL();
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListecourant.OE_PARAM;
                    // The loaded DataSet is wrapped in clsObjetRetour with true passed as the
                    // flag. The branch below reads OR_BOOLEEN back, and the last value it holds
                    // also decides the argument given to pvgTerminerTransaction.
                    clsObjetRetour.SetValue(true, clsTctransporteurWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // Only the first table of the DataSet is read. Because a request with zero
                        // rows adds a GNE0280 entry in place of carriers, callers must check each
                        // entry's clsResultat instead of assuming every entry is a carrier.
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTctransporteur clsTctransporteur = new clsTctransporteur();
                                clsTctransporteur.clsResultat = new clsResultat();
                                clsTctransporteur.ID_TRANSPORTEUR = dr["ID_TRANSPORTEUR"].ToString();
                                clsTctransporteur.NOMPRENOMS_TRANSPORTEUR = dr["NOMPRENOMS_TRANSPORTEUR"].ToString();
                                clsTctransporteur.ID_AGENCE = dr["ID_AGENCE"].ToString();
                                clsTctransporteur.ID_COMPAGNIETRANSPORT = dr["ID_COMPAGNIETRANSPORT"].ToString();
                                clsTctransporteur.TELEPHONE_TRANSPORTEUR = dr["TELEPHONE_TRANSPORTEUR"].ToString();
                                clsTctransporteur.MATRICULEVEHICULE_TRANSPORTEUR = dr["MATRICULEVEHICULE_TRANSPORTEUR"].ToString();
                                // Dates are passed to ClasseDate.pvgFormaterDate in their string
                                // form. The other text columns are copied as they are, and a
                                // database null becomes an empty string through DBNull.ToString.
                                clsTctransporteur.DATESAISIE_TRANSPORTEUR = ClasseDate.pvgFormaterDate(dr["DATESAISIE_TRANSPORTEUR"].ToString());
                                clsTctransporteur.ID_TYPEPIECE = dr["ID_TYPEPIECE"].ToString();
                                clsTctransporteur.NUMEROPIECE_TRANSPORTEUR = dr["NUMEROPIECE_TRANSPORTEUR"].ToString();
                                clsTctransporteur.ID_UTILISATEUR = dr["ID_UTILISATEUR"].ToString();
                                clsTctransporteur.SIRET_TRANSPORTEUR = dr["SIRET_TRANSPORTEUR"].ToString();
                                clsTctransporteur.ADRESSE_TRANSPORTEUR = dr["ADRESSE_TRANSPORTEUR"].ToString();
                                clsTctransporteur.EMAIL_TRANSPORTEUR = dr["EMAIL_TRANSPORTEUR"].ToString();
                                clsTctransporteur.CONTACTNOM_TRANSPORTEUR = dr["CONTACTNOM_TRANSPORTEUR"].ToString();
                                clsTctransporteur.CONTACTTELEPHONE_TRANSPORTEUR = dr["CONTACTTELEPHONE_TRANSPORTEUR"].ToString();
                                // VOLUMEMAX and POIDSMAX fall back to "0" when the column is null
                                // or empty. Otherwise the value is parsed and reformatted under
                                // fr-FR, which drops trailing zeros, so "3,500" comes back as
                                // "3,5".
                                if (dr["VOLUMEMAX_TRANSPORTEUR"].ToString() != "")
                                    clsTctransporteur.VOLUMEMAX_TRANSPORTEUR = Double.Parse(dr["VOLUMEMAX_TRANSPORTEUR"].ToString()).ToString();
                                else
                                    clsTctransporteur.VOLUMEMAX_TRANSPORTEUR = "0";

                                if (dr["POIDSMAX_TRANSPORTEUR"].ToString() != "")
                                    clsTctransporteur.POIDSMAX_TRANSPORTEUR = Double.Parse(dr["POIDSMAX_TRANSPORTEUR"].ToString()).ToString();
                                else
                                    clsTctransporteur.POIDSMAX_TRANSPORTEUR = "0";

                                clsTctransporteur.ST_CODESTATUTCLIENT = dr["ST_CODESTATUTCLIENT"].ToString();
                                // PONCTUALITE, SATISFACTION and MISSIONCOMPLETEES are parsed with
                                // no empty check, so a null in any of them makes Double.Parse
                                // throw FormatException. The general catch then appends an error
                                // entry, and no later rows or requests are processed.
                                clsTctransporteur.PONCTUALITE_TRANSPORTEUR = Double.Parse(dr["PONCTUALITE_TRANSPORTEUR"].ToString()).ToString();
                                clsTctransporteur.SATISFACTION_TRANSPORTEUR = Double.Parse(dr["SATISFACTION_TRANSPORTEUR"].ToString()).ToString();
                                clsTctransporteur.MISSIONCOMPLETEES_TRANSPORTEUR = Double.Parse(dr["MISSIONCOMPLETEES_TRANSPORTEUR"].ToString()).ToString();
                                clsTctransporteur.DATEDERNIEREMAJ_TRANSPORTEUR = ClasseDate.pvgFormaterDate(dr["DATEDERNIEREMAJ_TRANSPORTEUR"].ToString());

                                #region Tctransporteurtypevehicule
                                // Each carrier costs two extra loads in the shared transaction,
                                // one for vehicle types and one for zones, so a request matching n
                                // carriers makes 1 + 2n loads; three carriers mean seven loads.
                                clsObjetRetour clsObjetRetourtypevehicule = new clsObjetRetour();
                                // The property is first given an empty list. It receives the
                                // filled local list only after both nested loads finish.
                                clsTctransporteur.clsTctransporteurtypevehicules = new List<clsTctransporteurtypevehicule>();
                                List<clsTctransporteurtypevehicule> clsTctransporteurtypevehicules = new List<clsTctransporteurtypevehicule>();
                                // The vehicle-type load reuses this request's clsObjetEnvoi with
                                // OE_PARAM replaced by a one-element array holding the carrier
                                // identifier. The request's own OE_PARAM has already been consumed
                                // by the main load, so overwriting it here does not change which
                                // carriers are returned.
                                clsObjetEnvoi.OE_PARAM = new string[] { clsTctransporteur.ID_TRANSPORTEUR };
                                clsTctransporteurtypevehiculeWSBLL clsTctransporteurtypevehiculeWSBLL = new clsTctransporteurtypevehiculeWSBLL();
                                clsObjetRetourtypevehicule.SetValue(true, clsTctransporteurtypevehiculeWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                                // Both the zero-row case and the false-flag case leave a single
                                // GNE0280 placeholder in the vehicle-type list. The list is
                                // therefore never empty when the carrier is added, and consumers
                                // tell real entries apart by SL_RESULTAT "TRUE".
                                if (clsObjetRetourtypevehicule.OR_BOOLEEN)
                                {
                                    if (clsObjetRetourtypevehicule.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr2 in clsObjetRetourtypevehicule.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsTctransporteurtypevehicule clsTctransporteurtypevehicule = new clsTctransporteurtypevehicule();
                                            clsTctransporteurtypevehicule.clsResultat = new clsResultat();
                                            clsTctransporteurtypevehicule.CODE_TYPEVEHICULE = dr2["CODE_TYPEVEHICULE"].ToString();
                                            clsTctransporteurtypevehicule.ID_TRANSPORTEUR = dr2["ID_TRANSPORTEUR"].ToString();
                                            clsTctransporteurtypevehicule.LIBELLE_TYPEVEHICULE = dr2["LIBELLE_TYPEVEHICULE"].ToString();
                                            clsTctransporteurtypevehicule.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsTctransporteurtypevehicule.clsResultat.SL_RESULTAT = "TRUE";
                                            clsTctransporteurtypevehicule.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                            clsTctransporteurtypevehicules.Add(clsTctransporteurtypevehicule);
                                        }
                                    }
                                    else
                                    {
                                        clsTctransporteurtypevehicule message = new clsTctransporteurtypevehicule();
                                        message.clsResultat = new clsResultat();
                                        message.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        message.clsResultat.SL_RESULTAT = "FALSE";
                                        message.clsResultat.SL_MESSAGE = "No items found !!!";
                                        clsTctransporteurtypevehicules.Add(message);
                                    }
                                }
                                else
                                {
                                    clsTctransporteurtypevehicule message = new clsTctransporteurtypevehicule();
                                    message.clsResultat = new clsResultat();
                                    message.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    message.clsResultat.SL_RESULTAT = "FALSE";
                                    message.clsResultat.SL_MESSAGE = "No items found !!!";
                                    clsTctransporteurtypevehicules.Add(message);
                                }
                                #endregion

                                #region Tctransporteurzones
                                // Zones are loaded the same way as vehicle types: the same
                                // clsObjetEnvoi, OE_PARAM reset to the carrier identifier, and the
                                // same single GNE0280 placeholder when nothing comes back.
                                clsObjetRetour clsObjetRetourzones = new clsObjetRetour();
                                clsTctransporteur.clsTctransporteurzoness = new List<clsTctransporteurzones>();
                                List<clsTctransporteurzones> clsTctransporteurzoness = new List<clsTctransporteurzones>();
                                clsObjetEnvoi.OE_PARAM = new string[] { clsTctransporteur.ID_TRANSPORTEUR };
                                clsTctransporteurzonesWSBLL clsTctransporteurzonesWSBLL = new clsTctransporteurzonesWSBLL();
                                clsObjetRetourzones.SetValue(true, clsTctransporteurzonesWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                                if (clsObjetRetourzones.OR_BOOLEEN)
                                {
                                    if (clsObjetRetourzones.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr2 in clsObjetRetourzones.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsTctransporteurzones clsTctransporteurzones = new clsTctransporteurzones();
                                            clsTctransporteurzones.clsResultat = new clsResultat();
                                            clsTctransporteurzones.CODE_ZONE = dr2["CODE_ZONE"].ToString();
                                            clsTctransporteurzones.ID_TRANSPORTEUR = dr2["ID_TRANSPORTEUR"].ToString();
                                            clsTctransporteurzones.LIBELLE_ZONE = dr2["LIBELLE_ZONE"].ToString();
                                            clsTctransporteurzones.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsTctransporteurzones.clsResultat.SL_RESULTAT = "TRUE";
                                            clsTctransporteurzones.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                            clsTctransporteurzoness.Add(clsTctransporteurzones);
                                        }
                                    }
                                    else
                                    {
                                        clsTctransporteurzones message = new clsTctransporteurzones();
                                        message.clsResultat = new clsResultat();
                                        message.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        message.clsResultat.SL_RESULTAT = "FALSE";
                                        message.clsResultat.SL_MESSAGE = "No items found !!!";
                                        clsTctransporteurzoness.Add(message);
                                    }
                                }
                                else
                                {
                                    clsTctransporteurzones message = new clsTctransporteurzones();
                                    message.clsResultat = new clsResultat();
                                    message.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    message.clsResultat.SL_RESULTAT = "FALSE";
                                    message.clsResultat.SL_MESSAGE = "No items found !!!";
                                    clsTctransporteurzoness.Add(message);
                                }
                                #endregion

                                // The filled local lists replace the empty ones assigned at the
                                // start of each region. Only after both nested loads succeed does
                                // the carrier get its SUCCESS result and join liste. An exception
                                // before this point means the carrier is never added.
                                clsTctransporteur.clsTctransporteurtypevehicules = clsTctransporteurtypevehicules;

                                clsTctransporteur.clsTctransporteurzoness = clsTctransporteurzoness;

                                clsTctransporteur.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTctransporteur.clsResultat.SL_RESULTAT = "TRUE";
                                clsTctransporteur.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                liste.Add(clsTctransporteur);
                            }
                        }
                        else
                        {
                            // This request returned zero rows. One GNE0280 entry, with no carrier
                            // fields set, stands for the whole request, and the loop moves on to
                            // the next request.
                            clsTctransporteur message = new clsTctransporteur();
                            message.clsResultat = new clsResultat();
                            message.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            message.clsResultat.SL_RESULTAT = "FALSE";
                            message.clsResultat.SL_MESSAGE = "No items found !!!";
                            liste.Add(message);
                        }
                    }
                    else
                    {
                        // Reached when OR_BOOLEEN comes back false. It adds the same GNE0280 entry
                        // as the zero-row case, so the two cases cannot be told apart from the
                        // result.
                        clsTctransporteur message = new clsTctransporteur();
                        message.clsResultat = new clsResultat();
                        message.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        message.clsResultat.SL_RESULTAT = "FALSE";
                        message.clsResultat.SL_MESSAGE = "No items found !!!";
                        liste.Add(message);
                    }
                }
            }
            catch (SqlException ex)
            {
                // SQL errors are reported as a FALSE entry carrying the exception message and no
                // SL_CODEMESSAGE. The entry is appended after any entries already built, and the
                // exception is not rethrown.
                clsTctransporteur erreur = new clsTctransporteur();
                erreur.clsResultat = new clsResultat();
                erreur.clsResultat.SL_RESULTAT = "FALSE";
                erreur.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(erreur);
            }
            catch (Exception ex)
            {
                // The general catch also receives the FormatException from the unchecked
                // Double.Parse calls, and the ArgumentException a DataRow indexer throws for a
                // column name the table lacks. Both are reported the same way as SQL errors.
                clsTctransporteur erreur = new clsTctransporteur();
                erreur.clsResultat = new clsResultat();
                erreur.clsResultat.SL_RESULTAT = "FALSE";
                erreur.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(erreur);
            }
            finally
            {
                // The flag passed is the negation of the last OR_BOOLEEN set by a main load. If an
                // exception occurs before the first SetValue, the flag comes from the freshly
                // constructed clsObjetRetour. The nested vehicle-type and zone results use their
                // own clsObjetRetour instances and do not affect it.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            // The same list is returned on success and after a caught exception, so it may hold
            // valid carriers followed by a single error entry.
            return liste;
        }
        /// <summary>
        /// Same validation, transaction and per-request flow as pvgListeTctransporteur, but the
        /// rows come from pvgChargerDansDataSetPourCombo. Each entry carries only ID_TRANSPORTEUR
        /// and NOMPRENOMS_TRANSPORTEUR and there are no nested loads, so each request costs exactly
        /// one load. An empty Objets gives an empty list, and a null Objets throws before the try.
        /// </summary>
        public List<clsTctransporteur> pvgListeTctransporteurCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour clsObjetRetour = new clsObjetRetour();
            clsObjetEnvoi clsObjetEnvoi = new clsObjetEnvoi();
            // The same configuration values are copied onto clsDonnee and the same fr-FR culture
            // is set on the thread as in the full listing, with the same lasting effect after
            // return.
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;
            List<clsTctransporteur> liste = new List<clsTctransporteur>();
            CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = culture;
            // Validation stops at the first request missing clsObjetEnvoi or TYPEOPERATION and
            // returns a single GNE0001 entry before any transaction is opened.
            foreach (clsObjetEnvoiListe clsObjetEnvoiListecourant in Objets)
            {
                if (clsObjetEnvoiListecourant.clsObjetEnvoi == null)
                {
                    clsTctransporteur erreur = new clsTctransporteur();
                    erreur.clsResultat = new clsResultat();
                    erreur.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    erreur.clsResultat.SL_RESULTAT = "FALSE";
                    erreur.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    liste.Add(erreur);
                    return liste;
                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListecourant.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransporteur erreur = new clsTctransporteur();
                    erreur.clsResultat = new clsResultat();
                    erreur.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    erreur.clsResultat.SL_RESULTAT = "FALSE";
                    erreur.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    liste.Add(erreur);
                    return liste;
                }
            }
            try
            {
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsObjetEnvoiListe clsObjetEnvoiListecourant in Objets)
                {
                    clsObjetEnvoi = new clsObjetEnvoi();
                    clsTctransporteurWSBLL clsTctransporteurWSBLL = new clsTctransporteurWSBLL();
                    // OE_PARAM comes straight from the list element and is passed unchanged to the
                    // combo load. Nothing else is set on the new clsObjetEnvoi.
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListecourant.OE_PARAM;
                    clsObjetRetour.SetValue(true, clsTctransporteurWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // Only the identifier and name are read and nothing is parsed, so
                                // the FormatException path of the full listing cannot arise from
                                // these rows. A missing column still throws from the indexer.
                                clsTctransporteur clsTctransporteur = new clsTctransporteur();
                                clsTctransporteur.clsResultat = new clsResultat();
                                clsTctransporteur.ID_TRANSPORTEUR = dr["ID_TRANSPORTEUR"].ToString();
                                clsTctransporteur.NOMPRENOMS_TRANSPORTEUR = dr["NOMPRENOMS_TRANSPORTEUR"].ToString();

                                clsTctransporteur.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTctransporteur.clsResultat.SL_RESULTAT = "TRUE";
                                clsTctransporteur.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                liste.Add(clsTctransporteur);
                            }
                        }
                        else
                        {
                            // This request returned zero rows. One GNE0280 entry without carrier
                            // fields takes its place, and processing continues with the next
                            // request.
                            clsTctransporteur message = new clsTctransporteur();
                            message.clsResultat = new clsResultat();
                            message.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            message.clsResultat.SL_RESULTAT = "FALSE";
                            message.clsResultat.SL_MESSAGE = "No items found !!!";
                            liste.Add(message);
                        }
                    }
                    else
                    {
                        // A false OR_BOOLEEN yields the same GNE0280 entry as the zero-row case.
                        clsTctransporteur message = new clsTctransporteur();
                        message.clsResultat = new clsResultat();
                        message.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        message.clsResultat.SL_RESULTAT = "FALSE";
                        message.clsResultat.SL_MESSAGE = "No items found !!!";
                        liste.Add(message);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Exceptions become one FALSE entry with the message and no code. It follows
                // whatever entries were already added for earlier requests or rows, and the
                // remaining requests are skipped.
                clsTctransporteur erreur = new clsTctransporteur();
                erreur.clsResultat = new clsResultat();
                erreur.clsResultat.SL_RESULTAT = "FALSE";
                erreur.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(erreur);
            }
            catch (Exception ex)
            {
                clsTctransporteur erreur = new clsTctransporteur();
                erreur.clsResultat = new clsResultat();
                erreur.clsResultat.SL_RESULTAT = "FALSE";
                erreur.clsResultat.SL_MESSAGE = ex.Message;
                liste.Add(erreur);
            }
            finally
            {
                // As in the full listing, the transaction is closed with the negated last
                // OR_BOOLEEN, whether the loop finished or an exception was caught.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
            return liste;
        }
    }
}
