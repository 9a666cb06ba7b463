using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Syvetix.Tests.GOSync
{
	// Runs GOSync.exe through its start script (GOSync/run-gosync.sh) with each startup
	// argument and reads what the run logged; no certificate is installed, so nothing syncs.
	public class StartupTests
	{
		[Theory]
		[InlineData("-force", "This is a forced sync.", "registration with Syvetix has expired")]
		[InlineData("scheduled", "This is a scheduled sync", "no days selected")]
		[InlineData("autosync", "AutoSync Arguments passed", "Closing the connector")]
		[InlineData("manual", "I am a manual launch", "Starting the mainform")]
		[InlineData("", "No startup arguments passed", "Starting the mainform")]
		public void EachStartupArgumentTakesItsPath(string arg, string parsed, string reached)
		{
			string root = Path.Combine(Path.GetTempPath(), "gosync" + Guid.NewGuid().ToString("N"));
			string log = Path.Combine(root, "Syvetix Software", "Syvetix Online", "GO.log");
			string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "GOSync", "run-gosync.sh"));
			var psi = new ProcessStartInfo("sh", "\"" + script + "\" " + arg) { UseShellExecute = false };
			psi.EnvironmentVariables["GOSYNC_ROOT"] = root;
			string text = "";
			using (Process p = Process.Start(psi))
			{
				for (int i = 0; i < 120 && !text.Contains(reached); i++)
				{
					Thread.Sleep(500);
					text = File.Exists(log) ? ReadShared(log) : "";
				}
				bool wizard = reached == "Starting the mainform";
				if (wizard)
					p.Kill();
				Assert.True(p.WaitForExit(30000));
				if (!wizard)
					Assert.DoesNotContain("Starting the mainform", text);
			}
			Assert.Contains(parsed, text);
			Assert.Contains(reached, text);
			Directory.Delete(root, true);
		}

		static string ReadShared(string path)
		{
			using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (var sr = new StreamReader(fs))
				return sr.ReadToEnd();
		}
	}
}
