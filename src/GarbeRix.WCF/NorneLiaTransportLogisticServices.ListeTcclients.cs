/*
 * Turns lists of request entries into lists of client records by loading data sets through
 * clsTcclientsWSBLL and copying each row into a clsTcclients object. The three public methods
 * follow one pattern: read OE_D and OE_X from the application settings into the shared clsDonnee
 * field, set the thread culture to fr-FR, and validate every request entry. They then start a
 * transaction, run one load per entry, and end the transaction in a finally block. They differ
 * only in which loader they call and which columns they copy: the full client row, the full row
 * plus two numeric totals, or just the identifier and name for a combo list. Every outcome,
 * success or failure, comes back as clsTcclients entries carrying a clsResultat, so callers must
 * inspect SL_RESULTAT on each entry instead of expecting an exception.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using WEB.WSTOOLS.clsDate;

using GarbeRix.WSTOOLS;

using Newtonsoft.Json;
using GarbeRix.WSBLL;
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using System.ServiceModel.Channels;
using System.Threading;
using System.Web;
using System.Globalization;
using clsTcclients = GarbeRix.DTO.clsTcclients;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Returns one clsTcclients per row of the first table loaded for each request entry, with
        /// the results of several entries appended one after another in input order. An empty input
        /// list starts and ends a transaction and returns an empty list; a bad entry returns a
        /// one-element error list before any database work.
        /// </summary>
        public List<clsTcclients> pvgListeTcclients(List<clsObjetEnvoiListe> Objets)
        {
            //Initialisation Chaine de connection
            clsObjetRetour OR = new clsObjetRetour();
            clsObjetEnvoi OE = new clsObjetEnvoi();
            // These two settings are copied onto the shared clsDonnee below; this first OE object
            // only carries them, since it is replaced for each entry inside the try block.
            OE.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
         
            // Set before pvgDemarrerTransaction, so the transaction and every loader call that
            // receives this.clsDonnee see the same values.
            this.clsDonnee.vogCleCryptage = OE.OE_D;
            this.clsDonnee.vogUtilisateur = OE.OE_X;

            // Collects data rows and error entries alike; entries added before an exception stay
            // in the list, so a caller can receive successful rows followed by a failure entry.
            List<clsTcclients> ClasseGenerique = new List<clsTcclients>();
            
            //Davantage d'information concernant la mise en forme des dates:
            //http://msdn.microsoft.com/en-us/library/8kb3ddd4.aspx

            CultureInfo LCM_DONNE = new CultureInfo("fr-FR");
            // The fr-FR culture stays on the current thread after the call returns and governs
            // culture-sensitive ToString and parsing for the rest of the request, including the
            // date conversion below.
            System.Threading.Thread.CurrentThread.CurrentCulture = LCM_DONNE;


            // All entries are validated before the transaction opens, so a bad entry at any
            // position aborts the whole call without touching the database.
            foreach (clsObjetEnvoiListe PO_OE in Objets)
            {
                #region Validation de la class clsObjetEnvoi et chaque attribut
                //On teste si la class is null
                if (PO_OE.clsObjetEnvoi == null)
                {
                    // A missing clsObjetEnvoi yields a single entry with code GNE0001; entries
                    // already checked are dropped and nothing is loaded.
                    clsTcclients CLs = new clsTcclients();
                    CLs.clsResultat = new clsResultat();
                    CLs.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    CLs.clsResultat.SL_RESULTAT = "FALSE";
                    CLs.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ClasseGenerique.Add(CLs);
                    return ClasseGenerique;
                }
                //On teste sir l'un des attributs est null
                if ((string.IsNullOrEmpty(PO_OE.clsObjetEnvoi.TYPEOPERATION)))
                {
                    // TYPEOPERATION is only checked for presence; an empty string fails the same
                    // way as null through IsNullOrEmpty.
                    clsTcclients CLs = new clsTcclients();
                    CLs.clsResultat = new clsResultat();
                    CLs.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    CLs.clsResultat.SL_RESULTAT = "FALSE";
                    CLs.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ClasseGenerique.Add(CLs);
                    return ClasseGenerique;
                }

                #endregion



            }
            #region Gestion des erreurs techniques et Métier
            // A SqlException or any other exception becomes a result entry instead of propagating,
            // so the method returns a list on every path past validation.
            try
            {
                //demmarer la Connection
                this.clsDonnee.pvgDemarrerTransaction();
                //Parcourir la collection Objets qui rentre comme Parametre
                foreach (clsObjetEnvoiListe PO_OE in Objets)
                {
                    #region Envoi de donnees
                    // A fresh request is built per entry and only OE_PARAM is copied into it; the
                    // clsObjetEnvoi part validated above is not handed to the loader.
                    OE = new clsObjetEnvoi();
                    clsTcclientsWSBLL clsTcclientsWSBLL = new clsTcclientsWSBLL();
                    OE.OE_PARAM = PO_OE.OE_PARAM;

                    // OR is shared across entries, so after the loop its OR_BOOLEEN holds whatever
                    // the last SetValue call left, and the finally block reads that value.
                    OR.SetValue(true, clsTcclientsWSBLL.pvgChargerDansDataSet(this.clsDonnee, OE), "Operation successfully completed !!!");
                    #endregion

                    #region Formater le resulatatde de l'envoi clsObjetRetour en clsTcclients
                    // Each entry reports its own outcome: rows when the load succeeded with data,
                    // otherwise one GNE0280 entry, so two entries without data give two identical
                    // "No items found" entries.
                    if (OR.OR_BOOLEEN)
                    {
                        // Only the first table of the data set is read; any further tables the
                        // loader returns are ignored.
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            //Formater le resulatatde de l'envoi clsObjetRetour en clsTcclients
                            foreach (DataRow DR in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcclients CL = new clsTcclients();
                                CL.clsResultat = new clsResultat();
                                // Values are read by column name, so a column missing from the
                                // result throws ArgumentException, which the general catch
                                // reports; a database null becomes an empty string through
                                // DBNull.ToString.
                                CL.CL_IDCLIENT = DR["CL_IDCLIENT"].ToString();
                                CL.CL_CODECLIENT = DR["CL_CODECLIENT"].ToString();
                                CL.ID_AGENCE = DR["ID_AGENCE"].ToString();
                                CL.CL_NOMPRENOMSCLIENT = DR["CL_NOMPRENOMSCLIENT"].ToString();
                                CL.CL_EMAILCLIENT = DR["CL_EMAILCLIENT"].ToString();
                                CL.CL_TELEPHONECLIENT = DR["CL_TELEPHONECLIENT"].ToString();
                                CL.CL_ADRESSECLIENT = DR["CL_ADRESSECLIENT"].ToString();
                                CL.ID_PAYS = DR["ID_PAYS"].ToString();
                                CL.ID_VILLE = DR["ID_VILLE"].ToString();
                                CL.ID_COMMUNE = DR["ID_COMMUNE"].ToString();
                                // The date column is turned into text under the fr-FR culture set
                                // above before pvgFormaterDate receives it.
                                CL.CL_DATESAISIE = ClasseDate.pvgFormaterDate(DR["CL_DATESAISIE"].ToString());
                                CL.CL_CODEPOSTALCLIENT = DR["CL_CODEPOSTALCLIENT"].ToString();
                                CL.TY_CODETYPECLIENT = DR["TY_CODETYPECLIENT"].ToString();
                                CL.ST_CODESTATUTCLIENT = DR["ST_CODESTATUTCLIENT"].ToString();
                                CL.ID_UTILISATEUR = DR["ID_UTILISATEUR"].ToString();
                                CL.LIBELLE_PAYS = DR["LIBELLE_PAYS"].ToString();
                                CL.LIBELLE_VILLE = DR["LIBELLE_VILLE"].ToString();
                                CL.LIBELLE_COMMUNE = DR["LIBELLE_COMMUNE"].ToString();
                                CL.TY_LIBELLETYPECLIENT = DR["TY_LIBELLETYPECLIENT"].ToString();
                                CL.ST_LIBELLESTATUTCLIENT = DR["ST_LIBELLESTATUTCLIENT"].ToString();

                                // Success is marked per row, so every data row carries its own
                                // SUCCESS result next to the client fields.
                                CL.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                CL.clsResultat.SL_RESULTAT = "TRUE";
                                CL.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ClasseGenerique.Add(CL);
                            }
                        }
                        else
                        {
                            clsTcclients CLs = new clsTcclients();
                            CLs.clsResultat = new clsResultat();
                            CLs.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            CLs.clsResultat.SL_RESULTAT = "FALSE";
                            CLs.clsResultat.SL_MESSAGE = "No items found !!!";
                            ClasseGenerique.Add(CLs);
                        }
                    }
                    else
                    {
                        // A false load flag produces the same GNE0280 code and message as an empty
                        // table, so the result alone does not tell the two cases apart.
                        clsTcclients CLs = new clsTcclients();
                        CLs.clsResultat = new clsResultat();
                        CLs.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        CLs.clsResultat.SL_RESULTAT = "FALSE";
                        CLs.clsResultat.SL_MESSAGE = "No items found !!!";
                        ClasseGenerique.Add(CLs);
                    }//fin else response
                    #endregion
                }//fin foreach


            }
            catch (SqlException ex)
            {
                // Exception entries set only SL_RESULTAT and SL_MESSAGE; SL_CODEMESSAGE keeps
                // whatever clsResultat starts with.
                clsTcclients CLs = new clsTcclients();
                CLs.clsResultat = new clsResultat();
                CLs.clsResultat.SL_RESULTAT = "FALSE";
                CLs.clsResultat.SL_MESSAGE = ex.Message;
                ClasseGenerique.Add(CLs);
            }
            catch (Exception ex)
            {
                clsTcclients CLs = new clsTcclients();
                CLs.clsResultat = new clsResultat();
                CLs.clsResultat.SL_RESULTAT = "FALSE";
                CLs.clsResultat.SL_MESSAGE = ex.Message;
                ClasseGenerique.Add(CLs);
            }
            finally
            {
                // Runs whenever the try block was entered, including when pvgDemarrerTransaction
                // itself throws; the argument is the negation of the last OR_BOOLEEN, so it
                // depends on whether SetValue ran before any failure.
                this.clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }//fin du finally
            #endregion

            // Reached after the finally block whether the loop finished or an exception was
            // caught.
            return ClasseGenerique;

        }//Fin pvgListeTcclients


        /// <summary>
        /// Same flow as pvgListeTcclients, but loads through
        /// pvgChargerDansDataSetPlusChiffreAffaire and also fills CHIFFREAFFAIRES and
        /// NOMBREEXPEDITION, so the first table must hold those two columns as well as all the
        /// client columns.
        /// </summary>
        public List<clsTcclients> pvgListeTcclientsPlusChiffreAffaire(List<clsObjetEnvoiListe> Objets)
        {
            //Initialisation Chaine de connection
            clsObjetRetour OR = new clsObjetRetour();
            clsObjetEnvoi OE = new clsObjetEnvoi();
            OE.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
         
            this.clsDonnee.vogCleCryptage = OE.OE_D;
            this.clsDonnee.vogUtilisateur = OE.OE_X;

            List<clsTcclients> ClasseGenerique = new List<clsTcclients>();
            
            //Davantage d'information concernant la mise en forme des dates:
            //http://msdn.microsoft.com/en-us/library/8kb3ddd4.aspx

            CultureInfo LCM_DONNE = new CultureInfo("fr-FR");
            // Needed before the numeric parsing below: under fr-FR, double.Parse expects a comma
            // as decimal separator and ToString writes one.
            System.Threading.Thread.CurrentThread.CurrentCulture = LCM_DONNE;


            // As in pvgListeTcclients, a bad entry anywhere returns a single GNE0001 entry before
            // the transaction opens.
            foreach (clsObjetEnvoiListe PO_OE in Objets)
            {
                #region Validation de la class clsObjetEnvoi et chaque attribut
                //On teste si la class is null
                if (PO_OE.clsObjetEnvoi == null)
                {
                    clsTcclients CLs = new clsTcclients();
                    CLs.clsResultat = new clsResultat();
                    CLs.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    CLs.clsResultat.SL_RESULTAT = "FALSE";
                    CLs.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ClasseGenerique.Add(CLs);
                    return ClasseGenerique;
                }
                //On teste sir l'un des attributs est null
                if ((string.IsNullOrEmpty(PO_OE.clsObjetEnvoi.TYPEOPERATION)))
                {
                    clsTcclients CLs = new clsTcclients();
                    CLs.clsResultat = new clsResultat();
                    CLs.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    CLs.clsResultat.SL_RESULTAT = "FALSE";
                    CLs.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ClasseGenerique.Add(CLs);
                    return ClasseGenerique;
                }

                #endregion



            }
            #region Gestion des erreurs techniques et Métier
            try
            {
                //demmarer la Connection
                this.clsDonnee.pvgDemarrerTransaction();
                //Parcourir la collection Objets qui rentre comme Parametre
                foreach (clsObjetEnvoiListe PO_OE in Objets)
                {
                    #region Envoi de donnees
                    // Only OE_PARAM travels to the loader; the shared clsDonnee passed below ties
                    // the load to the transaction started above.
                    OE = new clsObjetEnvoi();
                    clsTcclientsWSBLL clsTcclientsWSBLL = new clsTcclientsWSBLL();
                    OE.OE_PARAM = PO_OE.OE_PARAM;

                    OR.SetValue(true, clsTcclientsWSBLL.pvgChargerDansDataSetPlusChiffreAffaire(this.clsDonnee, OE), "Operation successfully completed !!!");
                    #endregion

                    #region Formater le resulatatde de l'envoi clsObjetRetour en clsTcclients
                    if (OR.OR_BOOLEEN)
                    {
                        // Only the first table is read; an empty table gives one GNE0280 entry for
                        // this request entry.
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            //Formater le resulatatde de l'envoi clsObjetRetour en clsTcclients
                            foreach (DataRow DR in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcclients CL = new clsTcclients();
                                CL.clsResultat = new clsResultat();
                                // Each column is read by name, so a missing column throws and the
                                // general catch turns it into a failure entry after any rows
                                // already added.
                                CL.CL_IDCLIENT = DR["CL_IDCLIENT"].ToString();
                                CL.CL_CODECLIENT = DR["CL_CODECLIENT"].ToString();
                                CL.ID_AGENCE = DR["ID_AGENCE"].ToString();
                                CL.CL_NOMPRENOMSCLIENT = DR["CL_NOMPRENOMSCLIENT"].ToString();
                                CL.CL_EMAILCLIENT = DR["CL_EMAILCLIENT"].ToString();
                                CL.CL_TELEPHONECLIENT = DR["CL_TELEPHONECLIENT"].ToString();
                                CL.CL_ADRESSECLIENT = DR["CL_ADRESSECLIENT"].ToString();
                                CL.ID_PAYS = DR["ID_PAYS"].ToString();
                                CL.ID_VILLE = DR["ID_VILLE"].ToString();
                                CL.ID_COMMUNE = DR["ID_COMMUNE"].ToString();
                                CL.CL_DATESAISIE = ClasseDate.pvgFormaterDate(DR["CL_DATESAISIE"].ToString());
                                CL.CL_CODEPOSTALCLIENT = DR["CL_CODEPOSTALCLIENT"].ToString();
                                CL.TY_CODETYPECLIENT = DR["TY_CODETYPECLIENT"].ToString();
                                CL.ST_CODESTATUTCLIENT = DR["ST_CODESTATUTCLIENT"].ToString();
                                CL.ID_UTILISATEUR = DR["ID_UTILISATEUR"].ToString();
                                CL.LIBELLE_PAYS = DR["LIBELLE_PAYS"].ToString();
                                CL.LIBELLE_VILLE = DR["LIBELLE_VILLE"].ToString();
                                CL.LIBELLE_COMMUNE = DR["LIBELLE_COMMUNE"].ToString();
                                CL.TY_LIBELLETYPECLIENT = DR["TY_LIBELLETYPECLIENT"].ToString();
                                CL.ST_LIBELLESTATUTCLIENT = DR["ST_LIBELLESTATUTCLIENT"].ToString();

                                // Worked example: a stored 1234.5 becomes "1234,5" under fr-FR,
                                // double.Parse reads it back as 1234.5, and ToString writes
                                // "1234,5" again; a null gives "" and the field becomes "0". Text
                                // that does not parse throws FormatException, which the general
                                // catch reports, ending the processing of the remaining rows and
                                // entries.
                                if (DR["CHIFFREAFFAIRES"].ToString() != "") CL.CHIFFREAFFAIRES = double.Parse(DR["CHIFFREAFFAIRES"].ToString()).ToString(); else CL.CHIFFREAFFAIRES = "0";
                                // Same rule for the shipment count; being parsed as a double, a
                                // value of 3 comes back as "3" with no decimal part.
                                if (DR["NOMBREEXPEDITION"].ToString() != "") CL.NOMBREEXPEDITION = double.Parse(DR["NOMBREEXPEDITION"].ToString()).ToString(); else CL.NOMBREEXPEDITION = "0";



                                // Set only after both numbers parse, so a row whose totals fail
                                // never gets a SUCCESS entry.
                                CL.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                CL.clsResultat.SL_RESULTAT = "TRUE";
                                CL.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ClasseGenerique.Add(CL);
                            }
                        }
                        else
                        {
                            clsTcclients CLs = new clsTcclients();
                            CLs.clsResultat = new clsResultat();
                            CLs.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            CLs.clsResultat.SL_RESULTAT = "FALSE";
                            CLs.clsResultat.SL_MESSAGE = "No items found !!!";
                            ClasseGenerique.Add(CLs);
                        }
                    }
                    else
                    {
                        // A false load flag is reported with the same GNE0280 code as an empty
                        // table.
                        clsTcclients CLs = new clsTcclients();
                        CLs.clsResultat = new clsResultat();
                        CLs.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        CLs.clsResultat.SL_RESULTAT = "FALSE";
                        CLs.clsResultat.SL_MESSAGE = "No items found !!!";
                        ClasseGenerique.Add(CLs);
                    }//fin else response
                    #endregion
                }//fin foreach


            }
            catch (SqlException ex)
            {
                // Only SL_RESULTAT and SL_MESSAGE are set, so a parse or SQL failure is told apart
                // from "No items found" by the missing GNE0280 code.
                clsTcclients CLs = new clsTcclients();
                CLs.clsResultat = new clsResultat();
                CLs.clsResultat.SL_RESULTAT = "FALSE";
                CLs.clsResultat.SL_MESSAGE = ex.Message;
                ClasseGenerique.Add(CLs);
            }
            catch (Exception ex)
            {
                clsTcclients CLs = new clsTcclients();
                CLs.clsResultat = new clsResultat();
                CLs.clsResultat.SL_RESULTAT = "FALSE";
                CLs.clsResultat.SL_MESSAGE = ex.Message;
                ClasseGenerique.Add(CLs);
            }
            finally
            {
                // Ends the transaction with the negated last OR_BOOLEEN, exactly as in
                // pvgListeTcclients.
                this.clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }//fin du finally
            #endregion

            return ClasseGenerique;

        }//Fin pvgListeTcclientsPlusChiffreAffaire


        /// <summary>
        /// Combo-list variant: loads via pvgChargerDansDataSetPourCombo and copies only CL_IDCLIENT
        /// and CL_NOMPRENOMSCLIENT, so every other field of each clsTcclients keeps its default.
        /// </summary>
        public List<clsTcclients> pvgListeTcclientsCombo(List<clsObjetEnvoiListe> Objets)
        {
            //Initialisation Chaine de connection
            clsObjetRetour OR = new clsObjetRetour();
            clsObjetEnvoi OE = new clsObjetEnvoi();
            OE.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            OE.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
         
            this.clsDonnee.vogCleCryptage = OE.OE_D;
            // The same settings go onto the shared clsDonnee before the transaction, as in the
            // other two methods.
            this.clsDonnee.vogUtilisateur = OE.OE_X;

            List<clsTcclients> ClasseGenerique = new List<clsTcclients>();
            
            //Davantage d'information concernant la mise en forme des dates:
            //http://msdn.microsoft.com/en-us/library/8kb3ddd4.aspx

            CultureInfo LCM_DONNE = new CultureInfo("fr-FR");
            // Still changes the thread culture for the rest of the request, even though this
            // method reads no dates or decimal numbers itself.
            System.Threading.Thread.CurrentThread.CurrentCulture = LCM_DONNE;


            // Validation is identical to the other methods: the first entry lacking clsObjetEnvoi
            // or TYPEOPERATION ends the call with one GNE0001 entry.
            foreach (clsObjetEnvoiListe PO_OE in Objets)
            {
                #region Validation de la class clsObjetEnvoi et chaque attribut
                //On teste si la class is null
                if (PO_OE.clsObjetEnvoi == null)
                {
                    clsTcclients CLs = new clsTcclients();
                    CLs.clsResultat = new clsResultat();
                    CLs.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    CLs.clsResultat.SL_RESULTAT = "FALSE";
                    CLs.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ClasseGenerique.Add(CLs);
                    return ClasseGenerique;
                }
                //On teste sir l'un des attributs est null
                if ((string.IsNullOrEmpty(PO_OE.clsObjetEnvoi.TYPEOPERATION)))
                {
                    clsTcclients CLs = new clsTcclients();
                    CLs.clsResultat = new clsResultat();
                    CLs.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    CLs.clsResultat.SL_RESULTAT = "FALSE";
                    CLs.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ClasseGenerique.Add(CLs);
                    return ClasseGenerique;
                }

                #endregion



            }
            #region Gestion des erreurs techniques et Métier
            // Exceptions are caught below and returned as entries, so callers see failures only
            // through SL_RESULTAT.
            try
            {
                //demmarer la Connection
                this.clsDonnee.pvgDemarrerTransaction();
                //Parcourir la collection Objets qui rentre comme Parametre
                foreach (clsObjetEnvoiListe PO_OE in Objets)
                {
                    #region Envoi de donnees
                    OE = new clsObjetEnvoi();
                    clsTcclientsWSBLL clsTcclientsWSBLL = new clsTcclientsWSBLL();
                    OE.OE_PARAM = PO_OE.OE_PARAM;

                    // The loader only needs to return a first table with the two columns read
                    // below; other columns are ignored.
                    OR.SetValue(true, clsTcclientsWSBLL.pvgChargerDansDataSetPourCombo(this.clsDonnee, OE), "Operation successfully completed !!!");
                    #endregion

                    #region Formater le resulatatde de l'envoi clsObjetRetour en clsTcclients
                    if (OR.OR_BOOLEEN)
                    {
                        if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            //Formater le resulatatde de l'envoi clsObjetRetour en clsTcclients
                            foreach (DataRow DR in OR.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcclients CL = new clsTcclients();
                                CL.clsResultat = new clsResultat();
                                // A missing column throws ArgumentException here, reported by the
                                // general catch with any rows already collected kept.
                                CL.CL_IDCLIENT = DR["CL_IDCLIENT"].ToString();
                                CL.CL_NOMPRENOMSCLIENT = DR["CL_NOMPRENOMSCLIENT"].ToString();



                                // Each combo row carries its own SUCCESS result, so a caller
                                // filling a list can check every entry the same way as in the full
                                // listing.
                                CL.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                CL.clsResultat.SL_RESULTAT = "TRUE";
                                CL.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ClasseGenerique.Add(CL);
                            }
                        }
                        else
                        {
                            // An empty table yields a GNE0280 entry whose identifier and name are
                            // left unset, which a caller building a combo list must skip.
                            clsTcclients CLs = new clsTcclients();
                            CLs.clsResultat = new clsResultat();
                            CLs.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            CLs.clsResultat.SL_RESULTAT = "FALSE";
                            CLs.clsResultat.SL_MESSAGE = "No items found !!!";
                            ClasseGenerique.Add(CLs);
                        }
                    }
                    else
                    {
                        // Same GNE0280 entry when the load flag is false.
                        clsTcclients CLs = new clsTcclients();
                        CLs.clsResultat = new clsResultat();
                        CLs.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        CLs.clsResultat.SL_RESULTAT = "FALSE";
                        CLs.clsResultat.SL_MESSAGE = "No items found !!!";
                        ClasseGenerique.Add(CLs);
                    }//fin else response
                    #endregion
                }//fin foreach


            }
            catch (SqlException ex)
            {
                // As elsewhere, SL_CODEMESSAGE is not set on exception entries.
                clsTcclients CLs = new clsTcclients();
                CLs.clsResultat = new clsResultat();
                CLs.clsResultat.SL_RESULTAT = "FALSE";
                CLs.clsResultat.SL_MESSAGE = ex.Message;
                ClasseGenerique.Add(CLs);
            }
            catch (Exception ex)
            {
                clsTcclients CLs = new clsTcclients();
                CLs.clsResultat = new clsResultat();
                CLs.clsResultat.SL_RESULTAT = "FALSE";
                CLs.clsResultat.SL_MESSAGE = ex.Message;
                ClasseGenerique.Add(CLs);
            }
            finally
            {
                // Reached whenever the try block was entered; the argument again comes from the
                // last OR_BOOLEEN.
                this.clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
            }//fin du finally
            #endregion

            return ClasseGenerique;

        }//Fin pvgListeTcclientsCombo
    }
}
