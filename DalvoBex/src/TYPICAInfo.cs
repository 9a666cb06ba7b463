/*
 * Describes LaborCenter to the updater under the ID "Typica". The install folder is read once from
 * the LaborCenter registry subkey and used for the update request and update directory, while the
 * executable started after updating comes from GeneralProperties instead.
 */
using Syvetix.GSUtils;
using static Syvetix.GSUtils.Transmit;

namespace Syvetix.DalvoBex
{
	public class TypicaInfo : ISupportedProductInfo
	{
		private string clientpath;

		public SupportedProductType ProductType
		{
			get { return SupportedProductType.Application; }
		}

		public TypicaInfo()
		{
            using (var laborCenterKey = GeneralProperties.SyvetixRegistryKey.OpenSubKey("LaborCenter"))
            {
                // The null-conditional call lets a missing subkey leave clientpath null rather
                // than throw, and using accepts a null key; GetUpdateDirs then returns an array
                // holding one null entry.
                this.clientpath = (string)laborCenterKey?.GetValue("InstallPath");
            }
		}

		#region ISupportedProductInfo Members
		public string StartUpArgs { get { return null; } }

		public string ID
		{
			get { return "Typica"; }
		}

		public string[] GetAppsToClose()
		{
			return new string[] { "LaborCenter", "LaborCenter.exe" };
		}

		public string ProductName
		{
			get { return "Syvetix LaborCenter"; }
		}

		public string[] GetUpdateDirs()
		{
			return new string[]{this.clientpath};
		}

		public string StartOnFinish
		{
			// Not built from clientpath, so it does not depend on the registry read in the
			// constructor.
			get { return GeneralProperties.LaborCenterPathAndFile; }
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
			// The update key "TYPICA" is upper-case, unlike the ID "Typica".
			fileReqs.AddFileRequest(this.clientpath, "TYPICA");
			return GSUtils.Transmit.GetNeededUpdates2(fileReqs, dbname);
		}

		#endregion
	}
}
