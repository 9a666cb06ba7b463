using System;
using System.Collections.Generic;
using System.IO;
using GOSync;
using Syvetix.Sync;
using Syvetix.Sync.Service;
using Xunit;

namespace Syvetix.Tests.Service
{
	public class SyncServiceTests
	{
		static readonly DateTime Wednesday = new DateTime(2026, 3, 4);

		// The loop's decision on the settings it reloads from WizState.bin (the cloud has none here).
		[Theory]
		[InlineData("Wednesday", 9, 58, 10, 3, SyncJobs.Scheduled)]
		[InlineData("Wednesday", 9, 50, 9, 55, SyncJobs.None)]
		[InlineData("Wednesday", 10, 1, 10, 6, SyncJobs.None)]
		[InlineData("Friday", 9, 58, 10, 3, SyncJobs.None)]
		[InlineData(null, 9, 58, 10, 3, SyncJobs.None)]
		public void ScheduledSyncIsDueWhenItsTimePassedOnOneOfItsDays(string day, int lastH, int lastM, int nowH, int nowM, SyncJobs expected)
		{
			string path = GOSyncV1SettingsLoader.GOSyncV1SettingsPath;
			byte[] backup = File.Exists(path) ? File.ReadAllBytes(path) : null;
			try
			{
				new GOWizState { DoScheduledSyncs = true, scheduledSyncTime = new DateTime(2020, 1, 1, 10, 0, 0), scheduledDaysToSync = day == null ? null : new List<string> { "Monday", day } }.SaveState();
				ISettingsLoader loader;
				SyncSettings settings = SyncService.LoadSettings(out loader);
				Assert.IsType<GOSyncV1SettingsLoader>(loader);
				Assert.Equal(expected, SyncService.WhatIsDue(settings, Wednesday.AddHours(lastH).AddMinutes(lastM), Wednesday.AddHours(nowH).AddMinutes(nowM)));
			}
			finally
			{
				File.Delete(path);
				if (backup != null) File.WriteAllBytes(path, backup);
			}
		}

		[Fact]
		public void NothingIsDueWhenNoSettingsAreSaved()
		{
			string path = GOSyncV1SettingsLoader.GOSyncV1SettingsPath;
			byte[] backup = File.Exists(path) ? File.ReadAllBytes(path) : null;
			try
			{
				File.Delete(path);
				ISettingsLoader loader;
				SyncSettings settings = SyncService.LoadSettings(out loader);
				Assert.Null(settings);
				Assert.Equal(SyncJobs.None, SyncService.WhatIsDue(settings, Wednesday, Wednesday.AddHours(12)));
			}
			finally
			{
				if (backup != null) File.WriteAllBytes(path, backup);
			}
		}

		// Requested syncs and uploads (cloud settings) and automatic syncs are due on every check.
		[Fact]
		public void RequestedJobsAndAutomaticSyncsAreDueAtOnce()
		{
			var settings = new SyncSettings { DoManualSync = true, UploadData = true, OldState = new GOWizState { DoAutomaticSyncs = true } };
			Assert.Equal(SyncJobs.Manual | SyncJobs.UploadData | SyncJobs.AutoSync, SyncService.WhatIsDue(settings, Wednesday, Wednesday.AddMinutes(5)));
		}
	}
}
