/*
 * Builds and rebuilds the SQL Server views, tables and stored procedures that the connector reads
 * from, and copies downloaded sync rows back into local tables. Each view builder opens the
 * connection if needed, drops any view with the same name, then issues a new CREATE VIEW, so it
 * can be rerun. GO_EmployeesToSync is built from a filter the caller supplies, and the employee
 * SUTA view joins it, so GO_EmployeesToSync has to exist first. The time-off step runs embedded
 * SQL scripts and then stored procedures in a fixed order while it advances a WinForms progress
 * bar. The download methods read staged rows by sync ID and write them through a separate
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Syvetix.GSUtils;
using System.Windows.Forms;
using QuaraNo.GOSyncWebSecureService;
using ElreNo;
using GP_GOConnector.Properties;
using Syvetix; 
using IGOConnector;  
using IIntegration; 

namespace GP_GOConnector
{
    public partial class GP_Connector : IGOConnectorDataSource
    {
        /// <summary>
        /// Rebuilds the GO_Company941 view over B3980109 for one facility, opening the connection
        /// if it is closed. The column list depends on whether B3980109 has a TotalQualifiedQuarter
        /// column, so the view matches the database it runs against.
        /// </summary>
        public void CreateBinaryStream941Infos(SqlConnection con, string facilityID)
        {
             if (con.State != ConnectionState.Open)
                 con.Open();

             SqlCommand com = new SqlCommand("", con);

            // Counts catalog rows for that column. A result above zero means the extra quarter
            // columns exist and can be selected without the CREATE VIEW failing.
            String query = "select COUNT(*) from syscolumns sc " +
                            "join sysobjects so on so.id = sc.id " +
                            "where so.name = 'B3980109' and sc.name = 'TotalQualifiedQuarter'";
            com.CommandText = query;
            bool HasQuarterColumn = (int)com.ExecuteScalar() > 0;

             // CREATE VIEW fails if the name is taken, so any existing view of that name (xtype
             // 'V') is dropped first, which makes the method repeatable.
             com.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [{0}]", "GO_Company941");
             com.ExecuteNonQuery();

            // The rate columns hold integers scaled by a million: a FICASSTR of 6200000 is cast to
            // decimal and divided by 1000000.0 to give 6.2. The list ends in a comma because a
            // closing fragment is always appended after it.
            string sqlStatement1 = @"CREATE VIEW GO_Company941 AS
			SELECT QRTRENDT AS QuarterEnd, CAST(BSSI_Facility_ID as NVARCHAR(1000)) as [BSSI_Facility_ID], EMPCOUNT as EmployeeCount,
			WGTPCOMP AS WagesTipsOther, FEDITXWH AS FederalTaxWithheld, FITXWHAD AS FederalTaxAdjustment, SSECWAGS AS SocialSecurityWages,
			CAST(FICASSTR as decimal(18,5))/1000000.0 AS FicaSocialSecurityTaxRate, SSECTAX AS SocialSecurityTax, TXBLTIPS AS TaxableTips, TXONTIPS AS TaxOnTops,
			MCRWGTPS AS MedicareWagesAndTips, CAST(TICAMTRT AS DECIMAL(18,5))/1000000.0 AS FicaMedicareTaxRate, MDICRTAX AS MedicareTax,
			FICATXTL AS FicaTaxTotal, FICATTAJ AS FicaTaxTotalAdjustment, FRCTNERR AS FractionError,
			FICATXFERR AS FicaTaxFractionError, FICA_Tax_Other_Adj As FicaTaxOtherAdjustment, FICATTAD AS FicaTaxTotalAdjusted,
			TAXTOTAL AS TaxTotals, EICPYQTD AS EICPaymentsQTD, TXNETQTD AS TaxNetQTD,
			TXLBTYM1 AS TaxLiabilityMonth1, TXLBTYM2 AS TaxLiabilityMonth2, TXLBTYM3 AS TaxLiabilityMonth3, TXLBTYTL AS TaxLiabilityTotal,
			LIA941M1_1 AS LiabilityMonth1_1, LIA941M1_2 AS LiabilityMonth1_2, LIA941M1_3 AS LiabilityMonth1_3, LIA941M1_4 AS LiabilityMonth1_4,
			LIA941M1_5 AS LiabilityMonth1_5, LIA941M1_6 AS LiabilityMonth1_6, LIA941M1_7 AS LiabilityMonth1_7, LIA941M1_8 AS LiabilityMonth1_8,
			LIA941M1_9 AS LiabilityMonth1_9, LIA941M1_10 AS LiabilityMonth1_10, LIA941M1_11 AS LiabilityMonth1_11, LIA941M1_12 AS LiabilityMonth1_12,
			LIA941M1_13 AS LiabilityMonth1_13, LIA941M1_14 AS LiabilityMonth1_14, LIA941M1_15 AS LiabilityMonth1_15, LIA941M1_16 AS LiabilityMonth1_16,
			LIA941M1_17 AS LiabilityMonth1_17, LIA941M1_18 AS LiabilityMonth1_18, LIA941M1_19 AS LiabilityMonth1_19, LIA941M1_20 AS LiabilityMonth1_20,
			LIA941M1_21 AS LiabilityMonth1_21, LIA941M1_22 AS LiabilityMonth1_22, LIA941M1_23 AS LiabilityMonth1_23, LIA941M1_24 AS LiabilityMonth1_24,
			LIA941M1_25 AS LiabilityMonth1_25, LIA941M1_26 AS LiabilityMonth1_26, LIA941M1_27 AS LiabilityMonth1_27, LIA941M1_28 AS LiabilityMonth1_28,
			LIA941M1_29 AS LiabilityMonth1_29, LIA941M1_30 AS LiabilityMonth1_30, LIA941M1_31 AS LiabilityMonth1_31,
			LIA941M2_1 AS LiabilityMonth2_1, LIA941M2_2 AS LiabilityMonth2_2, LIA941M2_3 AS LiabilityMonth2_3, LIA941M2_4 AS LiabilityMonth2_4,
			LIA941M2_5 AS LiabilityMonth2_5, LIA941M2_6 AS LiabilityMonth2_6, LIA941M2_7 AS LiabilityMonth2_7, LIA941M2_8 AS LiabilityMonth2_8,
			LIA941M2_9 AS LiabilityMonth2_9, LIA941M2_10 AS LiabilityMonth2_10, LIA941M2_11 AS LiabilityMonth2_11, LIA941M2_12 AS LiabilityMonth2_12,
			LIA941M2_13 AS LiabilityMonth2_13, LIA941M2_14 AS LiabilityMonth2_14, LIA941M2_15 AS LiabilityMonth2_15, LIA941M2_16 AS LiabilityMonth2_16,
			LIA941M2_17 AS LiabilityMonth2_17, LIA941M2_18 AS LiabilityMonth2_18, LIA941M2_19 AS LiabilityMonth2_19, LIA941M2_20 AS LiabilityMonth2_20,
			LIA941M2_21 AS LiabilityMonth2_21, LIA941M2_22 AS LiabilityMonth2_22, LIA941M2_23 AS LiabilityMonth2_23, LIA941M2_24 AS LiabilityMonth2_24,
			LIA941M2_25 AS LiabilityMonth2_25, LIA941M2_26 AS LiabilityMonth2_26, LIA941M2_27 AS LiabilityMonth2_27, LIA941M2_28 AS LiabilityMonth2_28,
			LIA941M2_29 AS LiabilityMonth2_29, LIA941M2_30 AS LiabilityMonth2_30, LIA941M2_31 AS LiabilityMonth2_31,
			LIA941M3_1 AS LiabilityMonth3_1, LIA941M3_2 AS LiabilityMonth3_2, LIA941M3_3 AS LiabilityMonth3_3, LIA941M3_4 AS LiabilityMonth3_4,
			LIA941M3_5 AS LiabilityMonth3_5, LIA941M3_6 AS LiabilityMonth3_6, LIA941M3_7 AS LiabilityMonth3_7, LIA941M3_8 AS LiabilityMonth3_8,
			LIA941M3_9 AS LiabilityMonth3_9, LIA941M3_10 AS LiabilityMonth3_10, LIA941M3_11 AS LiabilityMonth3_11, LIA941M3_12 AS LiabilityMonth3_12,
			LIA941M3_13 AS LiabilityMonth3_13, LIA941M3_14 AS LiabilityMonth3_14, LIA941M3_15 AS LiabilityMonth3_15, LIA941M3_16 AS LiabilityMonth3_16,
			LIA941M3_17 AS LiabilityMonth3_17, LIA941M3_18 AS LiabilityMonth3_18, LIA941M3_19 AS LiabilityMonth3_19, LIA941M3_20 AS LiabilityMonth3_20,
			LIA941M3_21 AS LiabilityMonth3_21, LIA941M3_22 AS LiabilityMonth3_22, LIA941M3_23 AS LiabilityMonth3_23, LIA941M3_24 AS LiabilityMonth3_24,
			LIA941M3_25 AS LiabilityMonth3_25, LIA941M3_26 AS LiabilityMonth3_26, LIA941M3_27 AS LiabilityMonth3_27, LIA941M3_28 AS LiabilityMonth3_28,
			LIA941M3_29 AS LiabilityMonth3_29, LIA941M3_30 AS LiabilityMonth3_30, LIA941M3_31 AS LiabilityMonth3_31,";

            if (HasQuarterColumn)
            {
                // These columns carry no aliases and keep their table names. The trailing comma
                // lets the closing fragment follow directly.
                sqlStatement1 += @" EmployeeCobra, CobraPremiumTotal, NumberQualifiedThisQuarter, TotalQualifiedQuarter, NumberExemptEmpMarch, ExemptFicaWages, ExemptFicaWagesMarch,";
            }
            // CompanyID takes the altCompanyID value from GO_Extras first, then the CompanyID
            // value, and falls back to the current database name when neither row exists. Single
            // quotes in facilityID are doubled so the value stays inside its string literal. A
            // null facilityID formats as an empty literal.
            sqlStatement1 +=
            string.Format(@"FIL941SB AS FILINGSCHEDULEB, CMPNYNAM AS COMPANYNAME, EIDNBRYE AS EINYEAREND, COALESCE(ex2.Value, ex.Value, DB_NAME()) as CompanyID
					 FROM B3980109 suta
                     LEFT JOIN GO_Extras ex on ex.Name = 'CompanyID'
                     LEFT JOIN GO_Extras ex2 on ex2.Name = 'altCompanyID'
					 WHERE BSSI_Facility_ID = '{0}'", facilityID == null ? null : facilityID.Replace("'", "''"));
            
            
            com.CommandText = sqlStatement1;
            com.ExecuteNonQuery();
        }

        /// <summary>
        /// Rebuilds GO_EmployeeSutaInfos, which joins B3980108 to GO_EmployeesToSync, so that view
        /// has to exist before this runs.
        /// </summary>
        public void CreateBinaryStreamEmployeeSutaInfos(SqlConnection con)
        {
            if (con.State != ConnectionState.Open)
                con.Open();
            using (SqlCommand com = con.CreateCommand())
            {
                com.CommandType = CommandType.Text;

                // Drops GO_EmployeeSutaInfosTable only when it lacks the SutaTaxRate column. A
                // table that already has the column is kept, and nothing happens when there is no
                // table.
                com.CommandText = @"IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_EmployeeSutaInfosTable')
                                    BEGIN
	                                    IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'GO_EmployeeSutaInfosTable' AND COLUMN_NAME = 'SutaTaxRate')
	                                    BEGIN
		                                    DROP TABLE [dbo].[GO_EmployeeSutaInfosTable];
	                                    END
                                    END";
                com.ExecuteNonQuery();

                com.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [{0}]", "GO_EmployeeSutaInfos");
                com.ExecuteNonQuery();

                // Keeps rows whose period ends in the current calendar year or either of the two
                // before it. The period must start on the first of a month and end on the last day
                // of a month: the day after ENDDATE has to fall in another month, so an end on the
                // 30th of a 31-day month is excluded. Rows with zero period wages are left out.
                // Excess wages are total minus taxable, so 12000 - 7000 gives 5000. Weeks and
                // hours are divided by 100, so 1200 becomes 12.
                com.CommandText = @"CREATE VIEW [dbo].[GO_EmployeeSutaInfos]
								AS
								SELECT EMPLOYID AS EmployeeID
									,CAST(BSSI_Facility_ID as NVARCHAR(1000)) as [BSSI_Facility_ID]
									,SUTASTAT AS [State]
									,ROUND(MNTHSWGS, 2) AS [QuarterlySutaWages]
									,ROUND(MTDTXBWG, 2) AS [QuarterlyTaxableWages]
									,ROUND(MNTHSWGS - MTDTXBWG, 2) AS [QuarterlySutaExcessWages]
									,ROUND(SUTAMTDT, 2) AS [SutaTax]
									,ROUND(YEARWAGS, 2) AS [AnnualSutaWages]
									,ROUND(YTDTXWGS, 2) AS [AnnualTaxableWages]
									,ROUND(YEARWAGS - YTDTXWGS, 2) AS [AnnualSutaExcessWages]
									,WKSWRKD / 100 AS [WeeksWorked]
									,HOURSWKD / 100 AS [HoursWorked]
                                    ,FUSUWLMT AS [SutaWageBase]
                                    ,FUSUTXRT AS [SutaTaxRate]
									,ENDDATE AS [ReportingDate]
									,STRTDATE AS [ReportingPeriodBeginDate]
									,emps.CompanyID AS [CompanyID]
								FROM B3980108 suta (NOLOCK)
								INNER JOIN GO_EmployeesToSync emps (NOLOCK) ON emps.EmployeeID = suta.EMPLOYID
								WHERE YEAR(ENDDATE) >= (YEAR(GETDATE()) - 2)
                                AND DATEPART(DAY, STRTDATE) = 1 AND DATEPART(MONTH, DATEADD(DAY, 1, ENDDATE)) <> DATEPART(MONTH, ENDDATE)
									AND MNTHSWGS <> 0";
                com.ExecuteNonQuery();
            }
        }

         /// <summary>
         /// Rebuilds GO_EmployeesToSync over GO_EmployeesFull. whereclause is pasted into the SQL
         /// text as is, so it must be empty or a complete WHERE clause. It can use the alias gef,
         /// and also bsEmps in binary stream mode.
         /// </summary>
         public void CreateGOEmployeesToSync(SqlConnection con, string whereclause, int paystubTypeToUpload)
        {
             if (con.State != ConnectionState.Open)
                 con.Open();
             using (SqlCommand com = new SqlCommand("", con))
             {
                 com.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [{0}]", "GO_EmployeesToSync");
                 com.ExecuteNonQuery();

                 string sqlStatement1 = string.Format(@"CREATE VIEW [dbo].[GO_EmployeesToSync] AS SELECT gef.* FROM GO_EmployeesFull gef (NOLOCK) {0} ", whereclause);

                   // In binary stream mode the view lists its columns explicitly and inner joins
                   // B3980200. Only employees with a facility row there are kept, with one row per
                   // matching facility row, and CompanyID becomes the trimmed facility ID.
                   if (settings.IsBinaryStream)
                   {
                       sqlStatement1 = string.Format(@"CREATE VIEW [dbo].[GO_EmployeesToSync] AS SELECT gef.[EmployeeID],gef.[EmployeePartition], gef.[Class], gef.[Active], gef.[LastName], gef.[FirstName], gef.[MiddleName], gef.[PrimaryAddressCode], gef.[SocialSecurityNumber], gef.[BirthDate], gef.[Gender], gef.[EthnicOrigin], gef.[Division], gef.[Department], gef.[NativeSupervisorID], gef.[Location], gef.[Position], gef.[HireDate], gef.[DateInactivated], gef.[ReasonEmployeeInactive], gef.[VacationTimeAvailable], gef.[SickTimeAvailable], gef.[UserDefinedOne], gef.[UserDefinedTwo], gef.[EmploymentType], gef.[MaritalStatus], gef.[BenefitAdjustedDate], gef.[LastDateWorked], gef.[SpouseName], gef.[SpouseSSN], gef.[HRStatus], gef.[BenefitExpireDate], gef.[UnionEmployee], gef.[LastChangedBy], gef.[LastChangeDate], gef.[UnionCode], gef.[ActiveEmployeeDirectDeposit], gef.[WorkHoursPerYear], CAST(RTRIM(bsEmps.BSSI_Facility_ID) as NVARCHAR(1000)) as CompanyID, gef.[DEX_ROW_ID], bsEmps.BSSI_Facility_ID as FacilityID FROM GO_EmployeesFull gef (NOLOCK) inner join B3980200 bsEmps (NOLOCK) on bsEmps.EMPLOYID = gef.EmployeeID {0} ", whereclause);
                   
                   }

                 // Logs the full view text so the filter that took effect can be checked after a
                 // run.
                 Syvetix.GSUtils.MultiLogger.WriteToLog("SCRIPTS_LOG", "EE to sync view: " + sqlStatement1);
                 com.CommandText = sqlStatement1;
                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rebuilds GO_CompanySutaInfos from UPR40100 and tags every row with the CompanyID value
        /// from GO_Extras. Unlike the other builders it does not open the connection, so con must
        /// already be open. Any exception is logged and swallowed, and the caller carries on
        /// without the view.
        /// </summary>
        public void CreateCompanySutaInfosViewForCombinedCompanies(SqlConnection con)
        {
            try
            {
                SqlCommand com = new SqlCommand("", con);
                com.CommandText = string.Format(@"if ((select count(*) from sysobjects where name = '{0}' and xtype = 'V') > 0) drop view [{0}]", "GO_CompanySutaInfos");
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Dropping CompanySutaInfos for combinedCompanies");
                com.ExecuteNonQuery();

                // Excludes FED rows and zero rates. If GO_Extras has no CompanyID row, the inner
                // join leaves the view empty. The rate is converted to a scale-0 decimal and
                // divided by 10000000, so 27000 becomes 0.0027.
                com.CommandText = @"CREATE VIEW [dbo].[GO_CompanySutaInfos] AS select [Value] as CompanyID, FUTASUTA as [State], [ESTIDNBR] as [StateSutaID], CONVERT(DECIMAL, FUSUTXRT) / 10000000 as [SutaTaxRate], [FUSUWLMT] as [SutaWageBase], 0.0 as [EmploymentTrainingRate] from UPR40100 u inner join GO_Extras ge on ge.[Name] = 'CompanyID' where [FUTASUTA] <> 'FED' and FUSUTXRT  <> 0 ";
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating CompanySutaInfos for combinedCompanies");
                com.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error creating company suta infos view for combined companies", ex);
            }
        }

        /// <summary>
        /// Installs the time-off tables and procedures from embedded SQL scripts, then runs the
        /// procedures that fill time-off codes and values. It also adds the CLM leave view when
        /// that view's source table exists. The bar advances nine times, and setting Value above
        /// Maximum throws, so the caller must leave room for those steps. Application.DoEvents
        /// after each step lets the form repaint while long work runs on the UI thread.
        /// </summary>
        public void CreateTimeOffViews(SqlConnection con, ProgressBar prog, int parentCompanyID, string TheirCompanyID) 
        {

             // Three parent company IDs select alternate values scripts below; any other ID uses
             // the general scripts.
             bool IsTALLEVIO = (parentCompanyID == 7892);
             bool IsEvbeTor = (parentCompanyID == 16840);
			 bool IsJSG = (parentCompanyID == 27662);
             
             if (con.State != ConnectionState.Open)
                 con.Open();

             prog.Value = prog.Value + 1;
             Application.DoEvents();

             MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Time-Off Tables and Utils"); 
             // Scripts run in this order: tables, codes procedures, one values variant, then one
             // other-values variant. The stored procedures further down run only after all of
             // these.
             RunSqlFile(Resources.GO_TimeOffTables, con);
             prog.Value = prog.Value + 1;
             Application.DoEvents();
             
             MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Time-Off Codes Procedures"); 
             RunSqlFile(Resources.GO_TimeOffCodesProcedures, con);
             prog.Value = prog.Value + 1;
             Application.DoEvents();
             

             // Exactly one values script runs; the flags are tested in order and each matches a
             // different ID.
             if (IsTALLEVIO)
             {
                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating TALLEVIO Time-Off Values Procedures"); 
                 RunSqlFile(Resources.GO_TALLEVIO_TimeOffValuesProcedures, con);
                 prog.Value = prog.Value + 1;
                 Application.DoEvents();
             }
             else if (IsEvbeTor)
             {
                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating EvbeTor Time-Off Values Procedures"); 
                 RunSqlFile(Resources.GO_EvbeTor_TimeOffValuesProcedures, con);
                 prog.Value = prog.Value + 1;
                 Application.DoEvents();
             }
			 else
             {
                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Time-Off Values Procedures"); 
                 RunSqlFile(Resources.GO_TimeOffValuesProcedures, con);
                 prog.Value = prog.Value + 1;
                 Application.DoEvents();
             }

			 // This choice does not depend on the one above. It is the only script step that does
			 // not advance the bar.
			 if (IsJSG)
             {
                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Other Time-Off Values Procedures"); 
                 RunSqlFile(Resources.GO_LanreVik_OtherTimeOffValuesProcedures, con);
             }
             else
             {
                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Other Time-Off Codes Procedures"); 
                 RunSqlFile(Resources.GO_OtherTimeOffValuesProcedures, con);
             }
             

             using (SqlCommand com = con.CreateCommand())
             {
                 // Each procedure call may run for up to 180 seconds. For one parent ID a timeout
                 // of 0 removes the limit.
                 com.CommandTimeout = 180;
                 if (parentCompanyID == 20853)
                 {
                     com.CommandTimeout = 0;
                 }
                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Time-Off Codes"); 
                 com.CommandText = "[dbo].[GO_CreateTimeOffCodes]";
                 com.CommandType = CommandType.StoredProcedure;
                 // Only GO_CreateTimeOffCodes is given a parameter. The list is cleared afterwards
                 // because the same command object is reused and the later procedures are called
                 // with no parameters.
                 com.Parameters.AddWithValue("@CompanyID", TheirCompanyID);
                 com.ExecuteNonQuery();
                 com.Parameters.Clear();
                 prog.Value = prog.Value + 1;
                 Application.DoEvents();

                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Time-Off Values"); 
                 com.CommandText = "[dbo].[GO_CreateTimeOffValues]";
                 com.CommandType = CommandType.StoredProcedure;
                 com.ExecuteNonQuery();
                 prog.Value = prog.Value + 1;
                 Application.DoEvents();

                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Other Time-Off Values"); 
                 com.CommandText = "[dbo].[GO_CreateOtherTimeOffValues]";
                 com.CommandType = CommandType.StoredProcedure;
                 com.ExecuteNonQuery();
                 prog.Value = prog.Value + 1;
                 Application.DoEvents();

                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating TOH Time-Off Values"); 
                 com.CommandText = "[dbo].[GO_TOH_CreateTimeOffValues]";
                 com.CommandType = CommandType.StoredProcedure;
                 com.ExecuteNonQuery();
                 prog.Value = prog.Value + 1;
                 Application.DoEvents();

                 MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating Other TOH Time-Off Values");
                 com.CommandText = "[dbo].[GO_TOH_CreateOtherTimeOffValues]";
                 com.CommandType = CommandType.StoredProcedure;
                 com.ExecuteNonQuery();
                 prog.Value = prog.Value + 1;
                 Application.DoEvents();

                 #region CLM
                 #region Create CLM View

                 // Returns a BIT, which comes back as a bool, telling whether table APR_PTO20200
                 // exists. CommandType is set back to Text because the command was last set up for
                 // a stored procedure.
                 com.CommandText = @"SELECT
CASE WHEN EXISTS(SELECT TOP 1 1 FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'APR_PTO20200')
THEN CAST(1 AS BIT)
ELSE CAST(0 AS BIT)
END";
                 com.CommandType = CommandType.Text;
                 Boolean clm_view = (Boolean)com.ExecuteScalar();

                 MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Should I Create the CLM Time-Off View? {0}", clm_view));

                 // The CLM view script runs only when its source table is present, and it does not
                 // advance the bar.
                 if (clm_view)
                 {
                     MultiLogger.WriteToLog("ABRIDGED_LOG", "Creating the CLM Time-Off View");
                     RunSqlFile(Resources.GO_CLM_PayhistoryLeave, con);
                 }

                 #endregion

                 Application.DoEvents();
                 #endregion

             }
        }


        /// <summary>
        /// Writes the direct deposit lines downloaded for one sync into the local tables. Three
        /// connections are used because a reader stays open on con2 while deletes and inserts run
        /// on con3. For each employee, existing GO_DD00200 rows are deleted and reinserted first.
        /// The downloaded lines are then added, numbered from above the highest existing index. A
        /// single remainder row is updated or inserted last.
        /// </summary>
        public void DownloadDirectDepositLines(int syncID, SqlConnection con, SqlConnection con2, SqlConnection con3)
        {
            if (con.State != ConnectionState.Open)
                con.Open();
            if (con2.State != ConnectionState.Open)
                con2.Open();
            if (con3.State != ConnectionState.Open)
                con3.Open();

             List<string> employeeIDs = new List<string>();

            // syncID is an int, so formatting it into the text yields only digits. Employee IDs
            // are buffered into a list so that this reader is closed before the per-employee loop
            // starts.
            SqlCommand com = new SqlCommand(string.Format("SELECT DISTINCT EmployeeID FROM GO_DownloadDirectDeposit where SyncID = {0}", syncID.ToString()), con);

            using (GSSqlDataReader rdr = (GSSqlDataReader)com.ExecuteReader())
            {
                while (rdr.Read())
                {
                    employeeIDs.Add(rdr.GetString("EmployeeID"));
                }
            }

            foreach(string employeeID in employeeIDs)
            {
                SqlCommand com2 = new SqlCommand("", con2);
                com2.CommandText = "SELECT * FROM GO_DD00200 where EMPLOYID = @EMPID";
                com2.Parameters.AddWithValue("@EMPID", employeeID);
                Int32 maxIndex = 0;
                Int32 remainderLineIndex = 1;
                int remainderAmountIndex = 0;
                // Deletes each existing row from GP and reinserts it through con3 while tracking
                // the highest INDEX1. With INDEX1 values 1 and 3, the maximum is 3.
                using (GSSqlDataReader rdr = (GSSqlDataReader)com2.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        DirectDepositInfo ddi = new DirectDepositInfo(rdr);
                        ddi.DeleteInfoFromGP(con3);
                        ddi.InsertInfoIntoGP(con3);

                        if (ddi.INDEX1 > maxIndex)
                        {
                            maxIndex = ddi.INDEX1;
                        }
                    }
                }
                // Each downloaded line's constructor receives a running index that starts one
                // above the highest existing index (4 in that example) and grows by one per line
                // in LineNumber order. With no existing rows, numbering starts at 1.
                maxIndex++;

                com2.CommandText = "SELECT * FROM GO_DownloadDirectDeposit where SyncID = @syncid and EmployeeID = @employeeid order by LineNumber";
                com2.Parameters.Clear();
                com2.Parameters.AddWithValue("@syncid", syncID);
                com2.Parameters.AddWithValue("@employeeid", employeeID);
                
                using (GSSqlDataReader rdr = (GSSqlDataReader)com2.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        DirectDepositInfo ddi = new DirectDepositInfo(rdr, maxIndex);
                        ddi.InsertInfoIntoGP(con3);
                        // If several downloaded lines are remainders, the last one read wins. If
                        // none is, the defaults of index 1 and amount index 0 are used.
                        if (ddi.IsRemainder)
                        {
                            remainderLineIndex = ddi.INDEX1;
                            remainderAmountIndex = ddi.INACTIVE;
                        }
                        maxIndex++;
                    }
                }

                // Keeps one remainder row per employee: an existing one is updated to the recorded
                // index, otherwise a new one is inserted at that index.
                if (DirectDepositInfo.HasRemainderRows(employeeID, con3))
                {
                    DirectDepositInfo.UpdateRemainderRow(employeeID, remainderLineIndex, remainderAmountIndex, con3);
                }
                else
                {
                    DirectDepositInfo.InsertRemainderRowIntoGP(employeeID, remainderLineIndex , con3);
                }
            } 
        }



        /// <summary>
        /// Downloads each sync object's origin table into its destination, resetting the bar and
        /// label for each object. A failure in one object is logged, its Origin is appended to
        /// downloadErrorTables, and the loop moves on. This includes an Origin that is not an
        /// OutboundTable name, which makes Enum.Parse throw. Returns true if any object failed.
        /// </summary>
        private bool DownloadSyncDataFromSyvetix(List<IGOConnector.SyncObject> downObjects, List<string> downloadErrorTables, ProgressBar prog, Label individualProgress, int parentCompanyID, int syncID, SqlConnection con, Guid SyncSecretKey)
        {
            string progressMessage = "Grabbing changes for downward sync... ";
            bool downloadError = false;

            foreach(IGOConnector.SyncObject so in downObjects)
            {
                try
                {
                    prog.Value = prog.Minimum;
                    individualProgress.Text = progressMessage + so.Destination;
                    Application.DoEvents();

                    SyncUtils.ColumnMap[] cmaps = null;

                    MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Downloading changes for {0}", so.Origin));
                    SyncUtils.Download(parentCompanyID, syncID, con, (QuaraNo.GOSyncWebSecureService.OutboundTable)Enum.Parse(typeof(OutboundTable), so.Origin), so.KeyValues,
                                        so.Destination, cmaps, prog, SyncSecretKey);
                    // Fills the bar only after a successful download; on failure it stays where
                    // Download left it.
                    prog.Value = prog.Maximum;
                    Application.DoEvents();
                }
                catch(Exception ex)
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error downloading tables GO data to client side", ex);
                    downloadError = true;
                    downloadErrorTables.Add(so.Origin);
                }
            }

            return downloadError;
        }
        /// <summary>
        /// Inserts downloaded retirement election tiers into GP, grouping consecutive rows by
        /// EmployeeID and HrPrCode. It always returns false, whether or not any rows were found.
        /// </summary>
        public bool DoEmployeeTierDownsync(SqlConnection con, SqlConnection con2, int syncID)
        {
            if (con.State != ConnectionState.Open)
                con.Open();
            if (con2.State != ConnectionState.Open)
                con2.Open();


            // Records whether table BE010130 exists; each tier group receives this flag.
            bool hasRetireeElectionContributionRateTable = SqlUtils.ExecuteScalarInt(@"SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'BE010130'", con) > 0;
            
            // Ordering by EmployeeID, HrPrCode and TierLevel keeps each pair's tiers together and
            // in level order, which the grouping below relies on.
            SqlCommand comm = new SqlCommand(String.Format("SELECT * FROM GO_DownloadEmployeeRetirementElectionTiers WHERE SyncID = {0} ORDER BY EmployeeID, HrPrCode, TierLevel", syncID), con);


            EmployeeRetirementTiers er = new EmployeeRetirementTiers();
            using (GSSqlDataReader s = (GSSqlDataReader)comm.ExecuteReader())
            {
    
                while (s.Read())
                {
                    String empID = s.GetString("EmployeeID");
                    String hrprCode = s.GetString("HrPrCode");
                    // Only 'Percentage' maps to 'Percent'; any other value, including an empty
                    // one, becomes 'Fixed'. Only the first row of a group sets the type for that
                    // group.
                    String contributionType = s.GetString("ContributionType") == "Percentage" ? "Percent" : "Fixed";

                    // When the pair changes, the finished group is written before a new one
                    // starts. An empty EmployeeID marks the placeholder built before the loop, and
                    // that placeholder is skipped.
                    if (er.EmployeeID != empID || er.HRPRCode != hrprCode)
                    {
                        if (er.EmployeeID != "")
                        {
                            er.InsertTiersIntoGP(con2);
                        }

                        er = new EmployeeRetirementTiers(empID, hrprCode, hasRetireeElectionContributionRateTable, contributionType);

                    }

                    er.AddTier(s);
                }
                // Writes the last group, which the loop leaves pending. With no rows, nothing is
                // inserted.
                if (er.EmployeeID != "")
                {
                    er.InsertTiersIntoGP(con2);
                }
            }

            return false;
        }


     }
}
