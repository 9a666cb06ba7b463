/*
 * Gathers year-end form data (W-2 or 1095-C) from Great Plains company databases and fills
 * parameters for 941 multi-company inserts. GetCombinedYEFData decides between one company and
 * several. With several, it runs the install script where needed, records every combined company
 * in the system GSCOMBINE table, then extracts only the main company with the combined flag set.
 * GetFullYEFData checks that the year is closed and has W-2 rows, snapshots GSHASH through
 * GSHashRepo, sets the form flags and calls GetMDSFromIntegration, restoring GSHASH in a finally
 * block. GetMDSFromIntegration runs the extract and, for inner companies, trims employees and
 * swaps the EIN. ConfigureAdditionalSyncInfo separately writes the child-to-main mapping table
 * into each combined company's database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using Syvetix;
using Syvetix.GSUtils;
using static Syvetix.GSUtils.GreatPlains;

using IGOConnector;

namespace GP_GOConnector
{
    public partial class GP_Connector : IGOConnectorDataSource
    { 
        /// <summary>
        /// Builds a fresh, fixed-order list of 130 column names that double as SQL parameter names
        /// once "@" is prefixed. AddMultiInsertCommandParameters looks parameters up by name, so
        /// every column it assigns must be in this list, or the SqlParameterCollection indexer
        /// throws.
        /// </summary>
        private List<string> Get941MultiColumnsToInsert()
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Populating list of columns to insert for 941 multi-company.");

            // A new list on each call, so a caller can change it without affecting later calls.
            var columns = new List<string>();

            columns.Add("QUARTEREND");
            columns.Add("EMPCOUNT");
            columns.Add("WAGESTIPSOTHER");
            columns.Add("FEDTAXWH");
            columns.Add("FEDTAXADJ");
            columns.Add("SSWAGES");
            columns.Add("FICASSTAXRATE");
            columns.Add("SSTAX");
            columns.Add("TAXABLETIPS");
            columns.Add("TAXONTOPS");
            columns.Add("MEDICAREWAGESANDTIPS");
            columns.Add("FICAMEDICARETAXRATE");
            columns.Add("MEDICARETAX");
            columns.Add("FICATAXTOTAL");
            columns.Add("FICATAXTOTALADJUSTMENT");
            columns.Add("FICATAXOTHERADJUSMENET");
            columns.Add("FICATAXFRACTIONERROR");
            columns.Add("FICATAXTOTALADJUSTED");
            columns.Add("TAXTOTALS");
            columns.Add("EICPAYMENTSQTD");
            columns.Add("TAXNETQTD");
            columns.Add("TAXLIABILITYMONTH1");
            columns.Add("TAXLIABILITYMONTH2");
            columns.Add("TAXLIABILITYMONTH3");
            columns.Add("TAXLIABILITYTOTAL");
            // The daily columns follow LIABILITYMONTH{month}_{day} for months 1 to 3 and days 1 to
            // 31, which is the exact pattern AddDailyLiabilityParametersForMonth formats when it
            // looks them up.
            columns.Add("LIABILITYMONTH1_1");
            columns.Add("LIABILITYMONTH1_2");
            columns.Add("LIABILITYMONTH1_3");
            columns.Add("LIABILITYMONTH1_4");
            columns.Add("LIABILITYMONTH1_5");
            columns.Add("LIABILITYMONTH1_6");
            columns.Add("LIABILITYMONTH1_7");
            columns.Add("LIABILITYMONTH1_8");
            columns.Add("LIABILITYMONTH1_9");
            columns.Add("LIABILITYMONTH1_10");
            columns.Add("LIABILITYMONTH1_11");
            columns.Add("LIABILITYMONTH1_12");
            columns.Add("LIABILITYMONTH1_13");
            columns.Add("LIABILITYMONTH1_14");
            columns.Add("LIABILITYMONTH1_15");
            columns.Add("LIABILITYMONTH1_16");
            columns.Add("LIABILITYMONTH1_17");
            columns.Add("LIABILITYMONTH1_18");
            columns.Add("LIABILITYMONTH1_19");
            columns.Add("LIABILITYMONTH1_20");
            columns.Add("LIABILITYMONTH1_21");
            columns.Add("LIABILITYMONTH1_22");
            columns.Add("LIABILITYMONTH1_23");
            columns.Add("LIABILITYMONTH1_24");
            columns.Add("LIABILITYMONTH1_25");
            columns.Add("LIABILITYMONTH1_26");
            columns.Add("LIABILITYMONTH1_27");
            columns.Add("LIABILITYMONTH1_28");
            columns.Add("LIABILITYMONTH1_29");
            columns.Add("LIABILITYMONTH1_30");
            columns.Add("LIABILITYMONTH1_31");
            columns.Add("LIABILITYMONTH2_1");
            columns.Add("LIABILITYMONTH2_2");
            columns.Add("LIABILITYMONTH2_3");
            columns.Add("LIABILITYMONTH2_4");
            columns.Add("LIABILITYMONTH2_5");
            columns.Add("LIABILITYMONTH2_6");
            columns.Add("LIABILITYMONTH2_7");
            columns.Add("LIABILITYMONTH2_8");
            columns.Add("LIABILITYMONTH2_9");
            columns.Add("LIABILITYMONTH2_10");
            columns.Add("LIABILITYMONTH2_11");
            columns.Add("LIABILITYMONTH2_12");
            columns.Add("LIABILITYMONTH2_13");
            columns.Add("LIABILITYMONTH2_14");
            columns.Add("LIABILITYMONTH2_15");
            columns.Add("LIABILITYMONTH2_16");
            columns.Add("LIABILITYMONTH2_17");
            columns.Add("LIABILITYMONTH2_18");
            columns.Add("LIABILITYMONTH2_19");
            columns.Add("LIABILITYMONTH2_20");
            columns.Add("LIABILITYMONTH2_21");
            columns.Add("LIABILITYMONTH2_22");
            columns.Add("LIABILITYMONTH2_23");
            columns.Add("LIABILITYMONTH2_24");
            columns.Add("LIABILITYMONTH2_25");
            columns.Add("LIABILITYMONTH2_26");
            columns.Add("LIABILITYMONTH2_27");
            columns.Add("LIABILITYMONTH2_28");
            columns.Add("LIABILITYMONTH2_29");
            columns.Add("LIABILITYMONTH2_30");
            columns.Add("LIABILITYMONTH2_31");
            columns.Add("LIABILITYMONTH3_1");
            columns.Add("LIABILITYMONTH3_2");
            columns.Add("LIABILITYMONTH3_3");
            columns.Add("LIABILITYMONTH3_4");
            columns.Add("LIABILITYMONTH3_5");
            columns.Add("LIABILITYMONTH3_6");
            columns.Add("LIABILITYMONTH3_7");
            columns.Add("LIABILITYMONTH3_8");
            columns.Add("LIABILITYMONTH3_9");
            columns.Add("LIABILITYMONTH3_10");
            columns.Add("LIABILITYMONTH3_11");
            columns.Add("LIABILITYMONTH3_12");
            columns.Add("LIABILITYMONTH3_13");
            columns.Add("LIABILITYMONTH3_14");
            columns.Add("LIABILITYMONTH3_15");
            columns.Add("LIABILITYMONTH3_16");
            columns.Add("LIABILITYMONTH3_17");
            columns.Add("LIABILITYMONTH3_18");
            columns.Add("LIABILITYMONTH3_19");
            columns.Add("LIABILITYMONTH3_20");
            columns.Add("LIABILITYMONTH3_21");
            columns.Add("LIABILITYMONTH3_22");
            columns.Add("LIABILITYMONTH3_23");
            columns.Add("LIABILITYMONTH3_24");
            columns.Add("LIABILITYMONTH3_25");
            columns.Add("LIABILITYMONTH3_26");
            columns.Add("LIABILITYMONTH3_27");
            columns.Add("LIABILITYMONTH3_28");
            columns.Add("LIABILITYMONTH3_29");
            columns.Add("LIABILITYMONTH3_30");
            columns.Add("LIABILITYMONTH3_31");
            // AddMultiInsertCommandParameters never assigns the columns from here through
            // EINYEAREND and FRACTIONERROR, nor the FICA adjustment and tax-rate columns above, so
            // they keep the DBNull placeholder and are inserted as NULL.
            columns.Add("EmployeeCobra");
            columns.Add("CobraPremiumTotal");
            columns.Add("NumberQualifiedThisQuarter");
            columns.Add("TotalQualifiedQuarter");
            columns.Add("NumberExemptEmpMarch");
            columns.Add("ExemptFicaWages");
            columns.Add("ExemptFicaWagesMarch");
            columns.Add("FILINGSCHEDULEB");
            columns.Add("COMPANYNAME");
            columns.Add("EINYEAREND");
            columns.Add("FRACTIONERROR");
            // CompanyID is filled from the companyID argument rather than from the 941
            // calculation.
            columns.Add("CompanyID");

            return columns;
        }

        /// <summary>
        /// Works in two passes: every name in parameterList first gets a parameter set to DBNull,
        /// then the values the Calculate941 result can supply overwrite their placeholders by name.
        /// parameterList must contain every column assigned below, such as the output of
        /// Get941MultiColumnsToInsert turned into an array. Otherwise the named lookup throws
        /// before the command can run.
        /// </summary>
        private void AddMultiInsertCommandParameters(SqlCommand cmd, Calculate941 inner941Calc, string companyID, DateTime qtrEnd, string[] parameterList)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating values that we have for a 941 multi-company.");
            foreach (var column in parameterList)
            {
                // The DBNull placeholder makes sure columns without a matching calculated value
                // are sent as SQL NULL and are never left out of the command.
                cmd.Parameters.AddWithValue("@" + column, DBNull.Value);
            }

            //fill in all the ones where our values match.
            cmd.Parameters["@CompanyID"].Value = companyID;
            // The quarter end comes from the caller, not from the calculation object, so one
            // Calculate941 result could be inserted under any quarter the caller passes.
            cmd.Parameters["@QUARTEREND"].Value = qtrEnd;
            cmd.Parameters["@EMPCOUNT"].Value = inner941Calc.Total941Employees;
            cmd.Parameters["@WAGESTIPSOTHER"].Value = inner941Calc.Total941Wages;
            cmd.Parameters["@MEDICAREWAGESANDTIPS"].Value = inner941Calc.TaxableMedicareWagesTips;
            cmd.Parameters["@FEDTAXWH"].Value = inner941Calc.Total941IncomeTaxWithheld;
            cmd.Parameters["@SSWAGES"].Value = inner941Calc.TaxableSocialSecurityWages;
            cmd.Parameters["@TAXABLETIPS"].Value = inner941Calc.TaxableSocialSecurityTips;
            cmd.Parameters["@EICPAYMENTSQTD"].Value = inner941Calc.AdvancedEICPayments;

            cmd.Parameters["@TAXLIABILITYMONTH1"].Value = inner941Calc.FirstMonthLiability;
            cmd.Parameters["@TAXLIABILITYMONTH2"].Value = inner941Calc.SecondMonthLiability;
            cmd.Parameters["@TAXLIABILITYMONTH3"].Value = inner941Calc.ThirdMonthLiability;
            // The total is the plain sum of the three monthly liabilities: for example 100 + 250 +
            // 50 gives 400.
            cmd.Parameters["@TAXLIABILITYTOTAL"].Value = inner941Calc.FirstMonthLiability + inner941Calc.SecondMonthLiability + inner941Calc.ThirdMonthLiability;

            //Fill in the daily liablility columns.
            AddDailyLiabilityParametersForMonth(cmd, inner941Calc.DailyLiabilityMonth1, 1);
            // The month argument only chooses the column prefix. Month 2 here writes the
            // @LIABILITYMONTH2_n parameters from DailyLiabilityMonth2.
            AddDailyLiabilityParametersForMonth(cmd, inner941Calc.DailyLiabilityMonth2, 2);
            AddDailyLiabilityParametersForMonth(cmd, inner941Calc.DailyLiabilityMonth3, 3);

            // The Schedule B flag is stored as "X" when set and as an empty string (not NULL) when
            // clear.
            cmd.Parameters["@FILINGSCHEDULEB"].Value = inner941Calc.FilingScheduleB ? "X" : "";
        }

        private void AddDailyLiabilityParametersForMonth(SqlCommand cmd, decimal[] dailyLiabilities, int month)
        {
            // A null array leaves every daily column for that month at the DBNull placeholder.
            if (dailyLiabilities == null)
                return;

            MultiLogger.WriteToLog("ABRIDGED_LOG", "Updating daily liability for 941 multi-company.");

            for (int i = 1; i < dailyLiabilities.Length; i++)
            {
                // For example month 2 and i = 15 formats "@LIABILITYMONTH2_15" and assigns
                // dailyLiabilities[15] to it.
                cmd.Parameters[string.Format("@LIABILITYMONTH{0}_{1}", month, i)].Value = dailyLiabilities[i];
            }
        }

        /// <summary>
        /// For each combined company being synced, opens that company's database, creates
        /// GO_CombinedCompanyInfo if it is missing, empties it, and inserts one row per combined
        /// company pairing its Database with its TheirCompanyID. Each combined company's database
        /// therefore receives the same full mapping. Any exception is logged and swallowed, so
        /// databases handled before the failure keep their rows and later ones are skipped.
        /// </summary>
        public void ConfigureAdditionalSyncInfo()
        {
            try {
                // Without settings there is no list of syncing companies, so the method does
                // nothing.
                if (settings == null)
                {
                    return;
                }

                foreach (TheirCompany company in settings.CurrentlySyncingGPIDs)
                {
                    // Companies that are not GPCombinedCompany get no mapping table of their own.
                    if (company is GPCombinedCompany)
                    {
                        using (SqlConnection conn = this.GetCompanySqlConnection(((GPCombinedCompany)company).Database))
                        {
                            // Opens the connection only when it is not already open, so a
                            // connection handed back already open is used as is.
                            if (conn.State != ConnectionState.Open)
                            {
                                conn.Open();
                            }
                            SqlCommand cmd = new SqlCommand();
                            cmd.Connection = conn;

                            cmd.CommandText = @"IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GO_CombinedCompanyInfo') CREATE TABLE [dbo].[GO_CombinedCompanyInfo] ([ChildCompany] varchar(50) NOT NULL, [MainCompany] varchar(50) NOT NULL)";
                            cmd.ExecuteNonQuery();

                            // Truncating before the inserts means each run rebuilds the mapping
                            // instead of appending duplicate rows from earlier runs.
                            cmd.CommandText = "TRUNCATE TABLE [dbo].[GO_CombinedCompanyInfo]";
                            cmd.ExecuteNonQuery();

                            foreach (TheirCompany subCompany in settings.CurrentlySyncingGPIDs)
                            {
                                // Only combined companies appear in the mapping. Plain companies
                                // in the same sync list are skipped.
                                if (!(subCompany is GPCombinedCompany))
                                {
                                    continue;
                                }
                                cmd.CommandText = "INSERT INTO GO_CombinedCompanyInfo values ( @childCompany, @mainCompany )";
                                // The same command object is reused for every insert, so the old
                                // parameters must be cleared first. Otherwise AddWithValue would
                                // add a second @childCompany and @mainCompany on each pass.
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@childCompany", ((GPCombinedCompany)subCompany).Database);
                                cmd.Parameters.AddWithValue("@mainCompany", ((GPCombinedCompany)subCompany).TheirCompanyID);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch(Exception e) {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception creating combined company info.", e);
            }
        }

        /// <summary>
        /// Returns the year-end MagDataSet for the companies being synced. An empty array gives
        /// null. One company is extracted directly. With several, it prepares each database,
        /// records them in GSCOMBINE and extracts the main company as a combined company. Any
        /// exception after the empty check is logged and swallowed, and whatever combinedSet held
        /// at that point is returned, which is null if the failure came before an extract finished.
        /// </summary>
        public MagDataSet GetCombinedYEFData(TheirCompany[] companiesToSync, int year, ProgressBar prog, string FormType)
        {
            // If we do not have a companny there is nothing to do just return null.
            if (companiesToSync.Length == 0)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "There are no Companies to Sync. Returning null.");

                return null;
            }

            Process currentProcess = null;
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Inside the GetCombinedW2Data method my initial year is set to: " + year.ToString());
            try
            {
                // GOSync could run in either x86 or x64, so either are legit
                currentProcess = Process.GetProcessesByName("GOSync").SingleOrDefault();

                if (currentProcess != null)
                {
                    long memoryUsage = currentProcess.PrivateMemorySize64;
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Current Memory Usage: " + memoryUsage);
                }
            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Unable to determine process memory size", e);
            }

            MagDataSet combinedSet = null;
            try
            {
                //if we only have 1 company we can just call GetFullYEFData on it and return the result. each TheirCompany will have already have their own distinct data to sync.
                if (companiesToSync.Length == 1)
                {
                    TheirCompany companyToSync = companiesToSync[0];
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Inside the GetCombinedW2Data call GetFullW2Data with a year of: " + year.ToString());
                    // The four-argument overload passes isACombinedCompany as false, so a lone
                    // company is extracted as a normal company.
                    combinedSet = GetFullYEFData(companyToSync, year, prog, FormType);
                }
                else
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Combining W2 data across multiple companies");
                    //go through each company, making sure that they have the correct site sql info.
                    foreach (TheirCompany company in companiesToSync)
                    {
                        // This first pass only makes sure each company's database has the install
                        // objects. The combining happens in the system database afterwards.
                        string database = GetDatabase(company);
                        string companyConnectionString = settings.CompanyConnectionString(database);

                        using (SqlConnection conn = new SqlConnection(companyConnectionString))
                        {
                            conn.Open();
                            //check if there is a gpspecialinfo table, and if there isn't then we need to install it.
                            SqlCommand checkTORVORIOTableExistence = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME IN ('GSSPECIALINFO', 'gsspecialinfo')", conn);
                            // COUNT(*) always returns an int, so the cast is valid. A count of 0
                            // means neither spelling of GSSPECIALINFO exists, and the install
                            // script is run. The query is executed twice, once for the DBNull test
                            // and once for the value.
                            if (checkTORVORIOTableExistence.ExecuteScalar() != DBNull.Value && (int)checkTORVORIOTableExistence.ExecuteScalar() == 0)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "TORVORIO Tables not installed for company " + company.TheirCompanyID + ", going to install them.");

                                //run the install file for them.
                                try
                                {
                                    // RunSqlFile returns null on success and a message otherwise.
                                    // A message is turned into an exception that the catch logs,
                                    // so one failed install does not stop the loop over the other
                                    // companies.
                                    string result = RunSqlFile(prog, GP_GOConnector.Properties.Resources.GO_W2Install, database);

                                    if (result != null)
                                    {
                                        throw new Exception(result);
                                    }
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "TORVORIO Tables installed successfully");
                                }
                                catch (Exception e)
                                {
                                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running W2 Install Script", e);
                                }
                            }
                        }
                    }

                    //then make a giant MagDataset by going through each individual company and adding their data to the final MDS
                    GPCombinedCompany mainCompany = null;
                    using (SqlConnection systemConnection = new SqlConnection(this.settings.SystemConnectionString))
                    {
                        systemConnection.Open();
                        // Rows from any earlier run are deleted before this run's companies are
                        // inserted, so GSCOMBINE only describes the current set.
                        Syvetix.SqlUtils.ExecuteNonQuery("DELETE FROM GSCOMBINE", systemConnection);

                        foreach (TheirCompany company in companiesToSync)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Combining the MDS data for: {0}", company.TheirCompanyID));
                            GPCombinedCompany gpcompany = company as GPCombinedCompany;
                            // Companies that are not GPCombinedCompany write no GSCOMBINE row and
                            // cannot become the main company.
                            if (gpcompany != null)
                            {
                                // If several companies are flagged as main, the last one in array
                                // order wins.
                                if (gpcompany.IsMainCompany)
                                {
                                    mainCompany = gpcompany;
                                }
                                using (SqlCommand insertCmd = new SqlCommand("INSERT INTO GSCOMBINE VALUES (@database, @actualName, @combine, @isMain)", systemConnection))
                                {
                                    // A null Database is stored as an empty string. The combine
                                    // and main flags are stored as the strings "True" and "False".
                                    insertCmd.Parameters.AddWithValue("@database", gpcompany.Database ?? string.Empty);
                                    insertCmd.Parameters.AddWithValue("@actualName", gpcompany.ActualName);
                                    insertCmd.Parameters.AddWithValue("@combine", "True");
                                    insertCmd.Parameters.AddWithValue("@isMain", gpcompany.IsMainCompany ? "True" : "False");
                                    insertCmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // When no company is flagged as main, no extract runs and null is returned.
                    if (mainCompany != null)
                    {
                        if (currentProcess != null)
                        {
                            long memoryUsage = currentProcess.PrivateMemorySize64;
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Current Memory Usage before getting combined company MDS: " + memoryUsage);
                        }
                        //Always make sure that the parent company is the first thing called.
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Inside the GetCombinedW2Data method call get full W2Data with a year of: " + year.ToString());
                        // Only the main company is passed to GetFullYEFData here, with
                        // isACombinedCompany true. The other companies are recorded in GSCOMBINE
                        // but are not extracted separately by this method.
                        combinedSet = GetFullYEFData(mainCompany, year, true, prog, FormType);

                        if (currentProcess != null)
                        {
                            long memoryUsage = currentProcess.PrivateMemorySize64;
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "Current Memory Usage after getting combined company MDS: " + memoryUsage);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Exception combining magdatasets for the companies, squashing and moving on because I don't want to fail a sync", e);
            }

            return combinedSet;
        }

        /// <summary>
        /// Convenience overload for a single, non-combined company.
        /// </summary>
        public MagDataSet GetFullYEFData(TheirCompany companyToSync, int year, ProgressBar prog, string FormType)
        {
            return GetFullYEFData(companyToSync, year, false, prog, FormType);
        }

        /// <summary>
        /// Returns null in four cases: no closed year-end for the year in UPR10100, no UPR10101
        /// rows for that year, an unsupported FormType, or null from the extract. Otherwise it sets
        /// the GSHASH flags for the requested form and returns the MagDataSet from
        /// GetMDSFromIntegration. From the snapshot onward, every exit path, including the early
        /// null returns and exceptions, runs RestoreGSHashTemp in the finally block.
        /// </summary>
        public MagDataSet GetFullYEFData(TheirCompany companyToSync, int year, bool isACombinedCompany, ProgressBar prog, string FormType)
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("The current year is set to: {0}", year));

            Process currentProcess = null;
            try
            {
                // GOSync could run in either x86 or x64, so either are legit
                currentProcess = Process.GetProcessesByName("GOSync").SingleOrDefault();

                if (currentProcess != null)
                {
                    long memoryUsage = currentProcess.PrivateMemorySize64;
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "Current Memory Usage: " + memoryUsage);
                }
            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "Unable to determine process memory size", e);
            }

            //check that the company has the gpspecialinfo table and if they don't install the script on their database
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Checking if the TORVORIO Tables are installed for company " + companyToSync.TheirCompanyID);
            string database = GetDatabase(companyToSync);
            string companyConnectionString = settings.CompanyConnectionString(database);
            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("Connecting to Database {0} for W-2 Upload", database));

            // Abort early if there's no W-2 currently closed for yearend
            using (SqlConnection conn = new SqlConnection(companyConnectionString))
            {
                conn.Open();
                // Returns a bit: 1 when a UPR10100 row for the reporting year has YENDCRTD = 1,
                // otherwise 0. The cast to bool relies on that bit result.
                using (SqlCommand cmdCheck = new SqlCommand("IF EXISTS(SELECT * FROM dbo.[UPR10100] WHERE [YENDCRTD] = 1 AND [RPTNGYR] = @ReportingYear) SELECT CAST(1 as bit) ELSE SELECT CAST(0 as bit);", conn))
                {
                    cmdCheck.Parameters.AddWithValue("@ReportingYear", year);

                    bool exists = (bool)cmdCheck.ExecuteScalar();
                    if (!exists)
                    {
                        // This return comes before MakeGSHashTemp, so nothing has been snapshotted
                        // and no restore is needed.
                        return null;
                    }
                }
            }

            // Hash the TORVORIO tables, so we don't clobber the gsspecialinfo or the combinedcompany tables later
            try
            {
                // Taken inside the try, so the finally block attempts a restore even if later
                // steps fail.
                GSHashRepo.MakeGSHashTemp(companyConnectionString);

                using (SqlConnection conn = new SqlConnection(companyConnectionString))
                {
                    conn.Open();
                    //check if there is a gpspecialinfo table, and if there isn't then we need to install it.
                    using (SqlCommand checkTORVORIOTableExistence = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME IN ('GSSPECIALINFO', 'gsspecialinfo')", conn))
                    {
                        // Same install check as in GetCombinedYEFData. An install failure is
                        // logged only, and the method still goes on to the W-2 count.
                        if (checkTORVORIOTableExistence.ExecuteScalar() != DBNull.Value && (int)checkTORVORIOTableExistence.ExecuteScalar() == 0)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", "TORVORIO Tables not installed for company " + companyToSync.TheirCompanyID + ", going to install them.");

                            //run the install file for them.
                            try
                            {
                                string result = RunSqlFile(prog, GP_GOConnector.Properties.Resources.GO_W2Install, database);

                                if (result != null)
                                {
                                    throw new Exception(result);
                                }
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "TORVORIO Tables installed successfully");
                            }
                            catch (Exception e)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "Error running W2 Install Script", e);
                            }
                        }

                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Checking for W2 info");

                        //check that they have W2 information for that year (GAR #523533)
                        checkTORVORIOTableExistence.CommandText = "SELECT COUNT(*) from UPR10101 WHERE RPTNGYR = @ReportingYear";
                        checkTORVORIOTableExistence.Parameters.AddWithValue("@ReportingYear", year);
                        int count = (int)checkTORVORIOTableExistence.ExecuteScalar();

                        if (count == 0)
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("****There is no W2 information for this company ({0}) for this year ({1})", companyToSync.TheirCompanyName, year));
                            return null;
                        }
                    }

                    // CreateConnectorGSHASForYEFUpload supplies a command whose text the branches
                    // below append to, so the flag updates run in the same ExecuteNonQuery batch.
                    using (SqlCommand cmd = this.CreateConnectorGSHASForYEFUpload(conn, companyToSync, isACombinedCompany, year))
                    {
                        if (FormType == "W2")
                        {
                            // For W-2 both the chkW2 and chkFedW2 keys are set to 'True'.
                            cmd.CommandText += " UPDATE GSHASH SET [VALUE] = 'True' WHERE [KEY] ='chkW2' OR [KEY] ='chkFedW2';";
                        }
                        else if (FormType == "1095C")
                        {
                            cmd.CommandText += "UPDATE GSHASH SET [VALUE] = 'True' WHERE [KEY] ='chk1095'";

                            // When the company's 1095-C option says to upload from DPI,
                            // UseDPIFor1095Reporting is also set to 'True'.
                            if (companyToSync.YEFFormsSyncingOption.C1095UploadFromDPI)
                            {
                                MultiLogger.WriteToLog("ABRIDGED_LOG", "This is a DPI 1095-C Import");
                                cmd.CommandText += "UPDATE GSHASH SET [VALUE] = 'True' WHERE [KEY] ='UseDPIFor1095Reporting'";
                            }
                        }
                        else
                        {
                            MultiLogger.WriteToLog("ABRIDGED_LOG", string.Format("FormType: {0} for year {1} not supported", FormType, year));
                            // Any FormType other than "W2" or "1095C" returns before the command
                            // executes, so GSHASH is neither changed nor left changed.
                            return null;
                        }
                        
                        cmd.ExecuteNonQuery();
                    }
                }

                MultiLogger.WriteToLog("ABRIDGED_LOG", "Running GPIntegration");
                // The extract runs inside the try, so the GSHASH restore happens only after it
                // finishes or fails.
                return GetMDSFromIntegration(companyToSync, prog, currentProcess);
            }
            finally
            {
                // Restore AFTER we've performed extract
                GSHashRepo.RestoreGSHashTemp(companyConnectionString);
            }
        }

        /// <summary>
        /// Chooses the company identifier for the integration: Database for GPBinaryStreamFacility
        /// and GPInnerCompany, TheirCompanyID for any other type. It initialises the integration
        /// with server, user name, password, that identifier and "Professional", then extracts. For
        /// an inner company it trims the employee rows and replaces the EIN on the result. A
        /// failure during Init is logged with the password masked and then rethrown. A failure
        /// during Extract is not caught here.
        /// </summary>
        private MagDataSet GetMDSFromIntegration(TheirCompany companyToSync, ProgressBar prog, Process gosyncprocess)
        {
            GreatPlainsIntegration integration = new GreatPlainsIntegration();

            try
            {
                //some additional hoops that I need to jump through for combined companies and binary stream facilities
                string theirCompanyID = companyToSync.TheirCompanyID;
                if (companyToSync is GPBinaryStreamFacility)
                {
                    theirCompanyID = ((GPBinaryStreamFacility)companyToSync).Database;
                }
                else if (companyToSync is GPInnerCompany)
                {
                    theirCompanyID = ((GPInnerCompany)companyToSync).Database;
                }

                integration.Init(new string[] { settings.Server, this.settings.Username, this.settings.Password, theirCompanyID, "Professional" });
            }
            catch (Exception e)
            {
                // The format arguments put the exception message at {4} and the masked password at
                // {2}, so the real password never reaches the log.
                MultiLogger.WriteToLog("ABRIDGED_LOG", "ERROR while Initializing GPIntegration: '{4}'\r\n\r\nUsed the following settings (password hidden): Server = '{0}', Username = '{1}', Password = '{2}', TheirCompanyID = '{3}'", this.settings.Server, this.settings.Username, "********", companyToSync.TheirCompanyID, e.Message);
                throw;
            }

            MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished Initializing GPIntegration. Extracting Now");

            // A null result skips all inner-company processing and is returned as is.
            var resultMds = integration.Extract(null, prog, null);
            // We need to filter W-2 data by Location or Workday depend. On what is dictated in Payroll Scheduling Filters
            // The case for a combined company is it never is a inner company so it will do nothing.
            if (resultMds != null)
            {
                // Only GPInnerCompany results are filtered and given a new EIN. Every other
                // company type gets the extract unchanged.
                if (companyToSync is GPInnerCompany)
                {
                    var innerCompany = (GPInnerCompany)companyToSync;
                    // The Seperater value names the filter column. "Location" is mapped to the
                    // LocationID column, "Class" turns off row filtering, and any other value is
                    // used as the column name directly.
                    string column = innerCompany.Seperater;

                    if (column == "Location")
                    {
                        column = "LocationID";
                    }

                    if (column != "Class")
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "Filtering the W-2 data by " + column);

                        // Contains compares the row's object value with the grouping strings using
                        // object equality. A cell matches only when it is a string exactly equal,
                        // case included, to one of the values, so DBNull or a non-string cell
                        // always leads to deletion.
                        string[] inneriteratorvalues = innerCompany.GroupingValues.ToArray();

                        var infotable = resultMds.EmployeeInfoTable;

                        int count = infotable.Rows.Count;

                        // We iterate from tail to head and remove the rows that don't belong.
                        for (int i = count - 1; i >= 0; i--)
                        {
                            var emprow = infotable.Rows[i];

                            if (!inneriteratorvalues.Contains(emprow[column]))
                            {
                                // On an unchanged row Delete only marks it Deleted and leaves it
                                // in Rows. On an added row it removes the row immediately.
                                emprow.Delete();
                            }
                        }
                    }


                    // Now for a Real Inner Company we need to set this inner company's EIN Number
                    try
                    {
                        // Make Sure This Updates The EIN Number
                        var row = resultMds.CompanyInfoTable.Rows[0];
                        row["EIN"] = innerCompany.InnerCompanyEIN;
                        resultMds.CompanyInfoTable.GetUpdateRows(row);
                    }
                    catch (Exception)
                    {
                        MultiLogger.WriteToLog("ABRIDGED_LOG", "We didn't find any Company Row Information while trying to change the EIN for Company " + innerCompany.TheirCompanyID);
                    }
                }

            }
            // The process is null when the GOSync lookup failed or found no single process, and
            // then no memory is logged.
            if (gosyncprocess != null)
            {
                long memoryUsage = gosyncprocess.PrivateMemorySize64;
                MultiLogger.WriteToLog("ABRIDGED_LOG", "MemoryUsage after performing extract: " + memoryUsage);
            }

            return resultMds;
        }
    }
}
