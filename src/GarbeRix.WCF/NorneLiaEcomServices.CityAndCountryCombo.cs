/*
 * Exposes three service operations over city and country reference data: a country list for combo
 * boxes, a full city list, and a city update. Each one copies the OE_D and OE_X app settings into
 * the shared clsDonnee, switches the thread culture to fr-FR, and checks every incoming item
 * before any database work. It then opens one transaction through clsDonnee, hands each item to a
 * WSBLL class, and ends the transaction in finally. Validation errors, empty results and
 * exceptions all come back as ordinary DTO items whose clsResultat holds a code, a "TRUE"/"FALSE"
 * string and a message, so callers must inspect clsResultat rather than expect a fault.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.Configuration;
using System.Data;
using System.ServiceModel.Activation;
using GarbeRix.BOJ;
using GarbeRix.WSBLL;
using GarbeRix.WSTOOLS;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using clsCountrytable = GarbeRix.DTO.clsCountrytable;
using clsCitytable = GarbeRix.DTO.clsCitytable;


namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
        ///<summary>
        ///Commentaire : Liste des CountryTables pour combobox
        ///</summary>
    public List<clsCountrytable> pvgListeCountryCombo(List<clsObjetEnvoiListe> Objets)
    {
        // OR is shared by every loop pass, so the flag it holds after the last SetValue is what
        // the finally block passes when ending the transaction.
        clsObjetRetour OR = new clsObjetRetour();
        clsObjetEnvoi OE = new clsObjetEnvoi();

        // These settings are read on every call and pushed into clsDonnee before any data call; a
        // key absent from the config gives null here.
        OE.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
        OE.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
        clsDonnee.vogCleCryptage = OE.OE_D;
        clsDonnee.vogUtilisateur = OE.OE_X;

        List<clsCountrytable> Ls = new List<clsCountrytable>();

        // The culture stays set on the current thread for the rest of the call, so it shapes how
        // row values are turned into strings below.
        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
        System.Threading.Thread.CurrentThread.CurrentCulture = ci;

        // Validation runs over the whole list first and stops at the first bad entry, returning a
        // list holding just that one error item; with three requests where the second lacks
        // clsObjetEnvoi, nothing is loaded at all. A null list throws here, before any result item
        // exists.
        foreach (clsObjetEnvoiListe objet in Objets)
        {
            if(objet.clsObjetEnvoi==null)
            {
                clsCountrytable CountryTable = new clsCountrytable();
                CountryTable.clsResultat = new clsResultat();

                CountryTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CountryTable.clsResultat.SL_RESULTAT = "FALSE";
                CountryTable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                Ls.Add(CountryTable);
                return Ls;
            }

            if( string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
            {
                clsCountrytable CountryTable = new clsCountrytable();
                CountryTable.clsResultat = new clsResultat();

                CountryTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CountryTable.clsResultat.SL_RESULTAT = "FALSE";
                CountryTable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                Ls.Add(CountryTable);
                return Ls;
            }
        }
        
        try
            {
                // The transaction is only begun once every request has passed validation, so a
                // rejected request never opens one.
                clsDonnee.pvgDemarrerTransaction();
            foreach (clsObjetEnvoiListe objet in Objets)
            {
                //Instanciation
                 OE = new clsObjetEnvoi();
                // A fresh OE per request carries only OE_PARAM; the key and user reach the data
                // layer through clsDonnee, set above.
                clsCountrytableWSBLL CountryTableClasse = new clsCountrytableWSBLL();

                #region Chargement objet entree
                 OE.OE_PARAM = objet.OE_PARAM;
                #endregion
 
                // The combo variant of the loader is used here; only the first table of the
                // returned DataSet is read below.
                OR.SetValue(true, CountryTableClasse.pvgChargerDansDataSetPourCombo(clsDonnee, OE), "Operation successfully completed !!!");

                if (OR.OR_BOOLEEN)
                {
                    if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in OR.OR_DATASET.Tables[0].Rows)
                        {
                            clsCountrytable CountryTable = new clsCountrytable();
                             CountryTable.clsResultat = new clsResultat();

                            #region Chargement Retour
                                 // ToString on a DBNull column value yields an empty string, so a
                                 // missing title arrives as "" rather than null; a column name
                                 // absent from the table throws and lands in the general catch.
                                 CountryTable.CountryID = row["CountryID"].ToString();

                                 CountryTable.CountryTitle = row["CountryTitle"].ToString();

                                 CountryTable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                            CountryTable.clsResultat.SL_RESULTAT = "TRUE";
                            CountryTable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
 
                            #endregion
                            Ls.Add(CountryTable);
                        }
                    }
                    else
                    {
                        // Each request that yields no rows adds its own GNE0280 item, so two
                        // requests returning three rows and zero rows give four items: three
                        // successes and one "No items found".
                        clsCountrytable CountryTable = new clsCountrytable();
                        CountryTable.clsResultat = new clsResultat();

                        CountryTable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        CountryTable.clsResultat.SL_RESULTAT = "FALSE";
                        CountryTable.clsResultat.SL_MESSAGE = "No items found !!!";

                        Ls.Add(CountryTable);
                    }
                }
                else
                {
                    clsCountrytable CountryTable = new clsCountrytable();
                    CountryTable.clsResultat = new clsResultat();

                    CountryTable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                    CountryTable.clsResultat.SL_RESULTAT = "FALSE";
                    CountryTable.clsResultat.SL_MESSAGE = "No items found !!!";

                    Ls.Add(CountryTable);
                }
            }
        }
                catch (System.Data.SqlClient.SqlException SqlExcept)
                {
                    // Rows already added from earlier requests are kept, and this error item is
                    // appended after them without an SL_CODEMESSAGE.
                    clsCountrytable CountryTable = new clsCountrytable();
                    CountryTable.clsResultat = new clsResultat();

                    CountryTable.clsResultat.SL_RESULTAT = "FALSE";
                    CountryTable.clsResultat.SL_MESSAGE = SqlExcept.Message;

                    Ls.Add(CountryTable);

                }
                catch (System.Exception ex)
                {
                   clsCountrytable CountryTable = new clsCountrytable();
                   CountryTable.clsResultat = new clsResultat();

                   CountryTable.clsResultat.SL_RESULTAT = "FALSE";
                   CountryTable.clsResultat.SL_MESSAGE = ex.Message;

                    Ls.Add(CountryTable);
                }
                finally
                {
                    // The argument is the negation of OR.OR_BOOLEEN as last set, so the outcome
                    // recorded by the final SetValue decides what is passed.
                    clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
        }
        // An empty input list skips both loops and returns an empty list after the transaction is
        // begun and ended.
        return Ls;
    }           
        ///<summary>
        ///Commentaire : Mise a jour de la classe CityTable
        ///</summary>
    public clsCitytable pvgMajCity(List<clsCitytable> Objets)
    {
        // Unlike the list methods, this one returns a single clsCitytable, built from the first
        // item collected in Ls.
        clsObjetRetour OR = new clsObjetRetour();
        clsObjetEnvoi OE = new clsObjetEnvoi();

        OE.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
        OE.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
        clsDonnee.vogCleCryptage = OE.OE_D;
        clsDonnee.vogUtilisateur = OE.OE_X;

        List<clsCitytable> Ls = new List<clsCitytable>();

        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
        System.Threading.Thread.CurrentThread.CurrentCulture = ci;

        // Required fields depend on TYPEOPERATION: "1" and "2" need CityID, while "0" and "1" need
        // CityName and CountryID. For example, TYPEOPERATION "2" with an empty CityName passes,
        // but "1" needs all three fields.
        foreach (clsCitytable objet in Objets)
        {
            if(objet.clsObjetEnvoi==null)
            {
                clsCitytable CityTable = new clsCitytable();
                CityTable.clsResultat = new clsResultat();

                CityTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CityTable.clsResultat.SL_RESULTAT = "FALSE";
                CityTable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                Ls.Add(CityTable);
                return Ls[0];
            }
            if( string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
            {
                clsCitytable CityTable = new clsCitytable();
                CityTable.clsResultat = new clsResultat();

                CityTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CityTable.clsResultat.SL_RESULTAT = "FALSE";
                CityTable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                Ls.Add(CityTable);
                return Ls[0];
            }
            // The checks run in this order, so an item lacking both CityID and CityName under "1"
            // reports only the CityID message.
            if(string.IsNullOrEmpty(objet.CityID)  && (objet.clsObjetEnvoi.TYPEOPERATION == "1" || objet.clsObjetEnvoi.TYPEOPERATION == "2"))  
            {
                clsCitytable CityTable = new clsCitytable();
                CityTable.clsResultat = new clsResultat();

                CityTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CityTable.clsResultat.SL_RESULTAT = "FALSE";
                CityTable.clsResultat.SL_MESSAGE = "Mandatory input !!! CityID";

                Ls.Add(CityTable);
                return Ls[0];
            }
            if(string.IsNullOrEmpty(objet.CityName)  && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))  
            {
                clsCitytable CityTable = new clsCitytable();
                CityTable.clsResultat = new clsResultat();

                CityTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CityTable.clsResultat.SL_RESULTAT = "FALSE";
                CityTable.clsResultat.SL_MESSAGE = "Mandatory input !!! CityName";

                Ls.Add(CityTable);
                return Ls[0];
            }
            if(string.IsNullOrEmpty(objet.CountryID)  && (objet.clsObjetEnvoi.TYPEOPERATION == "0" || objet.clsObjetEnvoi.TYPEOPERATION == "1"))  
            {
                clsCitytable CityTable = new clsCitytable();
                CityTable.clsResultat = new clsResultat();

                CityTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CityTable.clsResultat.SL_RESULTAT = "FALSE";
                CityTable.clsResultat.SL_MESSAGE = "Mandatory input !!! CountryID";

                Ls.Add(CityTable);
                return Ls[0];
            }
        }
        
        // All items are written inside one transaction, begun only after every item passed the
        // checks above.
        try
            {
                clsDonnee.pvgDemarrerTransaction();
            foreach (clsCitytable objet in Objets)
            {
                //Instanciation
                 OE = new clsObjetEnvoi();
                clsCitytableWSBLL CityTableClasse = new clsCitytableWSBLL();
                #region Chargement Entity
                // The DTO fields are copied onto the BOJ entity, which is what pvgMiseajour
                // receives; the DTO itself is not passed on.
                GarbeRix.BOJ.clsCitytable CityTableEntity = new GarbeRix.BOJ.clsCitytable();
 
                 CityTableEntity.CityID = objet.CityID;
 
                 CityTableEntity.CityName = objet.CityName;
 
                 CityTableEntity.CountryID = objet.CountryID;
 
                #endregion

                #region Chargement objet entree

                // TYPEOPERATION travels on the entity, not on OE, which is handed over with none
                // of its fields set.
                CityTableEntity.TYPEOPERATION = objet.clsObjetEnvoi.TYPEOPERATION;
                #endregion 

             
                // Each successful item adds an identical success result, but only Ls[0] is
                // returned, so a batch of five updates yields one result object.
                OR.SetValue(true, CityTableClasse.pvgMiseajour(clsDonnee,CityTableEntity, OE), "Operation successfully completed !!!");

                if (OR.OR_BOOLEEN)
                {
                    clsCitytable CityTable = new clsCitytable();
                    CityTable.clsResultat = new clsResultat();

                    CityTable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                    CityTable.clsResultat.SL_RESULTAT = "TRUE";
                    CityTable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                    Ls.Add(CityTable);
                }
            }
        }
                catch (System.Data.SqlClient.SqlException SqlExcept)
                {
                    // Forcing the flag to false makes the finally call receive true regardless of
                    // what earlier items recorded.
                    OR.OR_BOOLEEN = false;
                    // Clearing drops any success items already added, so the returned first item
                    // is this error rather than an earlier success.
                    Ls.Clear();
                    clsCitytable CityTable = new clsCitytable();
                    CityTable.clsResultat = new clsResultat();

                    CityTable.clsResultat.SL_RESULTAT = "FALSE";
                    CityTable.clsResultat.SL_MESSAGE = SqlExcept.Message;

                    Ls.Add(CityTable);

                }
                catch (System.Exception ex)
                {
                   OR.OR_BOOLEEN = false;
                   Ls.Clear();
                   clsCitytable CityTable = new clsCitytable();
                   CityTable.clsResultat = new clsResultat();

                   CityTable.clsResultat.SL_RESULTAT = "FALSE";
                   CityTable.clsResultat.SL_MESSAGE = ex.Message;

                    Ls.Add(CityTable);
                }
                finally
                {
                    clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
        }
        // When nothing was added, as with an empty input list or when no pass recorded success, a
        // fresh success item is returned instead of indexing an empty list.
        return Ls.Count > 0 ? Ls[0] : new clsCitytable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
    }           
        ///<summary>
        ///Commentaire : Liste des CityTables
        ///</summary>
    public List<clsCitytable> pvgListeCity(List<clsObjetEnvoiListe> Objets)
    {
        clsObjetRetour OR = new clsObjetRetour();
        clsObjetEnvoi OE = new clsObjetEnvoi();

        OE.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
        OE.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
        clsDonnee.vogCleCryptage = OE.OE_D;
        clsDonnee.vogUtilisateur = OE.OE_X;

        List<clsCitytable> Ls = new List<clsCitytable>();

        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
        System.Threading.Thread.CurrentThread.CurrentCulture = ci;

        // Same all-or-nothing validation as the country combo: the first entry with no
        // clsObjetEnvoi or no TYPEOPERATION ends the call with one error item.
        foreach (clsObjetEnvoiListe objet in Objets)
        {
            if(objet.clsObjetEnvoi==null)
            {
                clsCitytable CityTable = new clsCitytable();
                CityTable.clsResultat = new clsResultat();

                CityTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CityTable.clsResultat.SL_RESULTAT = "FALSE";
                CityTable.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                Ls.Add(CityTable);
                return Ls;
            }

            if( string.IsNullOrEmpty(objet.clsObjetEnvoi.TYPEOPERATION))
            {
                clsCitytable CityTable = new clsCitytable();
                CityTable.clsResultat = new clsResultat();

                CityTable.clsResultat.SL_CODEMESSAGE = "GNE0001";
                CityTable.clsResultat.SL_RESULTAT = "FALSE";
                CityTable.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                Ls.Add(CityTable);
                return Ls;
            }
        }
        
        try
            {
                clsDonnee.pvgDemarrerTransaction();
            foreach (clsObjetEnvoiListe objet in Objets)
            {
                //Instanciation
                 OE = new clsObjetEnvoi();
                clsCitytableWSBLL CityTableClasse = new clsCitytableWSBLL();

                #region Chargement objet entree
                 OE.OE_PARAM = objet.OE_PARAM;
                #endregion
 
                // This calls the general loader, not the combo one, and each row below maps three
                // columns instead of two.
                OR.SetValue(true, CityTableClasse.pvgChargerDansDataSet(clsDonnee, OE), "Operation successfully completed !!!");

                if (OR.OR_BOOLEEN)
                {
                    if (OR.OR_DATASET.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in OR.OR_DATASET.Tables[0].Rows)
                        {
                            clsCitytable CityTable = new clsCitytable();
                             CityTable.clsResultat = new clsResultat();

                            #region Chargement Retour
                                 // DBNull values become empty strings through ToString, so a city
                                 // row with no CountryID still yields an item with CountryID "".
                                 CityTable.CityID = row["CityID"].ToString();

                                 CityTable.CityName = row["CityName"].ToString();

                                 CityTable.CountryID = row["CountryID"].ToString();

                                 CityTable.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                            CityTable.clsResultat.SL_RESULTAT = "TRUE";
                            CityTable.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
 
                            #endregion
                            Ls.Add(CityTable);
                        }
                    }
                    else
                    {
                        // An empty result adds one GNE0280 item for this request only; items from
                        // other requests in the same call stay in the list.
                        clsCitytable CityTable = new clsCitytable();
                        CityTable.clsResultat = new clsResultat();

                        CityTable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        CityTable.clsResultat.SL_RESULTAT = "FALSE";
                        CityTable.clsResultat.SL_MESSAGE = "No items found !!!";

                        Ls.Add(CityTable);
                    }
                }
                else
                {
                    clsCitytable CityTable = new clsCitytable();
                    CityTable.clsResultat = new clsResultat();

                    CityTable.clsResultat.SL_CODEMESSAGE = "GNE0280";
                    CityTable.clsResultat.SL_RESULTAT = "FALSE";
                    CityTable.clsResultat.SL_MESSAGE = "No items found !!!";

                    Ls.Add(CityTable);
                }
            }
        }
                catch (System.Data.SqlClient.SqlException SqlExcept)
                {
                    // The error item is appended after any rows already collected, so callers may
                    // see successes followed by one failure item with no SL_CODEMESSAGE.
                    clsCitytable CityTable = new clsCitytable();
                    CityTable.clsResultat = new clsResultat();

                    CityTable.clsResultat.SL_RESULTAT = "FALSE";
                    CityTable.clsResultat.SL_MESSAGE = SqlExcept.Message;

                    Ls.Add(CityTable);

                }
                catch (System.Exception ex)
                {
                   clsCitytable CityTable = new clsCitytable();
                   CityTable.clsResultat = new clsResultat();

                   CityTable.clsResultat.SL_RESULTAT = "FALSE";
                   CityTable.clsResultat.SL_MESSAGE = ex.Message;

                    Ls.Add(CityTable);
                }
                finally
                {
                    clsDonnee.pvgTerminerTransaction(!OR.OR_BOOLEEN);
        }
        // The list can mix results from several requests in input order, each item carrying its
        // own clsResultat.
        return Ls;
    }           
    }
}
