/*
 * Validates and applies work-day and address-type changes, and lists work days, over one shared
 * clsDonnee connection object. Every operation follows the same order. First it copies the OE_D
 * and OE_X app settings onto clsDonnee and forces the fr-FR culture on the thread. Next it
 * validates every incoming item before any database call. Then it starts a transaction, calls a
 * WSBLL object once per item, maps each outcome into DTO items carrying a clsResultat, and ends
 * the transaction in a finally block with a flag computed from the outcomes. The write methods
 * return one summary item; the list methods return every mapped row together with any error items.
 */
using GarbeRix.DTO;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Globalization;
using clsJourneetravail = GarbeRix.DTO.clsJourneetravail;
using clsAddresstypetable = GarbeRix.DTO.clsAddresstypetable;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        /// <summary>
        /// Validates the whole list first, then writes each item through
        /// clsJourneetravailWSBLL.pvgMiseajour inside a single transaction. The result is one item:
        /// the first validation failure, otherwise the last item added to liste (a SUCCESS, or the
        /// FALSE item from an exception), or a built SUCCESS item when liste stayed empty, for
        /// example when Objets is empty.
        /// </summary>
        public clsJourneetravail pvgMajJourneeTravail(List<clsJourneetravail> Objets)
        {
            // Created once and reused for every item, so after the loop OR_BOOLEEN holds the
            // outcome of the last SetValue call; the finally block reads it to compute the
            // transaction flag.
            var loObjetRetour = new clsObjetRetour();
            var loObjetEnvoi = new clsObjetEnvoi();
            
            // These two settings are copied onto clsDonnee before any data access, so every later
            // BLL call in this request uses the same values.
            loObjetEnvoi.OE_D = (ConfigurationManager.AppSettings["OE_D"]);
            loObjetEnvoi.OE_X = (ConfigurationManager.AppSettings["OE_X"]);
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;



            var liste = new List<clsJourneetravail>();

            // ***************************************************************
            // fixer le culture dinfo pour formater le montant avec virgule
            // ***************************************************************
            var ci = new System.Globalization.CultureInfo("fr-FR");
            // The fr-FR culture decides how DateTime.Parse and ToShortDateString read and write
            // dates below (day before month), for example "dd/MM/yyyy" input is read day first.
            // This sets the culture on the current thread and nothing here restores it afterwards.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            // ***************************************************************
            // *************** Verification des donnees en entrees
            foreach (var currentclsJourneetravail in Objets)
            {
                // The first item that fails any check ends the call at once with a GNE0001 result
                // naming the missing field. No transaction has been started at that point, so no
                // item is written, not even earlier items that passed.
                if (currentclsJourneetravail.clsObjetEnvoi == null)
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    liste.Add(item);
                    return liste[0];
                }

                // TYPEOPERATION is always required because the checks below decide which fields
                // are mandatory from its value.
                if (string.IsNullOrEmpty(currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION))
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    liste.Add(item);
                    return liste[0];
                }
                
                // AN_CODEANTENNE is mandatory only when TYPEOPERATION is "1" or "2". Under "0" it
                // may be empty. A value outside "0" to "2" passes this check and the three below
                // with only TYPEOPERATION set.
                if (string.IsNullOrEmpty(currentclsJourneetravail.AN_CODEANTENNE) && (currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION == "1" || currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! AN_CODEANTENNE";
                    liste.Add(item);
                    return liste[0];
                }
                // Date, status and agent are mandatory only for "0" or "1". So "1" needs all four
                // fields, while "2" needs only the antenna code.
                if (string.IsNullOrEmpty(currentclsJourneetravail.JT_DATEJOURNEETRAVAIL) && (currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION == "0" || currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! JT_DATEJOURNEETRAVAIL";
                    liste.Add(item);
                    return liste[0];
                }
                if (string.IsNullOrEmpty(currentclsJourneetravail.JT_STATUT) && (currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION == "0" || currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! JT_STATUT";
                    liste.Add(item);
                    return liste[0];
                }
                if (string.IsNullOrEmpty(currentclsJourneetravail.AG_CODEAGENT) && (currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION == "0" || currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! AG_CODEAGENT";
                    liste.Add(item);
                    return liste[0];
                }



            }

            // *************** Fin Verification des donnees en entrees

            try
            {
                // Started only after every item has passed validation, so all writes of this call
                // share one transaction and one final outcome.
                clsDonnee.pvgDemarrerTransaction();
                //boucle pour chaque objet recu
                foreach (var currentclsJourneetravail in Objets)
                {
                    // A fresh envelope for each item keeps OE_PARAM from the previous item from
                    // leaking into this call; only OE_PARAM is set on it.
                    loObjetEnvoi = new clsObjetEnvoi();
                    //inserer chaque objet recu et envoyer la reponse dans liste
                    // pour l'envoyer comme rsultat de WCF

                    var loWSBLL = new clsJourneetravailWSBLL();
                    var loEnreg = new BOJ.clsJourneetravail();

                    loEnreg.AN_CODEANTENNE = currentclsJourneetravail.AN_CODEANTENNE;

                    // Parsed with the fr-FR culture set above. A null, empty or unparsable string
                    // makes DateTime.Parse throw. The general catch turns that into a FALSE item
                    // and stops processing the remaining items.
                    loEnreg.JT_DATEJOURNEETRAVAIL =  DateTime.Parse(currentclsJourneetravail.JT_DATEJOURNEETRAVAIL);
                    loEnreg.JT_STATUT = currentclsJourneetravail.JT_STATUT;
                    loEnreg.AG_CODEAGENT = currentclsJourneetravail.AG_CODEAGENT;


                    loEnreg.TYPEOPERATION = currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION;

                    // The BLL receives the antenna code and the date as the raw input string, not
                    // the parsed DateTime, in that order.
                    loObjetEnvoi.OE_PARAM = new string[] { loEnreg.AN_CODEANTENNE, currentclsJourneetravail.JT_DATEJOURNEETRAVAIL };

                    // OR_BOOLEEN is read right after this call. A SUCCESS item is added only when
                    // it is true; a false result adds nothing and is left for the finally block to
                    // detect.
                    loObjetRetour.SetValue(true, loWSBLL.pvgMiseajour(clsDonnee, loEnreg, loObjetEnvoi), "Operation successfully completed !!!");

                    if (loObjetRetour.OR_BOOLEEN == true)
                    {
                        var item = new clsJourneetravail();
                        item.clsResultat = new DTO.Common.clsResultat();
                        item.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        item.clsResultat.SL_RESULTAT = "TRUE";
                        item.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        liste.Add(item);
                    }
                }


            }
            catch (System.Data.SqlClient.SqlException gSqlex)
            {
                // An exception ends the loop at the failing item. This FALSE item carries only the
                // exception text, with no SL_CODEMESSAGE, and the items already added stay in
                // liste.
                var item = new clsJourneetravail();
                item.clsResultat = new DTO.Common.clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = gSqlex.Message;
                liste.Add(item);
            }
            catch (Exception gex)
            {
                var item = new clsJourneetravail();
                item.clsResultat = new DTO.Common.clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = gex.Message;
                liste.Add(item);
            }
            finally
            {
                // The flag is true when the last SetValue left OR_BOOLEEN false or any item in
                // liste is FALSE. For example, with three items where the third throws, liste
                // holds two SUCCESS items and one FALSE item, so true is passed. This runs even
                // when starting the transaction itself threw.
                clsDonnee.pvgTerminerTransaction(!loObjetRetour.OR_BOOLEEN || liste.Exists(x => x.clsResultat.SL_RESULTAT == "FALSE"));
            }

            // Only the last item is returned. After an exception that is the FALSE item; after a
            // fully successful loop it is the SUCCESS item of the final object.
            return liste.Count > 0 ? liste[liste.Count - 1] : new clsJourneetravail { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

        /// <summary>
        /// Runs one query per envelope through pvgChargerDansDataSet and concatenates the rows of
        /// each result's first table into one list. A query that yields no rows adds a GNE0280 item
        /// instead, so callers can receive data rows and FALSE items mixed in one response.
        /// </summary>
        public List<clsJourneetravail> pvgListeJourneeTravail(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            var loObjetRetour = new clsObjetRetour();
            var loObjetEnvoi = new clsObjetEnvoi();

            loObjetEnvoi.OE_D = (ConfigurationManager.AppSettings["OE_D"]);
            loObjetEnvoi.OE_X = (ConfigurationManager.AppSettings["OE_X"]);
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;

            var liste = new List<clsJourneetravail>();

            // ***************************************************************
            // fixer le culture dinfo pour formater le montant avec virgule
            // ***************************************************************
            var ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;


            // ***************************************************************

            #region Verification des donnees en entrees


            foreach (DTO.Common.clsObjetEnvoiListe currentclsJourneetravail in Objets)
            {
                // Only the envelope and TYPEOPERATION are checked. OE_PARAM is not validated, and
                // the TYPEOPERATION value is not read again after validation.
                if (currentclsJourneetravail.clsObjetEnvoi == null)
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    liste.Add(item);
                    return liste;
                }

                if (string.IsNullOrEmpty(currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION))
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    liste.Add(item);
                    return liste;
                }
                

            }

            #endregion Verification des donnees en entrees

            try
            {
                // A transaction is opened even though this path only loads data; the finally block
                // always ends it.
                clsDonnee.pvgDemarrerTransaction();
                //boucle pour chaque objet recu
                foreach (DTO.Common.clsObjetEnvoiListe currentclsJourneetravail in Objets)
                {
                    loObjetEnvoi = new clsObjetEnvoi();
                    //inserer chaque objet recu et envoyer la reponse dans liste
                    // pour l'envoyer comme rsultat de WCF
                    var loWsBll = new clsJourneetravailWSBLL();
                    // The query parameters pass through unchanged; their meaning is set by the BLL
                    // method that receives them.
                    loObjetEnvoi.OE_PARAM = currentclsJourneetravail.OE_PARAM;

                    loObjetRetour.SetValue(true, loWsBll.pvgChargerDansDataSet(clsDonnee, loObjetEnvoi), "Operation successfully completed !!!");
                    if (loObjetRetour.OR_BOOLEEN == true)
                    {
                        // Only Tables[0] is read; any further tables in the returned DataSet are
                        // ignored.
                        if (loObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {

                            foreach (System.Data.DataRow currentDataRow in loObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var item = new clsJourneetravail();
                                item.clsResultat = new DTO.Common.clsResultat();
                                
                                // Each named column must exist in the table, or the DataRow
                                // indexer throws. That error lands in the general catch and stops
                                // the remaining queries. AG_CODEAGENT is not mapped here.
                                item.AN_CODEANTENNE = currentDataRow["AN_CODEANTENNE"].ToString();

                                
                                // The cell is turned into a string under the fr-FR culture and
                                // then passed to pvgFormaterDate, so the output format is whatever
                                // that helper produces from that string.
                                item.JT_DATEJOURNEETRAVAIL = WEB.WSTOOLS.clsDate.ClasseDate.pvgFormaterDate(currentDataRow["JT_DATEJOURNEETRAVAIL"].ToString());
                                item.JT_STATUT = currentDataRow["JT_STATUT"].ToString();
                                
                                item.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                item.clsResultat.SL_RESULTAT = "TRUE";
                                item.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                liste.Add(item);
                            }
                        }

                        else
                        {
                            // An empty first table adds one FALSE item and moves on to the next
                            // envelope rather than ending the call.
                            var item = new clsJourneetravail();
                            item.clsResultat = new DTO.Common.clsResultat();
                            item.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            item.clsResultat.SL_RESULTAT = "FALSE";
                            item.clsResultat.SL_MESSAGE = "No items found !!!";
                            liste.Add(item);
                        }
                    }
                    else
                    {
                        // Reached when SetValue leaves OR_BOOLEEN false. It adds the same GNE0280
                        // item as the empty-table case, so callers cannot tell the two apart.
                        var item = new clsJourneetravail();
                        item.clsResultat = new DTO.Common.clsResultat();
                        item.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        item.clsResultat.SL_RESULTAT = "FALSE";
                        item.clsResultat.SL_MESSAGE = "No items found !!!";
                        liste.Add(item);
                    }
                }


            }
            catch (System.Data.SqlClient.SqlException gSqlex)
            {
                // Rows already mapped stay in liste. The error item is appended after them, and
                // any queries not yet run are skipped.
                var item = new clsJourneetravail();
                item.clsResultat = new DTO.Common.clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = gSqlex.Message;
                liste.Add(item);
            }
            catch (Exception gex)
            {
                var item = new clsJourneetravail();
                item.clsResultat = new DTO.Common.clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = gex.Message;
                liste.Add(item);
            }
            finally
            {
                // Unlike the write methods, the flag depends only on OR_BOOLEEN from the last
                // query; FALSE "No items found" items do not affect it.
                clsDonnee.pvgTerminerTransaction(!loObjetRetour.OR_BOOLEEN);
            }

            return liste;
        }

        /// <summary>
        /// Same flow as pvgListeJourneeTravail, but it queries through
        /// pvgChargerDansDataSetPourCombo and maps only the date and status of each row.
        /// </summary>
        public List<clsJourneetravail> pvgListeJourneeTravailCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            var loObjetRetour = new clsObjetRetour();
            var loObjetEnvoi = new clsObjetEnvoi();

            loObjetEnvoi.OE_D = (ConfigurationManager.AppSettings["OE_D"]);
            loObjetEnvoi.OE_X = (ConfigurationManager.AppSettings["OE_X"]);
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;

            var liste = new List<clsJourneetravail>();

            // ***************************************************************
            // fixer le culture dinfo pour formater le montant avec virgule
            // ***************************************************************
            var ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;


            // ***************************************************************

            #region Verification des donnees en entrees


            foreach (DTO.Common.clsObjetEnvoiListe currentclsJourneetravail in Objets)
            {
                // The validation is identical to the plain list method: only a missing envelope or
                // an empty TYPEOPERATION is rejected, and the first failure returns a one-item
                // list.
                if (currentclsJourneetravail.clsObjetEnvoi == null)
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    liste.Add(item);
                    return liste;
                }

                if (string.IsNullOrEmpty(currentclsJourneetravail.clsObjetEnvoi.TYPEOPERATION))
                {
                    var item = new clsJourneetravail();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    liste.Add(item);
                    return liste;
                }
                
            }

            #endregion Verification des donnees en entrees

            try
            {
                // As in the plain list method, the read runs inside a transaction that the finally
                // block ends.
                clsDonnee.pvgDemarrerTransaction();
                //boucle pour chaque objet recu
                foreach (DTO.Common.clsObjetEnvoiListe currentclsJourneetravail in Objets)
                {
                    loObjetEnvoi = new clsObjetEnvoi();
                    //inserer chaque objet recu et envoyer la reponse dans liste
                    // pour l'envoyer comme rsultat de WCF
                    var loWsBll = new clsJourneetravailWSBLL();
                    loObjetEnvoi.OE_PARAM = currentclsJourneetravail.OE_PARAM;

                    // The result of this call is stored in loObjetRetour and read again just
                    // below.
                    loObjetRetour.SetValue(true, loWsBll.pvgChargerDansDataSetPourCombo(clsDonnee, loObjetEnvoi), "Operation successfully completed !!!");
                    if (loObjetRetour.OR_BOOLEEN == true)
                    {
                        // An empty first table produces a single GNE0280 item for this envelope,
                        // and the loop continues.
                        if (loObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {

                            foreach (System.Data.DataRow currentDataRow in loObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                var item = new clsJourneetravail();
                                item.clsResultat = new DTO.Common.clsResultat();
                                
                                // The cell text is parsed under fr-FR and re-emitted with
                                // ToShortDateString, which gives the culture's short pattern
                                // (day/month/year) and drops any time part. A DBNull cell becomes
                                // an empty string, which makes Parse throw and sends control to
                                // the general catch.
                                item.JT_DATEJOURNEETRAVAIL = System.DateTime.Parse(currentDataRow["JT_DATEJOURNEETRAVAIL"].ToString()).ToShortDateString();
                                item.JT_STATUT = currentDataRow["JT_STATUT"].ToString();
                                
                                item.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                item.clsResultat.SL_RESULTAT = "TRUE";
                                item.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                liste.Add(item);
                            }
                        }

                        else
                        {
                            var item = new clsJourneetravail();
                            item.clsResultat = new DTO.Common.clsResultat();
                            item.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            item.clsResultat.SL_RESULTAT = "FALSE";
                            item.clsResultat.SL_MESSAGE = "No items found !!!";
                            liste.Add(item);
                        }
                    }
                    else
                    {
                        // This branch adds the same FALSE item as the empty-table branch.
                        var item = new clsJourneetravail();
                        item.clsResultat = new DTO.Common.clsResultat();
                        item.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        item.clsResultat.SL_RESULTAT = "FALSE";
                        item.clsResultat.SL_MESSAGE = "No items found !!!";
                        liste.Add(item);
                    }
                }


            }
            catch (System.Data.SqlClient.SqlException gSqlex)
            {
                // Items mapped from earlier envelopes are kept, and the error item is appended
                // last.
                var item = new clsJourneetravail();
                item.clsResultat = new DTO.Common.clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = gSqlex.Message;
                liste.Add(item);
            }
            catch (Exception gex)
            {
                var item = new clsJourneetravail();
                item.clsResultat = new DTO.Common.clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = gex.Message;
                liste.Add(item);
            }
            finally
            {
                // The flag reflects only the last query's OR_BOOLEEN, as in the plain list method.
                clsDonnee.pvgTerminerTransaction(!loObjetRetour.OR_BOOLEEN);
            }

            return liste;
        }

        /// <summary>
        /// Follows the same validate-then-write flow as pvgMajJourneeTravail, using
        /// clsAddresstypetableWSBLL. AddressTypeID is mandatory for TYPEOPERATION "1" or "2", and
        /// AddressType for "0" or "1". The same single-item return rule applies.
        /// </summary>
        public clsAddresstypetable pvgMajAddressType(List<clsAddresstypetable> Objets)
        {
            var loObjetRetour = new clsObjetRetour();
            var loObjetEnvoi = new clsObjetEnvoi();
            
            loObjetEnvoi.OE_D = (ConfigurationManager.AppSettings["OE_D"]);
            loObjetEnvoi.OE_X = (ConfigurationManager.AppSettings["OE_X"]);
            clsDonnee.vogCleCryptage = loObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loObjetEnvoi.OE_X;



            var liste = new List<clsAddresstypetable>();

            // ***************************************************************
            // fixer le culture dinfo pour formater le montant avec virgule
            // ***************************************************************
            var ci = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            // ***************************************************************
            // *************** Verification des donnees en entrees
            foreach (var currentclsAddresstypetable in Objets)
            {
                // As in the work-day method, the first invalid item returns a GNE0001 result
                // before any transaction starts.
                if (currentclsAddresstypetable.clsObjetEnvoi == null)
                {
                    var item = new clsAddresstypetable();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    liste.Add(item);
                    return liste[0];
                }

                if (string.IsNullOrEmpty(currentclsAddresstypetable.clsObjetEnvoi.TYPEOPERATION))
                {
                    var item = new clsAddresstypetable();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    liste.Add(item);
                    return liste[0];
                }
                
                // With "2" only the identifier is needed and with "0" only the name. "1" needs
                // both. For example, an item with TYPEOPERATION "0" and an empty AddressTypeID
                // passes validation.
                if (string.IsNullOrEmpty(currentclsAddresstypetable.AddressTypeID) && (currentclsAddresstypetable.clsObjetEnvoi.TYPEOPERATION == "1" || currentclsAddresstypetable.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    var item = new clsAddresstypetable();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! AddressTypeID";
                    liste.Add(item);
                    return liste[0];
                }
                if (string.IsNullOrEmpty(currentclsAddresstypetable.AddressType) && (currentclsAddresstypetable.clsObjetEnvoi.TYPEOPERATION == "0" || currentclsAddresstypetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    var item = new clsAddresstypetable();
                    item.clsResultat = new DTO.Common.clsResultat();
                    item.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    item.clsResultat.SL_RESULTAT = "FALSE";
                    item.clsResultat.SL_MESSAGE = "Mandatory input !!! AddressType";
                    liste.Add(item);
                    return liste[0];
                }

            }

            // *************** Fin Verification des donnees en entrees

            try
            {
                // One transaction covers the writes of every item in the list.
                clsDonnee.pvgDemarrerTransaction();
                //boucle pour chaque objet recu
                foreach (var currentclsAddresstypetable in Objets)
                {
                    // A new envelope is built for each item, but no OE_PARAM is set on it before
                    // it reaches pvgMiseajour, unlike the work-day path.
                    loObjetEnvoi = new clsObjetEnvoi();
                    //inserer chaque objet recu et envoyer la reponse dans liste
                    // pour l'envoyer comme rsultat de WCF

                    var loWSBLL = new clsAddresstypetableWSBLL();
                    var loEnreg = new BOJ.clsAddresstypetable();

                    // Only the identifier, the name and TYPEOPERATION are copied into the business
                    // object.
                    loEnreg.AddressTypeID = currentclsAddresstypetable.AddressTypeID;

                    loEnreg.AddressType = currentclsAddresstypetable.AddressType;
                    loEnreg.TYPEOPERATION = currentclsAddresstypetable.clsObjetEnvoi.TYPEOPERATION;

                    // A SUCCESS item is appended only when OR_BOOLEEN is true after this call;
                    // otherwise nothing is added for this item.
                    loObjetRetour.SetValue(true, loWSBLL.pvgMiseajour(clsDonnee, loEnreg, loObjetEnvoi), "Operation successfully completed !!!");

                    if (loObjetRetour.OR_BOOLEEN == true)
                    {
                        var item = new clsAddresstypetable();
                        item.clsResultat = new DTO.Common.clsResultat();
                        item.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        item.clsResultat.SL_RESULTAT = "TRUE";
                        item.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        liste.Add(item);
                    }
                }


            }
            catch (System.Data.SqlClient.SqlException gSqlex)
            {
                // An exception stops the loop. This FALSE item has only the exception message and
                // no code.
                var item = new clsAddresstypetable();
                item.clsResultat = new DTO.Common.clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = gSqlex.Message;
                liste.Add(item);
            }
            catch (Exception gex)
            {
                var item = new clsAddresstypetable();
                item.clsResultat = new DTO.Common.clsResultat();
                item.clsResultat.SL_RESULTAT = "FALSE";
                item.clsResultat.SL_MESSAGE = gex.Message;
                liste.Add(item);
            }
            finally
            {
                // The flag is true if the last result was false or any FALSE item exists, the same
                // rule as in the work-day update.
                clsDonnee.pvgTerminerTransaction(!loObjetRetour.OR_BOOLEEN || liste.Exists(x => x.clsResultat.SL_RESULTAT == "FALSE"));
            }

            // Returns the last item added, or a built SUCCESS item when liste is empty.
            return liste.Count > 0 ? liste[liste.Count - 1] : new clsAddresstypetable { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

    }

    
}
