/*
 * Extends the WCF web behaviour in two ways. Operations whose request body has more than one part
 * get a formatter that fills parameters by matching element names. Every endpoint using the
 * behaviour also gets the form-post inspector. WCF runs message inspectors before the formatter
 * reads the body, so a form post has already been swapped for an empty message when
 * deserialization starts.
 */
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace NorneLia.Host
{
    // The web behaviour of both services, with the form posts of clsFormulaireInspecteur, and the
    // operations of several parameters (the e-mail ones) read by name: Mono reads only the first member
    // of a wrapped JSON body.
    public class clsComportementWeb : WebHttpBehavior
    {
        private class clsFormateurParametres : IDispatchMessageFormatter
        {
            private readonly IDispatchMessageFormatter vaFormateur;
            private readonly OperationDescription vaOperation;
            public clsFormateurParametres(IDispatchMessageFormatter vppFormateur, OperationDescription vppOperation) { vaFormateur = vppFormateur; vaOperation = vppOperation; }

            /// <summary>
            /// Steps past the wrapper element, then for each child element finds the body part with
            /// the same local name and stores the element's text at that part's index. For a body
            /// {"a":"1","b":"2"}, the children a and b go to the indexes of the parts named a and
            /// b. Unknown elements are read and dropped. A part with no matching element keeps what
            /// the array already held. Values are stored as strings with no conversion.
            /// </summary>
            public void DeserializeRequest(Message message, object[] parameters)
            {
                var vlLecteur = message.GetReaderAtBodyContents();
                vlLecteur.ReadStartElement();
                // MoveToContent skips whitespace, and the loop stops at the wrapper's closing tag.
                while (vlLecteur.MoveToContent() == XmlNodeType.Element)
                {
                    var vlPartie = vaOperation.Messages[0].Body.Parts.FirstOrDefault(p => p.Name == vlLecteur.LocalName);
                    string vlValeur = vlLecteur.ReadElementContentAsString();
                    if (vlPartie != null) parameters[vlPartie.Index] = vlValeur;
                }
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result) { return vaFormateur.SerializeReply(messageVersion, parameters, result); }
        }

        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            var vlFormateur = base.GetRequestDispatchFormatter(operationDescription, endpoint);
            // Operations with zero or one body part keep the base formatter unchanged.
            return operationDescription.Messages[0].Body.Parts.Count > 1 ? new clsFormateurParametres(vlFormateur, operationDescription) : vlFormateur;
        }

        public override void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            base.ApplyDispatchBehavior(endpoint, endpointDispatcher);
            // The inspector is added to every endpoint that uses this behaviour and decides for
            // each request whether to act.
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new clsFormulaireInspecteur());
        }
    }
}
