/*
 * Fills the 1094-C company data for the reporting year from SQL Server payroll tables.
 * FillCompany1094Info counts forms, employees, full-time employees and covered employees for each
 * of the 12 months, and the "UseDPIFor1095Reporting" setting chooses between the GS_ table queries
 * and the UPR10111 queries. The results become one row in MagData.Company1094C. When the DPI
 * setting is on, the method also looks up an active aggregated group in the system database and
 * adds one Company1094COtherALE row for each other member EIN. AddOtherALEMembersToMDS then writes
 * True into AggregatedALEGroupIndicator on the row it was passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvetix.GSUtils;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using TORVORIO.Messaging.Objects;

namespace Syvetix
{
    public partial class GreatPlainsIntegration : IIntegration, IDisposable
    {
        #region ACA Data

        /// <summary>
        /// Runs every query on one company-database connection and then builds the 1094-C row in
        /// memory. The aggregated-group step comes last and uses a separate system-database
        /// connection, so a failure there cannot undo the row already added.
        /// </summary>
        private void FillCompany1094Info(ProgressBar prog)
        {
            // The three month lists start with 12 zeros because later code writes by index. A
            // query that returns no row therefore leaves zeros instead of an out-of-range index.
            int totalForms = 0;
            List<int> totalEmployees = new List<int>();
            List<int> totalFullTime = new List<int>();
            List<int> totalMEC = new List<int>();
            for (int i = 0; i < 12; i++)
            {
                totalEmployees.Add(0);
                totalFullTime.Add(0);
                totalMEC.Add(0);
            }
            // The total-forms count uses the same source as the monthly queries below: GS_Aca1095
            // under the DPI setting, and UPR10111 otherwise.
            using (SqlConnection con = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                ///************* TOTAL FORMS FILED ********************//
                totalForms = BoolInfo("UseDPIFor1095Reporting") ? GetTotalFiledForDPI(con) : GetTotalFiledForGP(con);
                ///****************************************************//
                prog.Maximum = totalForms;
                // The progress bar is only sized to the form count and reset here; nothing in this
                // method advances it.
                prog.Value = 0;
                // One command object is reused for all three monthly queries, and only CommandText
                // changes between them. Each reader is disposed by its using block before the next
                // ExecuteReader call. Without that, a second reader on the same connection would
                // fail unless multiple active result sets were enabled.
                using (SqlCommand cmd = new SqlCommand("", con))
                {

                    /*************************** TOTAL EMPLOYEES PER PAY PERIOD *******************************/
                    cmd.CommandText = string.Format(@"
DECLARE @month INT
SET @month = 1
DECLARE @day INT
SET @day = 1
DECLARE @FirstOfYear as datetime 
SET @FirstOfYear = CAST(CONVERT(VARCHAR, @Year) + '-' + CONVERT(VARCHAR, @month) + '-' + CONVERT(VARCHAR, @day) AS DATETIME)

select 
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 0,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 0,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth1,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 1,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 1,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth2,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 2,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 2,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth3,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 3,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 3,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth4,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 4,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 4,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth5,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 5,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 5,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth6,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 6,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 6,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth7,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 7,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 7,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth8,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 8,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 8,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth9,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 9,  @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 9,  @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth10,
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 10, @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 10, @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth11, 
SUM(CASE WHEN CASE WHEN {0} > STRTDATE THEN BENADJDATE ELSE STRTDATE END <= DATEADD(MONTH, 11, @FirstOfYear) AND (LASTDAYWORKED_I = '1/1/1900' OR LASTDAYWORKED_I > DATEADD(MONTH, 11, @FirstOfYear)) THEN 1 ELSE 0 END) as TotalEEsMonth12
from UPR00100", BoolInfo("UseAdjustedHireDate") ? "BENADJDATE" : "'1/1/1900'");
                    // The query builds January 1 of the year from @Year and tests the first day of
                    // each month. With UseAdjustedHireDate on, the effective start is BENADJDATE
                    // when it is later than STRTDATE, and STRTDATE otherwise. With the setting
                    // off, the literal '1/1/1900' takes the place of BENADJDATE and is compared
                    // with STRTDATE. Example: start 2/15 and no last day (1/1/1900) is counted
                    // from month 3, because 2/15 is not on or before Feb 1 but is on or before Mar
                    // 1.
                    cmd.Parameters.AddWithValue("@Year", ReportingDate.Year.ToString());
                    Logger.WriteToLog("Sql for TotalEmployeesPerMonth:\r\n" + cmd.CommandText);
                    using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        // The query aggregates the whole table, so at most one row is read. Month
                        // i goes to list index i-1.
                        if (reader.Read())
                        {
                            for (int i = 1; i <= 12; i++)
                            {
                                totalEmployees[i - 1] = reader.GetInt("TotalEEsMonth" + i.ToString());
                            }
                        }

                    }


                    /**** TOTAL EMPLOYEES FULL TIME FORR EACH EMPLOYEE FOR EACH PPERIOD ************/
                    string totalFullTimeSql = BoolInfo("UseDPIFor1095Reporting") ? totalFullTimeEEsPerMonthSqlForDPI : totalFullTimeEEsPerMonthSqlForGP;
                    // Both full-time queries return one row with columns TotalFullTimeMonth1
                    // through TotalFullTimeMonth12, which the loop below reads by name.
                    cmd.CommandText = totalFullTimeSql; Logger.WriteToLog("Sql for totalFullTimePerMonth:\r\n" + cmd.CommandText);
                    using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            for (int i = 1; i <= 12; i++)
                            {
                                totalFullTime[i - 1] = reader.GetInt("TotalFullTimeMonth" + i.ToString());
                            }
                        }

                    }


                    /********************** TOTAL EMPLOYEES MINIMUM ESSENTIAL COVERAGE FOR EACH PAY PERIOD ******/
                    string totalMECSql = BoolInfo("UseDPIFor1095Reporting") ? totalMECEEsPerMonthSqlForDPI : totalMECEEsPerMonthSqlForGP;
                    // Both coverage queries return columns TotalMECMonth1 through TotalMECMonth12,
                    // read by name in the same way.
                    cmd.CommandText = totalMECSql; Logger.WriteToLog("Sql for totalMECPerMonth:\r\n" + cmd.CommandText);
                    using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {

                        if (reader.Read())
                        {
                            for (int i = 1; i <= 12; i++)
                            {
                                totalMEC[i - 1] = reader.GetInt("TotalMECMonth" + i.ToString());
                            }
                        }
                    }

                }
            }


            // Indicator columns hold bool.ToString() text ("True"/"False"), not bool values. All
            // indicators except the monthly coverage ones are fixed to False here.
            DataRow newRow = MagData.Company1094C.NewRow();
            newRow["CompanyID"] = companyID;
            newRow["AuthoritativeTransmittalIndicator"] = true.ToString();
            newRow["TotalFormsFiledByALE"] = totalForms;
            newRow["AggregatedALEGroupIndicator"] = false.ToString();
            newRow["QualifyingOfferMethodIndicator"] = false.ToString();
            newRow["QualifyingOfferMethodTransitionReliefIndicator"] = false.ToString();
            newRow["Section4980HTransitionReliefIndicator"] = false.ToString();
            newRow["NinetyEightPercentOfferMethodIndicator"] = false.ToString();
            for (int i = 1; i <= 12; i++)
            {

                // The monthly coverage indicator is True when covered employees are at least 95%
                // of full-time employees. Example: 19/20 = 0.95 gives True, and 18/20 = 0.90 gives
                // False. A month with 0 full-time employees is set to False without dividing.
                int ftMonth = totalFullTime[i - 1];
                if (ftMonth > 0)
                {
                    newRow["MinimumEssentialCoverageIndicatorMonth" + i.ToString()] = (((decimal)totalMEC[i - 1] / (decimal)ftMonth) >= .95M).ToString();
                }
                else
                {
                    newRow["MinimumEssentialCoverageIndicatorMonth" + i.ToString()] = false.ToString();
                }
                newRow["FullTimeEmployeeCountMonth" + i.ToString()] = ftMonth;
                newRow["TotalEmployeeCountMonth" + i.ToString()] = totalEmployees[i - 1];

                newRow["AggregatedGroupIndicatorMonth" + i.ToString()] = false.ToString();
                newRow["Section4980HTransitionReliefIndicatorMonth" + i.ToString()] = false.ToString();

            }

            // The row is added before the aggregated-group lookup. AddOtherALEMembersToMDS later
            // receives this same DataRow object and may set its AggregatedALEGroupIndicator.
            MagData.Company1094C.AddRow(newRow);

            #region AlE Group Info
            // Aggregated-group data is read only under the DPI setting; without it the row keeps
            // AggregatedALEGroupIndicator False.
            if (BoolInfo("UseDPIFor1095Reporting"))
            {
                try
                {
                    // The group ID starts at -1 and stays there if the table is missing or the
                    // lookup throws. Either case fails the > 0 test below, so no member rows are
                    // added.
                    int aggregatedALEGroupID = -1;
                    // This connection opens systemdb, not the company database, because the
                    // aggregated-group tables are read from there.
                    using (var con = GreatPlains.GetSqlConnection(sqlserver, systemdb, userid, password))
                    {
                        using (var cmd = new SqlCommand("", con))
                        {
                            try
                            {
                                if (haveDPIAggregatedTables(cmd))
                                {
                                    aggregatedALEGroupID = DetermineAggregatedALEGroup(cmd);
                                }
                            }
                            catch
                            {
                                // A failure while checking or looking up the group is recorded as
                                // an integration error, and the method continues without the
                                // aggregated-group step.
                                IntegrationErrors.Add("Error Determining If Company is part of an aggregated group. Skipping Aggregated Group Logic.");
                            }

                            // DetermineAggregatedALEGroup returns 0 when the company is in no
                            // active group, so only a positive ID leads to adding members.
                            if (aggregatedALEGroupID > 0)
                            {
                                AddOtherALEMembersToMDS(cmd, aggregatedALEGroupID, newRow);
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                    // Every exception in this block is logged and swallowed, including one
                    // rethrown from AddOtherALEMembersToMDS. The caller never sees it, and the
                    // Company1094C row remains.
                    Logger.WriteToLog("Error Filling Agg group 1094 info",e);
                }


            }

            #endregion
        }

        #region sql strings DPI

        /// <summary>
        /// Counts GS_Aca1095 rows for the year whose month coverage value is positive and has its
        /// lowest bit set. Example: 3 counts, while 2 and 0 do not.
        /// </summary>
        string totalMECEEsPerMonthSqlForDPI
        {
            get
            {
                return @"select 
                                        SUM(CASE WHEN Month1Coverage > 0 AND (Month1Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth1,
                                        SUM(CASE WHEN Month2Coverage > 0 AND (Month2Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth2,
                                        SUM(CASE WHEN Month3Coverage > 0 AND (Month3Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth3,
                                        SUM(CASE WHEN Month4Coverage > 0 AND (Month4Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth4,
                                        SUM(CASE WHEN Month5Coverage > 0 AND (Month5Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth5,
                                        SUM(CASE WHEN Month6Coverage > 0 AND (Month6Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth6,
                                        SUM(CASE WHEN Month7Coverage > 0 AND (Month7Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth7,
                                        SUM(CASE WHEN Month8Coverage > 0 AND (Month8Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth8,
                                        SUM(CASE WHEN Month9Coverage > 0 AND (Month9Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth9,
                                        SUM(CASE WHEN Month10Coverage > 0 AND (Month10Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth10,
                                        SUM(CASE WHEN Month11Coverage > 0 AND (Month11Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth11,
                                        SUM(CASE WHEN Month12Coverage > 0 AND (Month12Coverage & 1 = 1) THEN 1 ELSE 0 END) AS TotalMECMonth12
                                        From GS_Aca1095 where AcaYear = " + ReportingDate.Year.ToString();
            }
        }

        /// <summary>
        /// Counts UPR10111 rows for the year whose month coverage code is one of the listed values.
        /// Other codes map to NULL, which COUNT skips.
        /// </summary>
        string totalMECEEsPerMonthSqlForGP {
            get
            {
                return @"SELECT
 count(case MonthofCoverage_1  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth1,
 count(case MonthofCoverage_2  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth2,
 count(case MonthofCoverage_3  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth3,
 count(case MonthofCoverage_4  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth4,
 count(case MonthofCoverage_5  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth5,
 count(case MonthofCoverage_6  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth6,
 count(case MonthofCoverage_7  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth7,
 count(case MonthofCoverage_8  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth8,
 count(case MonthofCoverage_9  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth9,
 count(case MonthofCoverage_10  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth10,
 count(case MonthofCoverage_11  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth11,
 count(case MonthofCoverage_12  WHEN '1' THEN 1 WHEN '2' THEN 1 WHEN '3' THEN 1 WHEN '4' THEN 1 WHEN '5' THEN 1 WHEN '6' THEN 1 WHEN '10' THEN 1 WHEN '11' THEN 1 ELSE NULL end) as TotalMECMonth12
 From UPR10111 WHERE [YEAR1] = " + ReportingDate.Year.ToString();
            }
        }

        /// <summary>
        /// A row counts as full time for a month when its safe-harbor code is not 1, 2 or 4 and its
        /// coverage code is not 0 or 7. The WHERE clause keeps only rows whose twelve coverage
        /// codes sum above zero, the same filter GetTotalFiledForGP uses. The year is formatted
        /// into the text rather than passed as a parameter.
        /// </summary>
        string totalFullTimeEEsPerMonthSqlForGP {
            get
            {
                return string.Format(@"
SELECT
	count(case when MonthofSafeHarbor_1  not in (1,2,4) and MonthofCoverage_1  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth1,
	count(case when MonthofSafeHarbor_2  not in (1,2,4) and MonthofCoverage_2  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth2,
	count(case when MonthofSafeHarbor_3  not in (1,2,4) and MonthofCoverage_3  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth3,
	count(case when MonthofSafeHarbor_4  not in (1,2,4) and MonthofCoverage_4  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth4,
	count(case when MonthofSafeHarbor_5  not in (1,2,4) and MonthofCoverage_5  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth5,
	count(case when MonthofSafeHarbor_6  not in (1,2,4) and MonthofCoverage_6  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth6,
	count(case when MonthofSafeHarbor_7  not in (1,2,4) and MonthofCoverage_7  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth7,
	count(case when MonthofSafeHarbor_8  not in (1,2,4) and MonthofCoverage_8  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth8,
	count(case when MonthofSafeHarbor_9  not in (1,2,4) and MonthofCoverage_9  not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth9,
	count(case when MonthofSafeHarbor_10 not in (1,2,4) and MonthofCoverage_10 not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth10,
	count(case when MonthofSafeHarbor_11 not in (1,2,4) and MonthofCoverage_11 not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth11,
	count(case when MonthofSafeHarbor_12 not in (1,2,4) and MonthofCoverage_12 not in (0,7) THEN 1 ELSE NULL end) as TotalFullTimeMonth12
From UPR10111 
WHERE [YEAR1] = {0}
AND (MonthofCoverage_1 + MonthofCoverage_2 + MonthofCoverage_3 + MonthofCoverage_4 + MonthofCoverage_5 + MonthofCoverage_6 + MonthofCoverage_7 + MonthofCoverage_8 + MonthofCoverage_9 + MonthofCoverage_10 + MonthofCoverage_11 + MonthofCoverage_12 > 0)
--AND (MonthofCoverage_1 <> 8 OR MonthofCoverage_2 <> 8 OR MonthofCoverage_3 <> 8 OR MonthofCoverage_4 <> 8 OR MonthofCoverage_5 <> 8 OR MonthofCoverage_6 <> 8 OR MonthofCoverage_7 <> 8 OR MonthofCoverage_8 <> 8 OR MonthofCoverage_9 <> 8 OR MonthofCoverage_10 <> 8 OR MonthofCoverage_11 <> 8 OR MonthofCoverage_12 <> 8)
", ReportingDate.Year.ToString());
            }
        }

        /// <summary>
        /// Each month's full-time column is cast to int and summed, so every row with a value of 1
        /// adds one to that month's total.
        /// </summary>
        string totalFullTimeEEsPerMonthSqlForDPI {
            get
            {
                return @"select 
                                        SUM(CAST(Month1FullTime as int)) as TotalFullTimeMonth1,
                                        SUM(CAST(Month2FullTime as int)) as TotalFullTimeMonth2,
                                        SUM(CAST(Month3FullTime as int)) as TotalFullTimeMonth3,
                                        SUM(CAST(Month4FullTime as int)) as TotalFullTimeMonth4,
                                        SUM(CAST(Month5FullTime as int)) as TotalFullTimeMonth5,
                                        SUM(CAST(Month6FullTime as int)) as TotalFullTimeMonth6,
                                        SUM(CAST(Month7FullTime as int)) as TotalFullTimeMonth7,
                                        SUM(CAST(Month8FullTime as int)) as TotalFullTimeMonth8,
                                        SUM(CAST(Month9FullTime as int)) as TotalFullTimeMonth9,
                                        SUM(CAST(Month10FullTime as int)) as TotalFullTimeMonth10,
                                        SUM(CAST(Month11FullTime as int)) as TotalFullTimeMonth11,
                                        SUM(CAST(Month12FullTime as int)) as TotalFullTimeMonth12
                                        From GS_AcaEligibilityDetail WHERE [Year] = " + ReportingDate.Year.ToString();
            }
        }

        #endregion

        /// <summary>
        /// The form count is the number of GS_Aca1095 rows for the reporting year. The int cast
        /// matches the int result of COUNT(*).
        /// </summary>
        private int GetTotalFiledForDPI(SqlConnection con)
        {
            var count = (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM GS_Aca1095 WHERE AcaYear = " + ReportingDate.Year.ToString(), con);

            return count;
        }

        /// <summary>
        /// Counts UPR10111 rows for the year with any nonzero coverage total, using the same filter
        /// as the GP full-time query.
        /// </summary>
        private int GetTotalFiledForGP(SqlConnection con)
        {
            var count = (int)SqlUtils.ExecuteScalar(string.Format(@"SELECT COUNT(*) FROM UPR10111 WHERE YEAR1 = {0}
AND (MonthofCoverage_1 + MonthofCoverage_2 + MonthofCoverage_3 + MonthofCoverage_4 + MonthofCoverage_5 + MonthofCoverage_6 + MonthofCoverage_7 + MonthofCoverage_8 + MonthofCoverage_9 + MonthofCoverage_10 + MonthofCoverage_11 + MonthofCoverage_12 > 0)", ReportingDate.Year.ToString()), con);
            return count;
        }

        /// <summary>
        /// Reads every company in the given group and adds one other-member row per distinct EIN,
        /// leaving out the current company. The same command object is reused, with its CommandText
        /// replaced.
        /// </summary>
        private void AddOtherALEMembersToMDS(SqlCommand cmd, int aggregatedALEGroupID, DataRow company1094Info)
        {
            // Runs only when the current company is the submitter; for any other company the
            // method returns without adding rows.
            if (companyID != submitter)
                return;

            List<string> otherALEMembers = new List<string>();
            cmd.CommandText = string.Format("SELECT  AggGroupCompanyID,DynCompanyID,DynCompanyName, DynCompanyEIN  from GS_AcaAggGroupCompanies where AggGroupID = {0}", aggregatedALEGroupID);
            using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // EINs are recorded even for the current company's own row, so a later row
                    // with that EIN is skipped as well. Example: rows (A, EIN1), (B, EIN2), (C,
                    // EIN2) for current company A give one other-member row, for B.
                    if (!otherALEMembers.Contains(reader.GetString("DynCompanyEIN")))
                    {
                        otherALEMembers.Add(reader.GetString("DynCompanyEIN"));
                        if (reader.GetString("DynCompanyID") != companyID)
                        {
                            DataRow row = MagData.Company1094COtherALE.NewRow();


                            row["CompanyID"] = companyID;
                            row["OtherALEMemberID"] = reader.GetString("AggGroupCompanyID");
                            row["OtherALEMemberName"] = reader.GetString("DynCompanyName");
                            row["OtherALEMemberEIN"] = reader.GetString("DynCompanyEIN");
                            try
                            {
                                MagData.Company1094COtherALE.AddRow(row);
                                // The indicator becomes True only after at least one other-member
                                // row was added successfully.
                                company1094Info["AggregatedALEGroupIndicator"] = true.ToString();
                            }
                            catch (Exception e)
                            {
                                IntegrationErrors.Add("Couldn't add a 1094C other ALE row");
                                // The error message is recorded first; the rethrown exception then
                                // reaches the logging catch in FillCompany1094Info.
                                throw e;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Returns true only when exactly one table named GS_AcaAggGroupCompanies exists.
        /// GS_AcaAggGroups, which the group lookup also joins, is not checked here.
        /// </summary>
        private bool haveDPIAggregatedTables(SqlCommand cmd)
        {
            cmd.CommandText = "Select COUNT(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'GS_AcaAggGroupCompanies'";
            return ((int)cmd.ExecuteScalar() == 1);
        }
        /// <summary>
        /// Returns the AggGroupID of an active group that contains the current company, or 0 when
        /// no such group exists. When several rows match, ExecuteScalar takes the first column of
        /// the first row.
        /// </summary>
        private int DetermineAggregatedALEGroup(SqlCommand cmd)
        {
            cmd.CommandText = @"
SELECT agc.AggGroupID from GS_AcaAggGroupCompanies agc
join GS_AcaAggGroups ag on ag.AggGroupID = agc.AggGroupID
where agc.DynCompanyID = @CompanyID
AND ag.Active = 1
";
            cmd.Parameters.Clear();
            // Parameters are cleared first so that earlier bindings on the reused command cannot
            // clash with @CompanyID. A null companyID is sent as DBNull, which matches no rows and
            // so gives 0.
            cmd.Parameters.AddWithValue("@CompanyID", (object)companyID ?? DBNull.Value);
            var result = cmd.ExecuteScalar();
            // Both a null result (no row) and DBNull (a NULL column) fall through to the 0 return.
            if (result != DBNull.Value && result != null)
            {
                return (int)cmd.ExecuteScalar();
            }
            return 0;
        }
        #endregion

     
    }
}
