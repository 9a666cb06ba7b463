/*
 * Connects a sync host to Dynamics GP company databases through the IGOConnectorDataSource
 * members. One shared GPConnectorSettings object drives the mode flags and is handed to each
 * configuration control, which is created lazily on first access. TheirCompaniesToSync lists the
 * companies to sync; in one-to-many mode it expands each company into the active inner companies
 * stored in its database. RefreshCheckSums rebuilds a per-table checksum table from each sync
 * object's temp table: it drops the table if key columns changed, creates it if missing, deletes
 * matched rows, then inserts fresh checksums. The RunSqlFile and RunInstallScript helpers split
 * scripts on GO lines and run each batch against a company database.
 */
using IGOConnector;
using Syvetix.GSUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.ServiceProcess;
using System.Xml.Schema;
using System.Data;
using System.Collections;
using System.Web.Script.Serialization;
using Syvetix;
using QuaraNo;

namespace GP_GOConnector
{
	[Serializable]
	public partial class GP_Connector : IGOConnectorDataSource
	{
		/// <summary>
		/// These controls are not serialized, so they are null after deserialization; each getter
		/// below creates its control on first use, passing the shared settings.
		/// </summary>
		[NonSerialized] GPConfigurationControl configControl;
		[NonSerialized] GPConfigurationControl2 configControl2;
		[NonSerialized] GPConnectionControl connectionControl;
		[NonSerialized] GPSpecialTaxMappingControl specialTaxMappingControl;
        [NonSerialized] GPgsSutaInfoCleanupControl gpgsSutaInfoCleanupControl;
		[NonSerialized] GPMultiCompanyConfiguration1 multiConfigControl;
		[NonSerialized] GPMultiCompanyConfiguration2 multiConfigControl2;
		[NonSerialized] GPCombinedCompaniesConfiguration1 gpCombinedConfigControl1;
		[NonSerialized] BinaryStreamConfiguration1 binaryStreamConfigControl1;

        bool cancelSync = false;
        private List<string> tablesThatFailedToBeSent;
        string[] modulesToSync;
        List<string> FilesToCleanUp;
		List<TheirCompany> autosyncCompanies;
		List<TheirCompany> silentSyncCompanies;

		[NonSerialized]
		private JavaScriptSerializer _json;
		/// <summary>
		/// _json is not serialized, so the serializer is created on first use rather than in a
		/// constructor or initializer.
		/// </summary>
		private JavaScriptSerializer json { get { if (_json == null) _json = new JavaScriptSerializer(); return _json; } }

		/// <summary>
		/// Chooses the bulk file record count by ParentCompanyID: the three first listed IDs get
		/// 100, the next gets 1000, and any other ID gets 5000.
		/// </summary>
		private int RecordsPerBulkFile
		{
			get
			{
				switch (ParentCompanyID)
				{
					case 16166:
					case 18723:
					case 33390:
					{
						return 100;
					}
					case 18696:
					{
						return 1000;
					}
					default: return 5000;
				}
			}
		}

		/// <summary>
		/// The same instance is passed to every control built below, so changes made in one control
		/// are seen by the properties that read settings.
		/// </summary>
		GPConnectorSettings settings = new GPConnectorSettings();

		List<string> tablesThatWeCareAbout = new List<string>();

		/// <summary>
		/// These arrays are not serialized, so OnCreated fills them both at construction and when
		/// deserializing; otherwise a deserialized instance would hold null here.
		/// </summary>
		[NonSerialized]
		private int[] pcidsToNotClearEmployeePaycodeChecksumsEachSync = null;
		[NonSerialized]
		private int[] pcidsToGetCLMTimeOffExtras = null;

		List<QuaraNo.GOSyncWebSecureService.DownsyncErrorResult> downSyncErrors = null;
		private List<string> DownloadErrorTables = new List<string>();

		Queue<BulkToSyncObject> filesToBeCreated = new Queue<BulkToSyncObject>();
		Queue<BulkToSyncObject> filesToBeUploaded = new Queue<BulkToSyncObject>();

		public List<string> RestrictedDetailTables = new List<string>() { "GO_EarningsDetail" ,"GO_DeductionDetail", "GO_TaxDetail","GO_BenefitDetail"}; //This is now a list, but we're deprecating its use in the scripts.

		public GP_Connector()
		{
			OnCreated();
		}

		/// <summary>
		/// Deserialization does not run the constructor, so this callback calls OnCreated to set
		/// the non-serialized arrays again.
		/// </summary>
		[System.Runtime.Serialization.OnDeserializing]
		private void OnDeserializing(System.Runtime.Serialization.StreamingContext c)
		{
			OnCreated();
		}

		private void OnCreated()
		{
			pcidsToNotClearEmployeePaycodeChecksumsEachSync = new int[] { 27277, 17374 };
			pcidsToGetCLMTimeOffExtras = new int[] { 43684, 18723, 43359, 53223, 17989 };
		}

		public bool failSync { get; set; }

		public List<TheirCompany> TheirCompaniesToAutoSync
		{
			get
			{
				return autosyncCompanies;
			}
			set
			{
				autosyncCompanies = value;
			}
		}

		/// <summary>
		/// Copied into settings by ConfigurationControl and SpecialTaxMapping each time they are
		/// read, and used to pick RecordsPerBulkFile.
		/// </summary>
		public int ParentCompanyID { get; set; }

        public List<TheirCompany> TheirCompaniesToSilentSync
		{
			get
			{
				return silentSyncCompanies;
			}
			set
			{
				silentSyncCompanies = value;
			}
		}

		/// <summary>
		/// The three mode flags are stored only in settings; MultiCompanyConfigurationControl and
		/// TheirCompaniesToSync branch on them.
		/// </summary>
		public bool IsMultiCompanyManyToOne
		{
			get
			{
				return settings.IsMultiCompanyManyToOne;
			}
			set
			{
				settings.IsMultiCompanyManyToOne = value;
			}
		}
		public bool IsBinaryStream
		{
			get
			{
				return settings.IsBinaryStream;
			}
			set
			{
				settings.IsBinaryStream = value;
			}
		}
		public bool IsMultiCompanyOneToMany
		{
			get
			{
				return settings.IsMultiCompanyOneToMany;
			}
			set
			{
				settings.IsMultiCompanyOneToMany = value;
			}
		}

		public bool NeedsConfigurationScreen
		{
			get
			{
				return true;
			}
		}

		public bool NeedsConfigurationControl2
		{
			get
			{
				return settings.AdvancedSettings;
			}
		}

		public bool NeedsSyncSelectorScreen
		{
			get { return settings.showAutoSyncScreen; }
		}

		public IGOConnectorDataSourceSettings DataSourceSettings
		{
			get { return settings; }
		}

		public string DataSourceID
		{
			get { return "DynamicsGP"; }
		}

		public string DataSourceName
		{
			get { return "Dynamics GP"; }
		}

		public bool CancelSync
		{
			get { return cancelSync; }
			set { cancelSync = value; }
		}

		public UserControl ErrorScreen
		{
			get { return null; }
		}

		public UserControl ConnectionControl
		{
			get
			{
				if (connectionControl == null)
				{
					connectionControl = new GPConnectionControl(settings);
				}
				return connectionControl;
			}
		}

		public UserControl ComplexSync
		{
			get { return null; }
		}

		/// <summary>
		/// ParentCompanyID is copied on every read, not just at creation, so a control built
		/// earlier still finds the current ID in settings.
		/// </summary>
		public UserControl ConfigurationControl
		{
			get
			{
				settings.ParentCompanyID = ParentCompanyID;

				if (configControl == null)
				{
					configControl = new GPConfigurationControl(settings);
				}
				return configControl;
			}
		}

		public UserControl SpecialTaxMapping
		{
			get
			{
                settings.ParentCompanyID = ParentCompanyID;

                if (specialTaxMappingControl == null)
				{
					specialTaxMappingControl = new GPSpecialTaxMappingControl(settings);
				}
				return specialTaxMappingControl;
			}
		}

        public UserControl ReportValidation
        {
            get
            {
                if (gpgsSutaInfoCleanupControl == null)
                {
                    gpgsSutaInfoCleanupControl = new GPgsSutaInfoCleanupControl(settings);
                }
                return gpgsSutaInfoCleanupControl;
            }
        }
        /// <summary>
        /// Flags are checked in a fixed order: one-to-many first, then binary stream, then
        /// many-to-one, so the first flag that is set wins. Returns null when none is set.
        /// </summary>
        public UserControl MultiCompanyConfigurationControl
		{
			get
			{
				if (settings.IsMultiCompanyOneToMany)
				{
					if (multiConfigControl == null)
					{
						multiConfigControl = new GPMultiCompanyConfiguration1(settings);
					}
					return multiConfigControl;
				}
				else if (settings.IsBinaryStream)
				{
					if (binaryStreamConfigControl1 == null)
					{
						binaryStreamConfigControl1 = new BinaryStreamConfiguration1(settings);
					}
					return binaryStreamConfigControl1;
				}
				else if (settings.IsMultiCompanyManyToOne)
				{
					if (gpCombinedConfigControl1 == null)
					{
						gpCombinedConfigControl1 = new GPCombinedCompaniesConfiguration1(settings);
					}
					return gpCombinedConfigControl1;
				}
				return null;
			}
		}

		/// <summary>
		/// RefreshTreeView runs on every read, so the tree is reloaded each time the control is
		/// shown, not only when it is first built.
		/// </summary>
		public UserControl MultiCompanyConfigurationControl2
		{
			get
			{
				if (multiConfigControl2 == null)
				{
					multiConfigControl2 = new GPMultiCompanyConfiguration2(settings);
				}
				multiConfigControl2.RefreshTreeView();
				return multiConfigControl2;
			}
		}

		/// <summary>
		/// With advanced settings off this returns null and the control is not created; this
		/// matches NeedsConfigurationControl2.
		/// </summary>
		public UserControl ConfigurationControl2
		{
			get
			{
				if (!settings.AdvancedSettings)
				{
					return null;
				}

				if (configControl2 == null)
				{
					configControl2 = new GPConfigurationControl2(settings);
				}
				return configControl2;
			}
		}

		/// <summary>
		/// In one-to-many mode, each currently syncing company is replaced by the active inner
		/// companies read from its database. In other modes the settings list itself is returned,
		/// not a copy.
		/// </summary>
		public List<TheirCompany> TheirCompaniesToSync
		{
			get
			{
				if (settings.IsMultiCompanyOneToMany)
				{
					var ret = new List<TheirCompany>();
					// An empty list is returned without opening any connection.
					if (settings.CurrentlySyncingGPIDs.Count == 0)
					{
						return ret;
					}

					var alreadyGotOnes = new List<string>();

					foreach (var c in settings.CurrentlySyncingGPIDs)
					{
						// GetDatabase's result is both the duplicate key and the database to
						// connect to. If two entries map to the same value, only the first is
						// read, so the first entry's YEFFormsSyncingOption is applied.
						var gpid = GetDatabase(c);

						if (alreadyGotOnes.Contains(gpid))
						{
							continue;
						}

						alreadyGotOnes.Add(gpid);

						using (SqlConnection scon = GetCompanySqlConnection(gpid))
						{
							if (scon.State != ConnectionState.Open)
							{
								scon.Open();
							}
							using (var com = scon.CreateCommand())
							{
								com.CommandText = "SELECT InnerCompanyID, InnerCompanyValue from GO_InnerCompanyValues";

								// Maps each inner company ID to its distinct grouping values, e.g.
								// rows (A,1),(A,1),(A,2) give A -> [1,2].
								var innerCompanyValues = new Dictionary<string, List<string>>();

								using (GSSqlDataReader r = (GSSqlDataReader)com.ExecuteReader())
								{
									while (r.Read())
									{
										var id = r.GetString("InnerCompanyID");

										if (!innerCompanyValues.ContainsKey(id))
										{
											innerCompanyValues.Add(id, new List<string>());
										}

										var val = r.GetString("InnerCompanyValue");
										if (!innerCompanyValues[id].Contains(val)) innerCompanyValues[id].Add(val);
									}
								}

								com.CommandText = "SELECT InnerCompanyID, CompanyName, Catalog, Seperator, PhoneNumber, EIN, Address, Email, City, State, Zip FROM GO_InnerCompanies WHERE Active = 1";

								// When the company has no active inner company rows, the outer
								// company c itself is added, so it is still synced.
								var gotSomeData = false;

								using (GSSqlDataReader r = (GSSqlDataReader)com.ExecuteReader())
								{
									while (r.Read())
									{
										gotSomeData = true;
										var ic = new GPInnerCompany(r);
										if (innerCompanyValues.ContainsKey(ic.TheirCompanyID))
										{
											ic.GroupingValues = innerCompanyValues[ic.TheirCompanyID];
										}
										
										// Inner companies take their forms option from the outer
										// company they came from.
										ic.YEFFormsSyncingOption = c.YEFFormsSyncingOption;

										ret.Add(ic);
									}

									if (!gotSomeData)
									{
										ret.Add(c);
									}
								}
							}
						}
					}

					return ret;
				}
				else
				{
					return settings.CurrentlySyncingGPIDs;
				}
			}
		}

		/// <summary>
		/// Processes each sync object whose table exists and whose origin is not in
		/// tablesThatFailed. It reads column metadata to build a CHECKSUM expression over all
		/// columns and a checksum-table schema over the key columns only. It then deletes checksum
		/// rows whose keys appear in the temp table and inserts one fresh checksum per key group,
		/// marked as uploaded. A failure on one table is logged and the loop goes on to the next.
		/// </summary>
		private void RefreshCheckSums(List<string> tablesThatFailed, List<SyncObject> objectsToSyncUp, bool isSplit, SqlConnection scon, int parentCompanyID)
		{
			MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "GPConnector.RefreshCheksums: Enter Method");
			if (scon.State != ConnectionState.Open)
			{
				scon.Open();
			}
			// Exists is checked against the same connection before any work, so missing tables are
			// skipped silently rather than logged.
			foreach (SyncObject so in objectsToSyncUp.Where(o => o.Exists(scon)))
			{
				try
				{
					if (tablesThatFailed.Contains(so.Origin))
						continue;

					if (scon.State != ConnectionState.Open)
						scon.Open();

					string selectCommandString = string.Empty;

					StringBuilder checksumTableColumnsBuilder = new StringBuilder();
					using (SqlCommand sc = scon.CreateCommand())
					{
						// An hour (3600 seconds) for the metadata query; the later commands are
						// created with the default timeout.
						sc.CommandTimeout = 3600;

						sc.CommandText = "SELECT DISTINCT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE" +
																			"  FROM INFORMATION_SCHEMA.COLUMNS" +
																			" WHERE TABLE_NAME = @tableName" +
																				" and TABLE_SCHEMA = 'dbo' ";
						sc.Parameters.AddWithValue("@tableName", so.Origin);
						using (GSSqlDataReader r = (GSSqlDataReader)sc.ExecuteReader())
						{
							while (r.Read())
							{
								string columnName = r.GetString("COLUMN_NAME");
								string datatype = r.GetString("DATA_TYPE");
								int maxLength = r.GetInt("CHARACTER_MAXIMUM_LENGTH");
								// INFORMATION_SCHEMA reports -1 as the length of (max) types, so
								// varchar(max) becomes "varchar(MAX)" in the checksum table
								// definition.
								string maxLengthString = (maxLength == -1 ? "MAX" : Convert.ToString(maxLength));

								// CHECKSUM does not accept text or ntext arguments, so those
								// columns are cast to varchar(MAX) inside the expression.
								if (datatype.Equals("text", StringComparison.OrdinalIgnoreCase) ||
									datatype.Equals("ntext", StringComparison.OrdinalIgnoreCase))
								{
									selectCommandString += " CAST(gs.[" + columnName + "] AS varchar(MAX)), ";
								}
								else
								{
									selectCommandString += " gs.[" + columnName + "], ";
								}

								// Only key columns go into the checksum table definition, each as
								// name, type and size, e.g. "EmployeeId varchar (15), " or "Amount
								// numeric (19,5) , ".
								if (so.KeyValues.Contains(columnName))
								{
									checksumTableColumnsBuilder.Append(columnName);
									checksumTableColumnsBuilder.Append(" " + datatype + " ");

									if (datatype == "varchar" || datatype == "nvarchar" || datatype == "char")
									{
										checksumTableColumnsBuilder.Append("(" + maxLengthString + ")");
									}
									else if (datatype == "numeric" || datatype == "decimal")
									{
										checksumTableColumnsBuilder.Append("(" + r.GetInt("NUMERIC_PRECISION").ToString() + "," + r.GetInt("NUMERIC_SCALE").ToString() + ") ");
									}
									checksumTableColumnsBuilder.Append(", ");
								}
							}
						}
					}

					// Removes the trailing ", " after the last column. When the table reports no
					// columns, the string stays empty.
					if (selectCommandString.Contains(','))
					{
						selectCommandString = selectCommandString.Remove(selectCommandString.LastIndexOf(','));
					}

					string joinStatement = string.Empty;
					string isNullStatement = string.Empty;
					string extractedColumns = string.Empty;
					string groupedColumns = string.Empty;
					// The column list for the insert starts with CheckSum and Uploaded so that it
					// lines up with the SELECT order: checksum, the constant 1, then the key
					// columns.
					string whereColumns = "[CheckSum], [Uploaded], ";

					// Builds SQL fragments from the key columns. For keys EmployeeId and Code,
					// joinStatement becomes "ck.[EmployeeId] = gs.[EmployeeId] and ck.[Code] =
					// gs.[Code] " after the final "and " is cut.
					foreach (string stmp in so.KeyValues)
					{
						joinStatement += "ck.[" + stmp + "] = gs.[" + stmp + "] and ";
						isNullStatement += "ck.[" + stmp + "] is null and ";
						extractedColumns += "gs.[" + stmp + "] as " + stmp + ",";
						groupedColumns += "gs." + stmp + ", ";
						whereColumns += "[" + stmp + "], ";
					}

					// With no key values these strings are empty and Remove throws; the per-table
					// catch logs it, and the table is skipped.
					joinStatement = joinStatement.Remove(joinStatement.Length - 4);
					isNullStatement = isNullStatement.Remove(isNullStatement.Length - 4);
					extractedColumns = extractedColumns.Remove(extractedColumns.LastIndexOf(','));
					whereColumns = whereColumns.Remove(whereColumns.LastIndexOf(','));

					//Ensure the checksum table also contains any new columns at this point
					DropTableIfColumnsChanged(scon, so.CheckSumTable, so.KeyValues.ToArray());

					var checksumTableCreationQuery = string.Format("IF NOT EXISTS( SELECT * FROM sysobjects where name = '{0}') CREATE TABLE {0} ( [CheckSum] int NOT NULL, Uploaded bit NOT NULL, {1} )", so.CheckSumTable, checksumTableColumnsBuilder);

					using (var com = scon.CreateCommand())
					{
						try
						{
							// Cuts the trailing ", " (two characters) so the key list can be used
							// in GROUP BY.
							groupedColumns = groupedColumns.Remove(groupedColumns.Length - 2);
							checksumTableColumnsBuilder = checksumTableColumnsBuilder.Remove(checksumTableColumnsBuilder.ToString().LastIndexOf(','), checksumTableColumnsBuilder.Length - checksumTableColumnsBuilder.ToString().LastIndexOf(','));
							com.CommandText = checksumTableCreationQuery;
						}
						catch (Exception ex)
						{
							MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Exception creating checksums table", ex);
						}

						try
						{
							com.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Unable to create the checksums table for " + so.Origin + ".", ex);
						}

						// Deletes the checksum rows whose keys are in the temp table so the insert
						// below gives them fresh values. Keys absent from the temp table keep
						// their old checksums.
						com.CommandText = "delete ck FROM " + so.CheckSumTable + " ck JOIN " + so.TempTable + " gs on " + joinStatement;
						// The delete commits or rolls back on its own; if it fails, the insert is
						// still attempted.
						SqlTransaction trans = scon.BeginTransaction();
						com.Transaction = trans;
						try
						{
							MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Clearing existing checksums for " + so.Origin + ": " + com.CommandText);
							com.ExecuteNonQuery();
							trans.Commit();
						}
						catch (Exception ex)
						{
							MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Exception updating checksums.  Rolling back the transaction. SQL that caused the error: " + com.CommandText, ex);
							trans.Rollback();
						}

						var dropTableQuery = "DROP TABLE [dbo].[" + so.CheckSumTable + "]";

						// The LEFT JOIN with the is-null filter takes only temp rows without a
						// checksum row. GROUP BY keys with MAX gives one row per key even when the
						// temp table repeats a key. For example, two rows for one EmployeeId with
						// different values yield one row holding the larger checksum.
						var insertNewChecknumsQuery = "INSERT INTO [dbo].[" + so.CheckSumTable + "](" + whereColumns + ") SELECT MAX(Checksum(" + selectCommandString + ")) as [CheckSum], 1 as Uploaded, " + extractedColumns + " FROM [dbo].[" + so.TempTable + "] gs LEFT JOIN [dbo].[" + so.CheckSumTable + "] ck on " + joinStatement + " WHERE " + isNullStatement + " GROUP BY " + groupedColumns + " ";


						trans = scon.BeginTransaction();
						com.Transaction = trans;
						com.CommandText = insertNewChecknumsQuery;
						try
						{
							RunChecksumsInsert(so, com, parentCompanyID);

							trans.Commit();
						}
						catch (Exception ex)
						{
							// Fallback: roll back, drop the checksum table, create it again and
							// rerun the insert in a new transaction. Once the table has been
							// dropped, every temp row's key gets a checksum. If this also fails,
							// it is rolled back and logged.
							try
							{
								MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Exception inserting new checksums. Attempting to recreate table.  SQL that cause the error: " + com.CommandText, ex);

								trans.Rollback();
								trans = scon.BeginTransaction();
								com.Transaction = trans;
								com.CommandText = dropTableQuery;
								com.ExecuteNonQuery();

								com.CommandText = checksumTableCreationQuery;
								com.ExecuteNonQuery();

								com.CommandText = insertNewChecknumsQuery;

								RunChecksumsInsert(so, com, parentCompanyID);

								trans.Commit();
							}
							catch (Exception ex2)
							{
								MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Exception inserting new checksums. Rolling back transaction.  SQL that cause the error: " + com.CommandText, ex2);
								trans.Rollback();
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Logged to the abridged log, unlike the script-level messages above.
					MultiLogger.WriteToLog(MultiLogger.ABRIDGED_LOG, "Global exception while refreshing checksums for table " + so.Origin + ".", ex);
				}
			}
			MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "GPConnector.RefreshCheksums: Exit Method");
		}


		/// <summary>
		/// Only one parent company ID paired with GO_EmployeeLocalTaxCodes takes the batched path;
		/// every other combination runs the insert in one statement.
		/// </summary>
		private static void RunChecksumsInsert(SyncObject so, SqlCommand com, int ParentCompanyID)
		{
			//If These grow, we may create a config setting.
			if (ParentCompanyID == 18696 &&
				so.Origin == "GO_EmployeeLocalTaxCodes")
			{
				MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, string.Format("Running batched checksums on {0} for PCID: {1}", so.Origin, ParentCompanyID));
				RunBatchedChecksumInsert(so, com);
				return;
			}

			MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Creating new checksums for " + so.Origin + ": " + com.CommandText);
			com.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs an insert script in a batched fashion. NOTE: This script will take the SqlCommand and manipulate parameters etc. It
		/// will also override the use of an existing transaction in the SqlCommand and overrite the SQL that's in it.
		/// </summary>
		/// <param name="so"></param>
		/// <param name="com"></param>
		private static void RunBatchedChecksumInsert(SyncObject so, SqlCommand com)
        {
			//Insert non-existant rows
			com.CommandText += " ORDER BY " + string.Join(",", so.KeyValues) + " OFFSET(@page * @pageSize) ROWS Fetch Next @pageSize ROWS ONLY";

			// The appended ORDER BY with OFFSET/FETCH limits each execution to pageSize rows. The
			// loop ends when a pass inserts none; for example, 250,000 missing keys take passes of
			// 100,000, 100,000, 50,000 and 0.
			var page = 0;
			var rowsEffected = 0;
			var pageSize = 100000;

			// @pageSize is added once for all passes, while @page is added and removed on each
			// pass so that it is never added twice.
			com.Parameters.Add(new SqlParameter("@pageSize", pageSize));

			try
            {
				do
				{
					var pageParam = new SqlParameter("@page", page);
					com.Parameters.Add(pageParam);

					rowsEffected = com.ExecuteNonQuery();

					com.Parameters.Remove(pageParam);

					// The insert leaves out rows that already have a checksum, so the next batch starts at page 0 again.
				} while (rowsEffected > 0); //If we got some records, we should continue to try. If no rows were affected - we've later on.
			}
			catch(Exception ex)
            {
				com.Parameters.Clear();

				MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Error running batched checksum insert. Errored Script: " + com.CommandText, ex);
				// Rethrowing lets RefreshCheckSums roll back and try its drop-and-recreate
				// fallback.
				throw;
			} 
			finally
            {
				// Clearing matters because the fallback in RefreshCheckSums reuses this command
				// and calls this method again; a @pageSize left behind would be added a second
				// time.
				com.Parameters.Clear();
			}
		}

		/// <summary>
		/// Counts how many of the given columns exist on the dbo table and drops the table if that
		/// count differs from columns.Length. For example, keys EmployeeId and Code against a table
		/// that has only EmployeeId give 1 ≠ 2, so the table is dropped. Extra columns in the table
		/// that are not listed do not trigger a drop.
		/// </summary>
		private void DropTableIfColumnsChanged(SqlConnection scon, string tableName, params string[] columns)
		{
			MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "GPConnector.DropTableIfColumnsChanged: Enter Method");

			// One parameter per column, named @column0, @column1 and so on, so the names go into
			// IN () as values rather than as SQL text.
			string joinedColumnString = string.Join(", ", columns.Select((c, index) => "@column" + index));

			var queryString = @"
                SELECT
	                COUNT(*)
                FROM sys.columns
                WHERE object_id = OBJECT_ID(@objectName)
                AND [name] IN (" + joinedColumnString + ");";

			using (var query = scon.CreateCommand())
			{
				query.CommandText = queryString;
				query.Parameters.AddWithValue("@objectName", "[dbo].[" + tableName + "]");
				for (int index = 0; index < columns.Length; index++)
				{
					query.Parameters.AddWithValue("@column" + index, columns[index]);
				}
				// The count query runs outside the try, so its errors reach the caller; only the
				// drop is caught and logged here. A table that does not exist counts 0, so a drop
				// is attempted and its error is logged.
				var existingColumnCount = (int)query.ExecuteScalar();
				query.Parameters.Clear();
				try
				{
					if (columns.Length != existingColumnCount)
					{
						MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Determined columns have changed. Dropping table " + tableName + ".");

						var dropTableQuery = string.Format(@"IF EXISTS(SELECT * FROM sys.key_constraints WHERE name = '[PK_{0}]')
BEGIN
	ALTER TABLE [dbo].[{0}]
	DROP CONSTRAINT [PK_{0}]
END

DROP TABLE [dbo].[{0}]", tableName);

						query.CommandText = dropTableQuery;
						query.ExecuteNonQuery();
					}
				}
				catch (Exception ex)
				{
					MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, ex, "GPConnector.DropTableIfColumnsChanged: Error trying to drop " + tableName);
				}
			}
			MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "GPConnector.DropTableIfColumnsChanged: Exit Method");
		}

		/// <summary>
		/// Removes rows whose trimmed EmployeeId or NativeId value is a key of employeesToDelete;
		/// the bool values are ignored. Each column is checked only if the table has it.
		/// </summary>
		private void DeleteEmployeesFromDataTable(DataTable table, Dictionary<string, bool> employeesToDelete)
		{
			string[] columnsToCheck = new string[] { "EmployeeId", "NativeId" };

			foreach (string column in columnsToCheck)
			{
				if (table.Columns.Contains(column))
				{
					for (int i = 0; i < table.Rows.Count; i++)
					{
						if (employeesToDelete.ContainsKey(table.Rows[i][column].ToString().Trim()))
						{
							table.Rows.RemoveAt(i);
							// RemoveAt shifts the next row into index i, so i is stepped back to
							// check that row too.
							i--;
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces every case-sensitive "DYNAMICS" with the system catalog name, then splits the
		/// script into batches at lines made only of "GO". Batches run in order on the company
		/// database. The first failure stops the run and returns a user-facing message; success
		/// returns null.
		/// </summary>
		private string RunInstallScript(ProgressBar prog, string sql, string db)
		{
			sql = sql.Replace("DYNAMICS", (settings ?? new GPConnectorSettings()).SystemCatalogName);

			string[] lines = sql.Split("\n".ToCharArray());
			List<string> commands = new List<string>();
			string newCommand = string.Empty;
			foreach (string line in lines)
			{
				// Trim allows "GO\r" from CRLF text, but lowercase "go" or "GO" followed by other
				// text stays inside the batch.
				if (line.StartsWith("GO") && line.Trim().Length == 2)
				{
					commands.Add(newCommand);
					newCommand = string.Empty;
				}
				else
					newCommand += line + "\r\n";
			}
			if (!string.IsNullOrWhiteSpace(newCommand))
			{
				commands.Add(newCommand);
			}
			try
			{
				using (SqlConnection con = new SqlConnection(settings.CompanyConnectionString(db)))
				{
					con.Open();
					SqlCommand command = new SqlCommand("", con);
					prog.Value = 0;
					// The progress maximum is the batch count, so the bar fills one step per
					// executed batch.
					prog.Maximum = commands.Count;

					foreach (string c in commands)
					{
						command.CommandText = c;
						command.ExecuteNonQuery();
						prog.Increment(1);
					}
				}
			}
			catch (Exception ex)
			{
				MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Error running sql script", ex);
				return "There was an error attempting to install the Syvetix tables on the Dynamics GP company database '" + db + "'.";
			}

			return null;
		}

		/// <summary>
		/// Lists GO_ tables and views flagged as replicated and calls sp_MSunmarkreplinfo on each
		/// one, but only if that procedure exists in master. Any error is logged and swallowed, so
		/// callers keep going.
		/// </summary>
		private void RemoveSqlReplication(string database)
        {
            try
            {
				MultiLogger.WriteToLog(MultiLogger.ABRIDGED_LOG, "Removing any replication from " + database);

				List<string> itemsToUnReplicate = new List<string>();

                using (SqlConnection con = new SqlConnection(settings.CompanyConnectionString(database)))
                {
                    if (con.State != ConnectionState.Open)
                        con.Open();

                    // [_] makes the underscore literal; a bare _ in LIKE matches any single
                    // character.
                    using (SqlCommand com = new SqlCommand("SELECT name from sys.tables where name like 'GO[_]%' and is_replicated = 1 " +
                                                            "UNION " +
                                                            "SELECT name from sys.views where name like 'GO[_]%' AND is_replicated = 1", con))
                    {
                        using (GSSqlDataReader r = (GSSqlDataReader)com.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                itemsToUnReplicate.Add(r.GetString("name").Trim());
                            }
                        }
                    }

					MultiLogger.WriteToLog(MultiLogger.ABRIDGED_LOG, "The following tables or views are marked for replication: " +
						Environment.NewLine +
						String.Join(Environment.NewLine, itemsToUnReplicate) + ".");

					bool spSunmarkreplinfoExists = false;

                    string doesTheSPExistQuery = @"IF EXISTS (SELECT * FROM [master].[dbo].[sysobjects] WHERE [type] = 'P' AND [name] = 'sp_MSunmarkreplinfo') 
								   BEGIN 
									   SELECT CAST(1 as bit)
								   END 
								   ELSE 
								   BEGIN 
									   SELECT CAST(0 as bit)
								   END";
					using (SqlCommand cmd = new SqlCommand(doesTheSPExistQuery, con))
					{
						// The existence query always returns one bit, so the cast to bool is safe
						// for both branches.
						spSunmarkreplinfoExists = (bool)cmd.ExecuteScalar();
					}

					if (spSunmarkreplinfoExists)
					{
						var sproc = "sp_MSunmarkreplinfo";

						foreach (var stringToUnReplicate in itemsToUnReplicate)
						{
							using (SqlCommand s = new SqlCommand(sproc, con))
							{
								s.Parameters.AddWithValue("@object", stringToUnReplicate);
								s.CommandType = System.Data.CommandType.StoredProcedure;

								MultiLogger.WriteToLog(MultiLogger.ABRIDGED_LOG, "Removing any replication from table: " + stringToUnReplicate);
								s.ExecuteNonQuery();
							}
						}
					}
					else
					{
						MultiLogger.WriteToLog(MultiLogger.ABRIDGED_LOG, "Unable to remove replication because sp_MSunmarkreplinfo does not exist.");
					}
				}
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(MultiLogger.ABRIDGED_LOG, "Error removing replication", ex);
            }

			MultiLogger.WriteToLog(MultiLogger.ABRIDGED_LOG, "Finished removing replication from tables and views.");
        }

		/// <summary>
		/// Runs on a connection supplied by the caller, which must already be open; it is neither
		/// opened nor disposed here. Each batch's error is logged and the next batch still runs, so
		/// the method returns an error only if building the command fails.
		/// </summary>
		private string RunSqlFile(string sql, SqlConnection con)
		{
			string[] lines = sql.Split("\n".ToCharArray());
			List<string> commands = new List<string>();
			string newCommand = string.Empty;

			foreach (string line in lines)
			{
				if (line.StartsWith("GO") && line.Trim().Length == 2)
				{
					commands.Add(newCommand);
					newCommand = string.Empty;
				}
				else
					newCommand += line + "\r\n";
			}

			// A trailing whitespace-only batch is still added here, but the blank check in the
			// loop skips it.
			if (!string.IsNullOrEmpty(newCommand))
			{
				commands.Add(newCommand);
			}

			try
			{
				using (SqlCommand command = new SqlCommand("", con))
				{
					// A timeout of 0 means batches may run without a time limit.
					command.CommandTimeout = 0;
					foreach (string c in commands)
					{
						if (c.Trim() == "") continue;
						command.CommandText = c;
						try
						{
							command.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, string.Format("Script Error. Guilty script: {0}", command.CommandText), ex);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Error running sql script", ex);
				return "Error running sql script"; 
			}
			return null;
		}

		/// <summary>
		/// Opens its own connection to the named database. A throwaway ProgressBar stands in when
		/// none is given, and Maximum is left to the caller. As in the other overload, a batch
		/// error is logged and the run continues.
		/// </summary>
		private string RunSqlFile(ProgressBar prog, string sql, string database)
		{
			if (prog == null)
			{
				prog = new ProgressBar();
			}

			string[] lines = sql.Split("\n".ToCharArray());
			List<string> commands = new List<string>();
			string newCommand = string.Empty;
			foreach (string line in lines)
			{
				if (line.StartsWith("GO") && line.Trim().Length == 2)
				{
					commands.Add(newCommand);
					newCommand = string.Empty;
				}
				else
					newCommand += line + "\r\n";
			}
			if (!string.IsNullOrEmpty(newCommand))
			{
				commands.Add(newCommand);
			}

			MultiLogger.WriteToLog(MultiLogger.ABRIDGED_LOG, "Running SqlFile on: " + database);
			try
			{
				using (SqlConnection con = new SqlConnection(settings.CompanyConnectionString(database)))
				{
					con.Open();
					SqlCommand command = new SqlCommand("", con);
					command.CommandTimeout = 0;
					foreach (string c in commands)
					{
						if (c.Trim() == "") continue;
						command.CommandText = c;
						/* ----------
						   SPECIAL NOTE:  This code is for GO_StateExemptions, as it was only running a couple of statements and then stopping.
						   The database is switched back after each command.
						   ---------- */
						if (c.ToLower().Contains("go_stateexemptions"))
						{
							MultiLogger.WriteToLog(MultiLogger.UNABRIDGED_LOG, "Running SqlFile Command: " + c);
						}
						try
						{
							command.ExecuteNonQuery();
							// Switches back to the target database after each successful batch, so
							// a USE inside one batch does not send later batches elsewhere.
							con.ChangeDatabase(database);

						}
						catch (Exception ex)
						{
							MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, string.Format("Script Error. Guilty script: {0}", command.CommandText), ex);
						}
						// The bar advances for failed batches too, but not for skipped blank ones.
						prog.Increment(1);
					}
				}
			}
			catch (Exception ex)
			{
				MultiLogger.WriteToLog(MultiLogger.SCRIPTS_LOG, "Error running sql script", ex);
				return "There was an error attempting to install the Syvetix tables on the Dynamics GP company database '" + database + "'.";
			}
			return null;
		}
	}
}
