using System.Security.Cryptography.X509Certificates;

namespace QuaraNo
{
    /// <summary>A company's client certificate found in the certificate store.</summary>
    public class CompanyInstalledCert
    {
        public CompanyInstalledCert(int parentCompanyID, X509Certificate2 theCert)
        {
            ParentCompanyID = parentCompanyID;
            TheCert = theCert;
        }

        public int ParentCompanyID { get; private set; }

        public X509Certificate2 TheCert { get; private set; }

        public string Thumbprint
        {
            get { return TheCert.Thumbprint; }
        }
    }
}
