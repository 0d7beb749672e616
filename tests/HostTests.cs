/*
 * Starts both web service hosts on a local port and calls them over HTTP with JSON and multipart
 * bodies, checking the raw response text. Test parallelization is turned off for the whole
 * assembly because every test instance binds the same fixed base address. Each instance opens the
 * hosts when it is built and closes them in Dispose. Poster handles the plain JSON posts, and the
 * upload test builds its own multipart request.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.ServiceModel.Web;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarbeRix.WCF.Tests
{
    public class HostTests : IDisposable
    {
        private const string Base = "http://127.0.0.1:18080/";
        /// <summary>
        /// xUnit builds a new instance for each test, so this initializer starts fresh hosts per
        /// test; Dispose must close them before the next test can bind the same port.
        /// </summary>
        private readonly WebServiceHost[] vaHotes = NorneLia.Host.Program.pvgDemarrer(Base + "NorneLiaEcomServices.svc", Base + "NorneLiaTransportLogisticServices.svc");

        public void Dispose() { foreach (var h in vaHotes) h.Close(); }

        /// <summary>
        /// Blocks on .Result for both the send and the body read and returns the body as text, so
        /// the assertions match substrings of the serialized JSON rather than parsed objects.
        /// </summary>
        private static string Poster(string vppOperation, string vppJson)
        {
            using (var client = new HttpClient())
                return client.PostAsync(Base + vppOperation, new StringContent(vppJson, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void BothServicesAnswerJsonPosts()
        {
            // A fresh GUID title makes the later list call's Contains check prove that this run's
            // write, and not an older row, came back through the second endpoint.
            string titre = Guid.NewGuid().ToString("N");
            Assert.Contains("\"SL_RESULTAT\":\"TRUE\"", Poster("NorneLiaEcomServices.svc/pvgMajStatus", "{\"Objets\":[{\"StatusTitle\":\"" + titre + "\",\"clsObjetEnvoi\":{\"TYPEOPERATION\":\"0\"}}]}"));
            Assert.Contains(titre, Poster("NorneLiaEcomServices.svc/pvgListeStatus", "{\"Objets\":[{\"OE_PARAM\":[],\"clsObjetEnvoi\":{\"TYPEOPERATION\":\"0\"}}]}"));
            // An empty clsObjetEnvoi reaches the service, and the answer names the missing
            // TYPEOPERATION member.
            Assert.Contains("Mandatory input !!! TYPEOPERATION", Poster("NorneLiaTransportLogisticServices.svc/pvgMajTcpays", "{\"Objets\":[{\"LIBELLE_PAYS\":\"Ghana\",\"STATUT_PAYS\":\"A\",\"clsObjetEnvoi\":{}}]}"));
        }

        [Fact]
        public void EmailOperationReadsAllItsNamedParameters()
        {
            // The reply is the bad-address message, which shows the three top-level JSON members
            // were bound to the operation's named parameters.
            Assert.Contains("L'E-mail doit être correcte !!!", Poster("NorneLiaTransportLogisticServices.svc/SendEmailMessage", "{\"SL_MESSAGECLIENT\":\"Bonjour\",\"SL_MESSAGEOBJET\":\"Objet\",\"EMAIL\":\"sans-arobase\"}"));
        }

        [Fact]
        public void QrCodeFormUploadRecordsTheFileName()
        {
            string utilisateur = new Random().Next(100000, 999999).ToString();
            Poster("NorneLiaTransportLogisticServices.svc/pvgMajTcutilisateursqrcode", "{\"Objets\":[{\"ID_UTILISATEUR\":\"" + utilisateur + "\",\"QR_URLQRCODE\":\"a.png\",\"QR_STATUTQRCODE\":\"A\",\"OP_IDOPERATEURQRCODE\":\"1\",\"clsObjetEnvoi\":{\"TYPEOPERATION\":\"0\"}}]}");
            string liste = Poster("NorneLiaTransportLogisticServices.svc/pvgListeTcutilisateursqrcode", "{\"Objets\":[{\"OE_PARAM\":[\"" + utilisateur + "\"],\"clsObjetEnvoi\":{\"TYPEOPERATION\":\"0\"}}]}");
            // The 13 skipped characters are the length of the text "ID_QRCODE":" (quote, nine
            // letters, quote, colon, quote), so the split on the next quote leaves the bare ID
            // value.
            string id = liste.Substring(liste.IndexOf("\"ID_QRCODE\":\"") + 13).Split('"')[0];

            var formulaire = new MultipartFormDataContent();
            formulaire.Add(new StringContent(id), "id_qr");
            // The uploaded file name contains a space; the final listing expects the stored
            // QR_URLQRCODE without it.
            formulaire.Add(new ByteArrayContent(new byte[] { 1, 2, 3 }), "file", "my code.png");
            using (var client = new HttpClient())
                Assert.Contains("\"SL_RESULTAT\":\"TRUE\"", client.PostAsync(Base + "NorneLiaTransportLogisticServices.svc/pvgUPloadQRCODEFile", formulaire).Result.Content.ReadAsStringAsync().Result);

            Assert.Contains("\"QR_URLQRCODE\":\"mycode.png\"", Poster("NorneLiaTransportLogisticServices.svc/pvgListeTcutilisateursqrcode", "{\"Objets\":[{\"OE_PARAM\":[\"" + utilisateur + "\"],\"clsObjetEnvoi\":{\"TYPEOPERATION\":\"0\"}}]}"));
        }
    }
}
