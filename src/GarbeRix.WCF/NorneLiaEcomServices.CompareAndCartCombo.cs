/*
 * Reads cart and compare rows and applies insert, update or delete changes to compare entries,
 * running each request in one transaction on the instance's shared clsDonnee. Each public method
 * copies the OE_D and OE_X app settings into clsDonnee, switches the thread culture to fr-FR, then
 * checks every input item and returns a single error entry at the first bad one, before any
 * transaction starts. Valid batches go item by item through a WSBLL class inside one transaction.
 * Rows or outcomes become result objects whose clsResultat holds a code, a TRUE/FALSE flag and a
 * message. Exceptions become a FALSE entry, and the finally block ends the transaction with a flag
 * derived from the outcome.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using GarbeRix.WSBLL;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using GarbeRix.WSTOOLS;
using GarbeRix.BOJ;
using System.Configuration;
using System.Globalization;
using System.Threading;
using clsCarttable = GarbeRix.DTO.clsCarttable;
using clsComparetable = GarbeRix.DTO.clsComparetable;
using clsResultat = GarbeRix.DTO.Common.clsResultat;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;
using clsObjetRetour = GarbeRix.BOJ.clsObjetRetour;

namespace GarbeRix.WCF
{
    public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {
       
        #region Functions
        #region clsCarttable

        /// <summary>
        /// Returns one flat list for the whole batch: one entry per cart row, plus one GNE0280
        /// entry for each item that found nothing. With two items where the first yields three rows
        /// and the second none, the caller gets four entries.
        /// </summary>
        public List<clsCarttable> pvgListeCartCombo(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vpfObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlpObjetEnvoi = new clsObjetEnvoi();

            // These settings are copied into clsDonnee below. The per-item clsObjetEnvoi built
            // inside the loop is a fresh instance that carries only OE_PARAM, not these two
            // values.
            vlpObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlpObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];


            // clsDonnee is shared instance state, so these assignments also affect later calls on
            // the same service object.
            this.clsDonnee.vogCleCryptage = vlpObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = vlpObjetEnvoi.OE_X;

            List<clsCarttable> Liste = new List<clsCarttable>();

            //Définition du séparateur de decimal
            CultureInfo cultureEnCours = new CultureInfo("fr-FR");

            // Sets the thread culture to fr-FR for the decimal separator. It is not reset
            // afterwards, so the culture stays in force on this thread after the method returns.
            Thread.CurrentThread.CurrentCulture = cultureEnCours;



            // A full validation pass runs before any data access, so one bad item rejects the
            // whole batch and nothing is read.
            foreach (clsObjetEnvoiListe Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsCarttable resultat = new clsCarttable();
                    resultat.clsResultat = new clsResultat();
                    resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultat.clsResultat.SL_RESULTAT = "FALSE";
                    resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Liste.Add(resultat);
                    // Returning here happens before the try block, so neither
                    // pvgDemarrerTransaction nor the finally block runs. The list holds only this
                    // error entry.
                    return Liste;
                }
                else
                {
                    if (String.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                    {
                        clsCarttable resultat = new clsCarttable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        resultat.clsResultat.SL_RESULTAT = "FALSE";
                        resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                        Liste.Add(resultat);
                        return Liste;
                    }


                }
            }

            try
            {
                // One transaction covers every item in the batch, and the finally block below ends
                // it.
                this.clsDonnee.pvgDemarrerTransaction();
               
                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    // Only OE_PARAM is carried over from the request item. TYPEOPERATION was
                    // checked above but is not passed to the data layer here.
                    vlpObjetEnvoi = new clsObjetEnvoi();

                    clsCarttableWSBLL clsCarttableWSBLL = new clsCarttableWSBLL();
                    vlpObjetEnvoi.OE_PARAM = Objet.OE_PARAM;

                   // vpfObjetRetour is reused for every item, so after the loop it reflects only
                   // the last call. That last result is what the finally block reads.
                   vpfObjetRetour.SetValue(true, clsCarttableWSBLL.pvgChargerDansDataSetPourCombo(clsDonnee, vlpObjetEnvoi), "Operation successfully completed !!!");

                    if (vpfObjetRetour.OR_BOOLEEN == true)
                    {
                        // Only the first table of the returned DataSet is read. Other tables are
                        // ignored.
                        if (vpfObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow lpDataRow in vpfObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsCarttable resultat = new clsCarttable();
                                resultat.clsResultat = new clsResultat();
                                
                       
                                // Values are converted with ToString, so a database null becomes
                                // an empty string. A missing column throws and is caught by the
                                // general catch below.
                                resultat.CartID = lpDataRow["CartID"].ToString();
                                resultat.Quantity = lpDataRow["Quantity"].ToString();
                                resultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                resultat.clsResultat.SL_RESULTAT = "TRUE";
                                resultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Liste.Add(resultat);
                            }
                        }

                        else
                        {
                            // An empty result is reported as a FALSE entry with code GNE0280. The
                            // loop still continues with the next item.
                            clsCarttable resultat = new clsCarttable();
                            resultat.clsResultat = new clsResultat();
                            resultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            resultat.clsResultat.SL_RESULTAT = "FALSE";
                            resultat.clsResultat.SL_MESSAGE = "No items found !!!";
                            Liste.Add(resultat);
                        }
                    }

                    else
                    {
                        // The not-successful case uses the same GNE0280 "No items found" entry as
                        // the empty result, so callers cannot tell the two apart from the code.
                        clsCarttable resultat = new clsCarttable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        resultat.clsResultat.SL_RESULTAT = "FALSE";
                        resultat.clsResultat.SL_MESSAGE = "No items found !!!";
                        Liste.Add(resultat);
                    }
                }
              }
            catch (SqlException sqlex)
            {
                // An exception ends the loop at the failing item. Entries already added stay in
                // the list, followed by this one, which has no SL_CODEMESSAGE.
                clsCarttable resultat = new clsCarttable();
                resultat.clsResultat = new clsResultat();
                resultat.clsResultat.SL_RESULTAT = "FALSE";
                resultat.clsResultat.SL_MESSAGE = sqlex.Message;
                Liste.Add(resultat);
            }
            catch (Exception ex)
            {
                clsCarttable resultat = new clsCarttable();
                resultat.clsResultat = new clsResultat();
                resultat.clsResultat.SL_RESULTAT = "FALSE";
                resultat.clsResultat.SL_MESSAGE = ex.Message;
                Liste.Add(resultat);
            }
            finally
            {
                // The flag depends only on vpfObjetRetour.OR_BOOLEEN. The catch blocks do not
                // change it, so an exception does not alter the value passed here.
                this.clsDonnee.pvgTerminerTransaction(!vpfObjetRetour.OR_BOOLEEN);
            }

            return Liste;
        }
        

        #endregion clsCarttable
        #region clsComparetable
        #region CRUDE

       

       

        /// <summary>
        /// Applies a batch of compare changes and returns a single result rather than a list: the
        /// first failure if there is one, otherwise the first success.
        /// </summary>
        public clsComparetable pvgMajCompare(List<clsComparetable> Objets)
        {
            clsObjetRetour vpfObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlpObjetEnvoi = new clsObjetEnvoi();

            vlpObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlpObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];


            this.clsDonnee.vogCleCryptage = vlpObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = vlpObjetEnvoi.OE_X;

            List<clsComparetable> Liste = new List<clsComparetable>();

            //Définition du séparateur de decimal
            CultureInfo cultureEnCours = new CultureInfo("fr-FR");

            Thread.CurrentThread.CurrentCulture = cultureEnCours;



            // Field rules depend on TYPEOPERATION. "0" needs Compare_UserID and ProductDetailID.
            // "1" needs all three ids. "2" needs only CompareID. Any other non-empty value passes
            // with no field checks.
            foreach (clsComparetable clsComparetable in Objets)
            {
                if (clsComparetable.clsObjetEnvoi == null)
                {
                    clsComparetable resultat = new clsComparetable();
                    resultat.clsResultat = new clsResultat();
                    resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultat.clsResultat.SL_RESULTAT = "FALSE";
                    resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Liste.Add(resultat);
                    // Liste is still empty when an error is added here, so Liste[0] is exactly
                    // that error entry.
                    return Liste[0];
                }
                else
                {
                    if (String.IsNullOrEmpty(clsComparetable.clsObjetEnvoi.TYPEOPERATION))
                    {
                        clsComparetable resultat = new clsComparetable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        resultat.clsResultat.SL_RESULTAT = "FALSE";
                        resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                        Liste.Add(resultat);
                        return Liste[0];
                    }

                    
                   
                    // Example: TYPEOPERATION "2" with an empty CompareID is rejected here, while
                    // "0" with an empty CompareID passes this check and goes on to the user and
                    // product checks.
                    if (String.IsNullOrEmpty(clsComparetable.CompareID) && (clsComparetable.clsObjetEnvoi.TYPEOPERATION == "1" || clsComparetable.clsObjetEnvoi.TYPEOPERATION == "2"))
                    {
                        clsComparetable resultat = new clsComparetable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        resultat.clsResultat.SL_RESULTAT = "FALSE";
                        resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! CompareID";
                        Liste.Add(resultat);
                        return Liste[0];
                    }

                    if (String.IsNullOrEmpty(clsComparetable.Compare_UserID) && (clsComparetable.clsObjetEnvoi.TYPEOPERATION == "0" || clsComparetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                    {
                        clsComparetable resultat = new clsComparetable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        resultat.clsResultat.SL_RESULTAT = "FALSE";
                        resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! Compare_UserID";
                        Liste.Add(resultat);
                        return Liste[0];
                    }

                    if (String.IsNullOrEmpty(clsComparetable.ProductDetailID) && (clsComparetable.clsObjetEnvoi.TYPEOPERATION == "0" || clsComparetable.clsObjetEnvoi.TYPEOPERATION == "1"))
                    {
                        clsComparetable resultat = new clsComparetable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        resultat.clsResultat.SL_RESULTAT = "FALSE";
                        resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! ProductDetailID";
                        Liste.Add(resultat);
                        return Liste[0];
                    }
                    
                   
                }
            }

            try
            {
                this.clsDonnee.pvgDemarrerTransaction();
               
                // Same single-transaction loop as the list methods, but each item performs a write
                // through pvgMiseajour instead of a read.
                foreach (clsComparetable clsComparetable in Objets)
                {
                    vlpObjetEnvoi = new clsObjetEnvoi();

                    clsComparetableWSBLL clsComparetableWSBLL = new clsComparetableWSBLL();
                    // The DTO values are copied into the business-layer type, together with
                    // TYPEOPERATION, which pvgMiseajour receives along with an empty
                    // clsObjetEnvoi.
                    GarbeRix.BOJ.clsComparetable clsComparetableCL = new GarbeRix.BOJ.clsComparetable();

                    clsComparetableCL.CompareID = clsComparetable.CompareID;
                    clsComparetableCL.Compare_UserID = clsComparetable.Compare_UserID;
                    clsComparetableCL.ProductDetailID = clsComparetable.ProductDetailID;
                    

                    clsComparetableCL.TYPEOPERATION = clsComparetable.clsObjetEnvoi.TYPEOPERATION;
                    
                    
                    #region INSEERTION ET MODIFICATION ET SUPRESSION
                    // A SUCCESS entry is added only when OR_BOOLEEN is true after SetValue.
                    // Otherwise the item adds no entry.
                    vpfObjetRetour.SetValue(true, clsComparetableWSBLL.pvgMiseajour(clsDonnee, clsComparetableCL, vlpObjetEnvoi), "Operation successfully completed !!!");
                    if (vpfObjetRetour.OR_BOOLEEN == true)
                    {
                        clsComparetable resultat = new clsComparetable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        resultat.clsResultat.SL_RESULTAT = "TRUE";
                        resultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        Liste.Add(resultat);
                    }
                    #endregion

               }
            }
            catch (SqlException sqlex)
            {
                // As in the other methods, the exception stops further items. Any SUCCESS entries
                // already added are kept ahead of this FALSE entry.
                clsComparetable resultat = new clsComparetable();
                resultat.clsResultat = new clsResultat();
                resultat.clsResultat.SL_RESULTAT = "FALSE";
                resultat.clsResultat.SL_MESSAGE = sqlex.Message;
                Liste.Add(resultat);
            }
            catch (Exception ex)
            {
                clsComparetable resultat = new clsComparetable();
                resultat.clsResultat = new clsResultat();
                resultat.clsResultat.SL_RESULTAT = "FALSE";
                resultat.clsResultat.SL_MESSAGE = ex.Message;
                Liste.Add(resultat);
            }
            finally
            {
                // Unlike the list methods, this also counts any FALSE entry, so a caught exception
                // changes the flag. Example: three items where the second throws gives [SUCCESS,
                // FALSE], and the flag passed is true.
                this.clsDonnee.pvgTerminerTransaction(!vpfObjetRetour.OR_BOOLEEN || Liste.Exists(r => r.clsResultat.SL_RESULTAT == "FALSE"));
            }

            // Picks the first FALSE entry, else the first entry, else a built success result. An
            // empty input list has no entries, so it reaches the last case and reports success.
            return Liste.Find(r => r.clsResultat.SL_RESULTAT == "FALSE") ?? (Liste.Count > 0 ? Liste[0] : new clsComparetable { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } });
        }

        #endregion CRUDE

        /// <summary>
        /// Same flow as pvgListeCartCombo, but it reads through pvgChargerDansDataSet and maps
        /// compare rows, returning one entry per row or per empty item.
        /// </summary>
        public List<clsComparetable> pvgListeCompare(List<clsObjetEnvoiListe> Objets)
        {
            clsObjetRetour vpfObjetRetour = new clsObjetRetour();
            clsObjetEnvoi vlpObjetEnvoi = new clsObjetEnvoi();

            vlpObjetEnvoi.OE_D = ConfigurationManager.AppSettings["OE_D"];
            vlpObjetEnvoi.OE_X = ConfigurationManager.AppSettings["OE_X"];


            this.clsDonnee.vogCleCryptage = vlpObjetEnvoi.OE_D;
            this.clsDonnee.vogUtilisateur = vlpObjetEnvoi.OE_X;

            List<clsComparetable> Liste = new List<clsComparetable>();

            //Définition du séparateur de decimal
            CultureInfo cultureEnCours = new CultureInfo("fr-FR");

            Thread.CurrentThread.CurrentCulture = cultureEnCours;



            foreach (clsObjetEnvoiListe Objet in Objets)
            {
                if (Objet.clsObjetEnvoi == null)
                {
                    clsComparetable resultat = new clsComparetable();
                    resultat.clsResultat = new clsResultat();
                    resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    resultat.clsResultat.SL_RESULTAT = "FALSE";
                    resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    Liste.Add(resultat);
                    return Liste;
                }
                else
                {
                    if (String.IsNullOrEmpty(Objet.clsObjetEnvoi.TYPEOPERATION))
                    {
                        clsComparetable resultat = new clsComparetable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "GNE0001";
                        resultat.clsResultat.SL_RESULTAT = "FALSE";
                        resultat.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                        Liste.Add(resultat);
                        return Liste;
                    }


                }
            }

            try
            {
                this.clsDonnee.pvgDemarrerTransaction();
               
                foreach (clsObjetEnvoiListe Objet in Objets)
                {
                    vlpObjetEnvoi = new clsObjetEnvoi();

                    clsComparetableWSBLL clsComparetableWSBLL = new clsComparetableWSBLL();
                    // As in the cart method, only OE_PARAM reaches the data layer. The validated
                    // TYPEOPERATION is not used afterwards.
                    vlpObjetEnvoi.OE_PARAM = Objet.OE_PARAM;

                   // Reuses vpfObjetRetour across items, so only the last item's OR_BOOLEEN
                   // reaches the finally block.
                   vpfObjetRetour.SetValue(true, clsComparetableWSBLL.pvgChargerDansDataSet(clsDonnee, vlpObjetEnvoi), "Operation successfully completed !!!");

                    if (vpfObjetRetour.OR_BOOLEEN == true)
                    {
                        if (vpfObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow lpDataRow in vpfObjetRetour.OR_DATASET.Tables[0].Rows)
                            {
                                clsComparetable resultat = new clsComparetable();
                                resultat.clsResultat = new clsResultat();
                                
                       
                                // Database nulls become empty strings through ToString, and a
                                // missing column throws into the general catch.
                                resultat.CompareID = lpDataRow["CompareID"].ToString(); 
                                resultat.Compare_UserID = lpDataRow["Compare_UserID"].ToString();
                                resultat.ProductDetailID = lpDataRow["ProductDetailID"].ToString();
                                resultat.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                                resultat.clsResultat.SL_RESULTAT = "TRUE";
                                resultat.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                                Liste.Add(resultat);
                            }
                        }

                        else
                        {
                            // An item with no rows adds a GNE0280 FALSE entry while the remaining
                            // items are still processed.
                            clsComparetable resultat = new clsComparetable();
                            resultat.clsResultat = new clsResultat();
                            resultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                            resultat.clsResultat.SL_RESULTAT = "FALSE";
                            resultat.clsResultat.SL_MESSAGE = "No items found !!!";
                            Liste.Add(resultat);
                        }
                    }

                    else
                    {
                        // A not-successful result is reported with the same code and message as an
                        // empty table.
                        clsComparetable resultat = new clsComparetable();
                        resultat.clsResultat = new clsResultat();
                        resultat.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        resultat.clsResultat.SL_RESULTAT = "FALSE";
                        resultat.clsResultat.SL_MESSAGE = "No items found !!!";
                        Liste.Add(resultat);
                    }
                }
              }
            catch (SqlException sqlex)
            {
                // Caught errors add a FALSE entry with no SL_CODEMESSAGE and stop processing of
                // the remaining items.
                clsComparetable resultat = new clsComparetable();
                resultat.clsResultat = new clsResultat();
                resultat.clsResultat.SL_RESULTAT = "FALSE";
                resultat.clsResultat.SL_MESSAGE = sqlex.Message;
                Liste.Add(resultat);
            }
            catch (Exception ex)
            {
                clsComparetable resultat = new clsComparetable();
                resultat.clsResultat = new clsResultat();
                resultat.clsResultat.SL_RESULTAT = "FALSE";
                resultat.clsResultat.SL_MESSAGE = ex.Message;
                Liste.Add(resultat);
            }
            finally
            {
                // The transaction flag ignores FALSE entries in Liste, so "No items found" entries
                // and caught exceptions do not change the value passed here.
                this.clsDonnee.pvgTerminerTransaction(!vpfObjetRetour.OR_BOOLEEN);
            }

            // On success the list mixes row entries and GNE0280 entries in input order. Callers
            // must check each entry's SL_RESULTAT.
            return Liste;
        }
        #endregion clsComparetable
        #endregion
    }
}
