// Stand-in for the outside services GO Connector calls (not part of the product). Serves on this machine:
//   https://localhost:44300/GOSyncWebService.asmx  GOSync web service (the ElreNo handler's "Local" channel)
//   http://127.0.0.1:44301/ZalsaNex.asmx           ZalsaNex (appSetting ZalsaNexUrl)
//   http://127.0.0.1:44301/SignOnService.asmx      sign-on service (appSetting SignOnServiceUrl)
//   http://127.0.0.1:44302/transmit                transfer/update routes (appSetting TransmitServiceUrl)
//   http://127.0.0.1:44302/gsapi                   GS REST API (appSetting gsapiurl)
// Usage: mono ServiceStandIn.exe [data folder]   (default: standin-data beside the exe; run stubs/use-standin.sh once first)
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using QuaraNo.GOSyncWebSecureService;
using QuaraNo.GSSSOSecureService;
using QuaraNo.ZalsaNex;

namespace ServiceStandIn
{
    public class StandIn : IDisposable
    {
        public const string GOSyncUrl = "https://localhost:44300/GOSyncWebService.asmx", SoapUrl = "http://127.0.0.1:44301/", HttpUrl = "http://127.0.0.1:44302/";
        public readonly DataFolder Data;
        readonly ServiceHost[] hosts;
        readonly HttpRoutes routes;

        public StandIn(string dataFolder)
        {
            Data = new DataFolder(dataFolder);
            var zalsaNex = new ZalsaNexService(Data);
            hosts = new[]
            {
                Host(typeof(GOSyncWebServiceSoap), new GOSyncService(Data), GOSyncUrl),
                Host(typeof(ZalsaNexSoap), zalsaNex, SoapUrl + "ZalsaNex.asmx"),
                Host(typeof(SignOnServiceSoap), new SignOnService(Data), SoapUrl + "SignOnService.asmx"),
            };
            routes = new HttpRoutes(Data, zalsaNex, HttpUrl);
            routes.Start();
        }

        static ServiceHost Host(Type contract, object service, string url)
        {
            bool https = url.StartsWith("https:");
            var binding = new BasicHttpBinding(https ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue };
            binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            var host = new ServiceHost(ContractHost.Implement(contract, service), new Uri(url));
            host.AddServiceEndpoint(contract, binding, "");
            host.Open();
            return host;
        }

        public void Dispose()
        {
            routes.Stop();
            foreach (ServiceHost h in hosts)
                h.Close();
        }

        static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data");
            string cert = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener", "44300.cer");
            if (!File.Exists(cert))
            {
                Console.Error.WriteLine("No certificate for localhost:44300 (" + cert + "): run stubs/use-standin.sh first.");
                return 1;
            }
            using (new StandIn(folder))
            {
                Console.WriteLine("Service stand-in (not the real services) serving " + GOSyncUrl + ", " + SoapUrl + ", " + HttpUrl + " from " + Path.GetFullPath(folder));
                Console.WriteLine("ready");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
