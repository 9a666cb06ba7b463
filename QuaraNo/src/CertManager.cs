using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace QuaraNo
{
    /// <summary>
    /// Keeps a product's per-company client certificates (subject CN=parent company id, OU=product, O=Syvetix)
    /// in the "My" certificate store and the one the service clients present.
    /// </summary>
    public class CertManager
    {
        public enum ProductName
        {
            GOSync
        }

        private const string Organization = "Syvetix";

        private static readonly CertManager instance = new CertManager();

        private StoreLocation storeLocation = StoreLocation.CurrentUser;
        private ProductName productName = ProductName.GOSync;
        private X509KeyStorageFlags keyStorageFlags = X509KeyStorageFlags.UserKeySet;

        public static CertManager Instance
        {
            get { return instance; }
        }

        public CompanyInstalledCert SelectedCert { get; private set; }

        public void ConfigureForProduct(StoreLocation storeLocation, ProductName productName, X509KeyStorageFlags keyStorageFlags)
        {
            this.storeLocation = storeLocation;
            this.productName = productName;
            this.keyStorageFlags = keyStorageFlags;
        }

        public void SwapSelectedInstalledCert(CompanyInstalledCert cert)
        {
            SelectedCert = cert;
        }

        public void ClearSelectedCert()
        {
            SelectedCert = null;
        }

        /// <summary>The product's certificates in the store that are valid now.</summary>
        public static List<CompanyInstalledCert> GetInstalledUserCerts()
        {
            List<CompanyInstalledCert> certs = new List<CompanyInstalledCert>();
            X509Store store = new X509Store(StoreName.My, instance.storeLocation);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                foreach (X509Certificate2 cert in store.Certificates)
                {
                    string[] names = cert.Subject.Split(',').Select(i => i.Trim()).ToArray();
                    int parentCompanyID;
                    if (names.Contains("O=" + Organization) && names.Contains("OU=" + instance.productName)
                        && int.TryParse(cert.GetNameInfo(X509NameType.SimpleName, false), out parentCompanyID)
                        && cert.NotBefore <= DateTime.Now && cert.NotAfter > DateTime.Now)
                        certs.Add(new CompanyInstalledCert(parentCompanyID, cert));
                }
            }
            finally
            {
                store.Close();
            }
            return certs;
        }

        /// <summary>
        /// Asks the GO Sync service which parent company the registration key belongs to, then makes that
        /// company's certificate and installs it in the store. A key the service refuses gets no certificate.
        /// </summary>
        public static X509Certificate2 RegToCert(string regKey)
        {
            int parentCompanyID;
            using (GOSyncWebSecureService.GOSyncWebSecureService service = new GOSyncWebSecureService.GOSyncWebSecureService(GOSyncWebSecureService.GOSyncWebSecureService.LastUrl))
            {
                parentCompanyID = service.GetParentCompanyID(regKey);
            }
            if (parentCompanyID < 0)
                throw new UnauthorizedAccessException("The registration key was not accepted.");

            SecureRandom random = new SecureRandom();
            RsaKeyPairGenerator keyGenerator = new RsaKeyPairGenerator();
            keyGenerator.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair keys = keyGenerator.GenerateKeyPair();
            X509Name name = new X509Name(string.Format("CN={0}, OU={1}, O={2}", parentCompanyID, instance.productName, Organization));
            X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ProbablePrime(120, random));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(5));
            generator.SetPublicKey(keys.Public);
            generator.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.id_kp_clientAuth));
            Org.BouncyCastle.X509.X509Certificate issued = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random));

            Pkcs12Store pkcs12 = new Pkcs12StoreBuilder().Build();
            pkcs12.SetKeyEntry(parentCompanyID.ToString(), new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(issued) });
            string password = Guid.NewGuid().ToString();
            X509Certificate2 cert;
            using (MemoryStream pfx = new MemoryStream())
            {
                pkcs12.Save(pfx, password.ToCharArray(), random);
                cert = new X509Certificate2(pfx.ToArray(), password, instance.keyStorageFlags | X509KeyStorageFlags.PersistKeySet);
            }

            X509Store store = new X509Store(StoreName.My, instance.storeLocation);
            store.Open(OpenFlags.ReadWrite);
            try
            {
                store.Add(cert);
            }
            finally
            {
                store.Close();
            }
            return cert;
        }
    }
}
