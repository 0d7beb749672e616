/*
 * Exposes two service operations of a partial class: one lists payment types as id and label pairs
 * for a combo box, the other adds, edits or deletes bank accounts. Both follow the same path. They
 * copy two appSettings values onto the shared clsDonnee member and force the thread culture to
 * fr-FR. They then check every incoming item and return a failure DTO on the first bad one, and
 * only after that open a transaction and call a WSBLL class once per item, mapping its result into
 * DTOs. Failures are reported through each DTO's clsResultat fields rather than thrown, and the
 * finally block ends the transaction with the negation of clsObjetRetour.OR_BOOLEEN.
 */
namespace GarbeRix.WCF
{
public partial class NorneLiaEcomServices : INorneLiaEcomServices
    {

        /// <summary>pvgListePaymentTypeCombo: Method used to get get all PaymentType for Combobox
        /// </summary>
        /// <param name="Objets"></param>
        public System.Collections.Generic.List<DTO.clsPaymenttypetable> pvgListePaymentTypeCombo(System.Collections.Generic.List<DTO.Common.clsObjetEnvoiListe> Objets)
        {

            // clsObjetRetour is declared outside the try because the finally block reads its
            // OR_BOOLEEN after the loop; the value read there comes from the last SetValue call on
            // it.
            GarbeRix.BOJ.clsObjetRetour clsObjetRetour = new GarbeRix.BOJ.clsObjetRetour();
            GarbeRix.BOJ.clsObjetEnvoi clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();

            // The settings are read on every call; a missing key yields null, which is then copied
            // onto clsDonnee as is.
            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            // Objet utilisation dans WSBLL
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            // clsDonnee is a member, not a local, so these assignments change state seen by later
            // calls on the same instance. They must happen before pvgDemarrerTransaction and the
            // WSBLL call, which both receive clsDonnee.
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // Success rows and failures alike come back as entries in this list; callers tell them
            // apart by clsResultat.SL_RESULTAT, "TRUE" or "FALSE". A null Objets list throws in
            // the loop below, outside the try, instead of producing an entry.
            System.Collections.Generic.List<DTO.clsPaymenttypetable> liste = new System.Collections.Generic.List<DTO.clsPaymenttypetable>();
          
            //---------------------------- Initialization french culture -----------------------------
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            // CurrentCulture governs formatting and parsing on this thread, including the DataRow
            // ToString calls below, and it stays set after the method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            //----------------------------------------------------------------------------------------
            foreach (DTO.Common.clsObjetEnvoiListe clsObjetEnvoiListe1 in Objets)
            {
                //---------------------------- METHOD SYSTEM PARAMETER -----------------------------
                if (clsObjetEnvoiListe1.clsObjetEnvoi == null)
                {
               
                // All items are checked before the transaction opens, so one item without
                // clsObjetEnvoi stops the whole call with a single GNE0001 entry and no database
                // work.
                DTO.clsPaymenttypetable ajouterObjetPaymentType = new DTO.clsPaymenttypetable();
                ajouterObjetPaymentType.clsResultat = new DTO.Common.clsResultat();
                ajouterObjetPaymentType.clsResultat.SL_CODEMESSAGE = "GNE0001";
                ajouterObjetPaymentType.clsResultat.SL_RESULTAT = "FALSE";
                ajouterObjetPaymentType.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                liste.Add(ajouterObjetPaymentType);

                return liste;
                }             

                 // Null and the empty string both fail this check; a whitespace-only value passes
                 // because IsNullOrEmpty does not trim.
                 if (string.IsNullOrEmpty(clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION))
                {
               
                DTO.clsPaymenttypetable ajouterObjetPaymentType = new DTO.clsPaymenttypetable();
                ajouterObjetPaymentType.clsResultat = new DTO.Common.clsResultat();
                ajouterObjetPaymentType.clsResultat.SL_CODEMESSAGE = "GNE0001";
                ajouterObjetPaymentType.clsResultat.SL_RESULTAT = "FALSE";
                ajouterObjetPaymentType.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                liste.Add(ajouterObjetPaymentType);

                // Returning from inside the loop leaves later items unchecked, and the list holds
                // exactly this one failure entry.
                return liste;
                }                 

            }

            // Demarre la Transaction
            try
            {
                // Starting the transaction inside the try means a failure to start it is caught
                // and reported as an entry, and pvgTerminerTransaction still runs in the finally.
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.Common.clsObjetEnvoiListe clsObjetEnvoiListe1 in Objets)
                {
                // A new clsObjetEnvoi is built per item and receives only that item's OE_PARAM;
                // the configuration values read at the start reach the data layer through
                // clsDonnee.
                clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
                GarbeRix.WSBLL.clsPaymenttypetableWSBLL clsObjPaymentType = new GarbeRix.WSBLL.clsPaymenttypetableWSBLL();

                // Passe le parametre
                clsObjetEnvoi.OE_PARAM = clsObjetEnvoiListe1.OE_PARAM;

                //---------------------- Call Method -------------------

                clsObjetRetour.SetValue(true, clsObjPaymentType.pvgChargerDansDataSetPourCombo(clsDonnee, clsObjetEnvoi), "Operation successfully completed !!!");
                // The branches below read OR_BOOLEEN and OR_DATASET back from clsObjetRetour after
                // SetValue is given true, the DataSet from pvgChargerDansDataSetPourCombo and a
                // message.
                if (clsObjetRetour.OR_BOOLEEN)
                {
                    // Only the first table of the DataSet is read; a null OR_DATASET or an absent
                    // table throws and ends in the general catch.
                    if (clsObjetRetour.OR_DATASET.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one success DTO, and every item appends to the same
                        // list. With two items, where the first query gives 3 rows and the second
                        // 0, the caller gets 4 entries: three SUCCESS and one GNE0280.
                        foreach (System.Data.DataRow dr in clsObjetRetour.OR_DATASET.Tables[0].Rows)
                        {
                            DTO.clsPaymenttypetable ajouterPaymentType = new DTO.clsPaymenttypetable();
                            ajouterPaymentType.clsResultat = new DTO.Common.clsResultat();
                            // The result must have PaymentTypeID and PaymentType columns; a DBNull
                            // value turns into an empty string through ToString.
                            ajouterPaymentType.PaymentTypeID = dr["PaymentTypeID"].ToString();
                            ajouterPaymentType.PaymentType = dr["PaymentType"].ToString();
                            ajouterPaymentType.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                            ajouterPaymentType.clsResultat.SL_RESULTAT = "TRUE";
                            ajouterPaymentType.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                            liste.Add(ajouterPaymentType);
                        }
                    }
                    else
                    {
                        // An empty table yields one GNE0280 entry for this item rather than
                        // nothing, and the loop moves on to the next item.
                        DTO.clsPaymenttypetable ajouterPaymentType = new DTO.clsPaymenttypetable();
                        ajouterPaymentType.clsResultat = new DTO.Common.clsResultat();
                        ajouterPaymentType.clsResultat.SL_CODEMESSAGE = "GNE0280";
                        ajouterPaymentType.clsResultat.SL_RESULTAT = "FALSE";
                        ajouterPaymentType.clsResultat.SL_MESSAGE = "No items found !!!";
                        liste.Add(ajouterPaymentType);
                    }
                }
                else
                {
                    // A false OR_BOOLEEN is reported with the same GNE0280 entry as an empty
                    // table, so callers cannot tell the two cases apart by code.
                    DTO.clsPaymenttypetable ajouterPaymentType = new DTO.clsPaymenttypetable();
                    ajouterPaymentType.clsResultat = new DTO.Common.clsResultat();
                    ajouterPaymentType.clsResultat.SL_CODEMESSAGE = "GNE0280";
                    ajouterPaymentType.clsResultat.SL_RESULTAT = "FALSE";
                    ajouterPaymentType.clsResultat.SL_MESSAGE = "No items found !!!";
                    liste.Add(ajouterPaymentType);
                }
                }
            }
            // Gerer les erreurs SQL
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                // Entries added before the exception stay in the list, and this failure is
                // appended after them; SL_CODEMESSAGE is left unset.
                DTO.clsPaymenttypetable ajouterPaymentType = new DTO.clsPaymenttypetable();
                ajouterPaymentType.clsResultat = new DTO.Common.clsResultat();
                ajouterPaymentType.clsResultat.SL_RESULTAT = "FALSE";
                ajouterPaymentType.clsResultat.SL_MESSAGE = sqlException.Message;
                liste.Add(ajouterPaymentType);
            }

            // Gerer les Exceptions
            catch (System.Exception exception)
            {
                // C# requires this clause to stay after the SqlException one, since SqlException
                // derives from Exception; any other failure is reported the same way with its
                // message.
                DTO.clsPaymenttypetable ajouterPaymentType = new DTO.clsPaymenttypetable();
                ajouterPaymentType.clsResultat = new DTO.Common.clsResultat();
                ajouterPaymentType.clsResultat.SL_RESULTAT = "FALSE";
                ajouterPaymentType.clsResultat.SL_MESSAGE = exception.Message;
                liste.Add(ajouterPaymentType);
            }
            // Termine la Transaction
            finally
            {
                // The argument is true when OR_BOOLEEN is false. With an empty Objets list no
                // SetValue runs, and the flag is whatever a newly built clsObjetRetour holds.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
    
        // The list may mix success and failure entries from different items, in item order.
        return liste;
        }
        /// <summary>pvgMajBankAccount : Method used to maintain Bank Account (Add/Edit/Delete)
        /// </summary>
        /// <param name="Objets"></param>
        public DTO.clsBankaccounttable pvgMajBankAccount(System.Collections.Generic.List<DTO.clsBankaccounttable> Objets)
        {

            // Unlike the listing method, the catch blocks below replace this object with a new
            // one, so the finally reads that new object's flag and not the one set by an earlier
            // successful item.
            GarbeRix.BOJ.clsObjetRetour clsObjetRetour = new GarbeRix.BOJ.clsObjetRetour();
            GarbeRix.BOJ.clsObjetEnvoi clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();

            clsObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            clsObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];

            // Objet utilisation dans WSBLL
            clsDonnee.vogCleCryptage = clsObjetEnvoi.OE_D;
            // These two values are shared through clsDonnee with pvgMiseajour, which receives
            // clsDonnee for each item.
            clsDonnee.vogUtilisateur = clsObjetEnvoi.OE_X;

            // Results collect here, but only the first entry is returned, so with several items
            // the caller sees the first item's outcome.
            System.Collections.Generic.List<DTO.clsBankaccounttable> liste = new System.Collections.Generic.List<DTO.clsBankaccounttable>();
          
            //---------------------------- Initialization french culture -----------------------------
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("fr-FR");
            // The culture is set before validation and persists on the thread, as in the listing
            // method.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            //----------------------------------------------------------------------------------------
            foreach (DTO.clsBankaccounttable clsObjetEnvoiListe1 in Objets)
            {
                //---------------------------- METHOD SYSTEM PARAMETER -----------------------------
                if (clsObjetEnvoiListe1.clsObjetEnvoi == null)
                {
               
                // Any failed check ends the call with one GNE0001 DTO naming the missing field.
                // Checks cover all items before the transaction opens, so no item is written when
                // any item fails.
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                liste.Add(updateClsBankAccount);

                return liste[0];
                }             

                 if (string.IsNullOrEmpty(clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION))
                {
               
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                liste.Add(updateClsBankAccount);

                return liste[0];
                }                 

                // BankAccountID is required only for TYPEOPERATION "1" and "2". The fields checked
                // below are required only for "0" and "1". So "2" passes with just BankAccountID,
                // "0" passes without one, and "1" needs all eight fields.
                if (string.IsNullOrEmpty(clsObjetEnvoiListe1.BankAccountID) && (clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "1" || clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! BankAccountID";
                liste.Add(updateClsBankAccount);

                return liste[0];
                
                }
                // Checks run in a fixed order and the first hit returns, so an item of type "0"
                // with both BankName and AccountNo empty reports only BankName.
                if (string.IsNullOrEmpty(clsObjetEnvoiListe1.BankName) && (clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "0" || clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! BankName";
                liste.Add(updateClsBankAccount);

                return liste[0];
                
                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListe1.AccountTitle) && (clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "0" || clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! AccountTitle";
                liste.Add(updateClsBankAccount);

                return liste[0];
                
                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListe1.AccountNo) && (clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "0" || clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! AccountNo";
                liste.Add(updateClsBankAccount);

                return liste[0];
                
                }
                // Only emptiness is checked here; the IBANNo format is not examined by this
                // method.
                if (string.IsNullOrEmpty(clsObjetEnvoiListe1.IBANNo) && (clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "0" || clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! IBANNo";
                liste.Add(updateClsBankAccount);

                return liste[0];
                
                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListe1.StatusID) && (clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "0" || clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! StatusID";
                liste.Add(updateClsBankAccount);

                return liste[0];
                
                }
                if (string.IsNullOrEmpty(clsObjetEnvoiListe1.CreatedBy_UserID) && (clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "0" || clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! CreatedBy_UserID";
                liste.Add(updateClsBankAccount);

                return liste[0];
                
                }
                // A TYPEOPERATION outside "0", "1" and "2" gets past every check with only
                // TYPEOPERATION set.
                if (string.IsNullOrEmpty(clsObjetEnvoiListe1.PaymentTypeID) && (clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "0" || clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "GNE0001";
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = "Mandatory input !!! PaymentTypeID";
                liste.Add(updateClsBankAccount);

                return liste[0];
                
                }
                }
            // Demarre la Transaction
            try
            {
                // The transaction covers every item, so all writes share one commit or rollback
                // decided in the finally.
                clsDonnee.pvgDemarrerTransaction();
                foreach (DTO.clsBankaccounttable clsObjetEnvoiListe1 in Objets)
                {
                clsObjetEnvoi = new GarbeRix.BOJ.clsObjetEnvoi();
                GarbeRix.WSBLL.clsBankaccounttableWSBLL clsObjBankAccount = new GarbeRix.WSBLL.clsBankaccounttableWSBLL();

                // Fields are copied one by one from the DTO into the business object, and
                // TYPEOPERATION is taken from the nested clsObjetEnvoi. A new DTO field reaches
                // pvgMiseajour only if it is copied here.
                GarbeRix.BOJ.clsBankaccounttable clsObjBankAccounttable = new GarbeRix.BOJ.clsBankaccounttable();

                clsObjBankAccounttable.BankAccountID = clsObjetEnvoiListe1.BankAccountID;
                clsObjBankAccounttable.BankName = clsObjetEnvoiListe1.BankName;
                clsObjBankAccounttable.AccountTitle = clsObjetEnvoiListe1.AccountTitle;
                clsObjBankAccounttable.AccountNo = clsObjetEnvoiListe1.AccountNo;
                clsObjBankAccounttable.IBANNo = clsObjetEnvoiListe1.IBANNo;
                clsObjBankAccounttable.StatusID = clsObjetEnvoiListe1.StatusID;
                clsObjBankAccounttable.CreatedBy_UserID = clsObjetEnvoiListe1.CreatedBy_UserID;
                clsObjBankAccounttable.PaymentTypeID = clsObjetEnvoiListe1.PaymentTypeID;

                clsObjBankAccounttable.TYPEOPERATION = clsObjetEnvoiListe1.clsObjetEnvoi.TYPEOPERATION;

                //---------------------- Call Method -------------------

                clsObjetRetour.SetValue(true, clsObjBankAccount.pvgMiseajour(clsDonnee, clsObjBankAccounttable, clsObjetEnvoi), "Operation successfully completed !!!");
                // Only a true OR_BOOLEEN adds an entry. When it is false, no entry is created for
                // that item and the loop continues.
                if (clsObjetRetour.OR_BOOLEEN)
                {
                    DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                    updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                    updateClsBankAccount.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                    updateClsBankAccount.clsResultat.SL_RESULTAT = "TRUE";
                    updateClsBankAccount.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                    liste.Add(updateClsBankAccount); 

                }
                }
            }
            // Gerer les erreurs SQL
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                // On a SQL error the method reports only this failure: earlier success entries are
                // cleared so that the returned first entry is the error. SL_CODEMESSAGE is left
                // unset.
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = sqlException.Message;
                // Replacing clsObjetRetour means the finally negates a fresh object's flag, not
                // the true value left by an item that succeeded before the error.
                clsObjetRetour = new GarbeRix.BOJ.clsObjetRetour();
                liste.Clear();
                liste.Add(updateClsBankAccount);
            }

            // Gerer les Exceptions
            catch (System.Exception exception)
            {
                // Any other exception follows the same clear-and-reset path, with the exception
                // message in SL_MESSAGE.
                DTO.clsBankaccounttable updateClsBankAccount = new DTO.clsBankaccounttable();
                updateClsBankAccount.clsResultat = new DTO.Common.clsResultat();
                updateClsBankAccount.clsResultat.SL_RESULTAT = "FALSE";
                updateClsBankAccount.clsResultat.SL_MESSAGE = exception.Message;
                clsObjetRetour = new GarbeRix.BOJ.clsObjetRetour();
                liste.Clear();
                liste.Add(updateClsBankAccount);
            }
            // Termine la Transaction
            finally
            {
                // This runs after validation has passed and on every path out of the try,
                // including after either catch.
                clsDonnee.pvgTerminerTransaction(!clsObjetRetour.OR_BOOLEEN);
            }
    
        // An empty list falls back to a built success DTO. This happens, for example, when Objets
        // is empty: nothing is checked, the transaction opens and closes, and SUCCESS is returned.
        return liste.Count > 0 ? liste[0] : new DTO.clsBankaccounttable { clsResultat = new DTO.Common.clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }

    }
}
