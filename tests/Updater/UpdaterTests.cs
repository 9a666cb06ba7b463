using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using ServiceStandIn;
using Syvetix.DalvoBex;
using Xunit;

namespace Syvetix.Tests.Updater
{
	// Spec-A-pedia is installed in a temp folder (HKLM\SOFTWARE\Syvetix\SpecApedia InstallPath, Mono's
	// registry) and the stand-in's transfer routes serve its updates from updates/SPECAPEDIA/ on port 44302.
	[Collection("TransmitServiceUrl")]
	public class UpdaterTests : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
		readonly string app, updates;
		readonly HttpRoutes routes;

		public UpdaterTests()
		{
			app = Path.Combine(root, "app");
			updates = Path.Combine(root, "data", "updates", "SPECAPEDIA");
			Write(app, "lib.dll", "same");
			Write(app, "Spec-apedia.exe", "old");
			Write(updates, "lib.dll", "same");
			Write(updates, "Spec-apedia.exe", "new");
			Write(updates, "help.chm", "added");
			routes = new HttpRoutes(new DataFolder(Path.Combine(root, "data")), null, StandIn.HttpUrl); // appSetting TransmitServiceUrl in tests/App.config
			routes.Start();
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Syvetix\SpecApedia"))
				k.SetValue("InstallPath", app);
		}

		public void Dispose()
		{
			routes.Stop();
			Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Syvetix\SpecApedia", false);
			Directory.Delete(root, true);
		}

		static void Write(string dir, string name, string text)
		{
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, name), text);
		}

		string Read(string name)
		{
			return File.ReadAllText(Path.Combine(app, name));
		}

		[Fact]
		public void NeededUpdatesAreTheChangedAndMissingFiles()
		{
			Write(updates, "fix.sql", "select 1");
			var needed = new SpecApedia().GetNeededUpdates(null);
			Assert.Equal(new[] { "fix.sql", "help.chm", "Spec-apedia.exe" }, needed.Select(u => u.FileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase));
			Assert.True(needed.HasSQL);
			Assert.False(needed.AllUpdatesTransparent);
			Assert.All(needed.Where(u => u.Kind == "FILE"), u => Assert.Equal(app, u.TargetDir));
		}

		[Fact]
		public void ForcedUpdateAppliesAndRenamesOverTheLiveFiles()
		{
			var form = new DalvoBex.DalvoBex(MainClass.info = new SpecApedia(), "forced");
			form.CheckForUpdates();
			form.GetUpdates();
			Assert.True(form.finalizefinished);
			Assert.Equal("new", Read("Spec-apedia.exe"));
			Assert.Equal("added", Read("help.chm"));
			Assert.Equal("same", Read("lib.dll"));
			Assert.Empty(Directory.GetFiles(app, "*.upd"));
		}

		// An open app defers the renames to the retry timer; once it is gone the retry renames and stops the timer.
		[Fact]
		public void OpenAppDefersRenamesUntilARetryFindsItClosed()
		{
			string fake = Path.Combine(root, "Spec-apedia");
			File.Copy("/bin/sleep", fake);
			var form = new DalvoBex.DalvoBex(MainClass.info = new SpecApedia(), "no");
			form.CheckForUpdates();
			using (Process p = Process.Start(fake, "60"))
			{
				form.GetUpdates();
				Assert.False(form.finalizefinished);
				Assert.Equal("old", Read("Spec-apedia.exe"));
				Assert.Equal(2, Directory.GetFiles(app, "*.upd").Length);
				p.Kill();
				p.WaitForExit();
			}
			form.FinalizeUpdates();
			Assert.True(form.finalizefinished);
			Assert.Equal("new", Read("Spec-apedia.exe"));
			var timer = (System.Timers.Timer)typeof(DalvoBex.DalvoBex).GetField("RenameTimer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
			Assert.False(timer.Enabled);
			form.Dispose();
		}

		[Fact]
		public void UnreachableServiceLeavesNoUpdatesInsteadOfFailing()
		{
			routes.Stop();
			var form = new DalvoBex.DalvoBex(MainClass.info = new SpecApedia(), "no");
			form.NewLoad();
			Assert.Null(form.neededUpdates);
		}

		[Fact]
		public void SolomonComponentsFolderIsAnUpdateDir()
		{
			string core = Path.Combine(root, "core"), sl = Path.Combine(root, "sl");
			Write(core, "ComponentsInfo.xml", @"<Info><Path>/other</Path><UpdateKey>SyvetixCenter\SolomonComps</UpdateKey></Info>");
			using (RegistryKey center = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Syvetix\SyvetixCenter"))
			{
				object installPath = center.GetValue("InstallPath");
				center.SetValue("InstallPath", core);
				try
				{
					using (RegistryKey k = center.CreateSubKey(@"Components\Solomon"))
						k.SetValue("Path", sl);
					string[] dirs = new TORVORIOInfo().GetUpdateDirs();
					Assert.Contains(sl, dirs);
					Assert.DoesNotContain("/other", dirs);
				}
				finally
				{
					if (installPath == null) center.DeleteValue("InstallPath", false); else center.SetValue("InstallPath", installPath);
					center.DeleteSubKeyTree(@"Components\Solomon", false);
				}
			}
		}
	}
}
