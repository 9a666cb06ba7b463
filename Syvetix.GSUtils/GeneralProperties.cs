using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace Syvetix.GSUtils
{
	/// <summary>
	/// Machine settings of the Syvetix products, read from HKLM\SOFTWARE\Syvetix (the 32-bit view on
	/// 64-bit Windows): product subkeys hold "InstallPath"; SyvetixCenter holds the core's InstallPath,
	/// ProductName and the in-house flag AtParks.
	/// </summary>
	public static class GeneralProperties
	{
		public class ThemeInfo
		{
			public string ProductName
			{
				get { return CoreValue("ProductName") ?? "Syvetix Center"; }
			}
		}

		public static readonly ThemeInfo GlobalThemeInfo = new ThemeInfo();

		public static RegistryKey SyvetixRegistryKey
		{
			get
			{
				return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syvetix") ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Syvetix");
			}
		}

		private static string KeyValue(string subKey, string name)
		{
			using (RegistryKey root = SyvetixRegistryKey)
			using (RegistryKey k = root?.OpenSubKey(subKey))
				return k?.GetValue(name) as string;
		}

		private static string CoreValue(string name)
		{
			return KeyValue("SyvetixCenter", name);
		}

		/// <summary>True on the maker's own machines (SyvetixCenter\AtParks = 1/true): enables channel switching and in-house checks.</summary>
		public static bool AtParks
		{
			get
			{
				string v = CoreValue("AtParks");
				return v != null && (v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase));
			}
		}

		/// <summary>Folder of the core product (SyvetixCenter.exe, GSCenter.log, ComponentsInfo.xml); null when not installed.</summary>
		public static string TORVORIOCorePath
		{
			get { return CoreValue("InstallPath"); }
		}

		public static string TORVORIOCorePathAndFile
		{
			get { return TORVORIOCorePath == null ? null : Path.Combine(TORVORIOCorePath, "SyvetixCenter.exe"); }
		}

		public static string NewFormsLitePath
		{
			get { return KeyValue("NewFormsLite", "InstallPath"); }
		}

		public static string LaborCenterPathAndFile
		{
			get
			{
				string p = KeyValue("LaborCenter", "InstallPath");
				return p == null ? null : Path.Combine(p, "LaborCenter.exe");
			}
		}

		/// <summary>Per-user data folder of the TFC components (%APPDATA%\Syvetix\TFC), created on first use.</summary>
		public static string TFCUserApplicationDirectory
		{
			get
			{
				string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Syvetix", "TFC");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		/// <summary>Text of the first element called name in the XML file; "" when the file or element is missing.</summary>
		public static string GetXmlValue(string file, string name)
		{
			if (!File.Exists(file))
				return "";
			var doc = new XmlDocument();
			doc.Load(file);
			XmlNodeList nodes = doc.GetElementsByTagName(name);
			return nodes.Count > 0 ? nodes[0].InnerText.Trim() : "";
		}
	}

	public static class Solomon
	{
		/// <summary>Folder of the Syvetix components installed into Dynamics SL (Components\Solomon "Path"); "" when absent.</summary>
		public static string GetSolomonCompsPath()
		{
			using (RegistryKey root = GeneralProperties.SyvetixRegistryKey)
			using (RegistryKey k = root?.OpenSubKey(@"SyvetixCenter\Components\Solomon"))
				return k?.GetValue("Path") as string ?? "";
		}
	}

	public static class InstallUtils
	{
		public class Package
		{
			public string installdir;
		}

		/// <summary>Installed programs listed under the machine's Uninstall keys (both registry views).</summary>
		public static List<Package> GetPackagesFromCommonRegKeys()
		{
			var list = new List<Package>();
			foreach (string path in new[] { @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall" })
			{
				using (RegistryKey root = Registry.LocalMachine.OpenSubKey(path))
				{
					if (root == null)
						continue;
					foreach (string name in root.GetSubKeyNames())
						using (RegistryKey k = root.OpenSubKey(name))
							if (k != null)
								list.Add(new Package { installdir = k.GetValue("InstallLocation") as string });
				}
			}
			return list;
		}
	}

	public static class VisualUtils
	{
		private static Mutex instanceMutex;

		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// Claims this program's single-instance mutex. Returns true when another instance already
		/// holds it (that instance's window is brought to the front), false when this one is first.
		/// </summary>
		public static bool EnsureSingleInstance()
		{
			bool createdNew;
			Process me = Process.GetCurrentProcess();
			instanceMutex = new Mutex(true, "Syvetix_" + me.ProcessName, out createdNew);
			if (createdNew)
				return false;
			foreach (Process p in Process.GetProcessesByName(me.ProcessName))
			{
				if (p.Id != me.Id && p.MainWindowHandle != IntPtr.Zero)
				{
					try { SetForegroundWindow(p.MainWindowHandle); } catch (Exception) { }
					break;
				}
			}
			return true;
		}

		public static void ShowError(string message, string title = "Error")
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowInfo(string message, string title = "Information")
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
