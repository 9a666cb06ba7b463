/*
 * Describes the Business Portal Sync product to the updater. The constructor caches the install
 * folder from the BusinessPortal registry subkey. That one path then serves as the update
 * directory, as the location checked by the update request, and as the folder of the executable
 * started afterwards.
 */
using Syvetix.GSUtils;
using static Syvetix.GSUtils.Transmit;

namespace Syvetix.DalvoBex
{
	public class BusinessPortalSyncInfo : ISupportedProductInfo
	{
		string installPath;

		public string StartUpArgs { get { return null; } }

		public BusinessPortalSyncInfo()
		{
            using (var portalKey = GeneralProperties.SyvetixRegistryKey.OpenSubKey("BusinessPortal"))
            {
                // If the subkey is absent, OpenSubKey returns null and this line throws; a missing
                // InstallPath value instead leaves installPath null.
                installPath = (string)portalKey.GetValue("InstallPath");
            }
		}

		#region ISupportedProductInfo Members

		public SupportedProductType ProductType
		{
			get { return SupportedProductType.Application; }
		}

		public UpdateCollection GetNeededUpdates(string dbname)
		{
			GSUtils.Transmit.FileInfoRequestCollection fileReqs = new FileInfoRequestCollection();
			// A single request pairs the install folder with the key "BusinessPortalSync", and the
			// result of GetNeededUpdates2 is returned as is.
			fileReqs.AddFileRequest(this.installPath, "BusinessPortalSync");
			return GSUtils.Transmit.GetNeededUpdates2(fileReqs, dbname);

		}

		public string ID
		{
			get { return "BUSINESSPORTALSYNC"; }
		}

		public string ProductName
		{
			get { return "Syvetix Business Portal Sync"; }
		}

		public string StartOnFinish
		{
			// Example: installPath "C:\Apps\BP" yields "C:\Apps\BP\BPClientSyncApp.exe", a name
			// also listed in GetAppsToClose.
			get { return this.installPath + @"\BPClientSyncApp.exe"; }
		}

		public string[] GetAppsToClose()
		{
			return new string[] { "BusinessPortalSync", "BPClientSyncApp.exe", "BPClientSyncApp", "BusinessPortalSync" };
		}

		public string[] GetUpdateDirs()
		{
			return new string[] { this.installPath };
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
