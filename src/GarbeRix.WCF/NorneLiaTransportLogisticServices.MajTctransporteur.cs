/*
 * Validates a batch of carrier records and writes them, with their zone and vehicle-type links,
 * inside one database transaction. A first pass checks every item and returns a single FALSE
 * result at the first missing input, before any write. A second pass maps each DTO onto a BOJ
 * object and sends it to the carrier business layer. When that call reports success, it rewrites
 * the carrier's zone and vehicle-type rows, keyed by the identifier the carrier call returned. All
 * writes go through the shared clsDonnee object, whose transaction is opened before the loop and
 * closed in finally with a flag derived from the outcome, and the caller receives one
 * clsTctransporteur carrying the last recorded result.
 */
using GarbeRix.BOJ;
using GarbeRix.DTO;
using GarbeRix.WSBLL;
using System;
using System.Collections.Generic;
using clsResultat = GarbeRix.DTO.Common.clsResultat;
using clsTctransporteur = GarbeRix.DTO.clsTctransporteur;

namespace GarbeRix.WCF
{
    public partial class NorneLiaTransportLogisticServices : INorneLiaTransportLogisticServices
    {
        /// <summary>
        /// Returns one result object, never a list, and its clsResultat tells whether the batch
        /// went through. Validation failures use code GNE0001 and success uses SUCCESS, while
        /// caught exceptions leave SL_CODEMESSAGE unset.
        /// </summary>
        public clsTctransporteur pvgMajTctransporteur(List<clsTctransporteur> Objets)
        {
            // Declared outside both loops because finally reads its OR_BOOLEEN after the last item
            // has been processed.
            clsObjetRetour loc2JObjetRetour = new clsObjetRetour();
            clsObjetEnvoi loc2JObjetEnvoi = new clsObjetEnvoi();
            // Reads OE_D and OE_X from the application settings and copies them onto the shared
            // clsDonnee before any database work, so pvgDemarrerTransaction and every pvgMiseajour
            // call below run after they are set.
            loc2JObjetEnvoi.OE_D = System.Configuration.ConfigurationManager.AppSettings["OE_D"];
            loc2JObjetEnvoi.OE_X = System.Configuration.ConfigurationManager.AppSettings["OE_X"];
            clsDonnee.vogCleCryptage = loc2JObjetEnvoi.OE_D;
            clsDonnee.vogUtilisateur = loc2JObjetEnvoi.OE_X;

            // Collects result entries. During validation only index 0 is returned, and after the
            // write pass only the last entry reaches the caller.
            List<clsTctransporteur> loc2JTransactions = new List<clsTctransporteur>();
            // Fixes the thread culture to fr-FR because DateTime.Parse and double.Parse below use
            // the current culture. A VOLUMEMAX_TRANSPORTEUR of "12,5" parses to 12.5, a dot is not
            // read as the decimal separator, and dates are read day first.
            System.Globalization.CultureInfo myCulture = new System.Globalization.CultureInfo("fr-FR");
            System.Threading.Thread.CurrentThread.CurrentCulture = myCulture;
            // First pass: every item is checked before anything is written, so one bad item
            // anywhere in the list rejects the whole batch and the transaction is never opened.
            // Checks run in a fixed order, and only the first failure is reported.
            foreach (clsTctransporteur loc2JTransaction in Objets)
            {
                // Must come first, since every later check reads clsObjetEnvoi.TYPEOPERATION.
                if (loc2JTransaction.clsObjetEnvoi == null)
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! clsObjetEnvoi";
                    loc2JTransactions.Add(transaction);
                    // The list is still empty at this point, so index 0 is the entry just added.
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.clsObjetEnvoi.TYPEOPERATION))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! TYPEOPERATION";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                // ID_TRANSPORTEUR is required only when TYPEOPERATION is "1" or "2"; for "0" it
                // may be empty.
                if (string.IsNullOrEmpty(loc2JTransaction.ID_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "2"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                // This and the following field checks apply only to TYPEOPERATION "0" or "1". For
                // "2" only ID_TRANSPORTEUR is required, so "2" with an empty
                // NOMPRENOMS_TRANSPORTEUR passes, and any other value skips all of these field
                // checks.
                if (string.IsNullOrEmpty(loc2JTransaction.NOMPRENOMS_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! NOMPRENOMS_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.ID_AGENCE) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_AGENCE";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.ID_COMPAGNIETRANSPORT) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_COMPAGNIETRANSPORT";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.TELEPHONE_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! TELEPHONE_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.MATRICULEVEHICULE_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! MATRICULEVEHICULE_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                // Only presence is checked here. The text is parsed later with DateTime.Parse, so
                // a non-date string passes validation and throws inside the transaction, where the
                // general catch turns it into a FALSE result.
                if (string.IsNullOrEmpty(loc2JTransaction.DATESAISIE_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! DATESAISIE_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.ID_TYPEPIECE) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_TYPEPIECE";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.NUMEROPIECE_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! NUMEROPIECE_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.ID_UTILISATEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! ID_UTILISATEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.SIRET_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! SIRET_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.ADRESSE_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! ADRESSE_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.EMAIL_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! EMAIL_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.CONTACTNOM_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! CONTACTNOM_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.CONTACTTELEPHONE_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! CONTACTTELEPHONE_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                // Like the date, volume and weight are checked for presence only and are parsed
                // with double.Parse in the second pass under fr-FR.
                if (string.IsNullOrEmpty(loc2JTransaction.VOLUMEMAX_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! VOLUMEMAX_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.POIDSMAX_TRANSPORTEUR) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! POIDSMAX_TRANSPORTEUR";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (string.IsNullOrEmpty(loc2JTransaction.ST_CODESTATUTCLIENT) && (loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "0" || loc2JTransaction.clsObjetEnvoi.TYPEOPERATION == "1"))
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! ST_CODESTATUTCLIENT";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                // Unlike the field checks, the two collection checks apply to every TYPEOPERATION,
                // including "2". An empty list passes; only null is rejected.
                if (loc2JTransaction.clsTctransporteurtypevehicules == null)
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! clsTctransporteurtypevehicules";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }

                if (loc2JTransaction.clsTctransporteurzoness == null)
                {
                    clsTctransporteur transaction = new clsTctransporteur();
                    transaction.clsResultat = new clsResultat();
                    transaction.clsResultat.SL_CODEMESSAGE = "GNE0001";
                    transaction.clsResultat.SL_RESULTAT = "FALSE";
                    transaction.clsResultat.SL_MESSAGE = "Mandatory input !!! clsTctransporteurzoness";
                    loc2JTransactions.Add(transaction);
                    return loc2JTransactions[0];
                }
            }

            // Set by either catch block and read in finally so pvgTerminerTransaction is told that
            // an exception occurred.
            bool loc2JErreur = false;
            try
            {
                // Opens the transaction on the shared clsDonnee. All carrier, zone and
                // vehicle-type writes below go through that same object, so they are ended
                // together in finally.
                clsDonnee.pvgDemarrerTransaction();
                foreach (clsTctransporteur loc2JTransaction in Objets)
                {
                    // Each item's business-layer calls receive a fresh clsObjetEnvoi rather than
                    // the item's own; the operation type travels on the BOJ object instead,
                    // through TYPEOPERATION below.
                    loc2JObjetEnvoi = new clsObjetEnvoi();
                    clsTctransporteurWSBLL loc2JTctransporteurWSBLL = new clsTctransporteurWSBLL();
                    BOJ.clsTctransporteur loc2JTctransporteur = new BOJ.clsTctransporteur();
                    loc2JTctransporteur.ID_TRANSPORTEUR = loc2JTransaction.ID_TRANSPORTEUR;
                    loc2JTctransporteur.NOMPRENOMS_TRANSPORTEUR = loc2JTransaction.NOMPRENOMS_TRANSPORTEUR;
                    loc2JTctransporteur.ID_AGENCE = loc2JTransaction.ID_AGENCE;
                    loc2JTctransporteur.ID_COMPAGNIETRANSPORT = loc2JTransaction.ID_COMPAGNIETRANSPORT;
                    loc2JTctransporteur.TELEPHONE_TRANSPORTEUR = loc2JTransaction.TELEPHONE_TRANSPORTEUR;
                    loc2JTctransporteur.MATRICULEVEHICULE_TRANSPORTEUR = loc2JTransaction.MATRICULEVEHICULE_TRANSPORTEUR;
                    // Optional conversions: when a value is empty, as TYPEOPERATION "2" allows,
                    // the field keeps its BOJ default. A malformed value throws FormatException,
                    // which the general catch handles.
                    if (!string.IsNullOrEmpty(loc2JTransaction.DATESAISIE_TRANSPORTEUR)) loc2JTctransporteur.DATESAISIE_TRANSPORTEUR = DateTime.Parse(loc2JTransaction.DATESAISIE_TRANSPORTEUR);
                    loc2JTctransporteur.ID_TYPEPIECE = loc2JTransaction.ID_TYPEPIECE;
                    loc2JTctransporteur.NUMEROPIECE_TRANSPORTEUR = loc2JTransaction.NUMEROPIECE_TRANSPORTEUR;
                    loc2JTctransporteur.ID_UTILISATEUR = loc2JTransaction.ID_UTILISATEUR;
                    loc2JTctransporteur.SIRET_TRANSPORTEUR = loc2JTransaction.SIRET_TRANSPORTEUR;
                    loc2JTctransporteur.ADRESSE_TRANSPORTEUR = loc2JTransaction.ADRESSE_TRANSPORTEUR;
                    loc2JTctransporteur.EMAIL_TRANSPORTEUR = loc2JTransaction.EMAIL_TRANSPORTEUR;
                    loc2JTctransporteur.CONTACTNOM_TRANSPORTEUR = loc2JTransaction.CONTACTNOM_TRANSPORTEUR;
                    loc2JTctransporteur.CONTACTTELEPHONE_TRANSPORTEUR = loc2JTransaction.CONTACTTELEPHONE_TRANSPORTEUR;
                    if (!string.IsNullOrEmpty(loc2JTransaction.VOLUMEMAX_TRANSPORTEUR)) loc2JTctransporteur.VOLUMEMAX_TRANSPORTEUR = double.Parse(loc2JTransaction.VOLUMEMAX_TRANSPORTEUR);
                    if (!string.IsNullOrEmpty(loc2JTransaction.POIDSMAX_TRANSPORTEUR)) loc2JTctransporteur.POIDSMAX_TRANSPORTEUR = double.Parse(loc2JTransaction.POIDSMAX_TRANSPORTEUR);
                    loc2JTctransporteur.ST_CODESTATUTCLIENT = loc2JTransaction.ST_CODESTATUTCLIENT;
                    loc2JTctransporteur.TYPEOPERATION = loc2JTransaction.clsObjetEnvoi.TYPEOPERATION;
                    // The carrier call's return is passed to SetValue. Afterward OR_BOOLEEN gates
                    // the child writes, and OR_STRING becomes the carrier identifier for every
                    // zone and vehicle-type row, in place of the input ID_TRANSPORTEUR, which may
                    // be empty for operation "0".
                    loc2JObjetRetour.SetValue(true, loc2JTctransporteurWSBLL.pvgMiseajour(clsDonnee, loc2JTctransporteur, loc2JObjetEnvoi), "Operation successfully completed !!!");
                    // When OR_BOOLEEN is false, the item adds no result entry and no child rows
                    // are written. loc2JObjetRetour is shared across items, so the value left by
                    // the last item also sets the flag passed in finally.
                    if (loc2JObjetRetour.OR_BOOLEEN)
                    {
                        clsObjetRetour loc2JObjetRetour1 = new clsObjetRetour();
                        clsTctransporteurzonesWSBLL loc2JTctransporteurzonesWSBLL = new clsTctransporteurzonesWSBLL();
                        BOJ.clsTctransporteurzones loc2JTctransporteurzones = new BOJ.clsTctransporteurzones();
                        // One zone call is sent with TYPEOPERATION "2" and CODE_ZONE "0" for this
                        // carrier, before the per-zone calls with TYPEOPERATION "0". What each
                        // code does is defined in clsTctransporteurzonesWSBLL.
                        loc2JTctransporteurzones.ID_TRANSPORTEUR = loc2JObjetRetour.OR_STRING;
                        loc2JTctransporteurzones.CODE_ZONE = "0";
                        loc2JTctransporteurzones.TYPEOPERATION = "2";
                        loc2JObjetRetour1.SetValue(true, loc2JTctransporteurzonesWSBLL.pvgMiseajour(clsDonnee, loc2JTctransporteurzones, loc2JObjetEnvoi), "Operation successfully completed !!!");
                        // An empty zone list still gets the "2" call above and then no "0" calls.
                        // For two listed zones A and B, three calls run: one with "2" and code
                        // "0", then one with "0" for A and one for B.
                        if (loc2JTransaction.clsTctransporteurzoness.Count > 0)
                        {
                            foreach (DTO.clsTctransporteurzones loc2JTctransporteurzones1 in loc2JTransaction.clsTctransporteurzoness)
                            {
                                loc2JObjetRetour1 = new clsObjetRetour();
                                loc2JTctransporteurzonesWSBLL = new clsTctransporteurzonesWSBLL();
                                loc2JTctransporteurzones = new BOJ.clsTctransporteurzones();
                                // Every zone row uses the identifier returned by the carrier call,
                                // not anything from the zone DTO; only CODE_ZONE is copied from
                                // the input.
                                loc2JTctransporteurzones.ID_TRANSPORTEUR = loc2JObjetRetour.OR_STRING;
                                loc2JTctransporteurzones.CODE_ZONE = loc2JTctransporteurzones1.CODE_ZONE;
                                loc2JTctransporteurzones.TYPEOPERATION = "0";
                                loc2JObjetRetour1.SetValue(true, loc2JTctransporteurzonesWSBLL.pvgMiseajour(clsDonnee, loc2JTctransporteurzones, loc2JObjetEnvoi), "Operation successfully completed !!!");
                            }
                        }

                        // Vehicle types follow the same pattern as zones: one TYPEOPERATION "2"
                        // call with CODE_TYPEVEHICULE "0", then one TYPEOPERATION "0" call per
                        // listed type, all keyed by the carrier call's OR_STRING.
                        clsObjetRetour loc2JObjetRetour2 = new clsObjetRetour();
                        clsTctransporteurtypevehiculeWSBLL loc2JTctransporteurtypevehiculeWSBLL = new clsTctransporteurtypevehiculeWSBLL();
                        BOJ.clsTctransporteurtypevehicule loc2JTctransporteurtypevehicule = new BOJ.clsTctransporteurtypevehicule();
                        loc2JTctransporteurtypevehicule.ID_TRANSPORTEUR = loc2JObjetRetour.OR_STRING;
                        loc2JTctransporteurtypevehicule.CODE_TYPEVEHICULE = "0";
                        loc2JTctransporteurtypevehicule.TYPEOPERATION = "2";
                        loc2JObjetRetour2.SetValue(true, loc2JTctransporteurtypevehiculeWSBLL.pvgMiseajour(clsDonnee, loc2JTctransporteurtypevehicule, loc2JObjetEnvoi), "Operation successfully completed !!!");
                        if (loc2JTransaction.clsTctransporteurtypevehicules.Count > 0)
                        {
                            foreach (DTO.clsTctransporteurtypevehicule loc2JTctransporteurtypevehicule1 in loc2JTransaction.clsTctransporteurtypevehicules)
                            {
                                loc2JObjetRetour2 = new clsObjetRetour();
                                loc2JTctransporteurtypevehiculeWSBLL = new clsTctransporteurtypevehiculeWSBLL();
                                loc2JTctransporteurtypevehicule = new BOJ.clsTctransporteurtypevehicule();
                                loc2JTctransporteurtypevehicule.ID_TRANSPORTEUR = loc2JObjetRetour.OR_STRING;
                                loc2JTctransporteurtypevehicule.CODE_TYPEVEHICULE = loc2JTctransporteurtypevehicule1.CODE_TYPEVEHICULE;
                                loc2JTctransporteurtypevehicule.TYPEOPERATION = "0";
                                loc2JObjetRetour2.SetValue(true, loc2JTctransporteurtypevehiculeWSBLL.pvgMiseajour(clsDonnee, loc2JTctransporteurtypevehicule, loc2JObjetEnvoi), "Operation successfully completed !!!");
                            }
                        }

                        // One SUCCESS entry is added per item whose carrier call set OR_BOOLEEN,
                        // after both child sequences finish without throwing.
                        clsTctransporteur transaction = new clsTctransporteur();
                        transaction.clsResultat = new clsResultat();
                        transaction.clsResultat.SL_CODEMESSAGE = "SUCCESS";
                        transaction.clsResultat.SL_RESULTAT = "TRUE";
                        transaction.clsResultat.SL_MESSAGE = "Operation successfully completed !!!";
                        loc2JTransactions.Add(transaction);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException Ex)
            {
                // The SqlException handler precedes the general one, as C# requires for the more
                // specific type. Both stop the remaining items and append a FALSE entry with the
                // exception message, which, being added last, is what the caller receives.
                clsTctransporteur transaction = new clsTctransporteur();
                transaction.clsResultat = new clsResultat();
                transaction.clsResultat.SL_RESULTAT = "FALSE";
                transaction.clsResultat.SL_MESSAGE = Ex.Message;
                loc2JErreur = true;
                loc2JTransactions.Add(transaction);
            }
            catch (Exception ex)
            {
                // Catches everything else, including FormatException from the date and number
                // parsing and any exception thrown by the business-layer calls.
                clsTctransporteur transaction = new clsTctransporteur();
                transaction.clsResultat = new clsResultat();
                transaction.clsResultat.SL_RESULTAT = "FALSE";
                transaction.clsResultat.SL_MESSAGE = ex.Message;
                loc2JErreur = true;
                loc2JTransactions.Add(transaction);
            }
            finally
            {
                // Runs even after an exception. It passes true when an exception was caught or the
                // last OR_BOOLEAN read is false, and false otherwise. With an empty Objets list,
                // the loop never touches loc2JObjetRetour, so the flag depends on its initial
                // OR_BOOLEEN.
                clsDonnee.pvgTerminerTransaction(!loc2JObjetRetour.OR_BOOLEEN || loc2JErreur);
            }

            // Returns the last entry: after an exception that is the error entry, otherwise the
            // SUCCESS entry of the last item whose carrier call succeeded. If no entry was added,
            // as with an empty list or when no carrier call set OR_BOOLEEN, a new SUCCESS result
            // is returned.
            return loc2JTransactions.Count > 0 ? loc2JTransactions[loc2JTransactions.Count - 1] : new clsTctransporteur { clsResultat = new clsResultat { SL_CODEMESSAGE = "SUCCESS", SL_RESULTAT = "TRUE", SL_MESSAGE = "Operation successfully completed !!!" } };
        }
    }
}
