using System;
using System.Web;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.Web.Security;
using System.Configuration;
using System.Globalization;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;

using GarbeRix.DTO;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;
using GarbeRix.WSBLL;
using GarbeRix.DTO.Common;
using GarbeRix.WCF;

using Newtonsoft.Json;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Diagnostics.Contracts;
using System.ServiceModel;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        #region "Overload Methods TableaudeBord Admin"

        public List<clsTcTableaudebordAdmin> pvgTableaudeBordAdmin(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour oRetour = new clsObjetRetour();
            //Global
            clsObjetEnvoi oEnvoi = new clsObjetEnvoi();
            oEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            oEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnvoi.OE_D;
            clsDonnee.vogUtilisateur = oEnvoi.OE_X;

            List<clsTcTableaudebordAdmin> clsTcTableaudebordAdminList = new List<clsTcTableaudebordAdmin>();
            System.Globalization.CultureInfo danishCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = danishCulture;

            foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
            {
                if (clsObjetEnvoiListe.clsObjetEnvoi == null)
                {
                    clsTcTableaudebordAdmin clsTcutilisateupersonnellisting = new clsTcTableaudebordAdmin();
                    clsTcutilisateupersonnellisting.clsResultat = new clsResultat();
                    clsTcutilisateupersonnellisting.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateupersonnellisting.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateupersonnellisting.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";

                    clsTcTableaudebordAdminList.Add(clsTcutilisateupersonnellisting);
                    return clsTcTableaudebordAdminList;
                }

                if (String.IsNullOrEmpty(clsObjetEnvoiListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTcTableaudebordAdmin clsTcutilisateupersonnellisting = new clsTcTableaudebordAdmin();
                    clsTcutilisateupersonnellisting.clsResultat = new clsResultat();
                    clsTcutilisateupersonnellisting.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    clsTcutilisateupersonnellisting.clsResultat.SL_RESULTAT = "FALSE";
                    clsTcutilisateupersonnellisting.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";

                    clsTcTableaudebordAdminList.Add(clsTcutilisateupersonnellisting);
                    return clsTcTableaudebordAdminList;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();

                foreach (clsObjetEnvoiListe clsObjetEnvoiListe in Objets)
                {
                    //Détail param
                    oEnvoi = new clsObjetEnvoi();
                    clsTcutilisateursWSBLL clsTcutilisateursWSBLL = new clsTcutilisateursWSBLL();
                    oEnvoi.OE_PARAM = clsObjetEnvoiListe.clsObjetEnvoi.OE_PARAM;
                    oRetour.SetValue(true, clsTcutilisateursWSBLL.pvgTableaudeBordAdmin(clsDonnee, oEnvoi), "Operation successfully completed !!!");
                    if (oRetour.OR_BOOLEEN)
                    {
                        if (oRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dataRow in oRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsTcTableaudebordAdmin clsTcutilisateupersonnel = new clsTcTableaudebordAdmin();
                                clsTcutilisateupersonnel.clsResultat = new clsResultat();
                                clsTcutilisateupersonnel.COLISENTRANSIT = double.Parse(dataRow["COLISENTRANSIT"].ToString()).ToString();
                                clsTcutilisateupersonnel.COLISLIVRES = double.Parse(dataRow["COLISLIVRES"].ToString()).ToString();
                                clsTcutilisateupersonnel.CHIFFREAFFAIRES = double.Parse(dataRow["CHIFFREAFFAIRES"].ToString()).ToString();
                                clsTcutilisateupersonnel.COLISENATTENTE = double.Parse(dataRow["COLISENATTENTE"].ToString()).ToString();
                                clsTcutilisateupersonnel.TAUX_DE_LIVRAISON_A_TEMPS = double.Parse(dataRow["TAUX_DE_LIVRAISON_A_TEMPS"].ToString()).ToString();
                                clsTcutilisateupersonnel.SATISFACTION_CLIENT = double.Parse(dataRow["SATISFACTION_CLIENT"].ToString()).ToString();
                                clsTcutilisateupersonnel.TAUX_DE_RECLAMATION = double.Parse(dataRow["TAUX_DE_RECLAMATION"].ToString()).ToString();

                                //Details Villes
                                clsObjetRetour oRetourVille = new clsObjetRetour();
                                clsTcutilisateupersonnel.clsTcTableaudebordAdminVilless = new List<clsTcTableaudebordAdminVilles>();

                                List<clsTcTableaudebordAdminVilles> clsTcutilisateupersonnelVillelist = new List<clsTcTableaudebordAdminVilles>();

                                //Détail param
                                clsTcutilisateursWSBLL = new clsTcutilisateursWSBLL();
                                oRetourVille.SetValue(true, clsTcutilisateursWSBLL.pvgTableaudeBordAdminVille(clsDonnee, oEnvoi), "Operation successfully completed !!!");
                                if (oRetourVille.OR_BOOLEEN)
                                {
                                    if (oRetourVille.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dataRowVille in oRetourVille.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsTcTableaudebordAdminVilles clsTcutilisateupersonnelVille = new clsTcTableaudebordAdminVilles();
                                            clsTcutilisateupersonnelVille.clsResultat = new clsResultat();
                                            clsTcutilisateupersonnelVille.NOMVILLE = dataRowVille["NOMVILLE"].ToString();
                                            clsTcutilisateupersonnelVille.LATITUDE = dataRowVille["LATITUDE"].ToString();
                                            clsTcutilisateupersonnelVille.LONGITUDE = dataRowVille["LONGITUDE"].ToString();

                                            clsTcutilisateupersonnelVille.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsTcutilisateupersonnelVille.clsResultat.SL_RESULTAT = "TRUE";
                                            clsTcutilisateupersonnelVille.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                            clsTcutilisateupersonnelVillelist.Add(clsTcutilisateupersonnelVille);
                                        }
                                    }
                                    else
                                    {
                                        clsTcTableaudebordAdminVilles clsTcutilisateupersonnelVille = new clsTcTableaudebordAdminVilles();
                                        clsTcutilisateupersonnelVille.clsResultat = new clsResultat();
                                        clsTcutilisateupersonnelVille.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        clsTcutilisateupersonnelVille.clsResultat.SL_RESULTAT = "FALSE";
                                        clsTcutilisateupersonnelVille.clsResultat.SL_MESSAGE = "No items found !!!";

                                        clsTcutilisateupersonnelVillelist.Add(clsTcutilisateupersonnelVille);
                                    }
                                }
                                else
                                {
                                    clsTcTableaudebordAdminVilles clsTcutilisateupersonnelVille = new clsTcTableaudebordAdminVilles();
                                    clsTcutilisateupersonnelVille.clsResultat = new clsResultat();
                                    clsTcutilisateupersonnelVille.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    clsTcutilisateupersonnelVille.clsResultat.SL_RESULTAT = "FALSE";
                                    clsTcutilisateupersonnelVille.clsResultat.SL_MESSAGE = "No items found !!!";

                                    clsTcutilisateupersonnelVillelist.Add(clsTcutilisateupersonnelVille);
                                }

                                //Details Expedition
                                clsObjetRetour oRetourEpedition = new clsObjetRetour();
                                clsTcutilisateupersonnel.clsTcTableaudebordAdminExpeditionss = new List<clsTcTableaudebordAdminExpeditions>();

                                List<clsTcTableaudebordAdminExpeditions> clsTcutilisateupersonnelExpeditionlist = new List<clsTcTableaudebordAdminExpeditions>();

                                //Détail param
                                clsTcutilisateursWSBLL = new clsTcutilisateursWSBLL();
                                oRetourEpedition.SetValue(true, clsTcutilisateursWSBLL.pvgTableaudeBordAdminExpedition(clsDonnee, oEnvoi), "Operation successfully completed !!!");
                                if (oRetourEpedition.OR_BOOLEEN)
                                {
                                    if (oRetourEpedition.OR_DATASET.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow dataRowExpedition in oRetourEpedition.OR_DATASET.Tables[0].Rows)
                                        {
                                            clsTcTableaudebordAdminExpeditions clsTcutilisateupersonnelExpedition = new clsTcTableaudebordAdminExpeditions();
                                            clsTcutilisateupersonnelExpedition.clsResultat = new clsResultat();
                                            clsTcutilisateupersonnelExpedition.TRACKINGNUMBER = dataRowExpedition["TRACKINGNUMBER"].ToString();
                                            clsTcutilisateupersonnelExpedition.ORIGIN = dataRowExpedition["ORIGIN"].ToString();
                                            clsTcutilisateupersonnelExpedition.DESTINATION = dataRowExpedition["DESTINATION"].ToString();
                                            clsTcutilisateupersonnelExpedition.TABSTATUS = dataRowExpedition["TABSTATUS"].ToString();

                                            clsTcutilisateupersonnelExpedition.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                            clsTcutilisateupersonnelExpedition.clsResultat.SL_RESULTAT = "TRUE";
                                            clsTcutilisateupersonnelExpedition.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                            clsTcutilisateupersonnelExpeditionlist.Add(clsTcutilisateupersonnelExpedition);
                                        }
                                    }
                                    else
                                    {
                                        clsTcTableaudebordAdminExpeditions clsTcutilisateupersonnelExpedition = new clsTcTableaudebordAdminExpeditions();
                                        clsTcutilisateupersonnelExpedition.clsResultat = new clsResultat();
                                        clsTcutilisateupersonnelExpedition.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                        clsTcutilisateupersonnelExpedition.clsResultat.SL_RESULTAT = "FALSE";
                                        clsTcutilisateupersonnelExpedition.clsResultat.SL_MESSAGE = "No items found !!!";

                                        clsTcutilisateupersonnelExpeditionlist.Add(clsTcutilisateupersonnelExpedition);
                                    }
                                }
                                else
                                {
                                    clsTcTableaudebordAdminExpeditions clsTcutilisateupersonnelExpedition = new clsTcTableaudebordAdminExpeditions();
                                    clsTcutilisateupersonnelExpedition.clsResultat = new clsResultat();
                                    clsTcutilisateupersonnelExpedition.clsResultat.SL_CODEMESSAGE = "GNE0280";
                                    clsTcutilisateupersonnelExpedition.clsResultat.SL_RESULTAT = "FALSE";
                                    clsTcutilisateupersonnelExpedition.clsResultat.SL_MESSAGE = "No items found !!!";

                                    clsTcutilisateupersonnelExpeditionlist.Add(clsTcutilisateupersonnelExpedition);
                                }

                                clsTcutilisateupersonnel.clsTcTableaudebordAdminVilless = clsTcutilisateupersonnelVillelist;
                                clsTcutilisateupersonnel.clsTcTableaudebordAdminExpeditionss = clsTcutilisateupersonnelExpeditionlist;

                                clsTcutilisateupersonnel.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                clsTcutilisateupersonnel.clsResultat.SL_RESULTAT = "TRUE";
                                clsTcutilisateupersonnel.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";

                                clsTcTableaudebordAdminList.Add(clsTcutilisateupersonnel);
                            }
                        }
                        else
                        {
                            clsTcTableaudebordAdmin clsTcutilisateupersonnel = new clsTcTableaudebordAdmin();
                            clsTcutilisateupersonnel.clsResultat = new clsResultat();
                            clsTcutilisateupersonnel.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            clsTcutilisateupersonnel.clsResultat.SL_RESULTAT = "FALSE";
                            clsTcutilisateupersonnel.clsResultat.SL_MESSAGE = "No items found !!!";

                            clsTcTableaudebordAdminList.Add(clsTcutilisateupersonnel);
                        }
                    }
                    else
                    {
                        clsTcTableaudebordAdmin clsTcutilisateupersonnel = new clsTcTableaudebordAdmin();
                        clsTcutilisateupersonnel.clsResultat = new clsResultat();
                        clsTcutilisateupersonnel.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        clsTcutilisateupersonnel.clsResultat.SL_RESULTAT = "FALSE";
                        clsTcutilisateupersonnel.clsResultat.SL_MESSAGE = "No items found !!!";

                        clsTcTableaudebordAdminList.Add(clsTcutilisateupersonnel);
                    }
                }
            }
            catch (SqlException ex)
            {
                clsTcTableaudebordAdmin clsTcutilisateupersonnel = new clsTcTableaudebordAdmin();
                clsTcutilisateupersonnel.clsResultat = new clsResultat();
                clsTcutilisateupersonnel.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateupersonnel.clsResultat.SL_MESSAGE = ex.Message;

                clsTcTableaudebordAdminList.Add(clsTcutilisateupersonnel);
            }
            catch (Exception e)
            {
                clsTcTableaudebordAdmin clsTcutilisateupersonnel = new clsTcTableaudebordAdmin();
                clsTcutilisateupersonnel.clsResultat = new clsResultat();
                clsTcutilisateupersonnel.clsResultat.SL_RESULTAT = "FALSE";
                clsTcutilisateupersonnel.clsResultat.SL_MESSAGE = e.Message;

                clsTcTableaudebordAdminList.Add(clsTcutilisateupersonnel);
            }
            finally
            {
                clsDonnee.pvgTerminerTransaction(!oRetour.OR_BOOLEEN);
            }

            return clsTcTableaudebordAdminList;
        }

        #endregion
    }
}
