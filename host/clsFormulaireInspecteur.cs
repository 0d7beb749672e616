/*
 * Intercepts each incoming request. It first clears the two static fields of clsDeclaration. Then,
 * only for a non-empty multipart/form-data body, it reads the raw bytes, splits them into parts,
 * and stores any uploaded file and the id_qr field in those fields. The request is then replaced
 * by a message with the same headers and properties and no body, so the operation reads its inputs
 * from clsDeclaration. Those fields are static, so every call in the process shares them.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;
using GarbeRix.WSTOOLS;

namespace NorneLia.Host
{
    // Hands the fields and the file of a form post (multipart/form-data) to clsDeclaration for the call,
    // and passes the operation a request with no body.
    public class clsFormulaireInspecteur : IDispatchMessageInspector
    {
        /// <summary>
        /// In-memory upload object: the name, a length equal to the byte count, and a stream over
        /// the received bytes.
        /// </summary>
        private class clsFichierRecu : HttpPostedFileBase
        {
            private readonly string vaNom; private readonly MemoryStream vaFlux;
            public clsFichierRecu(string vppNom, byte[] vppContenu) { vaNom = vppNom; vaFlux = new MemoryStream(vppContenu); }
            public override string FileName { get { return vaNom; } }
            public override int ContentLength { get { return (int)vaFlux.Length; } }
            public override Stream InputStream { get { return vaFlux; } }
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // Cleared on every request, so a call without a form post does not see values from an
            // earlier one.
            clsDeclaration.id_qr = null;
            clsDeclaration.DOCUMENT_FICHIER = null;
            var vlRequete = request.Properties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
            string vlType = vlRequete == null ? null : vlRequete.Headers["Content-Type"];
            // A request with no HTTP property, no Content-Type, another content type or an empty
            // body passes through unchanged.
            if (vlType == null || !vlType.StartsWith("multipart/form-data") || request.IsEmpty) return null;

            // Mono keeps a raw body as a stream; .NET gives it as a <Binary> element.
            var vlFlux = request.GetType().GetProperty("Stream");
            var vlContenu = new MemoryStream();
            // Reflection picks the path. If the message has a Stream property, its bytes are
            // copied. Otherwise the body is read as one element whose base64 text is decoded.
            if (vlFlux != null) ((Stream)vlFlux.GetValue(request, null)).CopyTo(vlContenu);
            else vlContenu = new MemoryStream(request.GetReaderAtBodyContents().ReadElementContentAsBase64());
            var vlCorps = new ByteArrayContent(vlContenu.ToArray());
            // The full Content-Type, boundary included, lets the multipart reader find the
            // separators between parts.
            vlCorps.Headers.ContentType = MediaTypeHeaderValue.Parse(vlType);
            // .Result blocks this thread until parsing completes.
            foreach (var vlPartie in vlCorps.ReadAsMultipartAsync().Result.Contents)
            {
                // Names arrive in quotes, as "id_qr", so the quotes are trimmed before comparing.
                string vlNom = vlPartie.Headers.ContentDisposition.Name.Trim('"');
                string vlFichier = vlPartie.Headers.ContentDisposition.FileName;
                // Any part with a file name is taken as the document; if there are several, the
                // last one wins. id_qr is kept as a one-element array.
                if (vlFichier != null)
                    clsDeclaration.DOCUMENT_FICHIER = new clsFichierRecu(vlFichier.Trim('"'), vlPartie.ReadAsByteArrayAsync().Result);
                else if (vlNom == "id_qr")
                    clsDeclaration.id_qr = new[] { vlPartie.ReadAsStringAsync().Result };
            }
            // The new message keeps the same version and action but has no body.
            var vlVide = Message.CreateMessage(request.Version, request.Headers.Action);
            vlVide.Headers.CopyHeadersFrom(request);
            vlVide.Properties.CopyProperties(request.Properties);
            // The body-format property described the old body and is removed, since the new
            // message has no body.
            vlVide.Properties.Remove(WebBodyFormatMessageProperty.Name);
            request = vlVide;
            // No correlation state is returned, so BeforeSendReply has nothing to act on.
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState) { }
    }
}
