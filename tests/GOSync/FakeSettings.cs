using System;
using System.Collections.Generic;
using IGOConnector;

namespace Syvetix.Tests.GOSync
{
	// Data source settings as a connector would keep them: serialisable, with the special-mapping switch the routing reads.
	[Serializable]
	public class FakeSettings : IGOConnectorDataSourceSettings
	{
		public bool SpecialMapping;
		public string UserName;
		public List<TheirCompany> Companies = new List<TheirCompany>();
		public int ParentCompanyID { get; set; }
		public bool GetWhetherToSyncEmployeePhotos() { return false; }
		public int GetPayStubOption() { return 0; }
		public bool LoadedStateFromUserSpace() { return false; }
		public bool showSpecialMapping() { return SpecialMapping; }
		public void SetLoadedStateFromUserSpace(bool stateCameFromUserSpace) { }
		public List<TheirCompany> GetCurrentlySyncingCompanyIDs() { return Companies; }
		public string getUserName() { return UserName; }
		public string getPassword() { return null; }
		public bool hasSyncErrors() { return false; }
		public void SetCurrentlySyncingCompanies(List<TheirCompany> companies) { Companies = companies; }
		public void SetCurrentlySyncingMultiCompanies(List<TheirCompany> companies) { Companies = companies; }
	}
}
