using System;
using System.Collections.Generic;
using IGOConnector;

namespace XLS_GOConnector
{
    /// <summary>
    /// Settings for the XLS/CSV/TAB GO Connector: the folder holding the data files and the companies found in it.
    /// </summary>
    /// <remarks>This class must be serializable.</remarks>
    [Serializable]
    public class XLSConnectorSettings : IGOConnectorDataSourceSettings
    {
        public string FileDirectory;
        public List<XLSError> errorList;
        public List<TheirCompany> CurrentlySyncingCompanies;
        public TheirCompany CurrentlySyncingCompany { get; set; }
        public List<string> ModsToSync;
        public int SyncID;
        public bool AllFilesAreTabDelimited;
        public bool SyncEmployeePhotos;
        public int paystubOption;
        public bool loadedStateFromUserSpace;

        public int ParentCompanyID { get; set; }

        public XLSConnectorSettings()
        {
            FileDirectory = "";
            errorList = new List<XLSError>();
            CurrentlySyncingCompanies = new List<TheirCompany>();
            ModsToSync = new List<string>();
        }

        /// <summary>
        /// The file connector keeps no per-company sync key, so every company gets the empty key.
        /// </summary>
        public Guid GetSyncSecretKey(TheirCompany company)
        {
            return Guid.Empty;
        }

        public bool GetWhetherToSyncEmployeePhotos()
        {
            return SyncEmployeePhotos;
        }

        public int GetPayStubOption()
        {
            return paystubOption;
        }

        public bool LoadedStateFromUserSpace()
        {
            return loadedStateFromUserSpace;
        }

        public bool showSpecialMapping()
        {
            return false;
        }

        public void SetLoadedStateFromUserSpace(bool stateCameFromUserSpace)
        {
            loadedStateFromUserSpace = stateCameFromUserSpace;
        }

        public List<TheirCompany> GetCurrentlySyncingCompanyIDs()
        {
            return CurrentlySyncingCompanies;
        }

        public string getUserName()
        {
            return string.Empty;
        }

        public string getPassword()
        {
            return string.Empty;
        }

        public bool hasSyncErrors()
        {
            return errorList != null && errorList.Count > 0;
        }

        public void SetCurrentlySyncingCompanies(List<TheirCompany> companies)
        {
            CurrentlySyncingCompanies = companies;
        }

        public void SetCurrentlySyncingMultiCompanies(List<TheirCompany> companies)
        {
            CurrentlySyncingCompanies = companies;
        }
    }
}
