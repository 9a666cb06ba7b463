/*
 * Builds the 1095-C employee and dependent rows in MagData for the reporting year from Great
 * Plains payroll data. The UseDPIFor1095Reporting flag chooses the source: the GP year-end tables
 * (UPR10111, UPR10109) or the GS_Aca1095 tables. FillEmployee1095Info reads one row per employee
 * and turns the twelve monthly codes into offer-of-coverage, safe-harbor and employee-share
 * columns, keeping the row only when a matching employee info row already exists.
 * Fill1095DependentInfo adds dependents only for employees that already have a 1095 row, so it has
 * to run after the employee pass. The GP path translates stored codes through two dictionaries
 * loaded from UPR40105, and each method resets the ProgressBar it is given and advances it once
 * per reader row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Syvetix.GSUtils;
using System.Data.SqlClient;
using Syvetix.AffordableCareAct;
using System.Windows.Forms;

namespace Syvetix
{
    public partial class GreatPlainsIntegration : IIntegration, IDisposable
    {
        /// <summary>
        /// Fills MagData.Employee1095C for ReportingDate.Year over one SQL connection that also
        /// serves the code lookups. Each reader row becomes at most one 1095 row. A row is dropped
        /// when no month passes DetermineIfMonthCountsForReporting (DPI path), when no employee
        /// info row matches it, or when adding it throws.
        /// </summary>
        private void FillEmployee1095Info(ProgressBar prog)
        {
            using (var sqlConnection = Syvetix.GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                // Only the GP path turns stored codes into readable text, so only that path loads
                // the UPR40105 mappings, and it loads them fresh on every run so stale entries
                // from an earlier company or year are cleared.
                if (!BoolInfo("UseDPIFor1095Reporting"))
                {
                    fillGPACACoverageCodeMapping(sqlConnection);
                    fillGPACASafeHarborCodeMapping(sqlConnection);
                    
                }
                
                // Sets the progress bar's range to the row count for the chosen source; Increment
                // in WinForms stops at Maximum, so the bar stays in range if the reader returns
                // more rows.
                var totalrows = BoolInfo("UseDPIFor1095Reporting") ? GetTotalFiledForDPI(sqlConnection): GetTotalFiledForGP(sqlConnection);
                prog.Maximum = totalrows;
                prog.Value = 0;

                using (var cmd = new SqlCommand("", sqlConnection))
                {
                    // The Employer_SelfInsured column is checked for first because the query below
                    // would fail on a database whose UPR10100 lacks it. In that case the GP path
                    // treats the employer as not self-insured.
                    var hasEmployer_SelfInsured = SqlUtils.ExecuteScalarInt("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME LIKE 'UPR10100' AND COLUMN_NAME LIKE 'Employer_SelfInsured'", sqlConnection) > 0;
                    var Employer_SelfInsured = false;

                    if (hasEmployer_SelfInsured)
                    {
                        cmd.CommandText = "SELECT Employer_SelfInsured from UPR10100 WHERE RPTNGYR = " + ReportingDate.Year.ToString();
                        // ExecuteScalar returns the first column of the first row, or null when no
                        // UPR10100 row exists for the year. Null becomes "" and then false, so the
                        // flag is true only when the value's text is exactly "1".
                        Employer_SelfInsured = ((cmd.ExecuteScalar() ?? "").ToString() == "1");
                    }

                    cmd.CommandText = BoolInfo("UseDPIFor1095Reporting") ? DPIEmployee1095InfoSql : GPEmployee1095InfoSql;
                    using (var rdr = ((GSSqlDataReader)cmd.ExecuteReader()))
                    {
                        while (rdr.Read())
                        {
                            prog.Increment(1);
                            var row = MagData.Employee1095C.NewRow();

                            var dynamicsAcaEmployee = new DynamicsAcaEmployee();
                            // The DPI query returns the employee key as EmployeeID and the GP
                            // query as EMPLOYID, so the column name follows the same flag that
                            // chose the SQL.
                            dynamicsAcaEmployee.EmployeeID = BoolInfo("UseDPIFor1095Reporting") ? rdr.GetString("EmployeeID") : rdr.GetString("EMPLOYID");
                            row["EmployeeID"] = dynamicsAcaEmployee.EmployeeID;
                            // In the DPI path the self-insured flag comes from each employee's
                            // row. In the GP path every employee gets the single year-wide value
                            // read above.
                            bool eri = BoolInfo("UseDPIFor1095Reporting") ? rdr.GetBool("SelfInsuredIndicator") : Employer_SelfInsured;
                            row["EmployerProvidedCoverageIndicator"] = eri.ToString();

                            row["PlanStartMonth"] = otherinfo["AcaPlanStartMonth"];
                            decimal WGTPCOMP = rdr.GetDecimal("WGTPCOMP");
                            row["CompanyID"] = companyID;
                            // When binaryStream is on, an employee listed in
                            // binaryStreamEmpFacilities is filed under that mapped company ID
                            // instead of companyID. The same override is repeated for the employee
                            // info probe and the dependent rows so their keys line up.
                            if (binaryStream)
                            {
                                if (binaryStreamEmpFacilities.Count > 0 && binaryStreamEmpFacilities.ContainsKey(dynamicsAcaEmployee.EmployeeID))
                                {
                                    row["CompanyID"] = binaryStreamEmpFacilities[dynamicsAcaEmployee.EmployeeID];
                                }
                            }
                            DateTime STRTDATE = rdr.GetDate("STRTDATE");
                            DateTime BENADJDATE = rdr.GetDate("BENADJDATE");
                            // The later of hire date and benefit adjustment date is the start date
                            // passed on. For example, STRTDATE 2015-03-01 and BENADJDATE
                            // 2018-06-15 give 2018-06-15.
                            if (BENADJDATE > STRTDATE)
                            {
                                STRTDATE = BENADJDATE;
                            }
                            dynamicsAcaEmployee.FillYearlyWagesFromW2(WGTPCOMP, STRTDATE, ReportingDate.Year);
                            if (!BoolInfo("UseDPIFor1095Reporting"))
                            {
                                // GP path: each month's stored coverage and safe-harbor codes are
                                // mapped to their readable text. An unmapped coverage code gives
                                // "", which is then replaced by the AcaGPNoneCoverageCodeDefault
                                // setting when one exists.
                                for (int i = 1; i <= 12; i++)
                                {
                                    string Line14Code = gpReadabeCoverageCode(sqlConnection, rdr.GetString(string.Format("MonthofCoverage_{0}", i)));
                                    if (Line14Code == "" && otherinfo["AcaGPNoneCoverageCodeDefault"] != null)
                                    {
                                        Line14Code = otherinfo["AcaGPNoneCoverageCodeDefault"].ToString();
                                    }
                                    row[string.Format("OfferOfCoverageCodeMonth{0}", i)] = Line14Code;
                                    row[string.Format("Section4980HCodeMonth{0}", i)] = gpReadableSafeHarborCode(sqlConnection, rdr.GetString(string.Format("MonthofSafeHarbor_{0}", i)));
                                    // The month's MonthofCost value is written only when the
                                    // resolved coverage code is one that needs cost reporting;
                                    // otherwise EmployeeShareMonth is left unset.
                                    if (DynamicsAcaEngine.Line14CodesThatRequireCostReporting.Contains(Line14Code))
                                    {
                                        row[string.Format("EmployeeShareMonth{0}", i)] = rdr.GetDecimal(string.Format("MonthofCost_{0}", i));
                                    }
                                }
                            }
                            else
                            {
                                // DPI path: the twelve monthly coverage IDs, costs and safe-harbor
                                // types are gathered into lists whose index 0 is January. The
                                // whole set is then handed to DynamicsAcaEngine, which returns the
                                // per-month line results.
                                bool PassesTransitionAndFullMonthReportingRequirements = false;
                                List<int> monthIDs = new List<int>();
                                List<decimal> monthlyCosts = new List<decimal>();
                                List<AcaSafeHarbor> monthlySafeHarborTypes = new List<AcaSafeHarbor>();

                                bool AutomaticFullTimeGroup = rdr.GetBool("AutoFullTime");

                                for (int i = 1; i <= 12; i++)
                                {
                                    int monthID = rdr.GetInt(string.Format("Month{0}Coverage", i));
                                    decimal monthlyCost = rdr.GetDecimal(string.Format("Month{0}MVCost", i));
                                    monthlyCosts.Add(monthlyCost);
                                    AcaSafeHarbor monthlySafeHarbor = DynamicsAcaEngine.AcaSafeHarborFromString(rdr.GetString(string.Format("Month{0}SafeHarbor", i)));
                                    monthIDs.Add(monthID);
                                    monthlySafeHarborTypes.Add(monthlySafeHarbor);
                                    // One month that counts is enough to keep the employee. The
                                    // loop still runs all twelve months because the lists must
                                    // hold every month for the engine call.
                                    if (DetermineIfMonthCountsForReporting(monthID))
                                        PassesTransitionAndFullMonthReportingRequirements = true; // We should add this row
                                }
                                // An employee with no counted month is skipped. The progress bar
                                // was already advanced for this row, and nothing is added to any
                                // table.
                                if (!PassesTransitionAndFullMonthReportingRequirements)
                                    continue;
                                var aca1095LinesResults14and16 = DynamicsAcaEngine.GetAca1095Lines14and16ResultsFromDPICodes(monthIDs, monthlySafeHarborTypes, monthlyCosts, AutomaticFullTimeGroup);
                                foreach (var line14And16Result in aca1095LinesResults14and16)
                                {
                                    // MonthIndex is zero-based while the column suffixes run 1 to
                                    // 12, so MonthIndex 0 writes OfferOfCoverageCodeMonth1. Only
                                    // months the engine returns are written.
                                    row[string.Format("OfferOfCoverageCodeMonth{0}", (line14And16Result.MonthIndex + 1))] = line14And16Result.Line14Code;
                                    row[string.Format("Section4980HCodeMonth{0}", (line14And16Result.MonthIndex + 1))] = line14And16Result.Line16Code;
                                    if (line14And16Result.IsRequiredToReportEmployeeCost)
                                        row[string.Format("EmployeeShareMonth{0}", (line14And16Result.MonthIndex + 1))] = line14And16Result.Line15Amount;
                                }
                            }
                            // A plan start month that does not parse leaves n at 0, so the
                            // transition-relief loop below does nothing.
                            string strPlanStartMonth = otherinfo["AcaPlanStartMonth"].ToString();
                            int n = 0;
                            Int32.TryParse(strPlanStartMonth, out n);
                            // Under transition relief, the months before the plan start month are
                            // rewritten. With AcaPlanStartMonth 4, months 1 to 3 are changed: a
                            // blank offer code is normalised to "", each Section 4980H code except
                            // "2C" becomes "2I", and the employee share is cleared.
                            if (BoolInfo("AcaReportTransitionRelief"))
                            {
                                for (int i = 1; i < n; i++)
                                {

                                    // The value is trimmed before the test, so a whitespace-only
                                    // or DBNull offer code is also written back as "".
                                    if (string.IsNullOrEmpty(row[string.Format("OfferOfCoverageCodeMonth{0}", i)].ToString().ToUpper().Trim()))
                                    {
                                        row[string.Format("OfferOfCoverageCodeMonth{0}", i)] = "";
                                    }
                                    if (row[string.Format("Section4980HCodeMonth{0}", i)].ToString() != "2C") //We dont want to lie to the IRS if any 2c months
                                    {
                                        row[string.Format("Section4980HCodeMonth{0}", i)] = "2I";
                                    }

                                    row[string.Format("EmployeeShareMonth{0}", i)] = "";
                                }
                            }
                            
                            // Any exception while checking or adding this row is logged and
                            // recorded in IntegrationErrors, and the loop goes on with the next
                            // employee rather than ending the fill.
                            try
                            {
                                //NOTE: A 1095 row is only kept when a matching Employee Info row exists; otherwise it is logged and skipped.
                                var EmployeeInfoRow = MagData.EmployeeInfoTable.NewRow();
                                EmployeeInfoRow["EmployeeID"] = dynamicsAcaEmployee.EmployeeID;
                                EmployeeInfoRow["CompanyID"] = companyID;
                                if (binaryStream)
                                {
                                    if (binaryStreamEmpFacilities.Count > 0 && binaryStreamEmpFacilities.ContainsKey(dynamicsAcaEmployee.EmployeeID))
                                    {
                                        EmployeeInfoRow["CompanyID"] = binaryStreamEmpFacilities[dynamicsAcaEmployee.EmployeeID];
                                    }
                                }
                                if (MagData.EmployeeInfoTable.GetUpdateRows(EmployeeInfoRow).Length == 0)
                                {
                                    string IntegrationErrorInfo = "Skipping 1095 row...Found Employee(" + dynamicsAcaEmployee.EmployeeID + "," + companyID + ") 1095 row but no Employee Info...";
                                    IntegrationErrors.Add(IntegrationErrorInfo);
                                }
                                else
                                {
                                    MagData.Employee1095C.AddRow(row);
                                }
                            }
                            catch (Exception col)
                            {
                                Logger.WriteToLog("Error adding Employee1095C row.", col);
                                IntegrationErrors.Add("Error adding Employee 1095 row: " + col.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a DPI coverage ID makes a month reportable. The ID is expanded into
        /// coverage flags, and the result is true when the employee or spouse flag is set; the
        /// dependent flag alone returns false. A negative ID skips the expansion, leaves both flags
        /// false and so returns false.
        /// </summary>
        private bool DetermineIfMonthCountsForReporting(int dpiCode)
        {
            AcaCoverageStatus ACACoverageStatus, ACACoverageStatusSpouse, ACACoverageStatusDomestic, ACACoverageStatusOtherDep, ACACoverageStatusUndesignated;
            bool CoverageStatusEE = false, CoverageStatusSpouse = false, CoverageStatusDependent = false;

            if (dpiCode >= 0)
            {
                DynamicsAcaEngine.FillAcaCoverageStatusesFromDPICode(dpiCode, out ACACoverageStatus, out ACACoverageStatusSpouse, out ACACoverageStatusDomestic, out ACACoverageStatusOtherDep, out  ACACoverageStatusUndesignated, out CoverageStatusEE, out CoverageStatusSpouse, out CoverageStatusDependent);
            }
            if (CoverageStatusEE)
            {
                return true;
            }
            if (CoverageStatusSpouse)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the DPI employee query. Each GS_Aca1095 row for the year is joined to its
        /// coverage results for the same year (for AutoFullTime), its UPR10101 row (for WGTPCOMP)
        /// and its UPR00100 row (for STRTDATE and BENADJDATE). Because these are inner joins, an
        /// employee missing from any of those tables is left out.
        /// </summary>
        private string DPIEmployee1095InfoSql
        {
            get
            {
                return @"SELECT 
    g.AcaYear, 
	g.EmployeeID,
	g.EmployeeName,
	g.Month1Coverage,
	g.Month2Coverage,
	g.Month3Coverage,
	g.Month4Coverage,
	g.Month5Coverage,
	g.Month6Coverage,
	g.Month7Coverage,
	g.Month8Coverage,
	g.Month9Coverage,
	g.Month10Coverage,
	g.Month11Coverage,
	g.Month12Coverage,
	g.Month1MVCost, 	 
	g.Month2MVCost, 
	g.Month3MVCost, 
	g.Month4MVCost, 
	g.Month5MVCost, 
	g.Month6MVCost, 
	g.Month7MVCost, 
	g.Month8MVCost, 
	g.Month9MVCost, 
	g.Month10MVCost, 
	g.Month11MVCost, 
	g.Month12MVCost, 
	g.Month1SafeHarbor,
	g.Month2SafeHarbor,
	g.Month3SafeHarbor,
	g.Month4SafeHarbor,
	g.Month5SafeHarbor,
	g.Month6SafeHarbor,
	g.Month7SafeHarbor,
	g.Month8SafeHarbor,
	g.Month9SafeHarbor,
	g.Month10SafeHarbor,
	g.Month11SafeHarbor,
	g.Month12SafeHarbor,
	g.CreatedDate, 
    g.SelfInsuredIndicator,
    cov.MemberOfAutomaticFullTimeGroup as AutoFullTime,
    u.WGTPCOMP,
	e.STRTDATE,
	e.BENADJDATE
	FROM GS_Aca1095 g 
    JOIN GS_AcaEmployeeCoverageResults cov on g.EmployeeID = cov.EmployeeId and cov.Year = g.AcaYear
    JOIN UPR10101 u on u.RPTNGYR = g.AcaYear AND u.EMPLOYID = g.EmployeeID 
                                        JOIN UPR00100 e on e.EMPLOYID = u.EMPLOYID
                                        WHERE AcaYear = " + ReportingDate.Year.ToString();
            }
        }

        /// <summary>
        /// Builds the GP employee query from UPR10111 with the same UPR10101 and UPR00100 joins as
        /// the DPI query. It keeps only rows whose twelve MonthofCoverage values add up to more
        /// than zero, so employees whose coverage codes all sum to zero never reach the reader.
        /// </summary>
        private string GPEmployee1095InfoSql
        {
            get
            {
                return string.Format(@"SELECT 

    g.YEAR1, 
	g.EMPLOYID, 
	g.MonthofCoverage_1, 
	g.MonthofCoverage_2, 
	g.MonthofCoverage_3, 
	g.MonthofCoverage_4, 
	g.MonthofCoverage_5, 
	g.MonthofCoverage_6, 
	g.MonthofCoverage_7, 
	g.MonthofCoverage_8, 
	g.MonthofCoverage_9, 
	g.MonthofCoverage_10,
	g.MonthofCoverage_11,
	g.MonthofCoverage_12,
	g.MonthofCost_1, 	
	g.MonthofCost_2, 
	g.MonthofCost_3, 
	g.MonthofCost_4, 
	g.MonthofCost_5, 
	g.MonthofCost_6, 
	g.MonthofCost_7, 
	g.MonthofCost_8, 
	g.MonthofCost_9, 
	g.MonthofCost_10,
	g.MonthofCost_11,
	g.MonthofCost_12,
	g.MonthofSafeHarbor_1,
	g.MonthofSafeHarbor_2,
	g.MonthofSafeHarbor_3,
	g.MonthofSafeHarbor_4,
	g.MonthofSafeHarbor_5,
	g.MonthofSafeHarbor_6,
	g.MonthofSafeHarbor_7,
	g.MonthofSafeHarbor_8,
	g.MonthofSafeHarbor_9,
	g.MonthofSafeHarbor_10,
	g.MonthofSafeHarbor_11,
	g.MonthofSafeHarbor_12, 
    u.WGTPCOMP,
	e.STRTDATE,
	e.BENADJDATE
	FROM UPR10111 g 
    JOIN UPR10101 u on u.RPTNGYR = g.YEAR1 AND u.EMPLOYID = g.EMPLOYID 
    JOIN UPR00100 e on e.EMPLOYID = u.EMPLOYID
        WHERE g.YEAR1 = {0}
        AND 
    g.MonthofCoverage_1  + 
	g.MonthofCoverage_2  + 
	g.MonthofCoverage_3  + 
	g.MonthofCoverage_4  + 
	g.MonthofCoverage_5  + 
	g.MonthofCoverage_6  + 
	g.MonthofCoverage_7  + 
	g.MonthofCoverage_8  + 
	g.MonthofCoverage_9  + 
	g.MonthofCoverage_10 +
	g.MonthofCoverage_11 +
	g.MonthofCoverage_12 > 0", ReportingDate.Year.ToString());

            }
        }

        /// <summary>
        /// Builds the GP dependent query. AcaDependentID is the employee ID, then '0' when
        /// RELATIONSHIP is 7 or '1' otherwise, then SEQNUMBR, with every space removed. For
        /// example, "E 12" with sequence 3 and another relationship gives "E1213". The left join
        /// keeps year-end rows that have no UPR00111 master row, with their address fields null.
        /// </summary>
        private string GPDependent1095InfoSql
        {
            get
            {
                return @"SELECT 
    depYearEnd.YEAR1,
	depYearEnd.EMPLOYID,
	depYearEnd.SEQNUMBR,
	replace(cast(depYearEnd.EMPLOYID AS varchar) + CASE WHEN depMaster.RELATIONSHIP = 7 THEN '0' ELSE '1' END + cast(depYearEnd.SEQNUMBR AS varchar),' ','') as AcaDependentID,
	depYearEnd.FRSTNAME,
	depYearEnd.MIDDLEINITIAL, 
	depYearEnd.LASTNAME,
	depYearEnd.DEPENDENTSSN,
	depYearEnd.BRTHDATE,
	depYearEnd.CoveredForYear, 
	depYearEnd.CoveredMonth_1, 
	depYearEnd.CoveredMonth_2 ,
	depYearEnd.CoveredMonth_3 ,
	depYearEnd.CoveredMonth_4 ,
	depYearEnd.CoveredMonth_5 ,
	depYearEnd.CoveredMonth_6 ,
	depYearEnd.CoveredMonth_7 ,
	depYearEnd.CoveredMonth_8 ,
	depYearEnd.CoveredMonth_9 ,
	depYearEnd.CoveredMonth_10 ,
	depYearEnd.CoveredMonth_11 ,
	depYearEnd.CoveredMonth_12 ,
	depMaster.ADDRESS1,
	depMaster.ADDRESS2,
	depMaster.CITY,
	depMaster.STATE,
	depMaster.ZIPCODE, 
	depMaster.HOMEPHONE,
	depMaster.GENDER
	FROM UPR10109 depYearEnd
	  --ABC: #332126, this was an inner join but doesn't work anymore for this ticket.  Going to make it a left join, collisions are basically impossible because the new method does 1,2,3,4, etc. and the old way was, 16384, 16384*2, etc.
      LEFT JOIN UPR00111 depMaster on depMaster.SEQNUMBR = depYearEnd.SEQNUMBR AND depMaster.EMPLOYID = depYearEnd.EMPLOYID
      Join UPR00100 empMaster on empMaster.EMPLOYID = depYearEnd.EMPLOYID                             
                                        WHERE depYearEnd.YEAR1 = " + ReportingDate.Year.ToString();
            }
        }

        /// <summary>
        /// Builds the DPI dependent query. AcaDependentID is built the same way as in the GP query,
        /// with '0' used for a Relationship of 'Self'. The left join to GS_AcaDependents lets a
        /// dependent without an address row come through with null address and phone fields.
        /// </summary>
        private string DPIDependent1095InfoSql
        {
            get
            {
                return @"
SELECT
d.EmployeeID,
	replace(cast(d.EmployeeID AS varchar) + CASE WHEN d.Relationship = 'Self' THEN '0' ELSE '1' END + cast(d.DependentNumber AS varchar),' ','') as AcaDependentID,
	d.DependentNumber,
	d.FirstName,
	d.MiddleName,
	d.LastName,
	d.BirthDate,
    d.Month1Covered, 
	d.Month2Covered,
	d.Month3Covered,
	d.Month4Covered,
	d.Month5Covered,
	d.Month6Covered,
	d.Month7Covered,
	d.Month8Covered,
	d.Month9Covered,
	d.Month10Covered,
	d.Month11Covered,
    d.Month12Covered,
    d.Gender,
    d.SocialSecurityNumber as DEPENDENTSSN,
    ad.Address1, ad.Address2, ad.City, ad.State, ad.ZipCode, ad.FullTimeStudent, ad.HomePhone, ad.WorkPhone
	FROM GS_Aca1095Dependents d 
	LEFT JOIN GS_AcaDependents ad on ad.EmployeeID = d.EmployeeID and ad.DependentNumber = d.DependentNumber    
	WHERE d.[Year] = " + ReportingDate.Year.ToString();
            }
        }

        /// <summary>
        /// Returns the name of the transaction history table and caches it in _determineUPR30300.
        /// With chk401k off, every call writes "UPR30300" into the cache. With it on, the database
        /// is checked only while the cache is empty, so once a name is stored it is reused until
        /// chk401k is switched off again.
        /// </summary>
        private string DetermineUPR30300
        {
            get
            {
                if (!BoolInfo("chk401k"))
                {
                    _determineUPR30300 = "UPR30300";
                }
                else if (string.IsNullOrEmpty(this._determineUPR30300))
                {
                    try
                    {
                        Logger.WriteToLog("Determining if there is a GS_UPR_30300 view installed to their SQL DB. If so, we'll be using that instead of UPR30300 for transaction history");
                        using (var sqlConnection = Syvetix.GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                        {
                            // Presence of a GS_UPR_30300 table or view selects it; any failure
                            // while opening the connection or querying falls back to UPR30300 in
                            // the catch below.
                            if ((int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME LIKE 'GS_UPR_30300'", sqlConnection) > 0)
                            {
                                Logger.WriteToLog("Going to use GS_UPR_30300 for transaction history");
                                _determineUPR30300 = "GS_UPR_30300";
                            }
                            else
                            {
                                Logger.WriteToLog("Going to use UPR30300 for transaction history");
                                _determineUPR30300 = "UPR30300";
                            }
                        }
                    }
                    catch (Exception) //default
                    {
                        Logger.WriteToLog("Error Determining which UPR30300 to use (GS_UPR_30300 vs UPR30300). Defaulting to UPR30300"); _determineUPR30300 = "UPR30300";
                    }
                }
                return _determineUPR30300;
            }
        }
        /// <summary>
        /// Reloads the safe-harbor code mapping from the UPR40105 rows with TEN95LINE 2, keyed by
        /// TEN95LINECODE. When a code appears more than once, the first row read wins. The shared
        /// field is cleared first, so it is refilled rather than merged.
        /// </summary>
        private Dictionary<string, string> fillGPACASafeHarborCodeMapping(SqlConnection con)
        {
            gpACASafeHarborCodeMapping.Clear();
            using (var cmd = new SqlCommand("Select TEN95LINECODE, TEN95LINECODETEXT FROM UPR40105 where TEN95LINE =2", con))
            {
                using (var rdr = (GSSqlDataReader)cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        string lineCode = rdr.GetString("TEN95LINECODE");
                        if (!gpACASafeHarborCodeMapping.ContainsKey(lineCode))
                        {
                            gpACASafeHarborCodeMapping.Add(lineCode, rdr.GetString("TEN95LINECODETEXT"));
                        }
                    }
                }
            }
            return gpACASafeHarborCodeMapping;
        }
        private string gpReadableSafeHarborCode(SqlConnection con, string code)
        {
            // Loads the mapping on first use when the fill step was skipped. If UPR40105 has no
            // matching rows, the dictionary stays empty and each call queries again. An unknown
            // code gives "".
            if (gpACASafeHarborCodeMapping.Count <= 0)
            {
                fillGPACASafeHarborCodeMapping(con);
            }
            if (gpACASafeHarborCodeMapping.ContainsKey(code))
            {
                return gpACASafeHarborCodeMapping[code];
            }
            return "";
        }
        /// <summary>
        /// Reloads the coverage code mapping from the UPR40105 rows with TEN95LINE 1, in the same
        /// way as the safe-harbor mapping: the dictionary is cleared, the first row wins for a
        /// duplicate code, and the same dictionary instance is returned.
        /// </summary>
        private Dictionary<string, string> fillGPACACoverageCodeMapping(SqlConnection con)
        {
            gpACACoverageCodeMapping.Clear();
            using (var cmd = new SqlCommand("Select TEN95LINECODE, TEN95LINECODETEXT FROM UPR40105 where TEN95LINE = 1", con))
            {
                using (var rdr = (GSSqlDataReader)cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        string lineCode = rdr.GetString("TEN95LINECODE");
                        if (!gpACACoverageCodeMapping.ContainsKey(lineCode))
                        {
                            gpACACoverageCodeMapping.Add(lineCode, rdr.GetString("TEN95LINECODETEXT"));
                        }
                    }
                }
            }
            return gpACACoverageCodeMapping;
        }
        /// <summary>
        /// Lazily loads the coverage mapping when it is empty and returns "" for any code not in
        /// it. That empty result is what lets the caller substitute the configured default code.
        /// </summary>
        private string gpReadabeCoverageCode(SqlConnection con, string code)
        {
            if (gpACACoverageCodeMapping.Count <= 0)
            {
                fillGPACACoverageCodeMapping(con);
            }
            if (gpACACoverageCodeMapping.ContainsKey(code))
            {
                return gpACACoverageCodeMapping[code];
            }
            return "";
        }

        /// <summary>
        /// Fills MagData.EmployeeDependent and EmployeeDependent1095C for ReportingDate.Year from
        /// the DPI or GP dependent tables. A dependent is linked only to an employee that
        /// FillEmployee1095Info has already added, so this must run after that method.
        /// </summary>
        private void Fill1095DependentInfo(ProgressBar prog)
        {
            using (var sqlConnection = Syvetix.GSUtils.GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                if (BoolInfo("UseDPIFor1095Reporting"))
                {

                    Logger.WriteToLog("Filling DPI Dependents for companyID: " + companyID);
                    // Both DPI dependent tables must exist, giving a count of exactly 2. Otherwise
                    // the method logs the problem and adds no dependents.
                    if ((int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME IN ('GS_Aca1095Dependents','GS_AcaDependents')", sqlConnection) == 2)
                    {
                        prog.Maximum = (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM GS_Aca1095Dependents WHERE [Year] = " + ReportingDate.Year.ToString(), sqlConnection);
                        prog.Value = 0;

                        using (var cmd = new SqlCommand("", sqlConnection))
                        {

                            cmd.CommandText = DPIDependent1095InfoSql;
                            using (var rdr = ((GSSqlDataReader)cmd.ExecuteReader()))
                            {
                                while (rdr.Read())
                                {

                                    prog.Increment(1);
                                    var row = MagData.EmployeeDependent.NewRow();
                                    var row1095c = MagData.EmployeeDependent1095C.NewRow();
                                    var dependentQualifiedChildID = rdr.GetString("AcaDependentID");
                                    var EmployeeID = rdr.GetString("EmployeeID");

                                    var CompanyID = companyID;
                                    if (binaryStream)
                                    {
                                        if (binaryStreamEmpFacilities.Count > 0 && binaryStreamEmpFacilities.ContainsKey(EmployeeID))
                                        {
                                            CompanyID = binaryStreamEmpFacilities[EmployeeID];
                                        }
                                    }
                                    row["CompanyID"] = CompanyID;
                                    row1095c["CompanyID"] = CompanyID;

                                    row["EmployeeID"] = EmployeeID;
                                    row1095c["EmployeeID"] = EmployeeID;
                                    row["DependentID"] = dependentQualifiedChildID;
                                    row1095c["DependentID"] = dependentQualifiedChildID;

                                    row["dSSN"] = rdr.GetString("DEPENDENTSSN");
                                    row["dLastName"] = rdr.GetString("LastName");
                                    row["dFirstName"] = rdr.GetString("FirstName");
                                    row["dMiddleName"] = rdr.GetString("MiddleName");
                                    row["dAddress1"] = rdr.GetString("Address1");
                                    row["dAddress2"] = rdr.GetString("Address2");
                                    row["dCity"] = rdr.GetString("City");
                                    row["dState"] = rdr.GetString("State");
                                    // The first two elements from SplitZip become the ZIP code and
                                    // its extension.
                                    var zipInfo = SplitZip(rdr.GetString("ZipCode"));
                                    row["dZip"] = zipInfo[0];
                                    row["dZipExtension"] = zipInfo[1];
                                    row["dHomePhone"] = rdr.GetString("HomePhone");
                                    // Birth date is filled only when the dependent has no SSN, so
                                    // a dependent with an SSN keeps dBirthDate unset.
                                    if (string.IsNullOrEmpty(rdr.GetString("DEPENDENTSSN")))
                                    {
                                        row["dBirthDate"] = rdr.GetDate("BirthDate").ToShortDateString();
                                    }
                                    row["dGender"] = rdr.GetString("Gender");
                                    // No source column feeds the student or handicap indicators,
                                    // so both are always written as "False".
                                    row["dStudentStatusIndicator"] = false.ToString();
                                    row["dHandicapIndicator"] = false.ToString();

                                    for (int i = 1; i <= 12; i++)
                                    {
                                        row1095c[string.Format("CoverageMonth{0}Indicator", i)] = rdr.GetBool(string.Format("Month{0}Covered", i)).ToString();
                                    }
                                    // EE1095Row and DEPRow are key-only probe rows used below to
                                    // look up the employee's 1095 row and the dependent row
                                    // already in the tables.
                                    var EE1095Row = MagData.Employee1095C.NewRow();
                                    EE1095Row["CompanyID"] = CompanyID;
                                    EE1095Row["EmployeeID"] = EmployeeID;

                                    var DEPRow = MagData.EmployeeDependent.NewRow();
                                    DEPRow["CompanyID"] = CompanyID;
                                    DEPRow["EmployeeID"] = EmployeeID;
                                    DEPRow["DependentID"] = dependentQualifiedChildID;
                                    //NOTE #2: We only estabish employee table if there is a related 1095 table (this is a foreign key dependency)
                                    if (MagData.EmployeeDependent.GetUpdateRows(row).Length == 0 && MagData.Employee1095C.GetUpdateRows(EE1095Row).Length == 1)
                                    {
                                        MagData.EmployeeDependent.AddRow(row);
                                    }

                                    // The coverage row is added only when exactly one dependent
                                    // row exists for this key and no coverage row has been added
                                    // yet. A dependent rejected just above gets no coverage row
                                    // either.
                                    if (MagData.EmployeeDependent.GetUpdateRows(DEPRow).Length == 1 && MagData.EmployeeDependent1095C.GetUpdateRows(row1095c).Length == 0)
                                        MagData.EmployeeDependent1095C.AddRow(row1095c);

                                }

                            }
                        }
                    }
                    else
                    {
                        Logger.WriteToLog("Error adding DPI Dependents: GS_Aca1095Dependents and/or GS_AcaDependents does not exist");
                    }

                }
                else
                {

                    Logger.WriteToLog("Filling GP Dependents for companyID: " + companyID);

                    using (var cmd = new SqlCommand("", sqlConnection))
                    {
                        // The progress range is reset only when UPR10109 exists; otherwise the bar
                        // keeps whatever Maximum and Value it already had.
                        bool isHistoricalGPDepTable = ((int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UPR10109'", sqlConnection)) > 0;
                        if (isHistoricalGPDepTable)
                        {
                            prog.Maximum = (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM UPR10109 WHERE [YEAR1] = " + ReportingDate.Year.ToString(), sqlConnection);
                            prog.Value = 0;
                        }
                        cmd.CommandText = GPDependent1095InfoSql;
                        using (var rdr = ((GSSqlDataReader)cmd.ExecuteReader()))
                        {
                            while (rdr.Read())
                            {
                                prog.Increment(1);
                                var row = MagData.EmployeeDependent.NewRow();
                                var row1095c = MagData.EmployeeDependent1095C.NewRow();
                                var dependentQualifiedChildID = rdr.GetString("AcaDependentID");
                                var EmployeeID = rdr.GetString("EMPLOYID");

                                row["CompanyID"] = companyID;
                                row1095c["CompanyID"] = companyID;
                                // Both the dependent row and its coverage row receive the mapped
                                // company ID so that their keys match the employee 1095 row's key.
                                if (binaryStream)
                                {
                                    if (binaryStreamEmpFacilities.Count > 0 && binaryStreamEmpFacilities.ContainsKey(EmployeeID))
                                    {
                                        row["CompanyID"] = binaryStreamEmpFacilities[EmployeeID];
                                        row1095c["CompanyID"] = binaryStreamEmpFacilities[EmployeeID];
                                    }
                                }
                                row["EmployeeID"] = EmployeeID;
                                row1095c["EmployeeID"] = EmployeeID;
                                row["DependentID"] = dependentQualifiedChildID;
                                row1095c["DependentID"] = dependentQualifiedChildID;

                                row["dSSN"] = rdr.GetString("DEPENDENTSSN");
                                row["dLastName"] = rdr.GetString("LASTNAME");
                                row["dFirstName"] = rdr.GetString("FRSTNAME");
                                row["dMiddleName"] = rdr.GetString("MIDDLEINITIAL");
                                row["dAddress1"] = rdr.GetString("ADDRESS1");
                                row["dAddress2"] = rdr.GetString("ADDRESS2");
                                row["dCity"] = rdr.GetString("CITY");
                                row["dState"] = rdr.GetString("STATE");
                                var zipInfo = SplitZip(rdr.GetString("ZIPCODE"));
                                row["dZip"] = zipInfo[0];
                                row["dZipExtension"] = zipInfo[1];
                                row["dHomePhone"] = rdr.GetString("HOMEPHONE");
                                if (string.IsNullOrEmpty(rdr.GetString("DEPENDENTSSN")))
                                {
                                    row["dBirthDate"] = rdr.GetDate("BRTHDATE").ToShortDateString();
                                }
                                row["dGender"] = rdr.GetString("GENDER");



                                row["dStudentStatusIndicator"] = false.ToString();
                                row["dHandicapIndicator"] = false.ToString();

                                // A dependent flagged CoveredForYear is marked covered in all
                                // twelve months whatever the monthly flags say; otherwise each
                                // CoveredMonth flag is copied as is.
                                bool CoveredForYear = rdr.GetBool("CoveredForYear");
                                for (int i = 1; i <= 12; i++)
                                {
                                    if (CoveredForYear)
                                        row1095c[string.Format("CoverageMonth{0}Indicator", i)] = true.ToString();
                                    else
                                        row1095c[string.Format("CoverageMonth{0}Indicator", i)] = rdr.GetBool(string.Format("CoveredMonth_{0}", i)).ToString();
                                }
                                var EE1095Row = MagData.Employee1095C.NewRow();
                                // The probes copy the dependent row's CompanyID, which already
                                // holds the binaryStream override, so they match the employee 1095
                                // row's key.
                                EE1095Row["CompanyID"] = row["CompanyID"];
                                EE1095Row["EmployeeID"] = EmployeeID;

                                var DEPRow = MagData.EmployeeDependent.NewRow();
                                DEPRow["CompanyID"] = row["CompanyID"];
                                DEPRow["EmployeeID"] = EmployeeID;
                                DEPRow["DependentID"] = dependentQualifiedChildID;
                                //NOTE #2: We only estabish employee table if there is a related 1095 table (this is a foreign key dependency)
                                if (MagData.EmployeeDependent.GetUpdateRows(row).Length == 0 && MagData.Employee1095C.GetUpdateRows(EE1095Row).Length == 1)
                                {
                                    MagData.EmployeeDependent.AddRow(row);
                                }

                                // A coverage row needs exactly one matching dependent row and no
                                // earlier coverage row with this key.
                                if (MagData.EmployeeDependent.GetUpdateRows(DEPRow).Length == 1 && MagData.EmployeeDependent1095C.GetUpdateRows(row1095c).Length == 0)
                                    MagData.EmployeeDependent1095C.AddRow(row1095c);

                            }

                        }
                    }
                }
            }
        }
    }
}
