/*
 * Exposes three service operations of the partial service class: two read rows for listing and one
 * writes operator records, and all three follow the same sequence. Each copies the OE_D and OE_X
 * application settings onto the shared clsDonnee object and switches the current thread to fr-FR
 * culture. It then checks every input before touching data, returning a single GNE0001 result at
 * the first invalid entry. Only after that does it start a transaction on clsDonnee, hand each
 * input to a freshly created WSBLL object, turn the outcome into DTOs carrying a clsResultat, and
 * end the transaction in a finally block.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel.Web;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Returns one DTO per row found across all inputs, in input order, plus one GNE0280 entry
        /// for each input that yields no rows or an unsuccessful result; for example, two inputs
        /// returning 3 rows and 0 rows give four entries, three SUCCESS then one GNE0280. Objets
        /// must not be null, since it is enumerated before the try block. An empty list yields an
        /// empty result after the transaction is started and ended with no BLL call.
        /// </summary>
        public List<DTO.clsTcplancomptable> pvgListeTcplancomptableCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            /* Valeurs de retour*/
            clsObjetRetour clsObjetRetour = new clsObjetRetour();

            // Initalise l'objetr d'envoi
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            // Récupérer les cle de cryptage
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            // The BLL calls later receive these settings only through clsDonnee, set just below,
            // because the clsObjetEnvoi built here is replaced for every input in the processing
            // loop and only OE_PARAM is copied onto the replacement.
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // Affecter les cle de cryptage au client courant
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;

            // Affecter le parametre utilisateur au client courant
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // variable de retour
            List<DTO.clsTcplancomptable> vlListeTcplancomptable = new List<DTO.clsTcplancomptable>();

            // Culture française
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            // Set thread culture to the language
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            // verification des modéles
            foreach (DTO.Common.clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                // Validation runs over the whole list before any transaction starts, so one bad
                // entry anywhere rejects the request without loading anything, and the returned
                // list then holds only that error entry.
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    // The error DTO carries only a clsResultat; none of its data fields are set.
                    DTO.clsTcplancomptable clsTcplancomptableRetour = new DTO.clsTcplancomptable();
                    clsTcplancomptableRetour.clsResultat = new clsResultat();
                    clsTcplancomptableRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcplancomptableRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcplancomptableRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlListeTcplancomptable.Add(clsTcplancomptableRetour);
                    // Returning here skips the try block, so neither pvgDemarrerTransaction nor
                    // pvgTerminerTransaction is called for rejected input.
                    return vlListeTcplancomptable;
                }

                // verification des informations dans l'objet denvoi
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    // An empty string counts the same as a missing TYPEOPERATION; this method does
                    // not otherwise inspect its value.
                    DTO.clsTcplancomptable clsTcplancomptableRetour = new DTO.clsTcplancomptable();
                    clsTcplancomptableRetour.clsResultat = new clsResultat();
                    clsTcplancomptableRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcplancomptableRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcplancomptableRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlListeTcplancomptable.Add(clsTcplancomptableRetour);
                    return vlListeTcplancomptable;
                }


            }

            // Processus metier
            try
            {
                // demarrage de la transaction
                this.clsDonnee.pvgDemarrerTransaction();

                // Traiter tous les objets
                foreach (DTO.Common.clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // Initialiser l'objet d'envoi
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    // creer l'objet metier
                    clsTcplancomptableWSBLL clsTcplancomptableWSBLL = new clsTcplancomptableWSBLL();

                    // Récupérer les paramétres
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;

                    // Charger les données
                    clsObjetRetour.SetValue(true, clsTcplancomptableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi),
                    $"Operation successfully completed !!!");

                    // Traitement OK
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // verifier s'il a trouvé
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // SetValue is called with true and the DataSet returned by
                            // pvgChargerDansDataSetPourCombo, and OR_BOOLEEN and OR_DATASET are
                            // read back from what it stored; only the first table of that DataSet
                            // is read, and each of its rows becomes one entry.
                            foreach (System.Data.DataRow rows in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // Récupérer l'enregitrsemnet dans le DTO
                                DTO.clsTcplancomptable clsTcplancomptableRetour = new DTO.clsTcplancomptable();
                                // Each row gets its own clsResultat, so entries never share a
                                // result object.
                                clsTcplancomptableRetour.clsResultat = new clsResultat();

                                // Valoriser les autres propriétés à partir du dataset
                                clsTcplancomptableRetour.ID_PLANCOMPTABLE = rows["ID_PLANCOMPTABLE"].ToString();
                                // Both columns go through ToString, so a DBNull value becomes an
                                // empty string instead of throwing; a column name absent from the
                                // table would throw and end up in the catch blocks below.
                                clsTcplancomptableRetour.LIBELLE_PLANCOMPTABLE = rows["LIBELLE_PLANCOMPTABLE"].ToString();


                                // Every mapped row is marked SUCCESS individually, so callers
                                // check each entry rather than a list-level flag.
                                clsTcplancomptableRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcplancomptableRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcplancomptableRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlListeTcplancomptable.Add(clsTcplancomptableRetour);
                            }
                        }
                        else
                        {
                            // An input whose first table is empty still adds one GNE0280 entry, so
                            // the list can mix data rows with not-found markers from different
                            // inputs.
                            DTO.clsTcplancomptable clsTcplancomptableRetour = new DTO.clsTcplancomptable();
                            clsTcplancomptableRetour.clsResultat = new clsResultat();
                            clsTcplancomptableRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcplancomptableRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcplancomptableRetour.clsResultat.SL_MESSAGE = $"No items found !!!";
                            vlListeTcplancomptable.Add(clsTcplancomptableRetour);
                        }
                    }
                    else
                    {
                        // Reached when OR_BOOLEEN is false after SetValue; it is reported with the
                        // same GNE0280 code and message as an empty result, so the two cases look
                        // identical in clsResultat.
                        DTO.clsTcplancomptable clsTcplancomptableRetour = new DTO.clsTcplancomptable();
                        clsTcplancomptableRetour.clsResultat = new clsResultat();
                        clsTcplancomptableRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcplancomptableRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcplancomptableRetour.clsResultat.SL_MESSAGE = $"No items found !!!";
                        vlListeTcplancomptable.Add(clsTcplancomptableRetour);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Retourne l'erreur
                DTO.clsTcplancomptable clsTcplancomptableRetour = new DTO.clsTcplancomptable();
                // An SqlException stops the loop: entries already added for earlier inputs stay in
                // the list, later inputs are not processed, and this entry gets only FALSE and the
                // exception text, with no SL_CODEMESSAGE.
                clsTcplancomptableRetour.clsResultat = new clsResultat();
                clsTcplancomptableRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcplancomptableRetour.clsResultat.SL_MESSAGE = ex.Message;
                vlListeTcplancomptable.Add(clsTcplancomptableRetour);
            }
            catch (Exception ex)
            {
                // Retourne l'erreur
                DTO.clsTcplancomptable clsTcplancomptableRetour = new DTO.clsTcplancomptable();
                // Any other exception, such as one from a missing DataSet table or column, is
                // reported the same way as the SqlException case.
                clsTcplancomptableRetour.clsResultat = new clsResultat();
                clsTcplancomptableRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcplancomptableRetour.clsResultat.SL_MESSAGE = ex.Message;
                vlListeTcplancomptable.Add(clsTcplancomptableRetour);
            }
            finally
            {
                // fin de transaction
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }


            // By this point the finally block has already ended the transaction, passing the
            // negation of the OR_BOOLEEN left by the last SetValue that ran; if an exception
            // struck before any SetValue, that is whatever value clsObjetRetour held from
            // construction.
            return vlListeTcplancomptable;
        }


        /// <summary>
        /// Applies each record through pvgMiseajour inside one transaction and collapses the
        /// outcome into a single DTO: the first FALSE entry if any exists, else the first SUCCESS
        /// entry, else a newly built SUCCESS result when Objets is empty. Unlike the list methods,
        /// the input records themselves carry clsObjetEnvoi, and only a result object comes back,
        /// never record data.
        /// </summary>
        public DTO.clsTcutilisateursqrcodeoperateur pvgMajTcutilisateursqrcodeoperateur(List<DTO.clsTcutilisateursqrcodeoperateur> Objets)
        {
            /* Valeurs de retour*/
            clsObjetRetour clsObjetRetour = new clsObjetRetour();

            // Initalise l'objetr d'envoi
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            // Récupérer les cle de cryptage
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            // Configuration is handled as in the combo list method, and the keys reach the BLL
            // only through clsDonnee.
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // Affecter les cle de cryptage au client courant
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;

            // Affecter le parametre utilisateur au client courant
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // variable de retour
            List<DTO.clsTcutilisateursqrcodeoperateur> vlListeTcutilisateursqrcodeoperateur = new List<DTO.clsTcutilisateursqrcodeoperateur>();

            // Culture française
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            // Set thread culture to the language
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            // verification des modéles
            foreach (DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateur in Objets)
            {
                // All records are checked before any write, so an invalid record late in the list
                // prevents the valid ones before it from being applied.
                if (clsTcutilisateursqrcodeoperateur.clsObjetEnvoi == null)
                {
                    DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                    // The list is still empty before this Add, so index 0 is the error entry just
                    // built; no transaction has been started.
                    return vlListeTcutilisateursqrcodeoperateur[0];
                }

                // verification des informations dans l'objet denvoi
                if (string.IsNullOrEmpty(clsTcutilisateursqrcodeoperateur.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                    return vlListeTcutilisateursqrcodeoperateur[0];
                }

                // Les variables spécifiques  
                if (string.IsNullOrEmpty(clsTcutilisateursqrcodeoperateur.OP_IDOPERATEURQRCODE) && (clsTcutilisateursqrcodeoperateur.clsObjetEnvoi.TYPEOPERATION == "1"
                    || clsTcutilisateursqrcodeoperateur.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    // TYPEOPERATION "1" and "2" require an identifier, and "0" and "1" require a
                    // name. So "1" needs both, "2" needs only the identifier, and "0" needs only
                    // the name, while any other non-empty value passes with neither.
                    DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! OP_IDOPERATEURQRCODE";
                    vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                    return vlListeTcutilisateursqrcodeoperateur[0];
                }
                // Les variables spécifiques  
                if (string.IsNullOrEmpty(clsTcutilisateursqrcodeoperateur.OP_NOMOPERATEURQRCODE) && (clsTcutilisateursqrcodeoperateur.clsObjetEnvoi.TYPEOPERATION == "0"
                    || clsTcutilisateursqrcodeoperateur.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    // For example, a record with TYPEOPERATION "0", a name and no identifier
                    // passes both checks, while "1" with a name and no identifier fails the
                    // identifier check first.
                    DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! OP_NOMOPERATEURQRCODE";
                    vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                    return vlListeTcutilisateursqrcodeoperateur[0];
                }


            }

            // Processus metier
            try
            {
                // demarrage de la transaction
                this.clsDonnee.pvgDemarrerTransaction();

                // Traiter tous les objets
                foreach (DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateur in Objets)
                {
                    // Initialiser l'objet d'envoi
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    // creer l'objet metier
                    clsTcutilisateursqrcodeoperateurWSBLL clsTcutilisateursqrcodeoperateurWSBLL = new clsTcutilisateursqrcodeoperateurWSBLL();

                    // creer l'objet d'envoi
                    BOJ.clsTcutilisateursqrcodeoperateur vlTcutilisateursqrcodeoperateur = new BOJ.clsTcutilisateursqrcodeoperateur();

                    // Renseigner les proprités
                    vlTcutilisateursqrcodeoperateur.OP_IDOPERATEURQRCODE = clsTcutilisateursqrcodeoperateur.OP_IDOPERATEURQRCODE;
                    // Only the identifier, the name and the operation code are forwarded; the
                    // clsObjetEnvoi passed alongside is new and, unlike in the list methods, has
                    // no OE_PARAM set.
                    vlTcutilisateursqrcodeoperateur.OP_NOMOPERATEURQRCODE = clsTcutilisateursqrcodeoperateur.OP_NOMOPERATEURQRCODE;
                    // TYPEOPERATION travels on the BOJ record, since the fresh clsObjetEnvoi
                    // passed next to it never receives it.
                    vlTcutilisateursqrcodeoperateur.TYPEOPERATION = clsTcutilisateursqrcodeoperateur.clsObjetEnvoi.TYPEOPERATION;


                    // Ecrire la mise à jour
                    clsObjetRetour.SetValue(true, clsTcutilisateursqrcodeoperateurWSBLL.pvgMiseajour(clsDonnee, vlTcutilisateursqrcodeoperateur, clsObjetEnvoi),
                    $"Operation successfully completed !!!");

                    // Traitement OK
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // A success entry is added only when OR_BOOLEEN is true after SetValue;
                        // with no else branch, a record whose result is not successful adds no
                        // entry, and the loop moves on to the next record.
                        DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                        clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                        clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "TRUE";
                        clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Retourne l'erreur
                DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                // Entries for records applied before the failure remain in the list, but the FALSE
                // entry added here is what the method returns, because the final lookup prefers
                // FALSE entries.
                clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = ex.Message;
                vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
            }
            catch (Exception ex)
            {
                // Retourne l'erreur
                DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                // Every other exception is handled the same way; neither catch sets
                // SL_CODEMESSAGE.
                clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = ex.Message;
                vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
            }
            finally
            {
                // fin de transaction
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN || vlListeTcutilisateursqrcodeoperateur.Exists(x => x.clsResultat.SL_RESULTAT == "FALSE"));
            }



            // The finally block above passed true to pvgTerminerTransaction when the last
            // OR_BOOLEEN was false or any entry is FALSE. For example, three records where the
            // second throws give [SUCCESS, FALSE], so the flag is true and the FALSE entry is
            // returned. Three clean records give three SUCCESS entries and the first is returned,
            // and an empty Objets list gives the newly built SUCCESS result.
            return vlListeTcutilisateursqrcodeoperateur.Find(x => x.clsResultat.SL_RESULTAT == "FALSE") ?? (vlListeTcutilisateursqrcodeoperateur.Count > 0 ? vlListeTcutilisateursqrcodeoperateur[0] : new DTO.clsTcutilisateursqrcodeoperateur { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }

        /// <summary>
        /// Lists operator records for each input through pvgChargerDansDataSet, with the same
        /// validation, transaction and result handling as the combo list method, mapping each row's
        /// OP_IDOPERATEURQRCODE and OP_NOMOPERATEURQRCODE columns.
        /// </summary>
        public List<DTO.clsTcutilisateursqrcodeoperateur> pvgListeTcutilisateursqrcodeoperateur(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            /* Valeurs de retour*/
            clsObjetRetour clsObjetRetour = new clsObjetRetour();

            // Initalise l'objetr d'envoi
            BOJ.clsObjetEnvoi clsObjetEnvoi = new BOJ.clsObjetEnvoi();

            // Récupérer les cle de cryptage
            clsObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];

            // Affecter les cle de cryptage au client courant
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;

            // Affecter le parametre utilisateur au client courant
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // variable de retour
            List<DTO.clsTcutilisateursqrcodeoperateur> vlListeTcutilisateursqrcodeoperateur = new List<DTO.clsTcutilisateursqrcodeoperateur>();

            // Culture française
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
            // Set thread culture to the language
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            // verification des modéles
            foreach (DTO.Common.clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                // Inputs are checked before the transaction, and the first one lacking
                // clsObjetEnvoi or TYPEOPERATION makes the whole call return just that error.
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                    return vlListeTcutilisateursqrcodeoperateur;
                }

                // verification des informations dans l'objet denvoi
                if (string.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                    return vlListeTcutilisateursqrcodeoperateur;
                }


            }

            // Processus metier
            try
            {
                // demarrage de la transaction
                this.clsDonnee.pvgDemarrerTransaction();

                // Traiter tous les objets
                foreach (DTO.Common.clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    // Initialiser l'objet d'envoi
                    clsObjetEnvoi = new BOJ.clsObjetEnvoi();

                    // creer l'objet metier
                    clsTcutilisateursqrcodeoperateurWSBLL clsTcutilisateursqrcodeoperateurWSBLL = new clsTcutilisateursqrcodeoperateurWSBLL();

                    // Récupérer les paramétres
                    clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe.OE_PARAM;

                    // Charger les données
                    clsObjetRetour.SetValue(true, clsTcutilisateursqrcodeoperateurWSBLL.pvgChargerDansDataSet(clsDonnee, clsObjetEnvoi),
                    $"Operation successfully completed !!!");

                    // Traitement OK
                    if (clsObjetRetour.OR_BOOLEEN)
                    {
                        // verifier s'il a trouvé
                        if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            // Each row of the first table yields one entry, so an input matching 5
                            // operators contributes 5 entries, all marked SUCCESS.
                            foreach (System.Data.DataRow rows in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                // Récupérer l'enregitrsemnet dans le DTO
                                DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                                clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();

                                // Valoriser les autres propriétés à partir du dataset
                                clsTcutilisateursqrcodeoperateurRetour.OP_IDOPERATEURQRCODE = rows["OP_IDOPERATEURQRCODE"].ToString();
                                // ToString turns DBNull into an empty string, so an operator row
                                // with no stored name comes back with an empty
                                // OP_NOMOPERATEURQRCODE rather than an error.
                                clsTcutilisateursqrcodeoperateurRetour.OP_NOMOPERATEURQRCODE = rows["OP_NOMOPERATEURQRCODE"].ToString();


                                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                            }
                        }
                        else
                        {
                            // An empty result for one input becomes a single GNE0280 entry, while
                            // the rows found for other inputs are still returned.
                            DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                            clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                            clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = $"No items found !!!";
                            vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                        }
                    }
                    else
                    {
                        // A result whose OR_BOOLEEN is false is reported exactly like an empty
                        // one.
                        DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                        clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                        clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = $"No items found !!!";
                        vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Retourne l'erreur
                DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                // An exception ends processing of the remaining inputs; earlier entries stay, and
                // this FALSE entry is appended after them without a message code.
                clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = ex.Message;
                vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
            }
            catch (Exception ex)
            {
                // Retourne l'erreur
                DTO.clsTcutilisateursqrcodeoperateur clsTcutilisateursqrcodeoperateurRetour = new DTO.clsTcutilisateursqrcodeoperateur();
                clsTcutilisateursqrcodeoperateurRetour.clsResultat = new clsResultat();
                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateursqrcodeoperateurRetour.clsResultat.SL_MESSAGE = ex.Message;
                vlListeTcutilisateursqrcodeoperateur.Add(clsTcutilisateursqrcodeoperateurRetour);
            }
            finally
            {
                // fin de transaction
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }


            // Callers receive mixed entries and must inspect each clsResultat; the transaction has
            // already been ended in finally with the negated last OR_BOOLEEN.
            return vlListeTcutilisateursqrcodeoperateur;
        }
    }
}
