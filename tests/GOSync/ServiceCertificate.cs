using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ElreNo;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Syvetix.Tests.GOSync
{
	/// <summary>
	/// Puts a test behind the licence check as a registered user is: a company certificate
	/// CN=pcid, OU=GOSync, O=Syvetix with its key in the current user's "My" store and LastPCID in the
	/// app cache. Dispose removes the certificate and restores LastPCID and LastSerialNumber.
	/// </summary>
	public sealed class ServiceCertificate : IDisposable
	{
		public readonly X509Certificate2 Cert;
		readonly RSACryptoServiceProvider key;
		readonly int lastPcid = AppDataCache.UserAppData.LastPCID;
		readonly string lastSerial = AppDataCache.UserAppData.LastSerialNumber;

		public ServiceCertificate(int pcid)
		{
			var random = new SecureRandom();
			var keyGenerator = new RsaKeyPairGenerator();
			keyGenerator.Init(new KeyGenerationParameters(random, 2048));
			AsymmetricCipherKeyPair keys = keyGenerator.GenerateKeyPair();
			var name = new X509Name("CN=" + pcid + ", OU=GOSync, O=Syvetix");
			var generator = new X509V3CertificateGenerator();
			generator.SetSerialNumber(BigInteger.ProbablePrime(120, random));
			generator.SetIssuerDN(name);
			generator.SetSubjectDN(name);
			generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
			generator.SetNotAfter(DateTime.UtcNow.AddDays(1));
			generator.SetPublicKey(keys.Public);
			var pkcs12 = new Pkcs12StoreBuilder().Build();
			Org.BouncyCastle.X509.X509Certificate issued = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random));
			pkcs12.SetKeyEntry("key", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(issued) });
			using (var pfx = new MemoryStream())
			{
				pkcs12.Save(pfx, "test".ToCharArray(), random);
				Cert = new X509Certificate2(pfx.ToArray(), "test", X509KeyStorageFlags.UserKeySet | X509KeyStorageFlags.PersistKeySet);
			}
			// Mono's store finds a certificate's key by the hash of its signed part, kept as a key pair.
			string container = BitConverter.ToString(SHA256.Create().ComputeHash(issued.GetTbsCertificate())).Replace("-", "");
			key = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = container });
			key.ImportParameters(((RSA)Cert.PrivateKey).ExportParameters(true));
			key.PersistKeyInCsp = true;
			Store(s => s.Add(Cert));
			AppDataCache.UpdateLastPCID(pcid);
			AppDataCache.SaveUserAppData();
		}

		static void Store(Action<X509Store> act)
		{
			var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadWrite);
			try { act(store); }
			finally { store.Close(); }
		}

		public void Dispose()
		{
			Store(s => s.Remove(Cert));
			key.PersistKeyInCsp = false;
			key.Clear();
			AppDataCache.UpdateLastPCID(lastPcid);
			AppDataCache.UpdateLastSerialNumber(lastSerial);
			AppDataCache.SaveUserAppData();
		}
	}
}
