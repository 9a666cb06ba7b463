using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Syvetix;
using Syvetix.GSUtils;
using System.Security.Permissions;
using System.Data.SqlClient;
using IGOConnector;
using System.Data;

namespace GP_GOConnector
{
    /// <summary>
    /// Settings for the Great Plains GO Connector
    /// </summary>
    /// <remarks>This class must be serializable.</remarks>
    [Serializable()]
    public class GPConnectorSettings : IGOConnectorDataSourceSettings
    {
        #region Users Interactable Fields
        public int paystubOption;
        public string Server;
        public string Username;
        public string Password;
        public bool AdvancedSettings;
        public bool loadedStateFromUserSpace;
        public String SystemCatalogName = "DYNAMICS";

        public List<string> SystemCatalogNames = new List<string> { "DYNAMICS" };


        public bool _showSpecialMapping;
        public bool SyncEmployeePhotos { get; set; }

        public String userName;
        public string password;
        public bool IncludeInactiveEmployees;

        public bool IsMultiCompanyOneToMany;
        public bool IsMultiCompanyManyToOne;

        public bool showAutoSyncScreen;

        public LimitingFactor LimitingFactor;

        public TheirCompany LastLimitingFactorCompanyEdited;
        public string LastLimitingFactorDBNameEdited;
        public List<string> TablesToNotRefreshChecksums;

        #endregion

        public List<TheirCompany> CurrentlySyncingGPIDs;
        public List<GPMultiCompany> CurrentlySyncingMultiCompanyCompanies;
        public Dictionary<GPMultiCompany, List<GPInnerCompany>> MultiCompanyInnerCompanies;

        private bool includeDDOnly;
        private bool includeChecksOnly;
        private bool includeDDAndChecks;
        private Dictionary<TheirCompany, List<LimitingFactor>> limitingFactors;
        private Dictionary<string, List<LimitingFactor2>> limitingFactors2;
        private LimitingFactor2 limitingFactor2;

        public GPConnectorSettings()
        {
            Server = "";
            Username = "";
            Password = "";
            AdvancedSettings = false;
            IncludeInactiveEmployees = true;
            includeDDAndChecks = true;
            includeDDOnly = false;
            includeChecksOnly = false;
            CurrentlySyncingGPIDs = new List<TheirCompany>();
            LastLimitingFactorCompanyEdited = new TheirCompany("", "", "");
            LastLimitingFactorDBNameEdited = "";
            this.LimitingFactor2 = new LimitingFactor2();
            showAutoSyncScreen = true;
            IsMultiCompanyManyToOne = false;
            IsMultiCompanyOneToMany = false;
            IsBinaryStream = false;
            paystubOption = 0;
            loadedStateFromUserSpace = false;
            TablesToNotRefreshChecksums = new List<string>();
            CurrentlySyncingMultiCompanyCompanies = new List<GPMultiCompany>();
            MultiCompanyInnerCompanies = new Dictionary<GPMultiCompany, List<GPInnerCompany>>();
        }

        public bool GetWhetherToSyncEmployeePhotos()
        {
            return SyncEmployeePhotos;
        }

        public bool IncludeDirectDepositOnly
        {
            get
            {
                return includeDDOnly;
            }
            set
            {
                if (value)
                    paystubOption = 2;
                includeDDOnly = value;
            }
        }

        public bool IncludePaystubsOnly
        {
            get
            {
                return includeChecksOnly;
            }
            set
            {
                if (value)
                    paystubOption = 1;
                includeChecksOnly = value;
            }
        }

        public bool IncludeDDandPaystubs
        {
            get
            {
                return includeDDAndChecks;
            }
            set
            {
                if (value)
                    paystubOption = 0;
                includeDDAndChecks = value;
            }
        }

        public Dictionary<TheirCompany, List<LimitingFactor>> LimitingFactors
        {
            get
            {
                if (limitingFactors == null)
                {
                    limitingFactors = new Dictionary<TheirCompany, List<LimitingFactor>>();
                }
                return limitingFactors;
            }
        }

        public Dictionary<string, List<LimitingFactor2>> LimitingFactors2
        {
            get
            {
                if (limitingFactors2 == null)
                {
                    limitingFactors2 = new Dictionary<string, List<LimitingFactor2>>();
                }
                return limitingFactors2;
            }
        }

        /// <summary>
        /// The database connection string for a System Database
        /// </summary>
        public string SystemConnectionString
        {
            get
            {
                try
                {
                    List<string> databases = new List<string>();
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Connecting to " + ServerConnectionStringWOPW);
                    using (SqlConnection conn = new SqlConnection(ServerConnectionString))
                    {
                        conn.Open();

                        string sqlSelectDBS = "SELECT name FROM master.dbo.sysdatabases";
                        using (SqlCommand cmd = new SqlCommand(sqlSelectDBS, conn))
                        {
                            using (SqlDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    databases.Add(dr.GetString(0));
                                }
                            }
                        }

                        SystemCatalogName = "DYNAMICS"; //default to dynamics

                        try
                        {
                            if (databases.Any(db => db.ToUpper() == "DYNAMICS"))
                            {
                                databases.RemoveAll(db => db.ToUpper() == "DYNAMICS");
                                databases.Insert(0, "DYNAMICS");
                            }
                            foreach (string database in databases)
                            {
                                try
                                {
                                    conn.ChangeDatabase(database);
                                    string query = "IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SY01500') SELECT CAST(1 as bit) ELSE SELECT CAST(0 as bit);";
                                    using (SqlCommand comm = new SqlCommand(query, conn))
                                    {
                                        if ((bool)comm.ExecuteScalar())
                                        {
                                            SystemCatalogName = database;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error checking for SY01500 in " + database, e);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error getting System DB name.", e);
                        }
                    }
                }
                catch (Exception e)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error checking for the master.dbo.sysdatabases table", e);
                    throw;
                }

                //This is a special trimmed down database that needs exception handling. Replace the database found by the dynamics search with a hard-coded database for this company
                if (ParentCompanyID == 37576)
                {
                    SystemCatalogName = "J03_DYN";
                }

                string ConnStr2 = "Data Source=" + Server + ";" +
                                           "Integrated Security=no;" +
                                           "Initial Catalog=" + SystemCatalogName + ";" +
                                           "User Id=" + Username + ";" +
                                            "Password=" + Password + ";";

                return ConnStr2;
            }
        }

        public string[] SystemConnectionStrings
        {
            get
            {
                try
                {
                    var databases = new List<string>();

                    if (ParentCompanyID == 36856)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Getting databases for DorriTra");

                        FillSystemCatalogs_Dorritra(databases);
                    }
                    else
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Connecting to " + ServerConnectionStringWOPW);

                        FillSystemCatalogs(databases); // default calling
                    }
                }
                catch (Exception e)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error checking for the master.dbo.sysdatabases table", e);
                    throw;
                }

                var ConnStrs2 = SystemCatalogNames.Select((cat) => 
                "Data Source=" + Server + ";" +
                "Integrated Security=no;" +
                "Initial Catalog=" + cat + ";" +
                "User Id=" + Username + ";" +
                "Password=" + Password + ";").ToArray();

                return ConnStrs2;
            }
        }

        /// <summary>
        /// Gets all the companies from the ADMIN.[dbo].[njtAllGpDatabases] table with `dbType` = 'SYSTEM'
        /// </summary>
        private void FillSystemCatalogs_Dorritra(List<string> databases)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Connecting to the ADMIN DB");

            using (SqlConnection conn = new SqlConnection(ServerConnectionString))
            {
                conn.Open();

                string sql = string.Empty;

                conn.ChangeDatabase("ADMIN");
                SystemCatalogNames = new string[] { }.ToList();

                using (SqlCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT [dbName] FROM [dbo].[njtAllGpDatabases] WHERE [dbType] = 'SYSTEM'";
                    comm.CommandType = CommandType.Text;

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var dbName = dr.GetString(0);
                            if (!SystemCatalogNames.Contains(dbName))
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding " + dbName);
                                SystemCatalogNames.Add(dbName);
                            }
                        }
                    }
                }
            }
        }

        private void FillSystemCatalogs(List<string> databases)
        {
            using (SqlConnection conn = new SqlConnection(ServerConnectionString))
            {
                conn.Open();

                conn.ChangeDatabase("master");

                string sqlTable =
@"IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_DynamicsDatabases')
BEGIN
	CREATE TABLE [dbo].[GO_DynamicsDatabases]
	(
		DBName VARCHAR(100),
		IsDynamics BIT
	)
END";

                using (SqlCommand comm = new SqlCommand(sqlTable, conn))
                {
                    comm.ExecuteNonQuery();
                }

                string sqlSelectDBS = "SELECT name FROM master.dbo.sysdatabases sdb LEFT JOIN [GO_DynamicsDatabases] ddb ON sdb.name = ddb.DBName WHERE name <> 'master' AND ddb.DBName IS NULL";
                using (SqlCommand cmd = new SqlCommand(sqlSelectDBS, conn))
                {
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            databases.Add(dr.GetString(0));
                        }
                    }
                }

                SystemCatalogNames = new string[] { "DYNAMICS" }.ToList(); // default value
                try
                {
                    if (databases.Any(db => db.ToUpper() == "DYNAMICS"))
                    {
                        databases.RemoveAll(db => db.ToUpper() == "DYNAMICS");
                        databases.Insert(0, "DYNAMICS");
                    }
                    foreach (string database in databases)
                    {
                        try
                        {
                            conn.ChangeDatabase(database);
                            string sqlInsert =
@"INSERT INTO [master].[dbo].[GO_DynamicsDatabases]([DBName], [IsDynamics])
SELECT
	DB_NAME() AS [DBName],
	CASE
		WHEN EXISTS (SELECT TOP 1
					1
				FROM INFORMATION_SCHEMA.TABLES
				WHERE TABLE_NAME = 'SY01500') THEN CAST(1 AS BIT)
		ELSE CAST(0 AS BIT)
	END AS [IsDynamics]";

                            using (SqlCommand comm = new SqlCommand(sqlInsert, conn))
                            {
                                comm.ExecuteNonQuery();
                            }
                        }
                        catch (Exception e)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Error checking for SY01500 in " + database, e);

                        }
                    }
                }
                catch (Exception e)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error getting System DB name.", e);
                }

                using(SqlCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT [DBName] FROM [master].[dbo].[GO_DynamicsDatabases] WHERE [IsDynamics] = 1";
                    comm.CommandType = CommandType.Text;

                    using (SqlDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var dbName = dr.GetString(0);
                            if (!SystemCatalogNames.Contains(dbName))
                            {
                                SystemCatalogNames.Add(dbName);
                            }
                        }
                    }
                }
            }
        }

        private string ServerConnectionString
        {
            get
            {

                string ConnStr1 = "Data Source=" + Server + ";" +
                                         "Integrated Security=no;" +
                                         "User Id=" + Username + ";" +
                                          "Password=" + Password + ";";
                return ConnStr1;
            }
        }

        private string ServerConnectionStringWOPW
        {
            get
            {

                string ConnStr1 = "Data Source=" + Server + ";" +
                                         "Integrated Security=no;" +
                                         "User Id=" + Username + ";" +
                                          "Password=" + Password.Trim().Length + ";";
                return ConnStr1;
            }
        }

        public int ParentCompanyID { get; set; }

        public bool IsBinaryStream { get; set; }


        public LimitingFactor2 LimitingFactor2 {
            get 
            {
                if (limitingFactor2 == null)
                {
                    limitingFactor2 = new LimitingFactor2();
                }
                return limitingFactor2;
            }
            set
            {
                limitingFactor2 = value;
            }
        }

        public string getPassword()
        {
            return Password;
        }

        public string getUserName()
        {
            return Username;
        }

        public bool showSpecialMapping()
        {
            return _showSpecialMapping;
        }

        public bool hasSyncErrors()
        {
            return false;
        }
        public bool LoadedStateFromUserSpace()
        {
            return loadedStateFromUserSpace;
        }

        public void SetLoadedStateFromUserSpace(bool stateCameFromUserSpace)
        {
            loadedStateFromUserSpace = stateCameFromUserSpace;
        }

        public int GetPayStubOption()
        {
            return paystubOption;
        }

        public string CompanyConnectionString(string theirCompanyID)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", String.Format("Getting Connection String For Company {0}, UserName {1}, PasswordLength {2}", theirCompanyID, Username, Password.Length));
            return "Data Source=" + Server + ";" +
                                         "Integrated Security=no;" +
                                         "Initial Catalog=" + theirCompanyID + ";" +
                                         "User Id=" + Username + ";" +
                                         "Password=" + Password + ";" +
                                         "Connection Timeout=10000;"; ;
        }


        public List<TheirCompany> GetCurrentlySyncingCompanyIDs()
        {
            return CurrentlySyncingGPIDs;
        }

        public void SetCurrentlySyncingCompanies(List<TheirCompany> companies)
        {
            CurrentlySyncingGPIDs = companies;
        }


        public void SetCurrentlySyncingMultiCompanies(List<TheirCompany> companies)
        {
            foreach (TheirCompany company in companies)
            {
                CurrentlySyncingMultiCompanyCompanies.First(i => i.MultiCompanyTheirCompanyID == company.TheirCompanyID).YEFFormsSyncingOption = company.YEFFormsSyncingOption;
            }
        }
    }

    [Serializable()]
    public class GPBinaryStreamFacility : TheirCompany, IComparable<GPBinaryStreamFacility>
    {
        public string Database { get; set; }
        public string Address1 { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string State { get; set; }
        public string County { get; set; }
        public string Email { get; set; }

        private string ID;
        public GPBinaryStreamFacility(string theirCompanyID, string name, string phone, string database, string address, string city, string zip, string state, string county, string email)
            : base(theirCompanyID, name, phone)
        {
            Database = database;
            ID = theirCompanyID;
            Address1 = address;
            City = city;
            Zip = zip;
            State = state;
            County = county;
            Email = email;
        }

        public string WhereClauseForBinaryStreamFacilityEmployees()
        {
            return string.Format("WHERE bsEmps.BSSI_Facility_ID = '{0}' ", (TheirCompanyID ?? "").Replace("'", "''"));
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", TheirCompanyName, TheirCompanyID);
        }

        public override string GetDatabaseName() { return Database; }

        int IComparable<GPBinaryStreamFacility>.CompareTo(GPBinaryStreamFacility other)
        {
            return (Database + ID).CompareTo(other.Database + other.ID);
        }
    }

    [Serializable()]
    public class GPCombinedCompany : TheirCompany, IComparable<TheirCompany>
    {
        public string Database { get; set; }
        public bool IsMainCompany { get; set; } = false;

        public string ActualName { get; set; }

        public GPCombinedCompany(string theirCompanyID, string name, string phone, string database, bool isMain, string actualName)
            : base(theirCompanyID, name, phone)
        {
            Database = database;
            IsMainCompany = isMain;
            ActualName = actualName;
        }
        public GPCombinedCompany(string theirCompanyID, string name, string phone, string database, bool isMain, string actualName, string ein)
            : base(theirCompanyID, name, phone, ein)
        {
            Database = database;
            IsMainCompany = isMain;
            ActualName = actualName;
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", TheirCompanyName, Database);
        }

        public override string GetDatabaseName() { return Database; }
    }

    [Serializable()]
    public class GPInnerCompany : TheirCompany, IComparable<TheirCompany>
    {
        public string InnerCompanyEIN
        {
            get 
            {
                return base.TheirCompanyEIN;
            }
            set 
            {
                base.TheirCompanyEIN = value;
            }
        }
        public string Seperater { get; set; }
        public string InnerCompanyAddress { get; set; }
        public string InnerCompanyEmail { get; set; }
        public string Database { get; set; }
        public string InnerCompanyCity { get; set; }
        public string InnerCompanyState { get; set; }
        public string InnerCompanyZip { get; set; }

        private List<string> groupingValues;
        public List<string> GroupingValues
        {
            get
            {
                if (groupingValues == null)
                {
                    groupingValues = new List<string>();
                }
                return groupingValues;
            }
            set
            {
                groupingValues = value;
            }
        }
        public bool HasCompanySeperator 
        {
            get 
            {
                return GroupingValues.Count > 0;
            }
        }


        public GPInnerCompany() : base("", "", "") 
        {
            InnerCompanyAddress = "";
            InnerCompanyEIN = "";
            InnerCompanyEmail = "";
            InnerCompanyCity = "";
            InnerCompanyState = "";
            InnerCompanyZip = "";
            Database = "";
            Seperater = "" ;
        }
        public GPInnerCompany(GSSqlDataReader dr) : base (dr.GetString("InnerCompanyID"), dr.GetString("CompanyName"), dr.GetString("PhoneNumber"))
        {
            InnerCompanyAddress = dr.GetString("Address");
            InnerCompanyEIN = dr.GetString("EIN");
            InnerCompanyEmail = dr.GetString("Email");
            InnerCompanyCity = dr.GetString("City");
            InnerCompanyState = dr.GetString("State");
            InnerCompanyZip = dr.GetString("Zip");
            Database = dr.GetString("Catalog");
            Seperater = dr.GetString ("Seperator");
        }

        public string GroupingValuesSql()
        {
            string retstr = "";
            foreach (string gpv in GroupingValues)
            {
                retstr += string.Format("'{0}',", (gpv ?? "").Replace("'", "''"));
            }

            if (retstr.Length > 0)
                retstr = retstr.Remove(retstr.LastIndexOf(','));

            return retstr;
        }

        public string WhereClauseForInnerCompanyEmployees()
        {
            if (GroupingValues.Count == 0)
            {
                return "";
            }
            else
                return string.Format("WHERE {0} in ({1}) ", Seperater, GroupingValuesSql());
        }

        public static void DeativateInnerCompany(GPInnerCompany ic, SqlConnection con)
        {
            if (!(con.State == ConnectionState.Open))
            {
                con.Open();
            }
            using (SqlCommand comm = new SqlCommand("UPDATE GO_InnerCompanies set Active = 0 where InnerCompanyID = @InnerCompanyID", con))
            {
                comm.Parameters.AddWithValue("@InnerCompanyID", ic.TheirCompanyID ?? "");
                comm.ExecuteNonQuery();
            }
        }

        public override string ToString()
        {
            return TheirCompanyName;
        }

        public override string GetDatabaseName() { return Database; }
    }



    [Serializable()]
    public class GPMultiCompany : TheirCompany, IComparable<TheirCompany>
    {
        private GPConnectorSettings settings;

        public GPMultiCompany(string theirCompanyID, string theirCompanyName, string theirMainPhoneNumber)
            : base(theirCompanyID, theirCompanyName, theirMainPhoneNumber)
        {
            settings = new GPConnectorSettings();
            Seperator = MultiCompanySeperatorOption.None;
        }
        public GPMultiCompany(string theirCompanyID, string theirCompanyName, string theirMainPhoneNumber, string companyEIN)
            : base(theirCompanyID, theirCompanyName, theirMainPhoneNumber, companyEIN)
        {
            settings = new GPConnectorSettings();
            Seperator = MultiCompanySeperatorOption.None;
        }

        public GPMultiCompany(string theirCompanyID, string theirCompanyName, string theirMainPhoneNumber, string companyEIN, GPConnectorSettings settings)
            : base(theirCompanyID, theirCompanyName, theirMainPhoneNumber, companyEIN)
        {
            this.settings = settings;
            Seperator = MultiCompanySeperatorOption.None;
        }

        public string MultiCompanyTheirCompanyID { get; set; }
        private List<GPInnerCompany> innerCompanies;
        public List<GPInnerCompany> InnerCompanies 
        {
            get 
            {
                if(innerCompanies == null)
                {
                    innerCompanies = new List<GPInnerCompany>();
                }
                return innerCompanies;
            }
            set 
            {
                innerCompanies = value; 
            }
        }

        public bool HasInnerCompanies 
        {
            get 
            {
                return InnerCompanies.Count > 0;
            }
        }

        public MultiCompanySeperatorOption Seperator { get; set; }
    }
}
