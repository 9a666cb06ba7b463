/*
 * Describes the Form 8846 Reporter to the updater. The install folder is read once from the
 * Form8846 registry subkey and then used as the update directory, as the location of the update
 * request and as the folder of the executable started after updating.
 */
using Syvetix.GSUtils;
using static Syvetix.GSUtils.Transmit;

namespace Syvetix.DalvoBex
{
	public class Form8846Info : ISupportedProductInfo
	{
		private string clientpath;

		public SupportedProductType ProductType
		{
			get { return SupportedProductType.Application; }
		}

		public Form8846Info()
		{
            // The subkey must exist: OpenSubKey returns null otherwise, and GetValue on it throws
            // during construction.
            using (var form8846Key = GeneralProperties.SyvetixRegistryKey.OpenSubKey("Form8846"))
                this.clientpath = (string)form8846Key.GetValue("InstallPath");
		}

		#region ISupportedProductInfo Members

		public string ID
		{
			// The same string also serves as the update key in GetNeededUpdates.
			get { return "Form8846"; }
		}

		public string StartUpArgs { get { return null; } }

		public string[] GetAppsToClose()
		{
			return new string[] { "Form8846Report", "Form8846Report.exe" };
		}

		public string ProductName
		{
			get { return "Syvetix Form 8846 Reporter"; }
		}


		public string[] GetUpdateDirs()
		{
			return new string[] { this.clientpath };
		}

		public string StartOnFinish
		{
			// Example: clientpath "C:\Apps\F8846" gives "C:\Apps\F8846\Form8846Report.exe", the
			// same name listed in GetAppsToClose.
			get { return this.clientpath + @"\Form8846Report.exe"; }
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
			fileReqs.AddFileRequest(this.clientpath, "Form8846");
			return GSUtils.Transmit.GetNeededUpdates2(fileReqs, dbname);
		}

		#endregion
	}
}
