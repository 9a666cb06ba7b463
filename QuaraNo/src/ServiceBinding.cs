using System;
using System.ServiceModel;
using System.Xml;

namespace QuaraNo
{
    /// <summary>The binding of the service clients: SOAP 1.1 over http, or over https with transport security.</summary>
    internal static class ServiceBinding
    {
        internal static BasicHttpBinding For(string url, bool clientCertificate = false)
        {
            bool secure = url != null && url.StartsWith(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase);
            BasicHttpBinding binding = new BasicHttpBinding(secure ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            if (secure && clientCertificate)
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            return binding;
        }
    }
}
