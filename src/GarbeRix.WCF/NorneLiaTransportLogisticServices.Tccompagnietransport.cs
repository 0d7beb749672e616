/*
 * Provides two service operations over transport-company records, and both follow one pattern.
 * Each copies two configuration values onto the shared clsDonnee object and switches the thread
 * culture to fr-FR. Each checks every request item before touching the database, then runs all
 * items inside one transaction opened by pvgDemarrerTransaction and closed by
 * pvgTerminerTransaction. pvgMajTccompagnietransport maps each DTO item to a GarbeRix.BOJ record,
 * hands it to pvgMiseajour and returns a single status object. pvgListeTccompagnietransport passes
 * each item's OE_PARAM to pvgChargerDansDataSet and returns one DTO per row of the first table.
 * Validation and caught errors come back as objects whose clsResultat holds SL_RESULTAT "FALSE".
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using GarbeRix.WSTOOLS;
using System.Globalization;
using System.Threading;
using GarbeRix.BOJ;
using WEB.WSTOOLS.clsDate;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using System.Configuration;
using GarbeRix.WSBLL;
using clsTccompagnietransport = GarbeRix.DTO.clsTccompagnietransport;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {

        #region Méthode Tccompagnietransport

        /// <summary>
        /// Writes a batch of records and reports one outcome: the first validation failure, an
        /// exception caught during the writes, or the first item's success. TYPEOPERATION decides
        /// which fields are mandatory, and any non-empty code other than "0", "1" or "2" passes
        /// with no field checks. Objets must not be null, because the validation loop runs outside
        /// the try.
        /// </summary>
        public clsTccompagnietransport pvgMajTccompagnietransport(List<clsTccompagnietransport> Objets)
        {
            clsObjetRetour OGO_RETOUR = new clsObjetRetour();
            clsObjetEnvoi OGO_ENVOI = new clsObjetEnvoi();

            // The settings go onto clsDonnee, which every business-layer call below receives;
            // OGO_ENVOI is replaced per item at 224, so these values travel on clsDonnee rather
            // than on the object passed per item.
            OGO_ENVOI.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OGO_ENVOI.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OGO_ENVOI.OE_D;
            clsDonnee.vogUtilisateur = OGO_ENVOI.OE_X;


            List<clsTccompagnietransport> lstCompagnietransport = new List<clsTccompagnietransport>();
            // The culture stays set on the calling thread after the method returns. It governs
            // DateTime.Parse at 235, so an entry date is read day first.
            CultureInfo c = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = c;

            // The whole batch is validated before any transaction starts, so one bad item rejects
            // the batch with nothing written. Each return in this loop leaves before the try, so
            // pvgTerminerTransaction is not called on these paths.
            foreach (var item in Objets)
            {
                #region Validation

                // A missing clsObjetEnvoi is caught before TYPEOPERATION is read from it, which
                // would otherwise throw.
                if (item.clsObjetEnvoi == null)
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                        }
                    };
                    lstCompagnietransport.Add(resultat);
                    // Nothing is added to the list before a check fails, so index 0 is the result
                    // just added.
                    return lstCompagnietransport[0];
                }

                //teste si le TYPEOPERATION n'est pas vide
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                        }
                    };
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }

                //teste si le ID_COMPAGNIETRANSPORT n'est pas vide
                if (string.IsNullOrEmpty(item.ID_COMPAGNIETRANSPORT) && (item.clsObjetEnvoi.TYPEOPERATION == "1" || item.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! ID_COMPAGNIETRANSPORT"
                        }
                    };
                    // Reached for an empty ID with code "1" or "2". Code "1" also faces the seven
                    // checks below, code "2" faces only this one, and code "0" faces only the
                    // seven below.
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }

                //teste si le LIBELLE_COMPAGNIETRANSPORT n'est pas vide
                if (string.IsNullOrEmpty(item.LIBELLE_COMPAGNIETRANSPORT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! LIBELLE_COMPAGNIETRANSPORT"
                        }
                    };
                    // Checks run in a fixed order and report only the first missing field, so an
                    // item lacking both label and phone reports LIBELLE_COMPAGNIETRANSPORT.
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }

                //teste si le ID_AGENCE n'est pas vide
                if (string.IsNullOrEmpty(item.ID_AGENCE) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! ID_AGENCE"
                        }
                    };
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }

                //teste si le TELEPHONE_COMPAGNIETRANSPORT n'est pas vide
                if (string.IsNullOrEmpty(item.TELEPHONE_COMPAGNIETRANSPORT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! TELEPHONE_COMPAGNIETRANSPORT"
                        }
                    };
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }

                //teste si le EMAIL_COMPAGNIETRANSPORT n'est pas vide
                if (string.IsNullOrEmpty(item.EMAIL_COMPAGNIETRANSPORT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! EMAIL_COMPAGNIETRANSPORT"
                        }
                    };
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }

                //teste si le NOMREPRESENTANT_COMPAGNIETRANSPORT n'est pas vide
                if (string.IsNullOrEmpty(item.NOMREPRESENTANT_COMPAGNIETRANSPORT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! NOMREPRESENTANT_COMPAGNIETRANSPORT"
                        }
                    };
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }

                //teste si le DATESAISIE_COMPAGNIETRANSPORT n'est pas vide
                if (string.IsNullOrEmpty(item.DATESAISIE_COMPAGNIETRANSPORT) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! DATESAISIE_COMPAGNIETRANSPORT"
                        }
                    };
                    // Only presence is checked here. A non-empty text that DateTime.Parse cannot
                    // read fails later at 235, inside the try, as a caught exception.
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }

                //teste si le ID_UTILISATEUR n'est pas vide
                if (string.IsNullOrEmpty(item.ID_UTILISATEUR) && (item.clsObjetEnvoi.TYPEOPERATION == "0" || item.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! ID_UTILISATEUR"
                        }
                    };
                    lstCompagnietransport.Add(resultat);
                    return lstCompagnietransport[0];
                }


                #endregion
            }
            try
            {

                // One transaction covers the whole batch. With an empty Objets it is opened and
                // closed with nothing written, and 291 returns its default success.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var item in Objets)
                {
                    // The fresh object carries none of the settings read at 31; the item's data
                    // reaches the business layer through param.
                    OGO_ENVOI = new clsObjetEnvoi();

                    clsTccompagnietransportWSBLL ogoClsTccompagnietransport = new clsTccompagnietransportWSBLL();
                    GarbeRix.BOJ.clsTccompagnietransport param = new GarbeRix.BOJ.clsTccompagnietransport();

                    param.ID_COMPAGNIETRANSPORT = item.ID_COMPAGNIETRANSPORT;
                    param.LIBELLE_COMPAGNIETRANSPORT = item.LIBELLE_COMPAGNIETRANSPORT;
                    param.ID_AGENCE = item.ID_AGENCE;
                    param.TELEPHONE_COMPAGNIETRANSPORT = item.TELEPHONE_COMPAGNIETRANSPORT;
                    param.EMAIL_COMPAGNIETRANSPORT = item.EMAIL_COMPAGNIETRANSPORT;
                    param.NOMREPRESENTANT_COMPAGNIETRANSPORT = item.NOMREPRESENTANT_COMPAGNIETRANSPORT;
                    // An empty date becomes DateTime.MinValue, which can only happen for codes
                    // other than "0" and "1", since those had the date checked above.
                    param.DATESAISIE_COMPAGNIETRANSPORT = string.IsNullOrEmpty(item.DATESAISIE_COMPAGNIETRANSPORT) ? DateTime.MinValue : DateTime.Parse(item.DATESAISIE_COMPAGNIETRANSPORT);
                    param.ID_UTILISATEUR = item.ID_UTILISATEUR;
                    // The operation code travels on the record itself, not on OGO_ENVOI.
                    param.TYPEOPERATION = item.clsObjetEnvoi.TYPEOPERATION;

                    // OR_BOOLEEN is read right after this call. If pvgMiseajour throws, SetValue
                    // is skipped and control jumps to a catch, after earlier items have already
                    // been passed to pvgMiseajour in the same transaction.
                    OGO_RETOUR.SetValue(true, ogoClsTccompagnietransport.pvgMiseajour(clsDonnee, param, OGO_ENVOI), "Operation successfully completed !!!");


                    if (OGO_RETOUR.OR_BOOLEEN)
                    {
                        clsTccompagnietransport resultat = new clsTccompagnietransport()
                        {
                            clsResultat = new clsResultat()
                            {
                                SL_CODEMESSAGE = "SUCCESS",
                                SL_RESULTAT = "TRUE",
                                SL_MESSAGE = "Operation successfully completed !!!"
                            }
                        };
                        // Each succeeding item appends one success result, but 291 returns only
                        // index 0, so a three-item batch that fully succeeds returns the first
                        // item's object.
                        lstCompagnietransport.Add(resultat);
                    }
                }

            }
            catch (SqlException sqlException)
            {
                // SL_CODEMESSAGE stays unset on exception results, unlike the validation failures,
                // which carry "GNE0001".
                clsTccompagnietransport resultat = new clsTccompagnietransport()
                {
                    clsResultat = new clsResultat()
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = sqlException.Message
                    }
                };

                // Replacing OGO_RETOUR makes the finally read the flag of a fresh object instead
                // of the one left by an earlier item's SetValue.
                OGO_RETOUR = new clsObjetRetour();
                // Inserting at 0 puts the error ahead of success results from earlier items, so it
                // is what 291 returns. Example: items one and two succeed and item three throws;
                // the list becomes [error, success, success] and the error is returned.
                lstCompagnietransport.Insert(0, resultat);
            }
            catch (Exception e)
            {
                clsTccompagnietransport resultat = new clsTccompagnietransport()
                {
                    clsResultat = new clsResultat()
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = e.Message
                    }
                };

                OGO_RETOUR = new clsObjetRetour();
                // Same as the SQL case for any other exception, including a FormatException from
                // the date parse at 235.
                lstCompagnietransport.Insert(0, resultat);
            }
            finally
            {
                // The argument is the negated flag. It comes from the last SetValue after a normal
                // run, or from the fresh object set at 269 or 283 after an exception.
                clsDonnee.pvgTerminerTransaction(!OGO_RETOUR.OR_BOOLEEN);
            }

            // The list is empty only when Objets is empty or no item reported OR_BOOLEEN true, and
            // both cases return the same success object.
            return lstCompagnietransport.Count > 0 ? lstCompagnietransport[0] : new clsTccompagnietransport { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
        #endregion

        #region Methode Liste Tccompagnietransport

        /// <summary>
        /// Loads records for each request item and returns the rows of all items in one list. Only
        /// clsObjetEnvoi and TYPEOPERATION are checked, TYPEOPERATION is not read after validation,
        /// and each item's OE_PARAM alone shapes its query.
        /// </summary>
        public List<clsTccompagnietransport> pvgListeTccompagnietransport(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour OGO_RETOUR = new clsObjetRetour();
            clsObjetEnvoi OGO_ENVOI = new clsObjetEnvoi();


            // Same configuration-to-clsDonnee step as in the update method; the culture set below
            // again persists on the thread.
            OGO_ENVOI.OE_D = ConfigurationManager.AppSettings["OE_D"];
            OGO_ENVOI.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = OGO_ENVOI.OE_D;
            clsDonnee.vogUtilisateur = OGO_ENVOI.OE_X;

            List<clsTccompagnietransport> listeTccompagnietransport = new List<clsTccompagnietransport>();
            CultureInfo c = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentCulture = c;
            // A failing item returns a one-element list at once, before any transaction opens, so
            // the caller gets just that failure.
            foreach (var item in Objets)
            {
                #region Validation

                if (item.clsObjetEnvoi == null)
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi"
                        }
                    };
                    listeTccompagnietransport.Add(resultat);
                    return listeTccompagnietransport;
                }

                //teste si le TYPEOPERATION n'est pas vide
                if (string.IsNullOrEmpty(item.clsObjetEnvoi.TYPEOPERATION))
                {
                    //definir le resultat
                    clsTccompagnietransport resultat = new clsTccompagnietransport()
                    {
                        clsResultat = new clsResultat()
                        {
                            SL_CODEMESSAGE = "GNE0001",
                            SL_RESULTAT = "FALSE",
                            SL_MESSAGE = "Mandatory input !!! TYPEOPERATION"
                        }
                    };
                    listeTccompagnietransport.Add(resultat);
                    return listeTccompagnietransport;
                }

                #endregion
            }

            try
            {
                // A transaction is opened for these reads as well, covering every item's query.
                clsDonnee.pvgDemarrerTransaction();

                foreach (var item in Objets)
                {
                    OGO_ENVOI = new clsObjetEnvoi();

                    clsTccompagnietransportWSBLL ogoTccompagnietransport = new clsTccompagnietransportWSBLL();
                    // OE_PARAM is the only request data passed on; the fresh OGO_ENVOI carries
                    // nothing else from the item.
                    OGO_ENVOI.OE_PARAM = item.OE_PARAM;

                    // OGO_RETOUR is shared across items, and its dataset is read at 367 right
                    // after this call, before the next item's call runs.
                    OGO_RETOUR.SetValue(true, ogoTccompagnietransport.pvgChargerDansDataSet(clsDonnee, OGO_ENVOI), "Operation successfully completed !!!");

                    if (OGO_RETOUR.OR_BOOLEEN)
                    {

                        // Only Tables[0] is read; any further tables in the dataset are ignored.
                        if (OGO_RETOUR.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in OGO_RETOUR.OR_DATASET.Tables[0].Rows)
                            {
                                clsTccompagnietransport resultat = new clsTccompagnietransport();
                                resultat.clsResultat = new clsResultat();

                                // ToString on a DBNull column gives an empty string, so NULL
                                // columns reach the caller as "" rather than null.
                                resultat.ID_COMPAGNIETRANSPORT = dr["ID_COMPAGNIETRANSPORT"].ToString();
                                resultat.LIBELLE_COMPAGNIETRANSPORT = dr["LIBELLE_COMPAGNIETRANSPORT"].ToString();
                                resultat.ID_AGENCE = dr["ID_AGENCE"].ToString();
                                resultat.TELEPHONE_COMPAGNIETRANSPORT = dr["TELEPHONE_COMPAGNIETRANSPORT"].ToString();
                                resultat.EMAIL_COMPAGNIETRANSPORT = dr["EMAIL_COMPAGNIETRANSPORT"].ToString();
                                resultat.NOMREPRESENTANT_COMPAGNIETRANSPORT = dr["NOMREPRESENTANT_COMPAGNIETRANSPORT"].ToString();
                                // The column goes to pvgFormaterDate as text. If it holds a
                                // DateTime, that text follows the fr-FR culture set at 310.
                                resultat.DATESAISIE_COMPAGNIETRANSPORT = ClasseDate.pvgFormaterDate(dr["DATESAISIE_COMPAGNIETRANSPORT"].ToString());
                                resultat.ID_UTILISATEUR = dr["ID_UTILISATEUR"].ToString();

                                resultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                resultat.clsResultat.SL_RESULTAT = "TRUE";
                                resultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                listeTccompagnietransport.Add(resultat);
                            }

                        }
                        else
                        {
                            // An item with no rows adds one "GNE0280" marker and the loop goes on,
                            // so the list can mix data rows and markers. Example: item one yields
                            // two rows and item two yields none; the caller gets [row, row,
                            // GNE0280].
                            clsTccompagnietransport resultat = new clsTccompagnietransport()
                            {
                                clsResultat = new clsResultat()
                                {
                                    SL_CODEMESSAGE = "GNE0280",
                                    SL_RESULTAT = "FALSE",
                                    SL_MESSAGE = "No items found !!!"
                                }
                            };
                            listeTccompagnietransport.Add(resultat);
                        }
                    }
                    else
                    {
                        // The same marker is added when OR_BOOLEEN is false, so the caller cannot
                        // tell that case from an empty table.
                        clsTccompagnietransport resultat = new clsTccompagnietransport()
                        {
                            clsResultat = new clsResultat()
                            {
                                SL_CODEMESSAGE = "GNE0280",
                                SL_RESULTAT = "FALSE",
                                SL_MESSAGE = "No items found !!!"
                            }
                        };
                        listeTccompagnietransport.Add(resultat);
                    }

                }



            }
            catch (SqlException sqlException)
            {
                clsTccompagnietransport resultat = new clsTccompagnietransport()
                {
                    clsResultat = new clsResultat()
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = sqlException.Message
                    }
                };

                // Unlike the update method, the error is appended after rows already collected
                // from earlier items, so a caller must scan the whole list to notice it.
                listeTccompagnietransport.Add(resultat);
            }
            catch (Exception e)
            {
                clsTccompagnietransport resultat = new clsTccompagnietransport()
                {
                    clsResultat = new clsResultat()
                    {
                        SL_RESULTAT = "FALSE",
                        SL_MESSAGE = e.Message
                    }
                };

                listeTccompagnietransport.Add(resultat);
            }
            finally
            {
                // The catches here do not replace OGO_RETOUR, so the argument reflects the last
                // SetValue before any exception, or the flag of the object built at 299 if the
                // first item failed.
                clsDonnee.pvgTerminerTransaction(!OGO_RETOUR.OR_BOOLEEN);
            }

            // An empty Objets gives an empty list with no status entry.
            return listeTccompagnietransport;
        }
        #endregion
    }
}
