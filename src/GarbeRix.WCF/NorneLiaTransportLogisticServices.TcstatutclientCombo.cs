/*
 * Returns client status code and label pairs for filling a combo box, one query for each entry in
 * the request. Every entry is checked before any database work starts. The query, row mapping and
 * outcome entries all run inside one transaction opened on the shared clsDonnee. Results from all
 * entries go into a single list in input order. On an exception, that list keeps the rows already
 * gathered and gets one error entry added at the end. The finally block then ends the transaction.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        public List<DTO.clsTcstatutclient> pvgListeTcstatutclientCombo(List<DTO.Common.clsObjetEnvoiListe> Objets)
        {
            BOJ.clsObjetRetour oRetour = new BOJ.clsObjetRetour();
            BOJ.clsObjetEnvoi oEnvoi = new BOJ.clsObjetEnvoi();
            // The two app settings are copied onto clsDonnee before any database call, because the
            // transaction and query below run through that object.
            oEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            oEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = oEnvoi.OE_D;
            clsDonnee.vogUtilisateur = oEnvoi.OE_X;
            List<DTO.clsTcstatutclient> ListeRetour = new List<DTO.clsTcstatutclient>();
            // Sets the current thread's culture to French. This affects number and date formatting
            // for the rest of the work on this thread, not only this method.
            CultureInfo CI = new CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = CI;

            // Validation passes over the whole request before the transaction opens. An empty
            // Objets list passes, runs no query below and returns an empty list.
            foreach (DTO.Common.clsObjetEnvoiListe ObjetsListe in Objets)
            {

                if (ObjetsListe.clsObjetEnvoi == null)
                {
                    DTO.clsTcstatutclient TcstatutclientNew = new DTO.clsTcstatutclient();
                    TcstatutclientNew.clsResultat = new DTO.Common.clsResultat();
                    TcstatutclientNew.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TcstatutclientNew.clsResultat.SL_RESULTAT = "FALSE";
                    TcstatutclientNew.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    ListeRetour.Add(TcstatutclientNew);
                    // Returning here skips the try block, so no transaction is started. The list
                    // holds only this one failure entry.
                    return ListeRetour;
                }

                if (String.IsNullOrEmpty(ObjetsListe.clsObjetEnvoi.TYPEOPERATION))
                {
                    DTO.clsTcstatutclient TcstatutclientNew = new DTO.clsTcstatutclient();
                    TcstatutclientNew.clsResultat = new DTO.Common.clsResultat();
                    TcstatutclientNew.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    TcstatutclientNew.clsResultat.SL_RESULTAT = "FALSE";
                    TcstatutclientNew.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    ListeRetour.Add(TcstatutclientNew);
                    return ListeRetour;
                }
            }

            try
            {
                clsDonnee.pvgDemarrerTransaction();
                // Each entry runs its own query, but all of them share the one transaction opened
                // above.
                foreach (DTO.Common.clsObjetEnvoiListe ObjetsListe in Objets)
                {
                    // A new oEnvoi is made for each entry and carries only that entry's OE_PARAM,
                    // so one entry's parameters cannot leak into the next.
                    oEnvoi = new BOJ.clsObjetEnvoi();
                    WSBLL.clsTcstatutclientWSBLL TcstatutclientWSBLL = new WSBLL.clsTcstatutclientWSBLL();
                    oEnvoi.OE_PARAM = ObjetsListe.OE_PARAM;
                    oRetour.SetValue(true, TcstatutclientWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, oEnvoi), "Operation successfully completed !!!");

                    if (oRetour.OR_BOOLEEN)
                    {

                        // Only the first table of the returned DataSet is read. An empty table
                        // still adds one GNE0280 entry, so every entry that is processed adds at
                        // least one item. For example, two entries with three rows and zero rows
                        // give four items.
                        if (oRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow OrdataRow in oRetour.OR_DATASET.Tables[0].Rows)
                            {
                                DTO.clsTcstatutclient Tcstatutclient = new DTO.clsTcstatutclient();
                                Tcstatutclient.clsResultat = new DTO.Common.clsResultat();
                                // Each DB value is turned into text with ToString.
                                Tcstatutclient.ST_CODESTATUTCLIENT = OrdataRow["ST_CODESTATUTCLIENT"].ToString();
                                Tcstatutclient.ST_LIBELLESTATUTCLIENT = OrdataRow["ST_LIBELLESTATUTCLIENT"].ToString();
                                Tcstatutclient.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                Tcstatutclient.clsResultat.SL_RESULTAT = "TRUE";
                                Tcstatutclient.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                ListeRetour.Add(Tcstatutclient);
                            }
                        }
                        else
                        {
                            DTO.clsTcstatutclient TcstatutclientNew = new DTO.clsTcstatutclient();
                            TcstatutclientNew.clsResultat = new DTO.Common.clsResultat();
                            TcstatutclientNew.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            TcstatutclientNew.clsResultat.SL_RESULTAT = "FALSE";
                            TcstatutclientNew.clsResultat.SL_MESSAGE = "No items found !!!";
                            ListeRetour.Add(TcstatutclientNew);
                        }
                    }
                    else
                    {
                        // This branch gives the same GNE0280 entry as an empty result, so callers
                        // cannot tell a failed load from a load that found no rows.
                        DTO.clsTcstatutclient TcstatutclientNew = new DTO.clsTcstatutclient();
                        TcstatutclientNew.clsResultat = new DTO.Common.clsResultat();
                        TcstatutclientNew.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        TcstatutclientNew.clsResultat.SL_RESULTAT = "FALSE";
                        TcstatutclientNew.clsResultat.SL_MESSAGE = "No items found !!!";
                        ListeRetour.Add(TcstatutclientNew);
                    }
                }
            }
            catch (SqlException e)
            {
                // No SL_CODEMESSAGE is set here. Only the SQL error text is returned, after any
                // entries already added for earlier items.
                DTO.clsTcstatutclient TcstatutclientNew = new DTO.clsTcstatutclient();
                TcstatutclientNew.clsResultat = new DTO.Common.clsResultat();
                TcstatutclientNew.clsResultat.SL_RESULTAT = "FALSE";
                TcstatutclientNew.clsResultat.SL_MESSAGE = e.Message;
                ListeRetour.Add(TcstatutclientNew);
            }
            catch (Exception e)
            {
                // Any other exception is reported the same way as a SQL error, with no message
                // code.
                DTO.clsTcstatutclient TcstatutclientNew = new DTO.clsTcstatutclient();
                TcstatutclientNew.clsResultat = new DTO.Common.clsResultat();
                TcstatutclientNew.clsResultat.SL_RESULTAT = "FALSE";
                TcstatutclientNew.clsResultat.SL_MESSAGE = e.Message;
                ListeRetour.Add(TcstatutclientNew);
            }
            finally
            {
                clsDonnee.pvgTerminerTransaction(!oRetour.OR_BOOLEEN);    // si oRetour.OR_BOOLEEN == true il ne faut pas faire de rollback, sinon faire rollback
            }
            // The list is returned after the transaction has ended, whether or not an exception
            // was caught.
            return ListeRetour;
        }
    }
}
