using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Syvetix.Tests.GSUtils
{
	public class CnkInstallerTests
	{
		// Under Mono on Linux the Program Files folders are "", so the installer looks for
		// "Microsoft Dynamics/GP20xx" under its working folder: the test prepares one there.
		[Theory]
		[InlineData("Microsoft Dynamics GP", true, "CNK file installed")]
		[InlineData("Syvetix", false, "Syvetix CNK installation detected")]
		public void InstallsGoCnkUnlessDynamicsSetListsSyvetix(string product, bool installs, string logged)
		{
			string root = Path.Combine(Path.GetTempPath(), "cnk" + Guid.NewGuid().ToString("N"));
			string gp = Path.Combine(root, "Microsoft Dynamics", "GP2016");
			Directory.CreateDirectory(gp);
			File.WriteAllLines(Path.Combine(gp, "Dynamics.set"), new[] { "1", "0", product });
			try
			{
				string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GOCNKInstaller.exe");
				bool mono = Type.GetType("Mono.Runtime") != null;
				var psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\"" : "") { WorkingDirectory = root, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
				string output;
				using (Process p = Process.Start(psi))
				{
					p.StandardInput.WriteLine("x");
					p.StandardInput.Close();
					output = p.StandardOutput.ReadToEnd();
					Assert.True(p.WaitForExit(60000));
				}
				Assert.Equal(installs, File.Exists(Path.Combine(gp, "GO.CNK")));
				Assert.Contains(logged, output);
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}

		// AppPath is relative so that it names the GP folder under the installer's working folder.
		[Fact]
		public void InstallsGoCnkWhenTheGpSetupKeyHasNoVersion()
		{
			const string setup = @"SOFTWARE\Microsoft\Business Solutions\Great Plains\v18.0\1033\DEFAULT\SETUP";
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(setup))
				k.SetValue("AppPath", Path.Combine("Microsoft Dynamics", "GP2016"));
			try
			{
				InstallsGoCnkUnlessDynamicsSetListsSyvetix("Microsoft Dynamics GP", true, "CNK file installed");
			}
			finally
			{
				Registry.LocalMachine.DeleteSubKeyTree(setup, false);
			}
		}
	}
}
