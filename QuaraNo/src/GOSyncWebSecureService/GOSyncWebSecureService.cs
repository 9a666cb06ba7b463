using System;
using System.ServiceModel;

namespace QuaraNo.GOSyncWebSecureService
{
    /// <summary>The GO Sync service client for one URL, presenting the selected company certificate over https.</summary>
    public class GOSyncWebSecureService : GOSyncWebServiceSoapClient, IDisposable
    {
        public static string LastUrl = "https://sync.gosync.example/webservices/GOSyncService/GOSyncWebService.asmx";

        public GOSyncWebSecureService(string url)
            : base(ServiceBinding.For(url, CertManager.Instance.SelectedCert != null), new EndpointAddress(LastUrl = url))
        {
            if (CertManager.Instance.SelectedCert != null)
                ClientCredentials.ClientCertificate.Certificate = CertManager.Instance.SelectedCert.TheCert;
        }

        public void Dispose()
        {
            try
            {
                if (State == CommunicationState.Faulted)
                    Abort();
                else
                    Close();
            }
            catch
            {
                Abort();
            }
        }
    }
}
