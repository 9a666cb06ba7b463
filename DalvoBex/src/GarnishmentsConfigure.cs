/*
 * Describes Garnishment Configure to the updater, caching its install folder from the "Garnishment
 * Configure" registry subkey at construction. The update request, the update directory and the
 * post-update executable path are all built from that one value.
 */
using Syvetix.GSUtils;
using static Syvetix.GSUtils.Transmit;

namespace Syvetix.DalvoBex
{
	public class GarnishmentsConfigure : ISupportedProductInfo
	{
		string installPath;

		public GarnishmentsConfigure()
		{
            // The subkey name contains a space and must exist; if it does not, OpenSubKey returns
            // null and GetValue throws.
            using (var garnKey = GeneralProperties.SyvetixRegistryKey.OpenSubKey("Garnishment Configure"))
                this.installPath = (string)garnKey.GetValue("InstallPath");
		}
		#region ISupportedProductInfo Members

		public SupportedProductType ProductType
		{
			get { return SupportedProductType.Application; }
		}

		public UpdateCollection GetNeededUpdates(string dbname)
		{
			GSUtils.Transmit.FileInfoRequestCollection fileReqs = new FileInfoRequestCollection();
			// The update key here is "GARNCONFIG", not the ID "GarnConfig".
			fileReqs.AddFileRequest(this.installPath, "GARNCONFIG");
			return GSUtils.Transmit.GetNeededUpdates2(fileReqs, dbname);
		
		}


		public string StartUpArgs { get { return null; } }

		public string ID
		{
			get { return "GarnConfig"; }
		}

		public string ProductName
		{
			get { return "Garnishment Configure"; }
		}

		public string StartOnFinish
		{
			get { return this.installPath + @"\GarnishmentConfigure.exe"; }
		}

		public string[] GetAppsToClose()
		{
			// Lists the process with and without ".exe" and under two spellings; the executable
			// from StartOnFinish is among them.
			return new string[]{"GarnConfig", "GarnishmentConfigure.exe", "Garnishment Configure", "GarnishmentConfigure"};
		}

		public string[] GetUpdateDirs()
		{
			return new string[]{this.installPath};
		}

	    /// <summary>
		/// Returns the prefered time that this product will wait before checking for updates
		/// </summary>
		public Syvetix.GSUtils.Transmit.UpdateHistoryCollection.TimeInterval TimeIntervalForSilentUpdateChecks
		{
			get { return Syvetix.GSUtils.Transmit.UpdateHistoryCollection.TimeInterval.EveryDay; }
		}


		/// <summary>
		/// Number of hours for GU to wait between update checks
		/// </summary>
		public int IntervalToWaitBetweenSilentUpdateChecks
		{
			get { return 36; }
		}
		#endregion
	}
}
