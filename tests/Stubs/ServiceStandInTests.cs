using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ElreNo;
using QuaraNo.GOSyncWebSecureService;
using ServiceStandIn;
using Xunit;

namespace Syvetix.Tests.Stubs
{
	/// <summary>Runs stubs/use-standin.sh and the service stand-in on a copy of its sample data folder.</summary>
	public class StandInFixture : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
		readonly StandIn standIn;
		readonly string setupScript;

		public StandInFixture()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
				root = Path.GetDirectoryName(root);
			setupScript = Path.Combine(root, "stubs", "use-standin.sh");
			Setup("");
			string data = Path.Combine(root, "stubs", "ServiceStandIn", "data");
			foreach (string f in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
			{
				string to = Path.Combine(Folder, f.Substring(data.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.Copy(f, to);
			}
			AppDataCache.UserAppData.LastChannel = "Local";
			GOSyncWebServiceHandler.ResetGOSyncWebService();
			standIn = new StandIn(Folder);
		}

		void Setup(string args)
		{
			using (Process setup = Process.Start(new ProcessStartInfo("bash", setupScript + args) { UseShellExecute = false }))
				setup.WaitForExit();
		}

		public void Dispose()
		{
			standIn.Dispose();
			Directory.Delete(Folder, true);
			Setup(" --off");
		}
	}

	/// <summary>One stand-in serves every test class that needs it: its ports can be bound once per run.</summary>
	[CollectionDefinition("StandIn")]
	public class StandInCollection : ICollectionFixture<StandInFixture> { }

	[Collection("StandIn")]
	public class ServiceStandInTests
	{
		readonly StandInFixture fx;

		public ServiceStandInTests(StandInFixture fx)
		{
			this.fx = fx;
		}

		static int StartSync(string company)
		{
			GOSyncWebServiceHandler.CreateWorkspaceIfNotExists(company, company + " Inc", "12-3456789", () => { });
			Assert.True(GOSyncWebServiceHandler.IsSyncable(company));
			return GOSyncWebServiceHandler.StartSyncWithSource3(company, company, "pc1", "ann", "1.0", company + " Inc", "12-3456789", "GP", "", false);
		}

		static string UploadEmployees(int syncID, string company, string destinationTable)
		{
			var dt = new DataTable("GO_Employees");
			dt.Columns.Add("EmployeeID");
			dt.Columns.Add("LastName");
			dt.Columns.Add("Active", typeof(bool));
			dt.Rows.Add("E1", "Lane", true);
			dt.Rows.Add("E2", "Reyes", false);
			Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software", "Connector"));
			SyncUtils.ClearTableDefinitions();
			string file = SyncUtils.CreateBulkToSyncPartialFile(syncID, 0, dt, 1, company, null);
			SyncUtils.SendBulkToSyncFile(0, syncID, file, Path.GetFileName(file), true, destinationTable, Guid.Empty);
			return file;
		}

		[Fact]
		public void RegistrationKeyAndSignInAreRefused()
		{
			string key = "GOS-1234-5678-9ABC";
			Assert.Equal(-1, global::GOSync.InvisibleFunctions.ValidateRegKey(key));
			Assert.True(GOSyncWebServiceHandler.IsRegistrationExpired(1));
			Assert.False(GOSyncWebServiceHandler.ValidateMySyvetixUserLogin("ann", key).Authenticated);
		}

		[Fact]
		public void BulkFileUploadIsKeptAndLoaded()
		{
			int id = StartSync("UP1");
			string file = UploadEmployees(id, "UP1", "Employees");
			File.Delete(file);
			Assert.True(File.Exists(Path.Combine(fx.Folder, "sessions", id.ToString(), "uploads", Path.GetFileName(file))));
			Assert.Equal("Submitted", GOSyncWebServiceHandler.GetSyncSessionStatus(id));
			GOSyncWebServiceHandler.QueueSyncFromTORVORIO("UP1");
			string status = null;
			for (int i = 0; i < 5 && !(status = GOSyncWebServiceHandler.GetSyncSessionStatus(id)).StartsWith("Waiting"); i++) { }
			Assert.Equal("WaitingForDownload", status);
			string[] live = File.ReadAllLines(Path.Combine(fx.Folder, "live", "UP1", "Employees.tsv"));
			Assert.Equal(3, live.Length);
			Assert.StartsWith("E2\t \t \t0\tReyes\t", live[2]);
			Assert.EndsWith("\tUP1\t\t" + id, live[2]);
		}

		[Fact]
		public void PagedDownloadRoundTrip()
		{
			int id = StartSync("SAMPLE");
			var table = OutboundTable.OutboundEmployees;
			Assert.Equal(3, GOSyncWebServiceHandler.GetTotalRowsForDownload(id, table));
			var rows = Enumerable.Range(0, 2).SelectMany(p => SyncUtils.DecompressDataTable(GOSyncWebServiceHandler.DownloadDataTablePaged(id, table, p, 2, Guid.Empty.ToString())).Rows.Cast<DataRow>()).ToList();
			Assert.Equal(new[] { "E001", "E002", "E003" }, rows.Select(r => r["EmployeeID"]));
			Assert.Equal("Reyes", rows[1]["LastName"]);
			GOSyncWebServiceHandler.UpdateWaitingForDownloadBit("SAMPLE", id, new[] { table.ToString() });
			Assert.Equal(0, GOSyncWebServiceHandler.GetTotalRowsForDownload(id, table));
		}
	}
}
