/*
 * Keeps track of whether a company's payroll data has changed, so that an auto-sync can be started
 * for it. It also assembles the list of tables to upload and provides the smaller connector
 * plumbing: database name resolution, settings setup and validation.
 * AreThereAnyObviousChangesOfPaycheckDataChanges compares live row counts with the counts stored
 * in GO_TableCounts and adds changed companies to the shared autosyncCompanies list.
 * UpdateObviousChangesOfPaycheckData then writes fresh counts back, so the next check starts from
 * the new baseline. Both methods count the same tables from GetTablesThatWeWantToCheckForNewRows,
 * and they must key their GO_TableCounts rows by the same company filter for the comparison to
 * line up.
 */
using Syvetix;
using Syvetix.GSUtils;
using QuaraNo;
using QuaraNo.GOSyncWebSecureService;
using IGOConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace GP_GOConnector
{
	public partial class GP_Connector : IGOConnectorDataSource
	{
        private bool ConnectorUpgradeEmailNeeded(string database, string minVersion)
		{
			bool isEmailNeeded = false;
			using (SqlConnection sqlConnection = new SqlConnection(this.settings.CompanyConnectionString(database)))
			{
				sqlConnection.Open();
				if (SqlUtils.ExecuteScalarInt("SELECT COUNT(*) FROM GO_Extras where [Name] = 'MinConnectorVersion'", sqlConnection) > 0)
				{
					// A NULL value is treated as the lowest version, so any higher minVersion
					// triggers the email.
					string connectorVersion = SqlUtils.ExecuteScalarString("SELECT [Value] from GO_Extras where [Name] = 'MinConnectorVersion'", sqlConnection) ?? "1.0.0.0";
					Version installedVersion = new Version(connectorVersion.Trim());
					Version requiredVersion = new Version(minVersion.Trim());
					if (installedVersion < requiredVersion)
					{
						isEmailNeeded = true;
					}
				}
				if (isEmailNeeded)
				{
					// Removing before inserting leaves exactly one MinConnectorVersion row, even
					// if duplicates existed.
					SqlUtils.ExecuteNonQuery("DELETE FROM GO_Extras where [Name] = 'MinConnectorVersion'", sqlConnection);
					using (SqlCommand insertCommand = new SqlCommand("INSERT INTO GO_Extras SELECT @Name AS [Name], @Value AS [Value]", sqlConnection))
					{
						insertCommand.Parameters.AddWithValue("@Name", "MinConnectorVersion");
						insertCommand.Parameters.AddWithValue("@Value", minVersion.Trim());
						insertCommand.ExecuteNonQuery();
					}
				}
			}
			return isEmailNeeded;
		}

		/// <summary>
		/// Builds a new list on each call, so callers may change it freely. The check and the
		/// update both use these names, which makes stored and live counts use the same keys.
		/// </summary>
		private List<string> GetTablesThatWeWantToCheckForNewRows()
		{
			List<string> tableNames = new List<string>();
			tableNames.Add("GO_EmployeeAddresses");
			tableNames.Add("GO_PayCodes");
			tableNames.Add("GO_Deductions");
			tableNames.Add("GO_Benefits");
			tableNames.Add("GO_Employees");
			tableNames.Add("GO_PayRecordsView");
			return tableNames;
		}

		/// <summary>
		/// The UPDATE's affected-row count decides the path. Exactly 1 means done. 0 (no row) or 2+
		/// (duplicates) deletes every W2Year row and inserts a single one. Example: two duplicate
		/// W2Year rows give i = 2, which collapses them to one row holding year.
		/// </summary>
		private void UpdatePayCheckYearToGrab(int year, SqlConnection con)
		{
			int i = SqlUtils.ExecuteNonQuery(string.Format("UPDATE GO_Extras set [Value] = {0} where [Name] = 'W2Year'", year), con);
			if (i != 1)
			{
				SqlUtils.ExecuteNonQuery("Delete from GO_Extras where [Name] = 'W2Year'", con);
				SqlUtils.ExecuteNonQuery(string.Format("INSERT INTO GO_Extras ([Name], [Value]) VALUES ('W2Year', {0})", year), con);
			}
		}

		private void RemoveMaxCheckDateFromChecksums(SqlConnection con)
		{
			SqlCommand sqlCommand = new SqlCommand("EmployeeDesk_RemoveLastCheckdateFromChecksums", con);
			sqlCommand.CommandType = CommandType.StoredProcedure;
			// CommandTimeout is measured in seconds.
			sqlCommand.CommandTimeout = 3600000;
			sqlCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// Deletes checksum rows whose CheckNumber is empty. SQL Server's LEN ignores trailing
		/// spaces, so all-space values are removed too, while NULL CheckNumbers are kept because
		/// LEN(NULL) is NULL. Failures are logged and swallowed, so callers continue either way.
		/// </summary>
		private void RemovePTOValuesFromChecksums(SqlConnection con)
		{
			SqlCommand sqlCommand = new SqlCommand("", con);
            sqlCommand.CommandText = "DELETE FROM GO_TimeOffValues_CheckSums where LEN(CheckNumber) = 0";
			sqlCommand.CommandTimeout = 3600;
			try
			{
				sqlCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "Error while removing PTO values from checksums. Sql: " + sqlCommand.CommandText, ex);
			}
		}

		/// <summary>
		/// Matching is exact and case-sensitive. Any other text, including null, falls through to
		/// -1.
		/// </summary>
		private int GetEmploymentTypeIdFromString(string s)
		{
			switch (s)
			{
				case "Full Time Regular":
					return 1;
				case "Full Time Temp":
					return 2;
				case "Part Time Regular":
					return 3;
				case "Part Time Temp":
					return 4;
				case "Intern":
					return 5;
				case "Other":
					return 6;
				default:
					return -1;
			}
		}

		public override string ToString()
		{
			return DataSourceName;
		}

		/// <summary>
		/// Stores the caller's array reference itself, so later changes to that array are seen
		/// here.
		/// </summary>
		public void SetModulesToSync(string[] modulesToSync)
		{
			this.modulesToSync = modulesToSync;
		}

		public void HandleValidationErrors(SyncValidationError[] errors, PictureBox[] pics, LinkLabel[] links, Label[] labels, ProgressBar[] progs)
		{
			
        }

		/// <summary>
		/// Subtypes are tested in order and each one supplies its own Database. Any other company
		/// type falls back to its TheirCompanyID as the database name.
		/// </summary>
		public static string GetDatabase(TheirCompany comp)
		{
			if (comp is GPInnerCompany)
			{
				return ((GPInnerCompany)comp).Database;
			}
			if (comp is GPCombinedCompany)
			{
				return ((GPCombinedCompany)comp).Database;
			}
			if (comp is GPBinaryStreamFacility)
			{
				return ((GPBinaryStreamFacility)comp).Database;
			}
			return comp.TheirCompanyID;
		}

		/// <summary>
		/// A null argument is replaced with default GPConnectorSettings. A settings object of
		/// another type makes the cast throw InvalidCastException.
		/// </summary>
		public void InitializeFromSettings(IGOConnectorDataSourceSettings previouslySavedSettings)
		{
			if (previouslySavedSettings == null)
			{
				previouslySavedSettings = new GPConnectorSettings();
			}
			settings = (GPConnectorSettings)previouslySavedSettings;
		}

		public void ClearPasswordFromSettings()
		{
			if (settings != null)
			{
				settings.Password = "";
			}
		}

		/// <summary>
		/// Produces one entry per company in TheirCompaniesToSync, in the same order. Companies
		/// that share a database produce duplicate names.
		/// </summary>
		public List<string> GetCurrentlySyncingDatabaseNames()
		{
			List<string> result = new List<string>();

			foreach (var item in TheirCompaniesToSync)
			{
				string database = GetDatabase(item);
				result.Add(database);
			}

			return result;
		}

		/// <summary>
		/// The connection is returned unopened; the caller must open and dispose it.
		/// </summary>
		public SqlConnection GetSystemSqlConnection()
		{
			return new SqlConnection(settings.SystemConnectionString);
		}

		/// <summary>
		/// Unopened connection to the named company database; the caller owns it.
		/// </summary>
		public SqlConnection GetCompanySqlConnection(string database)
		{
			return new SqlConnection(settings.CompanyConnectionString(database));
		}

		public string ValidateConnection()
		{
			return connectionControl.AttemptConnection();
		}

		public void SetupConfigControl2()
		{
			if (ConfigurationControl2 != null)
			{
				GPConfigurationControl2 control = configControl2;
				control.SetupConfigControl2();
            }
		}

		/// <summary>
		/// Always returns null, which here means no validation message.
		/// </summary>
		public string ValidateConfigurationControl2()
		{
			return null;
		}

		/// <summary>
		/// Returns null when valid, or a user-facing message when no company has been selected.
		/// </summary>
		public string ValidateConfiguration()
		{
			if (settings.CurrentlySyncingGPIDs.Count == 0)
			{
				return "No Companies have been selected to sync.";
			}
			return null;
		}

		public void SetupSpecialTaxControl()
		{
			if (SpecialTaxMapping != null)
			{
				GPSpecialTaxMappingControl control = specialTaxMappingControl;
			}
		}

		public void ReportValidationControl()
		{
			if (ReportValidation != null)
			{
				GPgsSutaInfoCleanupControl control = (GPgsSutaInfoCleanupControl)ReportValidation;
			}
		}

		/// <summary>
		/// Takes a new baseline of row counts for the company and replaces its GO_TableCounts rows
		/// with it. Returns false if any step outside the per-row inserts throws, including a
		/// single failing count query. Failures while inserting an individual count are only
		/// logged.
		/// </summary>
		public bool UpdateObviousChangesOfPaycheckData(TheirCompany companyToSync)
		{
			MultiLogger.WriteToLog("ABRIDGED_LOG", "ENTERING: UpdateObviousChangesOfPaycheckData");
			MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating the autosync table counts for " + companyToSync.TheirCompanyID);
			try
			{
				string database = GetDatabase(companyToSync);
				MultiLogger.WriteToLog("ABRIDGED_LOG", "Opening connection to database: " + database);

				using (SqlConnection conn = new SqlConnection(settings.CompanyConnectionString(database)))
				{
					if (conn.State != ConnectionState.Open)
					{
						conn.Open();
					}
					MultiLogger.WriteToLog("ABRIDGED_LOG", "A connection to database: " + database + " has been established");

					Dictionary<string, int> countsDict = new Dictionary<string, int>();
					List<string> tableNames = GetTablesThatWeWantToCheckForNewRows();
					// Combined companies are keyed by database name and all others by company ID.
					// This matches the filter used in
					// AreThereAnyObviousChangesOfPaycheckDataChanges, so the stored rows are found
					// again.
					string filterId = companyToSync is GPCombinedCompany ? GetDatabase(companyToSync) : companyToSync.TheirCompanyID;
					SqlCommand sqlCommand = new SqlCommand("SELECT TableName, TableCount from dbo.GO_TableCounts WHERE CompanyID = @CompanyID", conn);
					sqlCommand.Parameters.AddWithValue("@CompanyID", filterId);

					MultiLogger.WriteToLog("ABRIDGED_LOG", "Executing the following sql to gather table counts: " + sqlCommand.CommandText);
					// Stored counts are loaded first, so rows for tables outside the tracked list
					// are carried over unchanged when everything is rewritten below. Duplicate
					// names keep their first value.
					using (GSSqlDataReader reader = (GSSqlDataReader)sqlCommand.ExecuteReader())
					{
						while (reader.Read())
						{
							string s = reader.GetString("TableName");
							int val = reader.GetInt("TableCount");
							if (!countsDict.ContainsKey(s))
							{
								countsDict.Add(s, val);
							}
						}
					}
					foreach (string item in tableNames)
					{
						string tableName = item;
						// Tables with a CompanyID column are counted for this company only; tables
						// without one are counted in full. The command still carries the
						// @CompanyID parameter from the earlier query.
						sqlCommand.CommandText = string.Format("\nIF EXISTS (SELECT TOP 1 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '{0}' AND COLUMN_NAME = 'CompanyID')\nSELECT count(*) from {0} WHERE CompanyID = @CompanyID\nELSE\nSELECT count(*) from {0}", tableName);
						int theScalar = (int)sqlCommand.ExecuteScalar();
						if (countsDict.ContainsKey(tableName))
						{
							countsDict[tableName] = theScalar;
						}
						else
						{
							countsDict.Add(tableName, theScalar);
						}
					}
					MultiLogger.WriteToLog("ABRIDGED_LOG", "Deleting the existing table counts");
					if (companyToSync is GPCombinedCompany)
					{
						MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Updating the filterId with value: {0}", GetDatabase(companyToSync)));
						filterId = GetDatabase(companyToSync);
					}
					// All of this company's rows are deleted, then countsDict is reinserted in
					// full, so the table ends up holding exactly one row per key.
					sqlCommand.CommandText = "DELETE FROM GO_TableCounts WHERE CompanyID = @FilterId";
					sqlCommand.Parameters.AddWithValue("@FilterId", filterId);
					sqlCommand.ExecuteNonQuery();
					if (countsDict.Keys.Count == 0)
					{
						MultiLogger.WriteToLog("ABRIDGED_LOG", "The table counts from the DB contains no keys...");
					}
					foreach (string item2 in countsDict.Keys)
					{
						try
						{
							sqlCommand.CommandText = "INSERT INTO dbo.GO_TableCounts (TableName, TableCount, CompanyID) values (@TableName, @TableCount, @FilterId)";
							// Parameters are cleared on each pass because the command still holds
							// @CompanyID and @FilterId from earlier statements.
							sqlCommand.Parameters.Clear();
							sqlCommand.Parameters.AddWithValue("@TableName", item2);
							sqlCommand.Parameters.AddWithValue("@TableCount", countsDict[item2]);
							sqlCommand.Parameters.AddWithValue("@FilterId", filterId);
							MultiLogger.WriteToLog("ABRIDGED_LOG", "Inserting the following table counts for autosyncs: " + sqlCommand.CommandText);
							sqlCommand.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							MultiLogger.WriteToLog("ABRIDGED_LOG", "Error trying to update table counts for auto-sync checks in the future. table name {0} ", ex, new string[1] { item2 });
						}
					}
				}
				MultiLogger.WriteToLog("ABRIDGED_LOG", "EXITING: UpdateObviousChangesOfPaycheckData");
                return true;
			}
			catch (Exception ex2)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception udpating the autosync counts.", ex2);
				MultiLogger.WriteToLog("ABRIDGED_LOG", "EXITING: UpdateObviousChangesOfPaycheckData");
				return false;
			}
		}

		/// <summary>
		/// Returns true when any tracked table's live count differs from its stored count, or has
		/// no stored count yet. The company is then added, once, to autosyncCompanies. It does not
		/// persist new counts; UpdateObviousChangesOfPaycheckData does that. Any exception before
		/// the loop is logged and yields false, or whatever result had already been set.
		/// </summary>
		public bool AreThereAnyObviousChangesOfPaycheckDataChanges(TheirCompany companyToCheckForChanges)
		{
			MultiLogger.WriteToLog("ABRIDGED_LOG", "Entering AreThereAnyObviousChangesOfPaycheckDataChanges()");
			MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Control variable to reset the autosync list is current set to: {0}", autoSyncListNeedsToBeCleared));

			// A pending reset empties the shared autosync list before this check adds to it, then
			// lowers the flag so later checks in the same run accumulate.
			if (autoSyncListNeedsToBeCleared)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "We are clearing the autosync");
				if (autosyncCompanies != null)
				{
					autosyncCompanies.Clear();
				}
				autoSyncListNeedsToBeCleared = false;
			}
			bool result = false;
			string database = GetDatabase(companyToCheckForChanges);
			MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Current DB: {0} TCID: {1}", database, companyToCheckForChanges.TheirCompanyID));
			try
			{
				using (SqlConnection conn = new SqlConnection(settings.CompanyConnectionString(database)))
				{
					conn.Open();
					SqlCommand sqlCommand = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'GO_TableCounts' AND COLUMN_NAME = 'CompanyID' AND TABLE_SCHEMA='dbo'", conn);
					// When GO_TableCounts lacks the CompanyID column, or is missing, it is dropped
					// and recreated empty. No stored counts then exist, so every tracked table
					// counts as new and the method returns true.
					if ((int)sqlCommand.ExecuteScalar() == 0)
					{
						MultiLogger.WriteToLog("ABRIDGED_LOG", "Looks like the GO_TableCounts table was either missing or didn't have the CompanyID column. Recreating the table. This should cause an auto-sync to happen.");
						sqlCommand.CommandText = "IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_TableCounts' AND TABLE_SCHEMA='dbo')\n\t\t\t\t\t\t\t\t\t\t\t\t   DROP TABLE dbo.GO_TableCounts\n\t\t\t\t\t\t\t\t\t\t\t\t   CREATE TABLE dbo.GO_TableCounts (TableName varchar(50) NOT NULL, TableCount int NOT NULL, CompanyID varchar(50) NOT NULL)";
						sqlCommand.ExecuteNonQuery();
                    }
					List<string> tableNames = GetTablesThatWeWantToCheckForNewRows();
					Dictionary<string, int> countsDict = new Dictionary<string, int>();
					
					string filterId = companyToCheckForChanges.TheirCompanyID;
					MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("FilterId currently set to: {0}", filterId));
					if (companyToCheckForChanges is GPCombinedCompany)
					{
						filterId = (companyToCheckForChanges as GPCombinedCompany).Database;
						MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("This is a combined company setting the filterId to: {0}", filterId));
					}
					else if (companyToCheckForChanges is GPBinaryStreamFacility)
					{
						// Before counting, rebuilds the employees-to-sync set from the facility's
						// employee filter. The usage flag is 0 for direct-deposit-only, 1 for
						// paystubs-only, and 2 otherwise; direct-deposit-only takes precedence
						// when both settings are on.
						GPBinaryStreamFacility strFac = companyToCheckForChanges as GPBinaryStreamFacility;
						string clause = strFac.WhereClauseForBinaryStreamFacilityEmployees();
						int usageFlag = 2;
						if (settings.IncludeDirectDepositOnly)
						{
							usageFlag = 0;
						}
						else if (settings.IncludePaystubsOnly)
						{
							usageFlag = 1;
						}
								
						this.CreateGOEmployeesToSync(conn, clause, usageFlag);
					}
					SqlCommand sqlCommand2 = new SqlCommand("SELECT TableName, TableCount from dbo.GO_TableCounts WHERE CompanyID = @FilterId", conn);
					sqlCommand2.Parameters.AddWithValue("@FilterId", filterId);
					MultiLogger.WriteToLog("ABRIDGED_LOG", "Sql to grab table counts: " + sqlCommand2.CommandText);
					using (GSSqlDataReader gSSqlDataReader = (GSSqlDataReader)sqlCommand2.ExecuteReader())
					{
						while (gSSqlDataReader.Read())
						{
							string key = gSSqlDataReader.GetString("TableName");
							int @int = gSSqlDataReader.GetInt("TableCount");
							if (!countsDict.ContainsKey(key))
							{
								countsDict.Add(key, @int);
							}
						}
					}
					string theCompanyID = companyToCheckForChanges.TheirCompanyID;
					string innerCompanyId = "";
					if (companyToCheckForChanges is GPCombinedCompany)
					{
						// For combined companies, the company SUTA view is created before
						// counting, and the database name becomes the ID written to GO_Extras.
						this.CreateCompanySutaInfosViewForCombinedCompanies(conn);
						theCompanyID = (companyToCheckForChanges as GPCombinedCompany).Database;
					}
					else if (companyToCheckForChanges is GPInnerCompany)
					{
						theCompanyID = (companyToCheckForChanges as GPInnerCompany).Database;
						innerCompanyId = (companyToCheckForChanges as GPInnerCompany).TheirCompanyID;
					}
					else if (companyToCheckForChanges is GPMultiCompany)
					{
						theCompanyID = GP_Connector.GetDatabase(companyToCheckForChanges);
					}
					MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating GOExtras table company ID to " + theCompanyID + "|" + innerCompanyId);
					UpdateExtrasWithCompanyID(conn, theCompanyID, innerCompanyId);
					foreach (string item in tableNames)
					{
                        string tableName = item;
                           
						// For this table, only current-year rows are counted, and the count is
						// keyed as the table name followed by the year. A new year therefore has
						// no stored count and triggers a sync.
						if (tableName == "UPR30300")
						{
							sqlCommand2.CommandText = "select COUNT(*) from UPR30300 where YEAR1 = YEAR(GETDATE())";
							tableName = "UPR30300" + DateTime.Now.Year.ToString();
						}
						else
						{
							// Unlike the update method, this query assumes each tracked table has
							// a CompanyID column. A table without one throws, and that table is
							// skipped by the catch below.
							sqlCommand2.CommandText = string.Format("SELECT count(*) from {0} where CompanyID = @FilterId", tableName);
						}
						try
						{
							int theInt = (int)sqlCommand2.ExecuteScalar();
							if (countsDict.ContainsKey(tableName))
							{
								MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Checking For Changes. TableName: {0}, OldCount: {1}, NewCount: {2}", tableName, countsDict[tableName].ToString(), theInt.ToString()));
								// Only a change to a nonzero count triggers a sync. Example:
								// stored 120 and live 125 give true; stored 120 and live 0 are
								// ignored. countsDict is changed locally only.
								if (theInt != countsDict[tableName] && theInt != 0)
								{
									result = true;
									countsDict[tableName] = theInt;
									if (autosyncCompanies == null)
									{
										autosyncCompanies = new List<TheirCompany>();
									}
									if (!autosyncCompanies.Contains(companyToCheckForChanges))
									{
										MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Adding {0} to the list of companies to autosync because table {1}'s count doesn't match the previous count", companyToCheckForChanges.TheirCompanyID, tableName));
										autosyncCompanies.Add(companyToCheckForChanges);
									}
								}
								continue;
							}
							// No stored count means this table has never been recorded for the
							// company, so it is treated as changed.
							MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("No previous counts found. Adding and syncing. TableName: {0}, Count: {1}", tableName, theInt));
							countsDict.Add(tableName, theInt);
							result = true;
							if (autosyncCompanies == null)
							{
								autosyncCompanies = new List<TheirCompany>();
							}
							if (!autosyncCompanies.Contains(companyToCheckForChanges))
							{
								MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Adding {0} to the list of companies to autosync because table {1}'s count doesn't match the previous count", companyToCheckForChanges.TheirCompanyID, tableName));
								autosyncCompanies.Add(companyToCheckForChanges);
							}
						}
						catch (Exception ex)
						{
							MultiLogger.WriteToLog("ABRIDGED_LOG", "Error trying to determine whether an auto-sync was needed. table name {0}: ", ex, new string[1] { tableName });
						}
					}
				}
			}
			catch (Exception ex2)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "Error seeing if anything has changed in the DB", ex2);
			}
			return result;
		}

		/// <summary>
		/// Builds the base upload list and appends tables specific to certain parent companies. It
		/// then keeps only names that exist in the company database; Intersect also removes
		/// duplicates, such as the repeated GO_TableCounts. The system-catalog tables and the
		/// optional extra list are added after that filter.
		/// </summary>
		public string[] GetTablesToUpload()
		{
			List<string> list = new List<string>();
			list = new List<string>(new string[]
			{
					"APR_UPR00111", "APR_APR00610", "UPR30301", "DD10500", "GO_DD00200", "GO_DD00100", "DD10400", "UPR00100", "UPR00300", "UPR41500",
					"UPR00400", "UPR00500", "UPR00501", "UPR40900", "UPR41200", "UPR00600", "UPR40800", "UPR30300", "UPR30100", "UPR00113",
					"UPR00111", "UPR10111", "UPR00102", "UPR41400", "UPR40600", "UPR40301", "UPR40300", "UPR41700", "UPR40101", "UPR00900",
					"UPR00901", "SY01500", "SY00600", "SY01200", "SY04800", "GO_DD30101", "GO_DD30100", "UPR30200", "UPR00700", "UPR00800",
					"TATM1030", "TATM0130", "TATX1030", "TATX0130", "GO_Benefits", "GO_CompanyLocations", "GO_Deductions", "GO_DownloadLocalTaxCodes", "GO_Departments", "GO_DownloadBenefitCoverages",
					"GO_DownloadBenefitDependents", "GO_DownloadDirectDeposit", "GO_DownloadEmployeeAddresses", "GO_DownloadEmployeeContacts", "GO_DownloadEmployeeBenefitCoverages", "GO_DownloadEmployeeDependents", "GO_DownloadEmployees", "GO_DownloadEmployeeW4", "GO_DownloadEmployeeI9", "GO_DownloadEmployeePaycodes",
					"GO_DownloadEmployeeStateTaxes", "GO_DownloadElectionPaycodeChanges", "GO_DownloadLifeInsuranceAgeTiers", "GO_DownloadWorkLocations", "GO_DownloadExpenses", "GO_EmployeeAddresses", "GO_EmployeeContacts", "GO_EmployeeDDAInfo", "GO_EmployeeDependents", "GO_EmployeeDirectDepositHistory",
					"GO_EmployeeInternetInfo", "GO_Employees", "GO_EmployeesFull", "GO_EmployeeW4", "GO_EmployeeW4_CheckSums", "GO_Extras", "GO_PayCodes", "GO_PivotedPTOValues", "GO_Positions", "GO_StateExemptions",
					"GO_TableCounts", "GO_TimeOffCodes", "GO_TimeOffValues", "GO_TimeOffValues_CheckSums", "GO_TimeOffSettings", "GO_EmployeesToSync", "GO_EmployeeDepartments", "GO_EmployeeW11", "GO_Classes", "GSHASH",
					"GS941MULTI", "UPR10100", "UPR10101", "UPR10103", "UPR10104", "UPR10105", "UPR10106", "UPR10107", "GSSUTACAPTURE", "GO_CompanySutaInfos",
					"UPR40100", "GO_EmployeeSutaInfos", "GO_Liabilities", "GS940CAPTURE", "GO_940CurrentYearTotals", "GO_Company940", "GS941CAPTURE", "GO_Company941", "GO_Settlements", "GO_LocalTaxCodes",
					"PTOEMPAV", "GO_TOH_TimeOffValues", "GO_EarningsDetail", "GO_TaxDetail", "GO_BenefitDetail", "GO_DeductionDetail", "GO_PayRecordsView", "GO_TAXCODEMAPPING", "GO_EmailNotifications", "GO_EmployeeDeductions",
					"GO_TableCounts", "HR2BEN04", "HR2BEN05", "HR2BEN07", "HR2BEN08", "HR2BEN10", "HR2BEN11", "HR2BEN12", "HR2BEN13", "HR2BEN14",
					"HR2BEN17", "HR2BEN21", "HR2BEN22", "HR2BEN31", "HR2BEN34", "HR2BEN35", "HR2BEN36", "HR2BEN39", "HR2BEN40", "HR2UNI01",
					"BE010130", "BE011031", "BE012032", "BE021030", "BE020230", "GO_BFT_Benefits", "GO_BenefitOptions", "GO_BenefitOptionCoverages", "BE031000", "BE040100",
					"BE040200", "B3980108", "B3980109", "B3980200", "B3980251", "B3980280", "GL40200", "SY00300", "B3900100", "B3900400", "GO_InnerCompanies",
					"GO_InnerCompanyValues", "APR_PTO45100", "APR_PTO45200", "APR_PTO45101", "APR_PTO40100", "APR_PTO40101", "APR_PTO40200", "APR_PTO40201", "APR_PTO00120", "APR_PTO20200", "APR_PTO00140",
					"UPR10301", "UPR10302", "GO_DownloadTimesheetEntries", "GO_TimesheetEntryTransactionNumbers2", "GO_LocalTaxCodes", "GO_BenefitDependents", "GO_EmployeePrimaryPayCodeInfo", "RV010121", "RV010221", "RV020121",
					"RV020221", "RV030121", "RV030221", "GO_BenefitEmployeeElections", "GO_EmployeeElectionsToSync", "GS_Aca1095", "GS_Aca1095Dependents", "GO_DORLAVEX_TimeOffExtras", "GO_EmployeeEvaluationHeader", "GO_EmployeeCriteriaScores", "GO_EVL_Scores", "GO_EvalDocuments", "GO_EVL_CRITERIA"
			});
			if (settings.ParentCompanyID == 9473)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Belvovik, we want to get an upload of their TimeOffExtras table.");
				list.Add("GO_Belvovik_TimeOffExtras");
			}
			if (pcidsToGetCLMTimeOffExtras.Contains(settings.ParentCompanyID))
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "This is DORLAVEX Time Off Extras customizations, we want to get an upload of their TimeOffExtras table.");
				list.Add("GO_DORLAVEX_TimeOffExtras");
			}
			if (settings.ParentCompanyID == 17595)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "Adding Lorvolio custom settlements table");
				list.Add("GO_Lorvolio_Settlements");
			}
			if (settings.ParentCompanyID == 17208)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "This is LORLATIX, adding their customization tables.");
				list.AddRange(new string[2] { "GO_LORLATIX_DORLAVEX_Paystub", "LORLATIX_DORLAVEX_Paystub" });
			}
			if (settings.ParentCompanyID == 27621)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Harborline Fitness, adding their customization tables.");
				list.Add("GO_MidtownCodeAccruralBasedDates");
			}
			if (settings.ParentCompanyID == 36843)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "This is The FenraVio, adding their customization tables.");
				list.AddRange(new string[2] { "GO_TheFenraVio_Paystub", "TheFenraVio_Paystub" });
			}
			if (settings.ParentCompanyID == 43301)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "This is Weltara, adding their customization tables.");
				list.AddRange(new string[2] { "GO_Weltara_CompSlipHeader", "Weltara_CompSlipHeader" });
				list.AddRange(new string[2] { "GO_Weltara_CompSlipLine", "Weltara_CompSlipLine" });
			}
			if (settings.ParentCompanyID == 15823)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "This is RalvoTro Public Schools, adding their customization tables.");
				list.AddRange(new string[2] { "GO_RalvoTro_CustomPayStatement", "RalvoTro_CustomPayStatement" });
			}
			// Must run before the three-part system catalog names are added: those names never
			// appear in the company's INFORMATION_SCHEMA.TABLES and would be filtered out.
			list = new List<string>(RemoveMissingDatabaseTables(list));
			if (settings.ParentCompanyID == 36856)
			{
				// This parent company gets SY01500 from every system catalog in
				// SystemCatalogNames; all others get SY01500 and HR2NOT01 from the single
				// SystemCatalogName.
				list.AddRange(from i in settings.SystemCatalogNames
							  select i + ".dbo.SY01500");
			}
			else
			{
				list.AddRange(new string[2]
				{
						settings.SystemCatalogName + ".dbo.SY01500",
						settings.SystemCatalogName + ".dbo.HR2NOT01"
				});
			}
			bool flag = false;
			if (ParentCompanyID == 21263 || ParentCompanyID == 16251)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "We want a SYSADEX Upload SYSADEX Upload");
				flag = true;
			}
			if (flag)
			{
				MultiLogger.WriteToLog("ABRIDGED_LOG", "Add SYSADEX Upload Stuff");
				// These tables are appended after the existence filter, so they are not checked
				// against the database. Only names not already listed are added.
				foreach (string item2 in GetTablesToUploadTFC())
				{
					if (!list.Contains(item2))
					{
						list.Add(item2);
					}
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Reads every table name in the database of the first currently-syncing company, so that
		/// list must not be empty. Intersect keeps the order of allDesiredTables, yields each name
		/// once, and compares case-sensitively; a name must match the stored case exactly to
		/// survive.
		/// </summary>
		private IEnumerable<string> RemoveMissingDatabaseTables(List<string> allDesiredTables)
		{
		  List<string> allExistingTables = new List<string>();
		  string sql = "SELECT TABLE_NAME from INFORMATION_SCHEMA.TABLES ";

			using (SqlConnection sqlConnection = this.GetCompanySqlConnection(settings.CurrentlySyncingGPIDs[0].GetDatabaseName()))
			{
				if (sqlConnection.State != ConnectionState.Open)
				{
					sqlConnection.Open();
				}
				SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection);
				using (GSSqlDataReader gSSqlDataReader = (GSSqlDataReader)sqlCommand.ExecuteReader())
				{
					while (gSSqlDataReader.Read())
					{
						allExistingTables.Add(gSSqlDataReader.GetString("TABLE_NAME"));
					}
				}
			}
			return allDesiredTables.Intersect(allExistingTables);
		}

		/// <summary>
		/// Resolves the database name with the same rules as GetDatabase.
		/// </summary>
		public string GetCurrentlySyncingDatabaseName(TheirCompany company)
		{
			return GetDatabase(company);
		}

	}
}
