/*
 * Drives the transport service end to end: each test adds rows through a pvgMaj… job on the
 * service held in s, then reads them back through the matching pvgListe… and combo jobs and
 * asserts what comes back. Random ten-character values from U serve as names, codes and parent
 * keys, so a filter on them matches only the rows the test itself wrote, which lets Assert.Single
 * work beside other data. Transfert builds a fully filled transfer, Ajoute adds it and fetches it
 * back with its ID, Suivi posts a tracking entry, and Statuts makes sure the three transfer
 * statuses exist before flows that read them. The last tests check the rules every job shares:
 * mandatory-field messages, a missing request object, and whole-batch rollback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using Xunit;
using static GarbeRix.WCF.Tests.clsRequetes;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF.Tests
{
    // One test per job of the transport service, called as the program joins it, then the rules the jobs rest on.
    public class TransportJobsTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so each test gets its own
        /// service object; separation between tests' data comes from the unique values, not from
        /// this field.
        /// </summary>
        private readonly NorneLiaTransportLogisticServices s = new NorneLiaTransportLogisticServices();

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens; the first 10 are kept, enough to
        /// make a repeat across runs unlikely.
        /// </summary>
        private static string U() => Guid.NewGuid().ToString("N").Substring(0, 10);

        // ---------- B3 reference tables ----------

        [Fact]
        public void Etablissement_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajEtablissement(new List<clsEtablissement> { new clsEtablissement { ET_RAISONSOCIAL = nom, clsObjetEnvoi = Op() } }));
            // The add supplied no code, so the non-empty ET_CODEETABLISSEMENT shows the job
            // generated one.
            Assert.Single(s.pvgListeEtablissement(P()), x => x.ET_RAISONSOCIAL == nom && x.ET_CODEETABLISSEMENT != "");
            Assert.Single(s.pvgListeEtablissementCombo(P()), x => x.ET_RAISONSOCIAL == nom);
        }

        [Fact]
        public void Antenne_AddThenListByEtablissement()
        {
            // The parent code is a fresh value no other row uses, so the filtered listings must
            // hold exactly this antenna; the test relies on the add accepting such a parent.
            string nom = U(), etab = U();
            Ok(s.pvgMajAntenne(new List<clsAntenne> { new clsAntenne { AN_LIBELLEANTENNE = nom, ET_CODEETABLISSEMENT = etab, clsObjetEnvoi = Op() } }));
            Assert.Equal(nom, Assert.Single(s.pvgListeAntenne(P(etab))).AN_LIBELLEANTENNE);
            Assert.Equal(nom, Assert.Single(s.pvgListeAntenneCombo(P(etab))).AN_LIBELLEANTENNE);
        }

        [Fact]
        public void Exercice_AddThenList()
        {
            string code = "X" + U();
            Ok(s.pvgMajExercice(new List<clsExercice> { new clsExercice { EX_EXERCICE = code, EX_DATEDEBUT = "01/01/2031", EX_DATEFIN = "31/12/2031", EX_STATUT = "O", clsObjetEnvoi = Op() } }));
            // The listing filtered by the exercise code must hold only this row and keep the
            // status it was given.
            Assert.Equal("O", Assert.Single(s.pvgListeExercice(P(code))).EX_STATUT);
            Assert.Single(s.pvgListeExerciceCombo(P()), x => x.EX_EXERCICE == code && x.EX_STATUT == "O");
        }

        [Fact]
        public void JourneeTravail_AddThenListByAntenne()
        {
            string antenne = U();
            Ok(s.pvgMajJourneeTravail(new List<clsJourneetravail> { new clsJourneetravail { AN_CODEANTENNE = antenne, JT_DATEJOURNEETRAVAIL = "15/03/2026", JT_STATUT = "O", AG_CODEAGENT = "1", clsObjetEnvoi = Op() } }));
            // Filtering by the fresh antenna code isolates the one working day this test added.
            Assert.Equal("O", Assert.Single(s.pvgListeJourneeTravail(P(antenne, ""))).JT_STATUT);
            Assert.Equal("O", Assert.Single(s.pvgListeJourneeTravailCombo(P(antenne, ""))).JT_STATUT);
        }

        [Fact]
        public void Tcsociete_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTcsociete(new List<clsTcsociete> { new clsTcsociete { LIBELLE_SOCIETE = nom, clsObjetEnvoi = Op() } }));
            Assert.Single(s.pvgListeTcsociete(P()), x => x.LIBELLE_SOCIETE == nom);
            Assert.Single(s.pvgListeTcsocieteCombo(P()), x => x.LIBELLE_SOCIETE == nom);
        }

        [Fact]
        public void Tcagence_AddThenListBySociete()
        {
            string nom = U(), societe = U();
            // The fresh society key isolates the agency, and the listed row must keep the email
            // field as sent.
            Ok(s.pvgMajTcagence(new List<clsTcagence> { new clsTcagence { ID_SOCIETE = societe, LIBELLE_AGENCE = nom, TELEPHONE_AGENCE = "0102030405", EMAIL_AGENCE = "a@b.ci", clsObjetEnvoi = Op() } }));
            var agence = Assert.Single(s.pvgListeTcagence(P(societe)));
            Assert.Equal(nom, agence.LIBELLE_AGENCE);
            Assert.Equal("a@b.ci", agence.EMAIL_AGENCE);
            Assert.Equal(nom, Assert.Single(s.pvgListeTcagenceCombo(P(societe))).LIBELLE_AGENCE);
        }

        [Fact]
        public void Tcpays_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTcpays(new List<clsTcpays> { new clsTcpays { LIBELLE_PAYS = nom, STATUT_PAYS = "A", clsObjetEnvoi = Op() } }));
            Assert.Single(s.pvgListeTcpays(P()), x => x.LIBELLE_PAYS == nom && x.STATUT_PAYS == "A");
            Assert.Single(s.pvgListeTcpaysCombo(P()), x => x.LIBELLE_PAYS == nom);
        }

        [Fact]
        public void Tcpays_ChangeThenDelete()
        {
            string nom = U();
            Ok(s.pvgMajTcpays(new List<clsTcpays> { new clsTcpays { LIBELLE_PAYS = nom, STATUT_PAYS = "A", clsObjetEnvoi = Op() } }));
            // The add returns no key, so the ID is read back from the full listing by the unique
            // label.
            string id = s.pvgListeTcpays(P()).Find(x => x.LIBELLE_PAYS == nom).ID_PAYS;

            // This second call carries the ID with a changed label and status; the listing by ID
            // must then show both changes on a single row.
            Ok(s.pvgMajTcpays(new List<clsTcpays> { new clsTcpays { ID_PAYS = id, LIBELLE_PAYS = nom + "2", STATUT_PAYS = "I", clsObjetEnvoi = Op("1") } }));
            var pays = Assert.Single(s.pvgListeTcpays(P(id)));
            Assert.Equal(nom + "2", pays.LIBELLE_PAYS);
            Assert.Equal("I", pays.STATUT_PAYS);

            Ok(s.pvgMajTcpays(new List<clsTcpays> { new clsTcpays { ID_PAYS = id, clsObjetEnvoi = Op("2") } }));
            // After the third call, which carries only the key, the listing by that ID answers one
            // row flagged FALSE: an empty result comes back as a single placeholder row, not an
            // empty list.
            Assert.Equal("FALSE", Assert.Single(s.pvgListeTcpays(P(id))).clsResultat.SL_RESULTAT);
        }

        [Fact]
        public void Tcville_AddThenListByPays()
        {
            string nom = U(), pays = U();
            // The ville is filed under a fresh pays key, so the listing by that key returns just
            // this row.
            Ok(s.pvgMajTcville(new List<clsTcville> { new clsTcville { ID_PAYS = pays, LIBELLE_VILLE = nom, clsObjetEnvoi = Op() } }));
            Assert.Equal(nom, Assert.Single(s.pvgListeTcville(P(pays))).LIBELLE_VILLE);
            Assert.Equal(nom, Assert.Single(s.pvgListeTcvilleCombo(P(pays))).LIBELLE_VILLE);
        }

        [Fact]
        public void Tccommune_AddThenListByVille()
        {
            string nom = U(), ville = U();
            // Same pattern one level down: a commune under a fresh ville key.
            Ok(s.pvgMajTccommune(new List<clsTccommune> { new clsTccommune { ID_VILLE = ville, LIBELLE_COMMUNE = nom, clsObjetEnvoi = Op() } }));
            Assert.Equal(nom, Assert.Single(s.pvgListeTccommune(P(ville))).LIBELLE_COMMUNE);
            Assert.Equal(nom, Assert.Single(s.pvgListeTccommuneCombo(P(ville))).LIBELLE_COMMUNE);
        }

        [Fact]
        public void Tctypepiece_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTctypepiece(new List<clsTctypepiece> { new clsTctypepiece { LIBELLE_TYPEPIECE = nom, clsObjetEnvoi = Op() } }));
            Assert.Single(s.pvgListeTctypepiece(P()), x => x.LIBELLE_TYPEPIECE == nom);
            Assert.Single(s.pvgListeTctypepieceCombo(P()), x => x.LIBELLE_TYPEPIECE == nom);
        }

        [Fact]
        public void Tcmodelivraison_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTcmodelivraison(new List<clsTcmodelivraison> { new clsTcmodelivraison { LIBELLE_MODELIVRAISON = nom, STATUT_MODELIVRAISON = "A", clsObjetEnvoi = Op() } }));
            Assert.Single(s.pvgListeTcmodelivraison(P()), x => x.LIBELLE_MODELIVRAISON == nom && x.STATUT_MODELIVRAISON == "A");
            Assert.Single(s.pvgListeTcmodelivraisonCombo(P()), x => x.LIBELLE_MODELIVRAISON == nom);
        }

        [Fact]
        public void Tcmoyenpaiement_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTcmoyenpaiement(new List<clsTcmoyenpaiement> { new clsTcmoyenpaiement { LIBELLE_MOYENPAIEMENT = nom, STATUT_MOYENPAIEMENT = "A", clsObjetEnvoi = Op() } }));
            Assert.Single(s.pvgListeTcmoyenpaiement(P()), x => x.LIBELLE_MOYENPAIEMENT == nom && x.STATUT_MOYENPAIEMENT == "A");
            Assert.Single(s.pvgListeTcmoyenpaiementCombo(P()), x => x.LIBELLE_MOYENPAIEMENT == nom);
        }

        [Fact]
        public void Tccontacte_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTccontacte(new List<clsTccontacte> { new clsTccontacte { CT_NOMETPRENOMS = nom, CT_EMAIL = "c@d.ci", CT_TELEPHONE = "0707070707", CT_MESSAGE = "Bonjour", CT_DATESAISIE = "10/12/2026", CT_PUBLIER = "O", clsObjetEnvoi = Op() } }));
            Assert.Single(s.pvgListeTccontacte(P()), x => x.CT_NOMETPRENOMS == nom && x.CT_MESSAGE == "Bonjour");
            Assert.Single(s.pvgListeTccontacteCombo(P()), x => x.CT_NOMETPRENOMS == nom);
        }

        [Fact]
        public void Tcplancomptable_AddThenListBySociete()
        {
            string nom = U(), societe = U();
            Ok(s.pvgMajTcplancomptable(new List<clsTcplancomptable> { new clsTcplancomptable { ID_SOCIETE = societe, LIBELLE_PLANCOMPTABLE = nom, NUMCOMPTE_PLANCOMPTABLE = "411000", clsObjetEnvoi = Op() } }));
            var compte = Assert.Single(s.pvgListeTcplancomptable(P(societe)));
            Assert.Equal(nom, compte.LIBELLE_PLANCOMPTABLE);
            Assert.Equal("411000", compte.NUMCOMPTE_PLANCOMPTABLE);
            Assert.Equal(nom, Assert.Single(s.pvgListeTcplancomptableCombo(P(societe))).LIBELLE_PLANCOMPTABLE);
        }

        [Fact]
        public void Tctypeclients_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTctypeclients(new List<clsTctypeclients> { new clsTctypeclients { TY_LIBELLETYPECLIENT = nom, clsObjetEnvoi = Op() } }));
            // As for the other code tables, the listing must show a generated, non-empty
            // TY_CODETYPECLIENT.
            Assert.Single(s.pvgListeTctypeclients(P()), x => x.TY_LIBELLETYPECLIENT == nom && x.TY_CODETYPECLIENT != "");
            Assert.Single(s.pvgListeTctypeclientsCombo(P()), x => x.TY_LIBELLETYPECLIENT == nom);
        }

        [Fact]
        public void Tcstatutclient_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTcstatutclient(new List<clsTcstatutclient> { new clsTcstatutclient { ST_LIBELLESTATUTCLIENT = nom, clsObjetEnvoi = Op() } }));
            Assert.Single(s.pvgListeTcstatutclient(P()), x => x.ST_LIBELLESTATUTCLIENT == nom && x.ST_CODESTATUTCLIENT != "");
            Assert.Single(s.pvgListeTcstatutclientCombo(P()), x => x.ST_LIBELLESTATUTCLIENT == nom);
        }

        [Fact]
        public void Tctypevehicule_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTctypevehicule(new List<clsTctypevehicule> { new clsTctypevehicule { LIBELLE_TYPEVEHICULE = nom, clsObjetEnvoi = Op() } }));
            // The vehicle type also gets a generated CODE_TYPEVEHICULE, which the carrier test
            // later links by.
            Assert.Single(s.pvgListeTctypevehicule(P()), x => x.LIBELLE_TYPEVEHICULE == nom && x.CODE_TYPEVEHICULE != "");
            Assert.Single(s.pvgListeTctypevehiculeCombo(P()), x => x.LIBELLE_TYPEVEHICULE == nom);
        }

        [Fact]
        public void Tczones_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTczones(new List<clsTczones> { new clsTczones { LIBELLE_ZONE = nom, clsObjetEnvoi = Op() } }));
            Assert.Single(s.pvgListeTczones(P()), x => x.LIBELLE_ZONE == nom && x.CODE_ZONE != "");
            Assert.Single(s.pvgListeTczonesCombo(P()), x => x.LIBELLE_ZONE == nom);
        }

        [Fact]
        public void Tctransfertstatut_AddThenList()
        {
            string nom = U();
            Ok(s.pvgMajTctransfertstatut(new List<clsTctransfertstatut> { new clsTctransfertstatut { ST_LIBELLESTATUTTRANSFERT = nom, clsObjetEnvoi = Op() } }));
            // Status codes are generated here, while Statuts below adds fixed codes 01 to 03
            // itself.
            Assert.Single(s.pvgListeTctransfertstatut(P()), x => x.ST_LIBELLESTATUTTRANSFERT == nom && x.ST_CODESTATUTTRANSFERT != "");
            Assert.Single(s.pvgListeTctransfertstatutCombo(P()), x => x.ST_LIBELLESTATUTTRANSFERT == nom);
        }

        [Fact]
        public void Tccompagnietransport_AddThenListByAgence()
        {
            string nom = U(), agence = U();
            Ok(s.pvgMajTccompagnietransport(new List<clsTccompagnietransport> { new clsTccompagnietransport { LIBELLE_COMPAGNIETRANSPORT = nom, ID_AGENCE = agence, TELEPHONE_COMPAGNIETRANSPORT = "0101010101", EMAIL_COMPAGNIETRANSPORT = "t@r.ci", NOMREPRESENTANT_COMPAGNIETRANSPORT = "Kone", DATESAISIE_COMPAGNIETRANSPORT = "10/12/2026", ID_UTILISATEUR = "1", clsObjetEnvoi = Op() } }));
            // Filtering by the fresh agency must return exactly this company with its
            // representative name kept.
            var compagnie = Assert.Single(s.pvgListeTccompagnietransport(P(agence)));
            Assert.Equal(nom, compagnie.LIBELLE_COMPAGNIETRANSPORT);
            Assert.Equal("Kone", compagnie.NOMREPRESENTANT_COMPAGNIETRANSPORT);
            Assert.Equal(nom, Assert.Single(s.pvgListeTccompagnietransportCombo(P(agence))).LIBELLE_COMPAGNIETRANSPORT);
        }

        // ---------- B4 users ----------

        [Fact]
        public void Tcutilisateurs_AddListAndLogin()
        {
            string agence = U(), login = U();
            // The password is sent in clear text here and read back only through pvgLogin.
            Ok(s.pvgMajTcutilisateurs(new List<clsTcutilisateurs> { new clsTcutilisateurs { ID_AGENCE = agence, NOMPRENOMS_UTILISATEUR = "Awa Traore", TELEPHONE_UTILISATEUR = "0505050505", EMAIL_UTILISATEUR = "awa@x.ci", LOGIN_UTILISATEUR = login, MOTDEPASSE_UTILISATEUR1 = "secret", UP_CODETCUTILISATEURSPRIFILE = "01", clsObjetEnvoi = Op() } }));
            var utilisateur = Assert.Single(s.pvgListeTcutilisateurs(P(agence)), x => x.LOGIN_UTILISATEUR == login);
            // The user listing blanks the password column even for the row just written.
            Assert.Equal("", utilisateur.MOTDEPASSE_UTILISATEUR1);
            string id = utilisateur.ID_UTILISATEUR;
            // The combo for the fresh agency holds one user and must give the same ID as the full
            // listing.
            Assert.Equal(id, Assert.Single(s.pvgListeTcutilisateursCombo(P(agence))).ID_UTILISATEUR);

            // pvgLogin matches on login and password together; the right pair yields a TRUE row
            // carrying the same user ID.
            var connecte = Assert.Single(s.pvgLogin(P(login, "secret")));
            Assert.Equal("TRUE", connecte.clsResultat.SL_RESULTAT);
            Assert.Equal(id, connecte.ID_UTILISATEUR);
            // A wrong password finds no row, and the job answers that with a single FALSE row.
            Assert.Equal("FALSE", Assert.Single(s.pvgLogin(P(login, "wrong"))).clsResultat.SL_RESULTAT);
        }

        [Fact]
        public void QrCodeOperateurAndQrCode_AddThenList()
        {
            string nom = U(), utilisateur = U();
            Ok(s.pvgMajTcutilisateursqrcodeoperateur(new List<clsTcutilisateursqrcodeoperateur> { new clsTcutilisateursqrcodeoperateur { OP_NOMOPERATEURQRCODE = nom, clsObjetEnvoi = Op() } }));
            // The operator ID is generated by the add, so it is read back by the unique operator
            // name.
            string operateur = Assert.Single(s.pvgListeTcutilisateursqrcodeoperateur(P()), x => x.OP_NOMOPERATEURQRCODE == nom).OP_IDOPERATEURQRCODE;
            Assert.Single(s.pvgListeTcutilisateursqrcodeoperateurCombo(P()), x => x.OP_IDOPERATEURQRCODE == operateur);

            Ok(s.pvgMajTcutilisateursqrcode(new List<clsTcutilisateursqrcode> { new clsTcutilisateursqrcode { ID_UTILISATEUR = utilisateur, QR_URLQRCODE = "q.png", QR_STATUTQRCODE = "A", OP_IDOPERATEURQRCODE = operateur, clsObjetEnvoi = Op() } }));
            // The QR code is filed under a fresh user key, so the listing by it holds only this
            // code.
            var qr = Assert.Single(s.pvgListeTcutilisateursqrcode(P(utilisateur)));
            Assert.Equal("q.png", qr.QR_URLQRCODE);
            Assert.Equal(operateur, qr.OP_IDOPERATEURQRCODE);
            Assert.Equal(utilisateur, Assert.Single(s.pvgListeTcutilisateursqrcodeCombo(P(utilisateur))).ID_UTILISATEUR);
            // A batch whose second code takes an existing key is refused whole.
            string autre = U();
            // The first item is new for another fresh user; the second reuses the ID_QRCODE just
            // read, which makes the batch fail.
            var refuse = s.pvgMajTcutilisateursqrcode(new List<clsTcutilisateursqrcode> { new clsTcutilisateursqrcode { ID_UTILISATEUR = autre, QR_URLQRCODE = "r.png", QR_STATUTQRCODE = "A", OP_IDOPERATEURQRCODE = operateur, clsObjetEnvoi = Op() },
                new clsTcutilisateursqrcode { ID_QRCODE = qr.ID_QRCODE, ID_UTILISATEUR = autre, QR_URLQRCODE = "s.png", QR_STATUTQRCODE = "A", OP_IDOPERATEURQRCODE = operateur, clsObjetEnvoi = Op() } });
            Assert.Equal("FALSE", refuse.clsResultat.SL_RESULTAT);
            // The first item must not have been kept either; testing ID_QRCODE != null lets the
            // FALSE placeholder row, which has no ID, pass.
            Assert.DoesNotContain(s.pvgListeTcutilisateursqrcode(P(autre)), x => x.ID_QRCODE != null);
        }

        // ---------- tariffs, tracking devices, payments ----------

        [Fact]
        public void Tctarification_AddThenListByCommunes()
        {
            string depart = U();
            // Amounts use a comma as decimal mark, and the listing is parsed with French culture,
            // so "12,5" must read back as 12.5.
            Ok(s.pvgMajTctarification(new List<clsTctarification> { new clsTctarification { ID_COMMUNEDEPART = depart, ID_COMMUNEARRIVEE = "2", ID_MODELIVRAISON = "1", MONTANT = "12,5", clsObjetEnvoi = Op() } }));
            var tarif = Assert.Single(s.pvgListeTctarification(P(depart, "2", "1")));
            Assert.Equal(12.5, double.Parse(tarif.MONTANT, new System.Globalization.CultureInfo("fr-FR")));
            // The combo filters by departure commune only, yet must return the same tariff.
            Assert.Equal(tarif.ID_TARIFICATION, Assert.Single(s.pvgListeTctarificationCombo(P(depart))).ID_TARIFICATION);
            // A delete needs only the key.
            Ok(s.pvgMajTctarification(new List<clsTctarification> { new clsTctarification { ID_TARIFICATION = tarif.ID_TARIFICATION, clsObjetEnvoi = Op("2") } }));
            // After the delete, no row with that ID remains for the three filter values.
            Assert.DoesNotContain(s.pvgListeTctarification(P(depart, "2", "1")), x => x.ID_TARIFICATION == tarif.ID_TARIFICATION);
            // A batch whose second amount is written with a point is refused whole.
            var refuse = s.pvgMajTctarification(new List<clsTctarification> { new clsTctarification { ID_COMMUNEDEPART = depart, ID_COMMUNEARRIVEE = "2", ID_MODELIVRAISON = "1", MONTANT = "12,5", clsObjetEnvoi = Op() },
                new clsTctarification { ID_COMMUNEDEPART = depart, ID_COMMUNEARRIVEE = "2", ID_MODELIVRAISON = "1", MONTANT = "12.5", clsObjetEnvoi = Op() } });
            Assert.Equal("FALSE", refuse.clsResultat.SL_RESULTAT);
            // Neither item of the refused batch may remain; with the earlier tariff deleted, any
            // listed row with an ID would be a leftover of that batch.
            Assert.DoesNotContain(s.pvgListeTctarification(P(depart, "2", "1")), x => x.ID_TARIFICATION != null);
        }

        [Fact]
        public void Tcgpstracker_AddThenList()
        {
            string serie = U();
            Ok(s.pvgMajTcgpstracker(new List<clsTcgpstracker> { new clsTcgpstracker { LIBELLEDEVICE = "Balise", NUMSERIE = serie, clsObjetEnvoi = Op() } }));
            // The device is found by its unique serial number, and the combo must list it under
            // the same ID_DEVICE.
            var balise = Assert.Single(s.pvgListeTcgpstracker(P()), x => x.NUMSERIE == serie && x.LIBELLEDEVICE == "Balise");
            Assert.Single(s.pvgListeTcgpstrackerCombo(P()), x => x.ID_DEVICE == balise.ID_DEVICE);
        }

        [Fact]
        public void Cinetpay_AddThenListByCountry()
        {
            string pays = U();
            Ok(s.pvgMajCinetpay(new List<clsCinetpay> { new clsCinetpay { CountryID = pays, apikey = "k", site_id = "s1", currency = "XOF", customer_country = "CI", customer_state = "AB", customer_zip_code = "00225", clsObjetEnvoi = Op() } }));
            // Payment settings are filed under a fresh country key, so the listing by it returns
            // exactly this row.
            var cinetpay = Assert.Single(s.pvgListeCinetpay(P(pays)));
            Assert.Equal("s1", cinetpay.site_id);
            Assert.Equal("XOF", cinetpay.currency);
            Assert.Equal("s1", Assert.Single(s.pvgListeCinetpayCombo(P(pays))).site_id);
        }

        [Fact]
        public void CinetpaySuccess_AddThenListByTransaction()
        {
            string transaction = U();
            Ok(s.pvgMajCinetpaySuccess(new List<clsCinetpay_success> { new clsCinetpay_success { id_cinetrans = transaction, id_utilisateur = "1", montant = "1500,5", date_paiement = "10/12/2026", clsObjetEnvoi = Op() } }));
            // This amount is compared as the same text it was sent with, comma included, rather
            // than parsed.
            Assert.Equal("1500,5", Assert.Single(s.pvgListeCinetpaySuccess(P(transaction))).montant);
            Assert.Equal(transaction, Assert.Single(s.pvgListeCinetpaySuccessCombo(P(transaction))).id_cinetrans);
        }

        [Fact]
        public void Tctransactionpaiement_AddThenListByTransfert()
        {
            string transfert = U();
            Ok(s.pvgMajTctransactionpaiement(new List<clsTctransactionpaiement> { new clsTctransactionpaiement { ID_TRANSFERTS = transfert, ID_MOYENPAIEMENT = "1", ID_PLANCOMPTABLE = "1", ID_TYPESCHEMACOMPTABLE = "1", ID_UTILISATEUR = "1", LIBELLE_TRANSACTION = "Paiement", MONTANTDEBITTRANSACTION = "0", MONTANTCREDITTRANSACTION = "2500,5", NUMEROPIECETRANSACTION = "P1", NUMEROSEQUENCETRANSACTION = "1", REFTRANSACTION = "R1", STATUTTRANSACTION = "A", DATESAISIETRANSACTION = "10/12/2026", clsObjetEnvoi = Op() } }));
            var paiement = Assert.Single(s.pvgListeTctransactionpaiement(P(transfert)));
            Assert.Equal("Paiement", paiement.LIBELLE_TRANSACTION);
            // The credit amount is parsed with French culture, so "2500,5" reads as 2500.5.
            Assert.Equal(2500.5, double.Parse(paiement.MONTANTCREDITTRANSACTION, new System.Globalization.CultureInfo("fr-FR")));
            Assert.Equal(paiement.ID_TRANSACTION, Assert.Single(s.pvgListeTctransactionpaiementCombo(P(transfert))).ID_TRANSACTION);
        }

        // ---------- clients ----------

        [Fact]
        public void Tcclients_AddThenListAndTurnover()
        {
            string agence = U(), nom = U();
            Ok(s.pvgMajTcclients(new List<clsTcclients> { new clsTcclients { CL_CODECLIENT = U(), ID_AGENCE = agence, CL_NOMPRENOMSCLIENT = nom, CL_EMAILCLIENT = "cl@x.ci", CL_TELEPHONECLIENT = "0606060606", CL_ADRESSECLIENT = "Cocody", ID_PAYS = "1", ID_VILLE = "1", ID_COMMUNE = "1", CL_DATESAISIE = "10/12/2026", CL_CODEPOSTALCLIENT = "00225", TY_CODETYPECLIENT = "01", ST_CODESTATUTCLIENT = "01", ID_UTILISATEUR = "1", clsObjetEnvoi = Op() } }));
            Assert.Equal(nom, Assert.Single(s.pvgListeTcclients(P(agence, ""))).CL_NOMPRENOMSCLIENT);
            Assert.Equal(nom, Assert.Single(s.pvgListeTcclientsCombo(P(agence))).CL_NOMPRENOMSCLIENT);
            var ca = Assert.Single(s.pvgListeTcclientsPlusChiffreAffaire(P(agence, "")));
            Assert.Equal(nom, ca.CL_NOMPRENOMSCLIENT);
            // With no transfer yet, the turnover listing still returns the client, with
            // NOMBREEXPEDITION "0".
            Assert.Equal("0", ca.NOMBREEXPEDITION);
            // Listed after a whole total, a total with decimals keeps them.
            Ok(s.pvgMajTcclients(new List<clsTcclients> { new clsTcclients { CL_CODECLIENT = U(), ID_AGENCE = agence, CL_NOMPRENOMSCLIENT = nom + "B", CL_EMAILCLIENT = "cl@x.ci", CL_TELEPHONECLIENT = "0707070707", CL_ADRESSECLIENT = "Cocody", ID_PAYS = "1", ID_VILLE = "1", ID_COMMUNE = "1", CL_DATESAISIE = "10/12/2026", CL_CODEPOSTALCLIENT = "00225", TY_CODETYPECLIENT = "01", ST_CODESTATUTCLIENT = "01", ID_UTILISATEUR = "1", clsObjetEnvoi = Op() } }));
            var transfert = Transfert(agence, "01", "9100,75");
            // Index 1 takes the second client in listing order, which the test expects to be the
            // one named with the "B" suffix.
            transfert.CL_IDCLIENT = s.pvgListeTcclients(P(agence, ""))[1].CL_IDCLIENT;
            Ajoute(transfert);
            // The first client's total is zero, and this one's decimal total must still come back
            // as "9100,75".
            Assert.Equal("9100,75", s.pvgListeTcclientsPlusChiffreAffaire(P(agence, ""))[1].CHIFFREAFFAIRES);
            // A batch whose second date does not parse is refused whole; a delete needs only the key.
            System.Func<string, clsTcclients> client = date => new clsTcclients { CL_CODECLIENT = U(), ID_AGENCE = agence, CL_NOMPRENOMSCLIENT = nom + "C", CL_EMAILCLIENT = "cl@x.ci", CL_TELEPHONECLIENT = "0808080808", CL_ADRESSECLIENT = "Cocody", ID_PAYS = "1", ID_VILLE = "1", ID_COMMUNE = "1", CL_DATESAISIE = date, CL_CODEPOSTALCLIENT = "00225", TY_CODETYPECLIENT = "01", ST_CODESTATUTCLIENT = "01", ID_UTILISATEUR = "1", clsObjetEnvoi = Op() };
            // The second date names a day that does not exist, so the whole batch is refused and
            // neither client is added.
            var refuse = s.pvgMajTcclients(new List<clsTcclients> { client("10/12/2026"), client("31/02/2026") });
            Assert.Equal("FALSE", refuse.clsResultat.SL_RESULTAT);
            // This call carries only the second client's key and user; afterwards only the first
            // client remains, even though a transfer refers to the removed one.
            Ok(s.pvgMajTcclients(new List<clsTcclients> { new clsTcclients { CL_IDCLIENT = transfert.CL_IDCLIENT, ID_UTILISATEUR = "1", clsObjetEnvoi = Op("2") } }));
            Assert.Equal(nom, Assert.Single(s.pvgListeTcclients(P(agence, ""))).CL_NOMPRENOMSCLIENT);
        }

        // ---------- transfers ----------

        // The statuses the flows and the dashboard know: 01 waiting, 02 in transit, 03 delivered.
        private void Statuts()
        {
            // A status counts as present when its listing row is flagged TRUE; only missing codes
            // are added, so repeated calls do not duplicate statuses.
            foreach (string code in new[] { "01", "02", "03" })
                if (s.pvgListeTctransfertstatut(P(code))[0].clsResultat.SL_RESULTAT != "TRUE")
                    Ok(s.pvgMajTctransfertstatut(new List<clsTctransfertstatut> { new clsTctransfertstatut { ST_CODESTATUTTRANSFERT = code, ST_LIBELLESTATUTTRANSFERT = "Statut " + code, clsObjetEnvoi = Op() } }));
        }

        /// <summary>
        /// Builds a transfer with every field filled and an empty ID_TRANSFERTS for a new row.
        /// CODETRACKING and REFERENCE_TRANSFERT come from U, so each built transfer can be found
        /// again; decimal fields use a comma, and the cost defaults to 5000.
        /// </summary>
        private static clsTctransferts Transfert(string vppAgence, string vppStatut, string vppCout = "5000") => new clsTctransferts
        {
            ID_TRANSFERTS = "", ID_DEVICE = "1", ID_AGENCE = vppAgence, NOMPRENOMSEXPEDITEUR = "Yao Kouassi", TELEPHONEEXPEDITEUR = "0701020304", EMAILEXPEDITEUR = "",
            ID_TYPEPIECEEXPEDITEUR = "1", NOMPRENOMSDESTINATAIRE = "Awa Kone", TELEPHONEDESTINATAIRE = "0505050505", ID_TYPEPIECEDESTINATAIRE = "1", CODETRACKING = U(),
            ID_MODELIVRAISON = "1", DATE_SAISIETRANSFERT = "10/12/2026", DATE_DEPARTTRANSFERT = "11/12/2026", DATE_ARRIVEETRANSFERT = "14/12/2026", DATE_RETRAITTRANSFERT = "15/12/2026",
            STATUT_TRANSFERT = "A", ID_COMMUNEDEPART = "1", ID_COMMUNEARRIVEE = "2", ADRESSE_DEPART = "Abidjan", ADRESSE_LIVRAISON = "Bouake", ID_TRANSPORTEUR = "1",
            POIDSCOLIS = "2,5", LONGUEUR = "40", LARGEUR = "30", HAUTEUR = "20", VOLUMECOLIS = "0,024", COUT_TRANSFERT = vppCout, ID_UTILISATEUR = "1", CL_IDCLIENT = "1",
            COMMENTAIRE_LIVRAISON = "Fragile", REFERENCE_TRANSFERT = U(), ST_CODESTATUTTRANSFERT = vppStatut, clsObjetEnvoi = Op()
        };

        // Adds the transfer through pvgMajTctransferts and gives it back as listed, with its ID.
        private clsTctransferts Ajoute(clsTctransferts vppTransfert)
        {
            Ok(s.pvgMajTctransferts(new List<clsTctransferts> { vppTransfert }));
            // Looks the transfer up by its tracking code among the agency's transfers, since the
            // add call answers no ID.
            return Assert.Single(s.pvgListeTctransferts(P(vppTransfert.ID_AGENCE, "")), x => x.CODETRACKING == vppTransfert.CODETRACKING);
        }

        /// <summary>
        /// Posts one tracking entry with fixed coordinates and device; only transfer, status, date
        /// and commune vary between calls.
        /// </summary>
        private clsTcsuivietransfert Suivi(string vppTransfert, string vppStatut, string vppDate, string vppCommune = "1") => Ok(s.pvgMajTcsuivietransfert(new List<clsTcsuivietransfert> { new clsTcsuivietransfert {
            ID_TRANSFERTS = vppTransfert, ID_AGENCE = "1", ID_DEVICE = "1", LONGITUDE = "-4,0083", LATITUDE = "5,3599", TIMESTAMP = "1796900000", DATESAISIE = vppDate,
            ST_CODESTATUTSUIVIETRANSFERT = vppStatut, ID_COMMUNE = vppCommune, clsObjetEnvoi = Op() } }));

        [Fact]
        public void Tctransferts_StatusAfterEachStep()
        {
            Statuts();
            string agence = U(), mailClient = U() + "@client.local", mailExpediteur = U() + "@client.local";
            Ok(s.pvgMajTcclients(new List<clsTcclients> { new clsTcclients { CL_CODECLIENT = U(), ID_AGENCE = agence, CL_NOMPRENOMSCLIENT = "Yao Kouassi", CL_EMAILCLIENT = mailClient, CL_TELEPHONECLIENT = "0701020304", CL_ADRESSECLIENT = "Cocody", ID_PAYS = "1", ID_VILLE = "1", ID_COMMUNE = "1", CL_DATESAISIE = "10/12/2026", CL_CODEPOSTALCLIENT = "00225", TY_CODETYPECLIENT = "01", ST_CODESTATUTCLIENT = "01", ID_UTILISATEUR = "1", clsObjetEnvoi = Op() } }));
            var envoi = Transfert(agence, "01");
            // Links the transfer to the client just added, found alone under the fresh agency.
            envoi.CL_IDCLIENT = Assert.Single(s.pvgListeTcclients(P(agence, ""))).CL_IDCLIENT;

            var ajoute = Ajoute(envoi);
            Assert.Equal("01", ajoute.ST_CODESTATUTTRANSFERT);
            // The listed transfer carries its client's email, which the test later compares
            // against the sender's.
            Assert.Equal(mailClient, ajoute.CL_EMAILCLIENT);
            Assert.Equal(5000, double.Parse(ajoute.COUT_TRANSFERT, new System.Globalization.CultureInfo("fr-FR")));
            Assert.Equal(2.5, double.Parse(ajoute.POIDSCOLIS, new System.Globalization.CultureInfo("fr-FR")));

            // The same object is reused with its new ID and status 02 so that every other field
            // stays as added.
            envoi.ID_TRANSFERTS = ajoute.ID_TRANSFERTS; envoi.ST_CODESTATUTTRANSFERT = "02"; envoi.clsObjetEnvoi = Op("1");
            Ok(s.pvgMajTctransfertsSimplifier(new List<clsTctransferts> { envoi }));
            Assert.Equal("02", Assert.Single(s.pvgListeTctransferts(P(agence, ajoute.ID_TRANSFERTS))).ST_CODESTATUTTRANSFERT);
            // One message must have been recorded for the client's address by the time the status
            // changes to in transit.
            Assert.Equal(1, MailTests.Recus(mailClient).Count);

            // The delivery call also brings a new sender phone and a fresh sender email.
            envoi.ST_CODESTATUTTRANSFERT = "03"; envoi.TELEPHONEEXPEDITEUR = "0799999999"; envoi.EMAILEXPEDITEUR = mailExpediteur;
            Ok(s.pvgMajTctransfertsSimplifierValidationExpeditionsLivraison(new List<clsTctransferts> { envoi }));
            var livre = Assert.Single(s.pvgListeTctransferts(P(agence, ajoute.ID_TRANSFERTS)));
            Assert.Equal("03", livre.ST_CODESTATUTTRANSFERT);
            // After validation, the transfer's client email equals the sender's new address, so
            // the job linked it to a client carrying that address.
            Assert.Equal(mailExpediteur, livre.CL_EMAILCLIENT);
            // Exactly one message reaches the new sender address on delivery.
            Assert.Equal(1, MailTests.Recus(mailExpediteur).Count);
        }

        [Fact]
        public void TransfertValidation_AddGetsItsOwnNumberWhateverRequestItCarries()
        {
            string agence = U();
            var existant = Ajoute(Transfert(agence, "01"));
            var envoi = Transfert(agence, "01");
            // The new transfer carries an existing ID, yet the validation job must add it as a
            // separate row.
            envoi.ID_TRANSFERTS = existant.ID_TRANSFERTS; envoi.EMAILEXPEDITEUR = U() + "@client.local";
            Ok(s.pvgMajTctransfertsSimplifierValidationExpeditionsLivraison(new List<clsTctransferts> { envoi }));
            var liste = s.pvgListeTctransferts(P(agence, ""));
            // The existing transfer keeps its own reference, so nothing was overwritten.
            Assert.Equal(existant.REFERENCE_TRANSFERT, Assert.Single(liste, x => x.ID_TRANSFERTS == existant.ID_TRANSFERTS).REFERENCE_TRANSFERT);
            // The new reference is stored under a different ID than the one sent.
            Assert.NotEqual(existant.ID_TRANSFERTS, Assert.Single(liste, x => x.REFERENCE_TRANSFERT == envoi.REFERENCE_TRANSFERT).ID_TRANSFERTS);
        }

        [Fact]
        public void FactureAPayer_ListsTheTransferUntilItIsPaid()
        {
            var transfert = Ajoute(Transfert(U(), "01", "7500,5"));
            // An unpaid transfer is listed by its reference as an invoice to pay, with the same
            // transfer ID.
            var facture = Assert.Single(s.pvgChargerDansDataSetFactureAPayer(P(transfert.REFERENCE_TRANSFERT)));
            Assert.Equal(transfert.ID_TRANSFERTS, facture.ID_TRANSFERTS);
            // The payment link must end with the reference as query value.
            Assert.EndsWith("paiement?reference=" + transfert.REFERENCE_TRANSFERT, facture.URL_PAYEMENT);

            Ok(s.pvgMajTctransactionpaiement(new List<clsTctransactionpaiement> { new clsTctransactionpaiement { ID_TRANSFERTS = transfert.ID_TRANSFERTS, ID_MOYENPAIEMENT = "1", ID_PLANCOMPTABLE = "1", ID_TYPESCHEMACOMPTABLE = "1", ID_UTILISATEUR = "1", LIBELLE_TRANSACTION = "Paiement", MONTANTDEBITTRANSACTION = "0", MONTANTCREDITTRANSACTION = "7500,5", NUMEROPIECETRANSACTION = "P1", NUMEROSEQUENCETRANSACTION = "1", REFTRANSACTION = "R1", STATUTTRANSACTION = "A", DATESAISIETRANSACTION = "10/12/2026", clsObjetEnvoi = Op() } }));
            // Once a payment row for the full amount exists, the same lookup answers a single
            // FALSE row.
            Assert.Equal("FALSE", Assert.Single(s.pvgChargerDansDataSetFactureAPayer(P(transfert.REFERENCE_TRANSFERT))).clsResultat.SL_RESULTAT);
        }

        [Fact]
        public void TctransfertsCombo_ListsByAgence()
        {
            var transfert = Ajoute(Transfert(U(), "01"));
            // The fresh agency holds only this transfer, so the combo returns it alone with the
            // sender's name.
            var combo = Assert.Single(s.pvgListeTctransfertsCombo(P(transfert.ID_AGENCE)));
            Assert.Equal(transfert.ID_TRANSFERTS, combo.ID_TRANSFERTS);
            Assert.Equal("Yao Kouassi", combo.NOMPRENOMSEXPEDITEUR);
        }

        [Fact]
        public void Tctransfertsdemande_AddThenListByAgence()
        {
            string agence = U();
            Ok(s.pvgMajTctransfertsdemande(new List<clsTctransfertsdemande> { new clsTctransfertsdemande {
                ID_TRANSFERTSDEMANDE = "", ID_AGENCE = agence, NOMPRENOMSEXPEDITEUR = "Yao Kouassi", TELEPHONEEXPEDITEUR = "0701020304", EMAILEXPEDITEUR = U() + "@client.local",
                NOMPRENOMSDESTINATAIRE = "Awa Kone", TELEPHONEDESTINATAIRE = "0505050505", DATE_SAISIETRANSFERTSDEMANDE = "10/12/2026", ADRESSE_LIVRAISON = "Bouake", ADRESSE_DEPART = "Abidjan",
                TYPEDECOLIS = "Carton", NBRECOLOIS = "3", POIDSCOLIS = "12,5", LONGUEUR = "40", LARGEUR = "", HAUTEUR = "", VOLUMECOLIS = "", COMMENTAIRE_SPECIAL = "Fragile", clsObjetEnvoi = Op() } }));
            var demande = Assert.Single(s.pvgListeTctransfertsdemande(P(agence, "")));
            Assert.Equal("Carton", demande.TYPEDECOLIS);
            Assert.Equal("3", demande.NBRECOLOIS);
            Assert.Equal(12.5, double.Parse(demande.POIDSCOLIS, new System.Globalization.CultureInfo("fr-FR")));
            Assert.Equal("40", demande.LONGUEUR);
            // An empty volume lists as "0", while the length keeps its "40".
            Assert.Equal("0", demande.VOLUMECOLIS);
            // The entry date comes back in the same day/month/year text it was sent in.
            Assert.Equal("10/12/2026", demande.DATE_SAISIETRANSFERTSDEMANDE);
            Assert.Equal("Yao Kouassi", Assert.Single(s.pvgListeTctransfertsdemandeCombo(P(agence))).NOMPRENOMSEXPEDITEUR);
        }

        [Fact]
        public void Tcsuivietransfert_AddThenListByTransfert()
        {
            string transfert = U();
            // The tracking entry is filed under a fresh transfer key that matches no transfer.
            Suivi(transfert, "02", "12/12/2026");
            var suivi = Assert.Single(s.pvgListeTcsuivietransfert(P(transfert)));
            Assert.Equal("02", suivi.ST_CODESTATUTSUIVIETRANSFERT);
            // The latitude comes back as the same comma-decimal text, not reformatted.
            Assert.Equal("5,3599", suivi.LATITUDE);
            Assert.Equal("12/12/2026", suivi.DATESAISIE);
            Assert.Equal(transfert, Assert.Single(s.pvgListeTcsuivietransfertCombo(P(transfert))).ID_TRANSFERTS);
        }

        [Fact]
        public void ComboTransfertSuivieStatus_NumbersTheStatusesInCodeOrder()
        {
            Statuts();
            var statuts = s.pvgChargerDansDataSetPourComboTransfertSuivieStatus(P());
            // The combo numbers the statuses 1, 2 and 3 following the order of their codes 01, 02
            // and 03.
            Assert.Equal(new[] { "1", "2", "3" }, new[] { "01", "02", "03" }.Select(c => Assert.Single(statuts, x => x.ST_CODESTATUTSUIVIETRANSFERT == c).ST_NUMEROORDRE));
            // The combo's label for a status is the transfer status label read from its own
            // listing.
            Assert.Equal(Assert.Single(s.pvgListeTctransfertstatut(P("02"))).ST_LIBELLESTATUTTRANSFERT, statuts.Single(x => x.ST_CODESTATUTSUIVIETRANSFERT == "02").ST_LIBELLESTATUTSUIVIETRANSFERT);
        }

        // ---------- GPS tracking ----------

        [Fact]
        public void Tracking_MarksTheStatusesTheTransferReached()
        {
            Statuts();
            var transfert = Ajoute(Transfert(U(), "02"));
            var etapes = s.pvgChargerDansDataSetTracking(P(transfert.CODETRACKING));
            // A transfer at status 02 has reached 01 and 02 but not 03, so the steps read TRUE,
            // TRUE, FALSE.
            Assert.Equal(new[] { "TRUE", "TRUE", "FALSE" }, new[] { "01", "02", "03" }.Select(c => Assert.Single(etapes, x => x.ST_CODESTATUTTRANSFERT == c).ST_STATUT));
        }

        [Fact]
        public void TrackingHistorique_InTimeOrder()
        {
            Statuts();
            string ville = U(), commune = U();
            Ok(s.pvgMajTccommune(new List<clsTccommune> { new clsTccommune { ID_VILLE = ville, LIBELLE_COMMUNE = commune, clsObjetEnvoi = Op() } }));
            // A commune with a unique name is created so that the history's commune label can be
            // checked.
            string idCommune = Assert.Single(s.pvgListeTccommune(P(ville))).ID_COMMUNE;
            var transfert = Ajoute(Transfert(U(), "02"));
            Suivi(transfert.ID_TRANSFERTS, "02", "13/12/2026", idCommune);
            // The later entry is posted first, so the history's order must come from the dates,
            // not from insertion.
            Suivi(transfert.ID_TRANSFERTS, "01", "11/12/2026", idCommune);

            var historique = s.pvgChargerDansDataSetTrackingHistorique(P(transfert.CODETRACKING));
            Assert.Equal(new[] { "11/12/2026", "13/12/2026" }, historique.Select(h => h.DATESAISIE));
            // The first entry's label is the one the status listing gives for code 01.
            Assert.Equal(Assert.Single(s.pvgListeTctransfertstatut(P("01"))).ST_LIBELLESTATUTTRANSFERT, historique[0].ST_LIBELLESTATUTSUIVIETRANSFERT);
            Assert.Equal(commune, historique[1].LIBELLE_COMMUNE);
            // The planned delivery date is the DATE_ARRIVEETRANSFERT that Transfert set, returned
            // as a DateTime.
            Assert.Equal(new DateTime(2026, 12, 14), historique[1].DATE_LIVRAISON_PREVUE_TRANSFERT);
        }

        // ---------- carriers ----------

        [Fact]
        public void Tctransporteur_AddWithZonesAndVehicleTypesThenList()
        {
            string zone = U(), vehicule = U(), agence = U();
            Ok(s.pvgMajTczones(new List<clsTczones> { new clsTczones { LIBELLE_ZONE = zone, clsObjetEnvoi = Op() } }));
            Ok(s.pvgMajTctypevehicule(new List<clsTctypevehicule> { new clsTctypevehicule { LIBELLE_TYPEVEHICULE = vehicule, clsObjetEnvoi = Op() } }));
            string codeZone = s.pvgListeTczones(P()).Single(x => x.LIBELLE_ZONE == zone).CODE_ZONE;
            // Zone and vehicle codes are generated, so they are read back by their unique labels
            // before linking.
            string codeVehicule = s.pvgListeTctypevehicule(P()).Single(x => x.LIBELLE_TYPEVEHICULE == vehicule).CODE_TYPEVEHICULE;

            Ok(s.pvgMajTctransporteur(new List<clsTctransporteur> { new clsTctransporteur {
                ID_TRANSPORTEUR = "", NOMPRENOMS_TRANSPORTEUR = "Koffi Yao", ID_AGENCE = agence, ID_COMPAGNIETRANSPORT = "1", TELEPHONE_TRANSPORTEUR = "0102030405",
                MATRICULEVEHICULE_TRANSPORTEUR = "1234AB01", DATESAISIE_TRANSPORTEUR = "10/12/2026", ID_TYPEPIECE = "1", NUMEROPIECE_TRANSPORTEUR = "CNI1", ID_UTILISATEUR = "1",
                SIRET_TRANSPORTEUR = "S1", ADRESSE_TRANSPORTEUR = "Yopougon", EMAIL_TRANSPORTEUR = "k@y.ci", CONTACTNOM_TRANSPORTEUR = "Kone", CONTACTTELEPHONE_TRANSPORTEUR = "0707070707",
                VOLUMEMAX_TRANSPORTEUR = "12,5", POIDSMAX_TRANSPORTEUR = "3500", ST_CODESTATUTCLIENT = "01",
                clsTctransporteurzoness = new List<clsTctransporteurzones> { new clsTctransporteurzones { CODE_ZONE = codeZone } },
                clsTctransporteurtypevehicules = new List<clsTctransporteurtypevehicule> { new clsTctransporteurtypevehicule { CODE_TYPEVEHICULE = codeVehicule } },
                clsObjetEnvoi = Op() } }));

            var transporteur = Assert.Single(s.pvgListeTctransporteur(P(agence)));
            Assert.Equal("Koffi Yao", transporteur.NOMPRENOMS_TRANSPORTEUR);
            Assert.Equal(12.5, double.Parse(transporteur.VOLUMEMAX_TRANSPORTEUR, new System.Globalization.CultureInfo("fr-FR")));
            // The listed carrier brings its linked zone and vehicle type back with their labels.
            Assert.Equal(zone, Assert.Single(transporteur.clsTctransporteurzoness).LIBELLE_ZONE);
            Assert.Equal(vehicule, Assert.Single(transporteur.clsTctransporteurtypevehicules).LIBELLE_TYPEVEHICULE);
            Assert.Equal("Koffi Yao", Assert.Single(s.pvgListeTctransporteurCombo(P(agence))).NOMPRENOMS_TRANSPORTEUR);
        }

        // ---------- admin dashboard ----------

        [Fact]
        public void TableaudeBordAdmin_CountsTheAgencyTransfers()
        {
            string agence = U();
            Ajoute(Transfert(agence, "01", "1000"));
            Ajoute(Transfert(agence, "02", "2000"));
            // The first delivered transfer gets a tracking entry on its planned arrival day, the
            // second two days later.
            Suivi(Ajoute(Transfert(agence, "03", "3000,5")).ID_TRANSFERTS, "03", "14/12/2026");
            Suivi(Ajoute(Transfert(agence, "03", "4000")).ID_TRANSFERTS, "03", "16/12/2026");

            // The request is built by hand so that OE_PARAM[0] is the agency, which
            // pvgTableaudeBordAdmin filters on.
            var envoi = new clsObjetEnvoiListe { clsObjetEnvoi = new clsObjetEnvoi { TYPEOPERATION = "0", OE_PARAM = new[] { agence } } };
            var tableau = Ok(Assert.Single(s.pvgTableaudeBordAdmin(new List<clsObjetEnvoiListe> { envoi })));
            Assert.Equal("1", tableau.COLISENATTENTE);
            Assert.Equal("1", tableau.COLISENTRANSIT);
            Assert.Equal("2", tableau.COLISLIVRES);
            // Turnover sums the costs at every status: 1000 + 2000 + 3000.5 + 4000 = 10000.5.
            Assert.Equal(10000.5, double.Parse(tableau.CHIFFREAFFAIRES, new System.Globalization.CultureInfo("fr-FR")));
            // One of the two deliveries is late, so the on-time rate is 1 of 2, that is 50.
            Assert.Equal("50", tableau.TAUX_DE_LIVRAISON_A_TEMPS);
            // The four transfers fall under the ten-row limit of the latest-shipments list.
            Assert.Equal(4, tableau.clsTcTableaudebordAdminExpeditionss.Count);
        }

        // ---------- Cinetpay transactions ----------

        [Fact]
        public void CinetpayTransactions_AddThenListByTransactionId()
        {
            string transfert = U();
            var retour = Ok(s.pvgMajCinetpayTransactions(new List<clsCinetpay_transactions> { new clsCinetpay_transactions {
                // The amount is sent with a point and a transaction_id of "x", unlike the comma
                // amounts elsewhere.
                id_cinetpay = "1", id_utilisateur = "1", ID_TRANSFERTS = transfert, montant = "2500.5", transaction_id = "x", payment_token = "tok", payment_url = "http://pay/1",
                statuss = "PENDING", code = "201", messagess = "CREATED", payment_method = "MOBILE_MONEY", created_at = "10/12/2026", operator_id = "OM", api_response_id = "a1",
                cel_phone_num = "0701020304", ID_TYPESCHEMACOMPTABLE = "1", clsObjetEnvoi = Op() } }));
            // The listing is keyed by the transaction_id the job returned, not the one sent.
            var transaction = Assert.Single(s.pvgListeCinetpayTransactions(P(retour.transaction_id)));
            Assert.Equal("PENDING", transaction.statuss);
            // The listed amount must parse as 2500.5 under French culture.
            Assert.Equal(2500.5, double.Parse(transaction.montant, new System.Globalization.CultureInfo("fr-FR")));
            Assert.Equal(retour.transaction_id, Assert.Single(s.pvgListeCinetpayTransactionsCombo(P(retour.transaction_id))).transaction_id);
        }

        // ---------- rules the jobs rest on ----------

        [Fact]
        public void MissingMandatoryFieldAnswersFalseWithTheFieldName()
        {
            var sansLibelle = s.pvgMajTcpays(new List<clsTcpays> { new clsTcpays { STATUT_PAYS = "A", clsObjetEnvoi = Op() } });
            Assert.Equal("FALSE", sansLibelle.clsResultat.SL_RESULTAT);
            // A missing label answers FALSE with the field's name after a fixed prefix.
            Assert.Equal("Mandatory input !!! LIBELLE_PAYS", sansLibelle.clsResultat.SL_MESSAGE);

            var changeSansCle = s.pvgMajTcpays(new List<clsTcpays> { new clsTcpays { LIBELLE_PAYS = "x", STATUT_PAYS = "A", clsObjetEnvoi = Op("1") } });
            // The same item sent with Op("1") and no ID_PAYS is refused for the missing key.
            Assert.Equal("Mandatory input !!! ID_PAYS", changeSansCle.clsResultat.SL_MESSAGE);

            var generique = s.pvgMajEtablissement(new List<clsEtablissement> { new clsEtablissement { clsObjetEnvoi = Op() } });
            // An item with nothing filled is refused on ET_RAISONSOCIAL.
            Assert.Equal("Mandatory input !!! ET_RAISONSOCIAL", generique.clsResultat.SL_MESSAGE);
        }

        [Fact]
        public void MissingClsObjetEnvoiAnswersFalse()
        {
            // An item without a request object is refused with a message naming clsObjetEnvoi.
            Assert.Equal("Mandatory input !!! clsObjetEnvoi", s.pvgMajTcville(new List<clsTcville> { new clsTcville { LIBELLE_VILLE = "x", ID_PAYS = "1" } }).clsResultat.SL_MESSAGE);
            // A listing request without clsObjetEnvoi answers a single FALSE row rather than
            // throwing.
            var liste = Assert.Single(s.pvgListeTcpays(new List<clsObjetEnvoiListe> { new clsObjetEnvoiListe { OE_PARAM = new string[0] } }));
            Assert.Equal("FALSE", liste.clsResultat.SL_RESULTAT);
            Assert.Equal("Mandatory input !!! clsObjetEnvoi", liste.clsResultat.SL_MESSAGE);
        }

        [Fact]
        public void FailingItemRollsBackTheWholeCall()
        {
            string nom = U();
            // The second item carries Op("9") and the same name, which makes the call fail.
            var retour = s.pvgMajEtablissement(new List<clsEtablissement>
            {
                new clsEtablissement { ET_RAISONSOCIAL = nom, clsObjetEnvoi = Op() },
                new clsEtablissement { ET_RAISONSOCIAL = nom, clsObjetEnvoi = Op("9") }
            });
            Assert.Equal("FALSE", retour.clsResultat.SL_RESULTAT);
            // The first item must not remain either, so the call keeps all its items or none.
            Assert.DoesNotContain(s.pvgListeEtablissement(P()), x => x.ET_RAISONSOCIAL == nom);
        }

        [Fact]
        public void Tctransferts_FailingPaymentLeavesNoTransfer()
        {
            var transfert = Transfert(U(), "01");
            // A payment whose creation date is not a date makes the transfer add fail.
            transfert.clsCinetpay_transactions = new clsCinetpay_transactions { montant = "100", created_at = "pas une date", clsObjetEnvoi = Op() };
            Assert.Equal("FALSE", s.pvgMajTctransferts(new List<clsTctransferts> { transfert }).clsResultat.SL_RESULTAT);
            // The agency then has no transfer, and the listing answers its "No items found !!!"
            // message.
            Assert.Equal("No items found !!!", Assert.Single(s.pvgListeTctransferts(P(transfert.ID_AGENCE, ""))).clsResultat.SL_MESSAGE);
        }

        [Fact]
        public void TransfertValidation_FailingTransferLeavesNoClientBehind()
        {
            var transfert = Transfert(U(), "01");
            transfert.EMAILEXPEDITEUR = U() + "@client.local";
            // A weight that is not a number makes the validation fail after the sender email was
            // given.
            transfert.POIDSCOLIS = "lourd";
            Assert.Equal("FALSE", s.pvgMajTctransfertsSimplifierValidationExpeditionsLivraison(new List<clsTctransferts> { transfert }).clsResultat.SL_RESULTAT);
            // No client was left for the agency, so the client created from the sender's email was
            // undone with the transfer.
            Assert.Equal("FALSE", Assert.Single(s.pvgListeTcclients(P(transfert.ID_AGENCE, ""))).clsResultat.SL_RESULTAT);
            Assert.Equal("FALSE", Assert.Single(s.pvgListeTctransferts(P(transfert.ID_AGENCE, ""))).clsResultat.SL_RESULTAT);
            // No message was recorded for the sender, since the flow failed.
            Assert.Equal(0, MailTests.Recus(transfert.EMAILEXPEDITEUR).Count);
        }
    }
}
