/*
 * Describes CRM4 to the updater. The constructor reads the install folder from the CRM4 registry
 * subkey in three guarded steps, logging each failure to MASTER_LOG and going on, so a missing key
 * leaves clientpath null instead of throwing. That cached path feeds GetUpdateDirs and
 * GetNeededUpdates, while StartOnFinish reads the registry again on every call.
 */
using System;
using System.Linq;
using Syvetix.GSUtils;
using static Syvetix.GSUtils.Transmit;

namespace Syvetix.DalvoBex
{
	public class CRM4Info : ISupportedProductInfo
	{
		private string clientpath;

		public SupportedProductType ProductType
		{
			get { return SupportedProductType.Application; }
		}

		public string StartUpArgs { get { return null; } }

		public CRM4Info()
		{
			Microsoft.Win32.RegistryKey gpkey = null;
			try
			{
				gpkey = GeneralProperties.SyvetixRegistryKey;
			}
			catch (Exception e)
			{
				MultiLogger.WriteToLog("MASTER_LOG",e, "Encountered problem getting GS Registry Key");
			}
			Microsoft.Win32.RegistryKey CRMkey = null;
			try
			{
				// If the previous step failed, gpkey is null and this throws; the catch logs it
				// and CRMkey stays null, which makes the next step throw and log as well.
				CRMkey = gpkey.OpenSubKey("CRM4");
			}
			catch (Exception e)
			{
				MultiLogger.WriteToLog("MASTER_LOG",e, "Encountered problem getting CRM Registry Key");
			}

			try
			{
				this.clientpath = (string) CRMkey.GetValue("InstallPath");
			}
			catch (Exception e)
			{
				MultiLogger.WriteToLog("MASTER_LOG",e, "Encountered problem getting CRM Install Path from Registry");
			}
			finally
			{
				// Runs whether or not the read succeeded, closing the CRM4 subkey whenever one was
				// opened.
				if (CRMkey != null)
					CRMkey.Close();
			}
		}

		#region ISupportedProductInfo Members

		public string ID
		{
			get { return "CRM4"; }
		}

		public string[] GetAppsToClose()
		{
			return new string[]{"CRM", "SyvetixCRM"};
		}

		public string ProductName
		{
			get { return "Syvetix CRM4"; }
		}

		public string[] GetUpdateDirs()
		{
			return new string[] { this.clientpath };
		}

		public string StartOnFinish
		{
			get
			{
				try
				{
					// Reads InstallPath afresh rather than using clientpath; a missing subkey or
					// value throws inside the try, and the catch returns null.
					using (Microsoft.Win32.RegistryKey crmKey = GeneralProperties.SyvetixRegistryKey.OpenSubKey("CRM4"))
						return crmKey.GetValue("InstallPath").ToString() + @"\SyvetixCRM.exe";
				}
				catch
				{
					return null;
				}
			}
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
			fileReqs.AddFileRequest(this.clientpath, "CRM4");
			return GSUtils.Transmit.GetNeededUpdates2(fileReqs, dbname);
		}

		#endregion
	}
}
