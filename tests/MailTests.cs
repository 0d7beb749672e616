/*
 * Checks the mail sent by the two services by reading the message files the local test mail server
 * writes to disk. Each test mails a fresh random address, and Recus keeps only the files that
 * mention it, so the count assertions ignore mail from other tests and runs. Recus splits each
 * file at its first blank line and decodes a base64 body, so the tests can match headers and plain
 * text. The tests call the service classes directly, not over HTTP.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using GarbeRix.BOJ;
using Xunit;
using clsTctransfertsdemande = GarbeRix.DTO.clsTctransfertsdemande;

namespace GarbeRix.WCF.Tests
{
    // Needs the local mail server of stubs/smtp-server.py (started by .ci/run).
    public class MailTests
    {
        // The messages the server received for an address, each decoded to its headers and text.
        internal static List<string> Recus(string vppAdresse)
        {
            // The folder comes from the DossierCourrierTests app setting plus its "new" subfolder;
            // if that folder does not exist yet, the result is an empty list, so the "nothing
            // received" checks still pass.
            string dossier = Path.Combine(ConfigurationManager.AppSettings["DossierCourrierTests"], "new");
            if (!Directory.Exists(dossier)) return new List<string>();
            return Directory.GetFiles(dossier).Select(File.ReadAllText).Where(m => m.Contains(vppAdresse)).Select(m =>
            {
                // The first blank line ends the headers; bare LF line ends are tried first and
                // CRLF is used only when no LF pair is found.
                int corps = m.IndexOf("\n\n", StringComparison.Ordinal) < 0 ? m.IndexOf("\r\n\r\n", StringComparison.Ordinal) : m.IndexOf("\n\n", StringComparison.Ordinal);
                string texte = m.Substring(corps).Trim();
                // Only bodies marked base64 are decoded as UTF-8; a body that is not valid base64
                // raises FormatException, and the raw text is kept.
                try { if (m.Contains("Content-Transfer-Encoding: base64")) texte = Encoding.UTF8.GetString(Convert.FromBase64String(texte)); } catch (FormatException) { }
                // The headers are put back in front of the decoded text, so a single string serves
                // both the Subject check and the body check.
                return m.Substring(0, corps) + "\n" + texte;
            }).ToList();
        }

        /// <summary>
        /// 32 hex characters from the GUID plus the domain give each call its own address, so the
        /// substring filter in Recus matches only this test's messages.
        /// </summary>
        private static string Adresse() { return Guid.NewGuid().ToString("N") + "@client.local"; }

        [Fact]
        public void SendEmailMessageDeliversSubjectAndBody()
        {
            string adresse = Adresse();
            // The asserts show the argument order: the first text is the body, the second is the
            // subject, the third is the recipient.
            var retour = new NorneLiaTransportLogisticServices().SendEmailMessage("Votre colis est parti", "Suivi de colis", adresse);
            Assert.Equal("TRUE", retour[0].SL_RESULTAT);
            string recu = Assert.Single(Recus(adresse));
            Assert.Contains("Subject: Suivi de colis", recu);
            Assert.Contains("Votre colis est parti", recu);
        }

        [Fact]
        public void SendEmailMessageRefusesAnEmptyMessageOrAWrongAddress()
        {
            var service = new NorneLiaTransportLogisticServices();
            string adresse = Adresse();
            Assert.Equal("Le message doit être renseigné !!!", service.SendEmailMessage("", "Objet", adresse)[0].SL_MESSAGE);
            Assert.Equal("L'E-mail doit être correcte !!!", service.SendEmailMessage("Message", "Objet", adresse.Replace("@", "-"))[0].SL_MESSAGE);
            // Both the valid address and the altered address are checked, so neither refusal may
            // have sent mail anywhere.
            Assert.Empty(Recus(adresse));
            Assert.Empty(Recus(adresse.Replace("@", "-")));
        }

        [Fact]
        public void SendEmailFillsTheTemplate()
        {
            string adresse = Adresse();
            // The template is filled from the call's values: the name goes into the greeting, and
            // the address and password go into the login lines.
            new NorneLiaEcomServices().SendEmail("Awa Kone", "Bienvenue chez NorneLia", adresse, "MotDePasse1", "EmailTemplate.html");
            string recu = Assert.Single(Recus(adresse));
            Assert.Contains("Hello Awa Kone,", recu);
            Assert.Contains("Bienvenue chez NorneLia", recu);
            Assert.Contains("Login: " + adresse, recu);
            Assert.Contains("Password: MotDePasse1", recu);
        }

        [Fact]
        public void TransferRequestMailsTheSender()
        {
            string adresse = Adresse();
            // Only the sender's email is set to the fresh address, so the single message found
            // must be the one sent to the sender of the request.
            var retour = new NorneLiaTransportLogisticServices().pvgMajTctransfertsdemande(new List<clsTctransfertsdemande> { new clsTctransfertsdemande {
                ID_TRANSFERTSDEMANDE = "", ID_AGENCE = "1", NOMPRENOMSEXPEDITEUR = "Yao Kouassi", TELEPHONEEXPEDITEUR = "0701020304", EMAILEXPEDITEUR = adresse,
                NOMPRENOMSDESTINATAIRE = "Awa Kone", TELEPHONEDESTINATAIRE = "0505050505", DATE_SAISIETRANSFERTSDEMANDE = "10/12/2026", ADRESSE_LIVRAISON = "Bouake",
                ADRESSE_DEPART = "Abidjan", TYPEDECOLIS = "Carton", NBRECOLOIS = "1", POIDSCOLIS = "2", LONGUEUR = "", LARGEUR = "", HAUTEUR = "", VOLUMECOLIS = "",
                clsObjetEnvoi = new clsObjetEnvoi { TYPEOPERATION = "0" } } });
            Assert.Equal("TRUE", retour.clsResultat.SL_RESULTAT);
            Assert.Contains("Yao Kouassi", Assert.Single(Recus(adresse)));
        }
    }
}
