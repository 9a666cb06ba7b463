/*
 * Describes CRM3 to the updater. Its install folder is read from the CRM3 registry subkey at
 * construction, and that one cached path is reused for both the update request and the update
 * directory.
 */
using Syvetix.GSUtils;
using static Syvetix.GSUtils.Transmit;

namespace Syvetix.DalvoBex
{
	public class CRM3Info : ISupportedProductInfo
	{
		private string clientpath;

		public SupportedProductType ProductType
		{
			get { return SupportedProductType.Application; }
		}

		public CRM3Info()
		{
            // A missing CRM3 subkey makes OpenSubKey return null, so GetValue throws and
            // construction fails; the using statement covers only this single assignment.
            using (var crm3Key = GeneralProperties.SyvetixRegistryKey.OpenSubKey("CRM3"))
                clientpath = (string) crm3Key.GetValue("InstallPath");
		}


		#region ISupportedProductInfo Members
		public string StartUpArgs { get { return null; } }

		public string ID
		{
			get { return "CRM3"; }
		}

		public string[] GetAppsToClose()
		{
			return new string[]{"CRM3"};
		}

		public string ProductName
		{
			get { return "Syvetix CRM3"; }
		}

		public string[] GetUpdateDirs()
		{
			return new string[] { this.clientpath };
		}

		public string StartOnFinish
		{
			// No executable is named to start after updating, unlike the products that build such
			// a path from their install folder.
			get { return null; }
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

		public UpdateCollection GetNeededUpdates(string dbname)
		{
			GSUtils.Transmit.FileInfoRequestCollection fileReqs = new FileInfoRequestCollection();
			// The update key "CRM3" matches both ID and the process name in GetAppsToClose.
			fileReqs.AddFileRequest(this.clientpath, "CRM3");
			return GSUtils.Transmit.GetNeededUpdates2(fileReqs, dbname);
		}

		#endregion
	}
}
