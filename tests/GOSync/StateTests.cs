using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GOSync;
using GP_GOConnector;
using QuaraNo;
using Syvetix.Sync;
using Xunit;

namespace Syvetix.Tests.GOSync
{
	public class StateTests
	{
		// Writes type names as GOSync.exe did before the state moved into GOWizardStuff.
		class OldAssemblyBinder : SerializationBinder
		{
			public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
			{
				assemblyName = serializedType.Assembly == typeof(GOWizState).Assembly ? "GOSync, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null" : null;
				typeName = null;
			}
			public override Type BindToType(string assemblyName, string typeName) { return null; }
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void WizStateBinSavesAndLoadsThroughTheV1Loader(bool writtenByOldGOSyncExe)
		{
			var state = new GOWizState { ParentCompanyID = 4242, DoScheduledSyncs = true, SelectedDataSourceName = "XLS,CSV,TAB", scheduledDaysToSync = new List<string> { "Monday", "Friday" } };
			state.SaveState();
			if (writtenByOldGOSyncExe)
				using (var fs = File.Create(GOSyncV1SettingsLoader.GOSyncV1SettingsPath))
					new BinaryFormatter { Binder = new OldAssemblyBinder() }.Serialize(fs, state);

			var loader = new GOSyncV1SettingsLoader();
			Assert.True(loader.HasSettings());
			GOWizState loaded = loader.Load<GOWizState>();
			Assert.Equal(4242, loaded.ParentCompanyID);
			Assert.True(loaded.DoScheduledSyncs);
			Assert.Equal("XLS,CSV,TAB", loaded.SelectedDataSourceName);
			Assert.Equal(new[] { "Monday", "Friday" }, loaded.scheduledDaysToSync);
		}

		// The saved state's own, connector and framework types load; a file holding any other type is refused.
		[Fact]
		public void SavedStateLoadsButAFileWithAnotherTypeIsRefused()
		{
			var state = new GOWizState { ParentCompanyID = 4242, localTimeZone = TimeZoneInfo.Local,
				CompanyLastLongLookAtData = new Dictionary<string, DateTime> { { "TWO", DateTime.Now } } };
			state.SaveState();
			var loader = new GOSyncV1SettingsLoader();
			Assert.True(loader.HasSettings());
			Assert.Equal(state.localTimeZone, loader.Load<GOWizState>().localTimeZone);

			var settings = new GPConnectorSettings { Server = "gpsql" };
			settings.LimitingFactors2["TWO"] = new List<LimitingFactor2> { new LimitingFactor2() };
			var connector = new GP_Connector();
			connector.InitializeFromSettings(settings);
			var stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, connector);
			stream.Position = 0;
			Assert.Equal("gpsql", ((GPConnectorSettings)((GP_Connector)new BinaryFormatter { Binder = new TypeConverter() }.Deserialize(stream)).DataSourceSettings).Server);

			try
			{
				using (var fs = File.Create(GOSyncV1SettingsLoader.GOSyncV1SettingsPath))
					new BinaryFormatter().Serialize(fs, new System.Collections.ArrayList { 4242 });
				Assert.Throws<SerializationException>(() => new GOSyncV1SettingsLoader().HasSettings());
			}
			finally
			{
				state.SaveState();
			}
		}

		[Fact]
		public void CloudSettingsOfANewStateLoadBack()
		{
			var state = new GOWizState { ParentCompanyID = 4242, SelectedDataSourceName = "XLS,CSV,TAB" };
			GOWizState back = CloudSettingsMapper.ToWizardState(CloudSettingsMapper.ToCloudDictionary(state, new SyncSettings()), new GOWizState(), "KEY");
			Assert.Equal("XLS,CSV,TAB", back.SelectedDataSourceName);
		}

		[Fact]
		public void CloudSettingsMapperRoundTripsTheWizardState()
		{
			var state = new GOWizState
			{
				RegistrationKey = "KEY0123456789ABC", ParentCompanyID = 77, accountingPackage = "DynamicsGP", AlreadyAcceptedEULA = true,
				DoScheduledSyncs = true, scheduledDaysToSync = new List<string> { "Tuesday" }, scheduledSyncTime = new DateTime(2026, 3, 4, 12, 30, 0),
				AdministratorContactIDs = new List<int> { 5, 9 }, minutesAfterPostToSync = 15, IsManyToOne = true, GPSystemCatalogName = "DYN2",
				CompanyLastLongLookAtData = new Dictionary<string, DateTime> { { "TWO", new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Local) } },
			};
			var settings = new SyncSettings { DoManualSync = true, UploadLogs = true };
			Dictionary<string, string> cloud = CloudSettingsMapper.ToCloudDictionary(state, settings);
			Assert.Contains(Environment.MachineName.ToUpper(), cloud["GOWizState.ScheduledSyncMachines"]);

			GOWizState back = CloudSettingsMapper.ToWizardState(cloud, new GOWizState(), state.RegistrationKey);
			SyncSettings backSettings = CloudSettingsMapper.ToSyncSettings(cloud, back);
			Assert.Equal(state.RegistrationKey, back.RegistrationKey);
			Assert.Equal(77, back.ParentCompanyID);
			Assert.Equal("DynamicsGP", back.accountingPackage);
			Assert.True(back.AlreadyAcceptedEULA && back.DoScheduledSyncs && back.IsManyToOne);
			Assert.False(back.DoAutomaticSyncs);
			Assert.Equal(new[] { "Tuesday" }, back.scheduledDaysToSync);
			Assert.Equal(state.scheduledSyncTime, back.scheduledSyncTime);
			Assert.Equal(new[] { 5, 9 }, back.AdministratorContactIDs);
			Assert.Equal(15, back.minutesAfterPostToSync);
			Assert.Equal("DYN2", back.GPSystemCatalogName);
			Assert.Equal(state.CompanyLastLongLookAtData["TWO"], back.CompanyLastLongLookAtData["TWO"]);
			Assert.True(backSettings.DoManualSync && backSettings.UploadLogs && !backSettings.UploadData);
		}

		// Settings are kept encrypted under the certificate's parent company id; no certificate, no file.
		[Theory]
		[InlineData(4242, 4242, true)]
		[InlineData(4242, 999, false)]
		[InlineData(0, 4242, false)]
		public void DataSourceSettingsDecryptOnlyWithTheirParentCompanyID(int certPcid, int readPcid, bool found)
		{
			string path = Path.Combine(InvisibleFunctions.AppFilesLocation, "DataSourceSettings.bin");
			File.Delete(path);
			try
			{
				if (certPcid != 0)
					CertManager.Instance.SwapSelectedInstalledCert(new CompanyInstalledCert(certPcid, null));
				InvisibleFunctions.SaveEncryptedDataSourceSettings(new GPConnectorSettings { Username = "sa", _showSpecialMapping = true });
			}
			finally
			{
				CertManager.Instance.ClearSelectedCert();
			}
			var settings = InvisibleFunctions.DecryptDataSourceSettings(readPcid, "NOTTHEKEY") as GPConnectorSettings;
			Assert.Equal(found, settings != null);
			if (found)
				Assert.True(settings.Username == "sa" && settings.showSpecialMapping());
		}
	}
}
