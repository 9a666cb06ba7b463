/*
 * Describes the TORVORIO product to the updater; unlike the other products, it has no cached
 * install folder, so every path comes from GeneralProperties and is looked up on each call.
 * GetUpdateDirs and GetNeededUpdates both start from the core path and then add accounting-package
 * components. These are taken from ComponentsInfo.xml in the core folder when that file exists,
 * and from the SyvetixCenter\Components registry subkeys otherwise. GetNeededUpdates also adds an
 * update key for each non-empty entry in MainClass.ExtraArgs and passes the parent company ID and
 * update mode on to GetNeededUpdates3.
 */
using System;
using System.Collections;
using System.Linq;
using Syvetix.GSUtils;
using static Syvetix.GSUtils.Transmit;

namespace Syvetix.DalvoBex
{
	public class TORVORIOInfo : ISupportedProductInfo
	{
		public SupportedProductType ProductType
		{
			get { return SupportedProductType.Application; }
		}


		public TORVORIOInfo()
		{
		}

		#region ISupportedProductInfo Members

		public string StartUpArgs { get { return null; } }
		public string ID
		{
			get { return "TORVORIO"; }
		}

		public string[] GetAppsToClose()
		{
			return new string[] { "SyvetixCenter", "UpdatePro", "GSSolLI" };
		}

		public string StartOnFinish
		{
			get { return null; }
		}
		public string ProductName
		{
			// The name comes from the current theme settings rather than from a fixed string.
			get { return GeneralProperties.GlobalThemeInfo.ProductName; }
		}
		public string[] GetUpdateDirs()
		{
			// The core and forms-lite paths are added before the try block, so an error while
			// looking up components still returns them, along with any component paths added
			// before the error.
			ArrayList updateDirs = new ArrayList();

			//Core path
			updateDirs.Add(Syvetix.GSUtils.GeneralProperties.TORVORIOCorePath);

			//SolLI path
			updateDirs.Add(Syvetix.GSUtils.GeneralProperties.NewFormsLitePath);

			//Read update info from ComponentsInfo.xml when present, otherwise from the registry
			try
			{
				string compsInfoFile = Syvetix.GSUtils.GeneralProperties.TORVORIOCorePath + @"\ComponentsInfo.xml";
				if (System.IO.File.Exists(compsInfoFile))
				{
					string compsPath = Syvetix.GSUtils.GeneralProperties.GetXmlValue(compsInfoFile, "Path");
					string updateKey = Syvetix.GSUtils.GeneralProperties.GetXmlValue(compsInfoFile, "UpdateKey");

					// Lowercasing makes the match case-insensitive: an UpdateKey of "Solomon8"
					// replaces the XML Path with the one from GetSolomonCompsPath.
					if (updateKey.ToLower().Contains("solomon"))
						compsPath = Syvetix.GSUtils.Solomon.GetSolomonCompsPath();

					// Only a non-empty path is added; unlike in GetNeededUpdates, an empty
					// UpdateKey does not matter here.
					if (compsPath.Length > 0)
					{
						GSUtils.MultiLogger.WriteToLog("MASTER_LOG", String.Format("Found update dir in GetUpdateDirs().  Adding to list path:{0}", compsPath));
						updateDirs.Add(compsPath);
					}
				}
				else
				{
					Microsoft.Win32.RegistryKey gpCompsKey = GeneralProperties.SyvetixRegistryKey.OpenSubKey(@"SyvetixCenter\Components");

					if (gpCompsKey != null)
					{
						foreach (string subkey in gpCompsKey.GetSubKeyNames())
						{
							Microsoft.Win32.RegistryKey compkey = gpCompsKey.OpenSubKey(subkey);
							// Each component subkey contributes only its Path value; the UpdateKey
							// value is not read here.
							updateDirs.Add(compkey.GetValue("Path"));
							compkey.Close();
						}
						gpCompsKey.Close();
					}
				}
			}
			catch (Exception e)
			{
				MultiLogger.WriteToLog("MASTER_LOG", "Error while getting Update Directories for updatepro from gu for torvorio", e);
			}
			return (string[]) updateDirs.ToArray(typeof(string));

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

            // The core folder is checked under the key SyvetixCenter\Core before any extra or
            // component keys are added.
            fileReqs.AddFileRequest(GeneralProperties.TORVORIOCorePath, @"SyvetixCenter\Core");

            //If the ComponentsInfo.xml exists, use it to add the appropriate update keys.
            string componentsInfoFile = GeneralProperties.TORVORIOCorePath + @"\ComponentsInfo.xml";


            // Each non-empty ExtraArgs entry becomes an extra update key, checked against the core
            // folder rather than a component folder.
            foreach(string key in MainClass.ExtraArgs)
            {
                if(!string.IsNullOrEmpty(key))
                {
                    fileReqs.AddFileRequest(GeneralProperties.TORVORIOCorePath, key);
                    GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Adding file request for update key found in MainClass.ExtraArgs: " + key);
                }
            }

            if (System.IO.File.Exists(componentsInfoFile))
            {
                string compsPath = Syvetix.GSUtils.GeneralProperties.GetXmlValue(componentsInfoFile, "Path");
                string updateKey = Syvetix.GSUtils.GeneralProperties.GetXmlValue(componentsInfoFile, "UpdateKey");

                if(updateKey.ToLower().Contains("solomon"))
                    compsPath = Syvetix.GSUtils.Solomon.GetSolomonCompsPath();

                // Both values must be non-empty; the XML UpdateKey is used exactly as read,
                // without the SyvetixCenter\ prefix that the registry branch adds.
                if (compsPath.Length > 0 && updateKey.Length > 0)
                {
                    GSUtils.MultiLogger.WriteToLog("MASTER_LOG", String.Format("Found component for file request in GetNeededUpdates().  Adding to list compsPath:{0}...updateKey{1}", compsPath, updateKey));
                    fileReqs.AddFileRequest(compsPath, updateKey);
                }
                    
            }
            else
            {
                Microsoft.Win32.RegistryKey gpCompsKey = GeneralProperties.SyvetixRegistryKey.OpenSubKey(@"SyvetixCenter\Components");
                // A missing Components subkey is logged, and only the core and ExtraArgs requests
                // are passed on.
                if (gpCompsKey == null)
                {
                    MultiLogger.WriteToLog("MASTER_LOG",
                                           "No Accounting Package Components found in the registry.  No files in AP directories will be checked for updates (GPComps).");
                }
                else
                {
                    foreach (string subkey in gpCompsKey.GetSubKeyNames())
                    {
                        // Each component has its own try, so a subkey lacking Path or UpdateKey
                        // (ToString on a null value throws) is logged and skipped without stopping
                        // the rest.
                        try
                        {
                            using (Microsoft.Win32.RegistryKey compkey = gpCompsKey.OpenSubKey(subkey))
                            {
                                string compPath = compkey.GetValue("Path").ToString();
                                string updateKey = compkey.GetValue("UpdateKey").ToString();

                                // For example, an UpdateKey of "Payroll" is requested as
                                // "SyvetixCenter\Payroll" against that component's Path.
                                fileReqs.AddFileRequest(compPath, @"SyvetixCenter\" + updateKey);
                            }
                        }
                        catch (Exception e)
                        {
                            GSUtils.MultiLogger.WriteToLog("MASTER_LOG", e, "Error while getting updates for " + subkey);
                        }
                    }
                    gpCompsKey.Close();
                } 

            }

            return Syvetix.GSUtils.Transmit.GetNeededUpdates3(fileReqs, dbname, MainClass.ParentCompanyID, MainClass.UpdateMode);
        }

		#endregion
	}
}
