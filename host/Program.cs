/*
 * Starts two web service hosts, one for the e-commerce contract and one for the transport and
 * logistics contract, each at an address read from the AdresseEcom and AdresseTransport app
 * settings. Main prints each host's base address and then blocks the main thread so the hosts keep
 * serving.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using GarbeRix.WCF;

namespace NorneLia.Host
{
    // Opens both services at the base addresses of App.config.
    public static class Program
    {
        public static WebServiceHost[] pvgDemarrer(string vppAdresseEcom, string vppAdresseTransport)
        {
            return new[]
            {
                pvpOuvrir(typeof(NorneLiaEcomServices), typeof(INorneLiaEcomServices), vppAdresseEcom),
                pvpOuvrir(typeof(NorneLiaTransportLogisticServices), typeof(INorneLiaTransportLogisticServices), vppAdresseTransport)
            };
        }

        private static WebServiceHost pvpOuvrir(Type vppService, Type vppContrat, string vppAdresse)
        {
            var vlHote = new WebServiceHost(vppService, new Uri(vppAdresse));
            // 16 * 1024 * 1024 = 16,777,216 bytes is the largest request the binding accepts. The
            // empty relative address puts the endpoint at the base address itself.
            vlHote.AddServiceEndpoint(vppContrat, new WebHttpBinding { MaxReceivedMessageSize = 16 * 1024 * 1024 }, "")
                .EndpointBehaviors.Add(new clsComportementWeb());
            vlHote.Open();
            return vlHote;
        }

        public static void Main()
        {
            foreach (var vlHote in pvgDemarrer(ConfigurationManager.AppSettings["AdresseEcom"], ConfigurationManager.AppSettings["AdresseTransport"]))
                Console.WriteLine("Listening on " + vlHote.BaseAddresses[0]);
            // The event is never signalled, so WaitOne has no timeout and returns only when the
            // process is stopped.
            new ManualResetEvent(false).WaitOne();
        }
    }
}
