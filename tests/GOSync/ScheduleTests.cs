using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using GOSync;
using Syvetix.Sync;
using Syvetix.WizardControl;
using Xunit;

namespace Syvetix.Tests.GOSync
{
	// "Schedule My Sync" on the ActivateAutoSync page, clicked as a user would, against the service
	// stand-in: the chosen days and time are saved to WizState.bin for the sync service to run.
	[Collection("StandIn")]
	public class ScheduleTests
	{
		public ScheduleTests(Syvetix.Tests.Stubs.StandInFixture fx) { }

		// Without the sync service, the schedule is a Windows scheduled task, which this machine can't create.
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ScheduleMySyncSavesTheDaysAndTime(bool syncServiceInstalled)
		{
			const string serviceKey = @"SYSTEM\CurrentControlSet\Services\GSSyncService";
			string path = GOSyncV1SettingsLoader.GOSyncV1SettingsPath;
			byte[] backup = File.Exists(path) ? File.ReadAllBytes(path) : null;
			var shown = new List<string>();
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
				{
					shown.Add(f.Text);
					f.Close();
				}
			};
			try
			{
				File.Delete(path);
				if (syncServiceInstalled)
					using (RegistryKey service = Registry.LocalMachine.CreateSubKey(serviceKey))
						service.SetValue("ImagePath", "SyncService.exe");
				var page = new ActivateAutoSync();
				typeof(WizardPage).GetProperty("State").SetValue(page, new GOWizState());
				page.WizSetupPage(NavigationDirection.Next);
				Find<CheckBox>(page, "cbWednesday").Checked = true;
				Find<CheckBox>(page, "cbFriday").Checked = true;
				Find<ComboBox>(page, "cbHour").SelectedIndex = 2;
				Find<ComboBox>(page, "cbMin").SelectedIndex = 5;
				Find<RadioButton>(page, "rbPM").Checked = true;
				timer.Start();
				typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Button>(page, "btnCreateSchedSync"), new object[] { EventArgs.Empty });

				if (!syncServiceInstalled)
				{
					Assert.DoesNotContain("Sync Time Scheduled", shown);
					Assert.False(File.Exists(path));
					return;
				}
				Assert.Equal(new[] { "Sync Time Scheduled" }, shown);
				var loader = new GOSyncV1SettingsLoader();
				Assert.True(loader.HasSettings());
				GOWizState saved = loader.Load<SyncSettings>().OldState;
				Assert.Equal(new[] { "Wednesday", "Friday" }, saved.scheduledDaysToSync);
				Assert.Equal(new TimeSpan(15, 5, 0), saved.scheduledSyncTime.TimeOfDay);
				Assert.True(saved.DoScheduledSyncs);
			}
			finally
			{
				timer.Dispose();
				Registry.LocalMachine.DeleteSubKeyTree(serviceKey, false);
				File.Delete(path);
				if (backup != null) File.WriteAllBytes(path, backup);
			}
		}

		static T Find<T>(Control page, string name) where T : Control
		{
			return (T)page.Controls.Find(name, true).Single();
		}
	}
}
