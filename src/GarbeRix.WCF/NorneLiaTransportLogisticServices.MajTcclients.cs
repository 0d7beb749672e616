/*
 * Checks a batch of client records sent to the service, then writes them through clsTcclientsWSBLL
 * inside one transaction opened on clsDonnee. The work runs in two passes over the same list. The
 * first pass only checks required fields and returns a single failure result at the first gap,
 * before any transaction starts. The second pass maps each DTO onto a BOJ.clsTcclients and calls
 * pvgMiseajour for it. Results from the second pass are collected in one list, which decides both
 * the flag given to pvgTerminerTransaction and the single result object returned to the caller.
 */
namespace GarbeRix.WCF
{
    using GarbeRix.BOJ;
    using GarbeRix.DTO;
    using GarbeRix.DTO.Common;
    using GarbeRix.WSBLL;
    using GarbeRix.WSTOOLS;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Threading;
    using clsTcclients = GarbeRix.DTO.clsTcclients;
    using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region Variables


        #endregion

        #region

        #region pvgMajTcclients

        /// <summary>
        /// Returns one clsTcclients whose clsResultat carries the outcome of the whole batch, not
        /// one result per record. An empty list passes validation and runs no update. It then falls
        /// through to the success object built on the last line.
        /// </summary>
        public clsTcclients pvgMajTcclients(List<clsTcclients> Objets)
        {
            // One instance is shared by every record in the second pass, so when the finally block
            // reads its OR_BOOLEEN, the value reflects the most recent pvgMiseajour call.
            clsObjetRetour lo_OR = new clsObjetRetour();
            clsObjetEnvoi lo_OE = new clsObjetEnvoi();
            // Both app-settings values are copied onto clsDonnee before any record is touched. A
            // missing key gives null here, because AppSettings returns null for absent keys.
            lo_OE.OE_D = ConfigurationManager.AppSettings["OE_D"];
            lo_OE.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = lo_OE.OE_D;
            clsDonnee.vogUtilisateur = lo_OE.OE_X;

            List<clsTcclients> v_lista = new List<clsTcclients>();
            clsTcclients v_Classe;
            // The French culture is set on the calling thread so the later DateTime.Parse of
            // CL_DATESAISIE reads a value written as dd/MM/yyyy with the day before the month. The
            // culture stays on the thread after the method returns.
            CultureInfo v_info = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = v_info;

            // First pass: every record is checked before any write, so one bad record anywhere in
            // the list stops the whole batch with nothing sent to the database. The checks run in
            // a fixed order, and only the first failure found is reported.
            foreach (clsTcclients Record in Objets)
            {
                // This check comes first because every later test reads
                // clsObjetEnvoi.TYPEOPERATION.
                if (Record.clsObjetEnvoi == null)
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    v_lista.Add(v_Classe);
                    // v_lista is still empty whenever a check fails, so index 0 is the entry just
                    // added. The same holds for every early return below.
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.clsObjetEnvoi.TYPEOPERATION))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                // CL_IDCLIENT is required only when TYPEOPERATION is "1" or "2", while the field
                // checks below apply to "0" or "1". So "1" needs both groups, "2" needs only the
                // identifier, and any other code passes every field check.
                if (string.IsNullOrEmpty(Record.CL_IDCLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "1" || Record.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_IDCLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                // Each check from here on has the same shape: a null or empty field fails only
                // when TYPEOPERATION is "0" or "1".
                if (string.IsNullOrEmpty(Record.CL_CODECLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_CODECLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.ID_AGENCE) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_AGENCE";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.CL_NOMPRENOMSCLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_NOMPRENOMSCLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.CL_EMAILCLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_EMAILCLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.CL_TELEPHONECLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_TELEPHONECLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.CL_ADRESSECLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_ADRESSECLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.ID_PAYS) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_PAYS";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.ID_VILLE) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_VILLE";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.ID_COMMUNE) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMMUNE";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                // Because the entry date is required here for "0" and "1", the parse further down
                // meets an empty value only for other operation codes.
                if (string.IsNullOrEmpty(Record.CL_DATESAISIE) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_DATESAISIE";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.CL_CODEPOSTALCLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! CL_CODEPOSTALCLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.TY_CODETYPECLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! TY_CODETYPECLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.ST_CODESTATUTCLIENT) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_CODESTATUTCLIENT";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }

                if (string.IsNullOrEmpty(Record.ID_UTILISATEUR) && (Record.clsObjetEnvoi.TYPEOPERATION == "0" || Record.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    v_Classe = new clsTcclients();
                    v_Classe.clsResultat = new clsResultat();
                    v_Classe.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                    v_Classe.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_UTILISATEUR";
                    v_lista.Add(v_Classe);
                    return v_lista[0];
                }
            }

            // Second pass. Opening the transaction inside the try means the finally block calls
            // pvgTerminerTransaction even when the opening itself or any update throws.
            try
            {

                clsDonnee.pvgDemarrerTransaction();
                foreach (clsTcclients Record in Objets)
                {
                    // Each update gets a new, empty clsObjetEnvoi rather than the one filled from
                    // configuration at the start. The configured values reach the BLL only through
                    // clsDonnee.
                    lo_OE = new clsObjetEnvoi();
                    clsTcclientsWSBLL oNBLL = new clsTcclientsWSBLL();

                    // ---- OBJECT BOJ -------
                    BOJ.clsTcclients oB = new BOJ.clsTcclients();

                    #region  Affections

                    // Fields are copied one to one from the DTO strings onto the BOJ object; only
                    // the entry date changes type.
                    oB.ID_AGENCE = Record.ID_AGENCE;

                    oB.CL_IDCLIENT = Record.CL_IDCLIENT;

                    oB.CL_CODECLIENT = Record.CL_CODECLIENT;

                    oB.CL_NOMPRENOMSCLIENT = Record.CL_NOMPRENOMSCLIENT;

                    oB.CL_EMAILCLIENT = Record.CL_EMAILCLIENT;

                    oB.CL_TELEPHONECLIENT = Record.CL_TELEPHONECLIENT;

                    oB.CL_ADRESSECLIENT = Record.CL_ADRESSECLIENT;

                    oB.ID_PAYS = Record.ID_PAYS;

                    oB.ID_VILLE = Record.ID_VILLE;

                    oB.ID_COMMUNE = Record.ID_COMMUNE;

                    // The string is parsed with the fr-FR culture set above. An unparsable string
                    // throws FormatException, which the general handler catches; it records a
                    // failure and ends the loop. When the field is empty, CL_DATESAISIE keeps
                    // whatever value the BOJ object starts with.
                    if (!string.IsNullOrEmpty(Record.CL_DATESAISIE)) oB.CL_DATESAISIE =DateTime.Parse(Record.CL_DATESAISIE);

                    oB.CL_CODEPOSTALCLIENT = Record.CL_CODEPOSTALCLIENT;

                    oB.TY_CODETYPECLIENT = Record.TY_CODETYPECLIENT;

                    oB.ST_CODESTATUTCLIENT = Record.ST_CODESTATUTCLIENT;

                    oB.ID_UTILISATEUR = Record.ID_UTILISATEUR;

                    // The operation code travels on the BOJ object, because the clsObjetEnvoi
                    // passed alongside it is a fresh one that was never given it.
                    oB.TYPEOPERATION = Record.clsObjetEnvoi.TYPEOPERATION;
                    #endregion

                    // ---- EXECUTION REQUETE -------                    
                    lo_OR.SetValue(true, oNBLL.pvgMiseajour(clsDonnee, oB, lo_OE), "Operation successfully completed !!!");

                    #region Reponse

                    // A success entry is added only when OR_BOOLEEN is true; a record whose
                    // outcome is false adds nothing. Example: records A and B succeed and C does
                    // not. The list then holds two SUCCESS entries and no FALSE entry, while
                    // OR_BOOLEEN is false, so the finally flag is true.
                    if (lo_OR.OR_BOOLEEN)
                    {
                        v_Classe = new clsTcclients();
                        v_Classe.clsResultat = new clsResultat();
                        v_Classe.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        v_Classe.clsResultat.SL_RESULTAT = "TRUE";
                        v_Classe.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        v_lista.Add(v_Classe);
                    }
                }
                #endregion
            }
            catch (SqlException ex)
            {
                // A SqlException from opening the transaction or from an update stops the loop, so
                // records after the failing one are not sent. The failure entry carries the
                // exception message but no SL_CODEMESSAGE.
                v_Classe = new clsTcclients();
                v_Classe.clsResultat = new clsResultat();
                v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                v_Classe.clsResultat.SL_MESSAGE = ex.Message;
                v_lista.Add(v_Classe);
            }
            catch (Exception ex)
            {
                // Any other exception, including a FormatException from the date parse, is
                // recorded the same way, also without a message code.
                v_Classe = new clsTcclients();
                v_Classe.clsResultat = new clsResultat();
                v_Classe.clsResultat.SL_RESULTAT = "FALSE";
                v_Classe.clsResultat.SL_MESSAGE = ex.Message;
                v_lista.Add(v_Classe);
            }
            finally
            {
                // The flag is true when the last outcome read into lo_OR was false or when any
                // FALSE entry exists. If an exception is thrown before the first update,
                // OR_BOOLEEN still holds whatever clsObjetRetour starts with.
                clsDonnee.pvgTerminerTransaction(!lo_OR.OR_BOOLEEN || v_lista.Exists(x => x.clsResultat.SL_RESULTAT == "FALSE"));
            }
            // Picks the first FALSE entry if there is one, otherwise the first success entry,
            // otherwise a new success object for a batch that added no entries. Example: SUCCESS,
            // SUCCESS, FALSE returns the FALSE entry with its exception message; SUCCESS, SUCCESS
            // returns the first one. Every entry is added with clsResultat set, so the lambdas
            // never read a null result.
            return v_lista.Find(x => x.clsResultat.SL_RESULTAT == "FALSE") ?? (v_lista.Count > 0 ? v_lista[0] : new clsTcclients { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }

        #endregion

        #endregion

    }
}
