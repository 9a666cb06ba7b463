/*
 * Settings of the Dynamics SL GO Connector (kept, like GPConnectorSettings, by binary
 * serialization in the wizard state), the SL company, the pay group limiting factor keyed by SL
 * company, and the SL entry to the Great Plains connector's truncate screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IGOConnector;
using Syvetix.GSUtils;

namespace SL_GOConnector
{
    /// <summary>
    /// Settings for the Dynamics SL GO Connector
    /// </summary>
    /// <remarks>This class must be serializable.</remarks>
    [Serializable()]
    public class SLConnectorSettings : IGOConnectorDataSourceSettings
    {
        public int paystubOption;
        public string Server;
        public string Username;
        public string Password;
        public bool loadedStateFromUserSpace;
        public bool _showSpecialMapping;
        public bool IncludeTimesheetData;
        public bool SyncEmployeePhotos { get; set; }

        /// <summary>
        /// The SL system database being used, and every one found on the server.
        /// </summary>
        public string SystemDatabase;
        public List<string> SystemDatabases;

        public List<SLTheirCompany> CurrentlySyncingSLIDs;
        public LimitingFactor LimitingFactor;
        public SLTheirCompany LastLimitingFactorCompanyEdited;

        private bool includeDDOnly;
        private bool includeChecksOnly;
        private bool includeDDAndChecks;
        private Dictionary<SLTheirCompany, List<LimitingFactor>> limitingFactors;

        public SLConnectorSettings()
        {
            Server = "";
            Username = "";
            Password = "";
            SystemDatabase = "";
            SystemDatabases = new List<string>();
            includeDDAndChecks = true;
            CurrentlySyncingSLIDs = new List<SLTheirCompany>();
            LimitingFactor = new LimitingFactor();
            LastLimitingFactorCompanyEdited = new SLTheirCompany("", "", "", "");
        }

        public bool IncludeDirectDepositOnly
        {
            get { return includeDDOnly; }
            set
            {
                if (value)
                    paystubOption = 2;
                includeDDOnly = value;
            }
        }

        public bool IncludePaystubsOnly
        {
            get { return includeChecksOnly; }
            set
            {
                if (value)
                    paystubOption = 1;
                includeChecksOnly = value;
            }
        }

        public bool IncludeDDandPaystubs
        {
            get { return includeDDAndChecks; }
            set
            {
                if (value)
                    paystubOption = 0;
                includeDDAndChecks = value;
            }
        }

        public Dictionary<SLTheirCompany, List<LimitingFactor>> LimitingFactors
        {
            get
            {
                if (limitingFactors == null)
                {
                    limitingFactors = new Dictionary<SLTheirCompany, List<LimitingFactor>>();
                }
                return limitingFactors;
            }
        }

        /// <summary>
        /// The database connection string for the SL system database
        /// </summary>
        public string DynamicsConnectionString
        {
            get { return CompanyConnectionString(SystemDatabase); }
        }

        public string CompanyConnectionString(string database)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", String.Format("Getting Connection String For Database {0}, UserName {1}, PasswordLength {2}", database, Username, Password.Length));
            return "Data Source=" + Server + ";" +
                   "Integrated Security=no;" +
                   "Initial Catalog=" + database + ";" +
                   "User Id=" + Username + ";" +
                   "Password=" + Password + ";";
        }

        public int ParentCompanyID { get; set; }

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

        public void SetLoadedStateFromUserSpace(bool stateCameFromUserSpace)
        {
            loadedStateFromUserSpace = stateCameFromUserSpace;
        }

        public bool showSpecialMapping()
        {
            return _showSpecialMapping;
        }

        public List<TheirCompany> GetCurrentlySyncingCompanyIDs()
        {
            return CurrentlySyncingSLIDs.Cast<TheirCompany>().ToList();
        }

        public void SetCurrentlySyncingCompanies(List<TheirCompany> companies)
        {
            CurrentlySyncingSLIDs = companies.OfType<SLTheirCompany>().ToList();
        }

        /// <summary>
        /// SL has no multi-company setup; there is nothing to set.
        /// </summary>
        public void SetCurrentlySyncingMultiCompanies(List<TheirCompany> companies)
        {
        }

        public string getUserName()
        {
            return Username;
        }

        public string getPassword()
        {
            return Password;
        }

        public bool hasSyncErrors()
        {
            return false;
        }
    }

    /// <summary>
    /// An SL company (CpnyID) and the application database that holds it.
    /// </summary>
    [Serializable()]
    public class SLTheirCompany : TheirCompany
    {
        public string CompanyId { get; set; }
        public string Database { get; set; }

        public SLTheirCompany(string companyId, string name, string phone, string database)
            : base(companyId, name, phone)
        {
            CompanyId = companyId;
            Database = database;
        }

        public override string GetDatabaseName() { return Database; }
    }

    [Serializable]
    public class LimitingFactor
    {
        public string Name;
        public string ColumnName;
        public Dictionary<SLTheirCompany, List<string>> LimitingValues;

        public LimitingFactor()
            : this("", "", new Dictionary<SLTheirCompany, List<string>>())
        {
        }

        public LimitingFactor(string name, string columnName, Dictionary<SLTheirCompany, List<string>> limitingValues)
        {
            Name = name;
            ColumnName = columnName;
            LimitingValues = limitingValues;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            return obj is LimitingFactor && Name.Equals(((LimitingFactor)obj).Name);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }

    /// <summary>
    /// The Great Plains connector's truncate screen, which lists each company's TheirCompanyID
    /// as its database: SL companies are handed over under their database.
    /// </summary>
    public class TruncateScreen : GP_GOConnector.TruncateScreen
    {
        public TruncateScreen(List<SLTheirCompany> syncingCompanies, string connectionString, string server)
            : base(syncingCompanies.Select(c => new TheirCompany(c.Database, c.TheirCompanyName, c.TheirMainPhoneNumber)).ToList(), connectionString, server)
        {
        }
    }
}
