using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using GOSync;
using QuaraNo;
using Xunit;

namespace Syvetix.Tests.GOSync
{
	// Tray Options > Upload Logs against the service stand-in (appSetting TransmitServiceUrl in tests/App.config), behind the licence check: the zip the
	// stand-in receives holds the log files of the program's folder.
	[Collection("StandIn")]
	public class UploadTests
	{
		readonly Syvetix.Tests.Stubs.StandInFixture fx;
		public UploadTests(Syvetix.Tests.Stubs.StandInFixture fx) { this.fx = fx; }

		[Fact]
		public void UploadLogsSendsTheLogFilesInItsZip()
		{
			string log = Path.Combine(InvisibleFunctions.AppFilesLocation, "upload-" + Guid.NewGuid().ToString("N") + ".log");
			File.WriteAllText(log, "a log line");
			try
			{
				using (new ServiceCertificate(90123))
				{
					InvisibleFunctions.ManageInstalledCertificates(StoreLocation.CurrentUser, CertManager.ProductName.GOSync, X509KeyStorageFlags.UserKeySet);
					new UploadForm(false, new GOWizState(), false).DoWorkAndClose();
				}
				string uploads = Path.Combine(fx.Folder, "uploads");
				var zips = Directory.Exists(uploads) ? Directory.GetFiles(uploads, "*.zip", SearchOption.AllDirectories) : new string[0];
				string text = zips.Select(z => ReadEntry(z, Path.GetFileName(log))).FirstOrDefault(t => t != null);
				Assert.Equal("a log line", text);
			}
			finally
			{
				CertManager.Instance.ClearSelectedCert();
				File.Delete(log);
			}
		}

		static string ReadEntry(string zip, string name)
		{
			using (var archive = new ZipArchive(File.OpenRead(zip)))
			{
				ZipArchiveEntry entry = archive.GetEntry(name);
				if (entry == null)
					return null;
				using (var reader = new StreamReader(entry.Open()))
					return reader.ReadToEnd();
			}
		}
	}
}
