/*
 * Describes the Spec-A-pedia product to the update machinery: the constructor reads the install
 * folder from the registry once, and the update request, restart path and update directory all
 * derive from that stored path.
 */
using Syvetix.GSUtils;
using static Syvetix.GSUtils.Transmit;

namespace Syvetix.DalvoBex
{
	public class SpecApedia : ISupportedProductInfo
	{
		/// <summary>
		/// Null when the SpecApedia subkey or its InstallPath value is absent, because the
		/// null-conditional read then skips GetValue.
		/// </summary>
		string installPath;
		public SpecApedia()
		{
            using (var key = GeneralProperties.SyvetixRegistryKey.OpenSubKey("SpecApedia"))
            {
                this.installPath = (string)key?.GetValue("InstallPath");
            }
		}

		#region ISupportedProductInfo Members

		public SupportedProductType ProductType
		{
			get { return SupportedProductType.Application; }
		}

		/// <summary>
		/// Sends a single file request, the install folder tagged SPECAPEDIA, with the given
		/// database name to the shared update check.
		/// </summary>
		public UpdateCollection GetNeededUpdates(string dbname)
		{
			GSUtils.Transmit.FileInfoRequestCollection fileReqs = new FileInfoRequestCollection();
			fileReqs.AddFileRequest(this.installPath, "SPECAPEDIA");
			return GSUtils.Transmit.GetNeededUpdates2(fileReqs, dbname);

		}

		public string StartUpArgs { get { return null; } }

		public string ID
		{
			get { return "SpecApedia"; }
		}

		public string ProductName
		{
			get { return "Spec-A-pedia"; }
		}

		public string StartOnFinish
		{
			// Joins with a backslash, so the stored install path is expected without a trailing
			// separator.
			get { return this.installPath + @"\Spec-apedia.exe"; }
		}

		public string[] GetAppsToClose()
		{
			return new string[] { "Spec-apedia" };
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
