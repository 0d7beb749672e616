using System;
using System.Configuration;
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
            var vlHotes = new[]
            {
                new WebServiceHost(typeof(NorneLiaEcomServices), new Uri(vppAdresseEcom)),
                new WebServiceHost(typeof(NorneLiaTransportLogisticServices), new Uri(vppAdresseTransport))
            };
            foreach (var vlHote in vlHotes) vlHote.Open();
            return vlHotes;
        }

        public static void Main()
        {
            foreach (var vlHote in pvgDemarrer(ConfigurationManager.AppSettings["AdresseEcom"], ConfigurationManager.AppSettings["AdresseTransport"]))
                Console.WriteLine("Listening on " + vlHote.BaseAddresses[0]);
            new ManualResetEvent(false).WaitOne();
        }
    }
}
