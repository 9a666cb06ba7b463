/*
 * Saved state a data source is restored from: the companies being synced, login credentials, photo
 * and pay stub options, and whether the state came from user space.
 */
using System.Collections.Generic;

namespace IGOConnector
{
    public interface IGOConnectorDataSourceSettings
    {
        bool GetWhetherToSyncEmployeePhotos();
        int GetPayStubOption();
        bool LoadedStateFromUserSpace();
        bool showSpecialMapping();//This is used to determine whether the requesting system requires the special mapping form
        void SetLoadedStateFromUserSpace(bool stateCameFromUserSpace);
        /// <summary>
        /// Returns whole TheirCompany objects, not bare IDs.
        /// </summary>
        List<TheirCompany> GetCurrentlySyncingCompanyIDs();
        string getUserName();
        string getPassword();
        bool hasSyncErrors();
        void SetCurrentlySyncingCompanies(List<TheirCompany> companies);
        /// <summary>
        /// A separate setter for the multi-company list, next to the one for single companies.
        /// </summary>
        void SetCurrentlySyncingMultiCompanies(List<TheirCompany> companies);
        int ParentCompanyID { get; set; }
    }
}
