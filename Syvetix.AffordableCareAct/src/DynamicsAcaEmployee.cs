using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TimeTools;
using IDpiDataSource.Models;
using System.Data.SqlClient;
using SqlUtils2;
using System.Data;
using System.Threading;

namespace Syvetix.AffordableCareAct
{
    /// <summary>
    /// Extends AcaEmployee with the payroll/HR table writes, the wage averaging and the description
    /// text, keeping per-company identity in EmployeeCompanyGroupInfos so one object can stand for
    /// a person employed in several company databases.
    /// </summary>
    public class DynamicsAcaEmployee : AcaEmployee
    {
        /// <summary>
        /// Set to true by CombineDynamicsAcaEmployee once another record has been merged into this
        /// one; nothing in this class sets it back to false.
        /// </summary>
        public bool IsCombinedEmployee;

        /// <summary>
        /// Starts at DateTime.MinValue, so until a caller sets it EmpNeedsToBeReSaved sees any
        /// period end date or hours date as newer than the last user update.
        /// </summary>
        public DateTime LastUserUpdateDate { get; set; } = new DateTime();
        /// <summary>
        /// Passes an empty ID, MinValue hire and status dates and NonFullTime to the base; name,
        /// class and company stay null until set, and both user flags keep their default false.
        /// </summary>
        public DynamicsAcaEmployee() : base("", new DateTime(), AcaEmployeeStatus.NonFullTime, new DateTime())
        { }
        /// <summary>
        /// The three constructors forward identity and last-period status to the base and differ
        /// only in how the two user flags are set; this one clears both.
        /// </summary>
        public DynamicsAcaEmployee(string employeeID, string employeeName, string companyID, string employeeClass, DateTime hireDate, AcaEmployeeStatus statusForLastMeasurementPeriod, DateTime dateOfStatusForLastMeasurementPeriod) : base(employeeID, hireDate, statusForLastMeasurementPeriod, dateOfStatusForLastMeasurementPeriod)
        {
            EmployeeName = employeeName;
            EmployeeClass = employeeClass;
            CompanyID = companyID;
            UserWantsToIgnoreEligibilityStatus = false;
            UserHasUpdatedThisEligibilityStatus = false;
        }

        /// <summary>
        /// Lets the caller carry over the user's ignore choice while the updated flag starts false.
        /// </summary>
        public DynamicsAcaEmployee(string employeeID, string employeeName, string companyID, string employeeClass, DateTime hireDate, AcaEmployeeStatus statusForLastMeasurementPeriod, DateTime dateOfStatusForLastMeasurementPeriod, bool userWantsToIgnoreThis) : base(employeeID, hireDate, statusForLastMeasurementPeriod, dateOfStatusForLastMeasurementPeriod)
        {
            EmployeeName = employeeName;
            EmployeeClass = employeeClass;
            CompanyID = companyID;
            UserWantsToIgnoreEligibilityStatus = userWantsToIgnoreThis;
            UserHasUpdatedThisEligibilityStatus = false;
        }

        /// <summary>
        /// Lets the caller restore both user flags, so StatusChanged can skip advising on a status
        /// the user has already set.
        /// </summary>
        public DynamicsAcaEmployee(string employeeID, string employeeName, string companyID, string employeeClass, DateTime hireDate, AcaEmployeeStatus statusForLastMeasurementPeriod, DateTime dateOfStatusForLastMeasurementPeriod, bool userWantsToIgnoreThis, bool userHasAlreadyUpdatedThisStatus) : base(employeeID, hireDate, statusForLastMeasurementPeriod, dateOfStatusForLastMeasurementPeriod)
        {
            EmployeeName = employeeName;
            EmployeeClass = employeeClass;
            CompanyID = companyID;
            UserWantsToIgnoreEligibilityStatus = userWantsToIgnoreThis;
            UserHasUpdatedThisEligibilityStatus = userHasAlreadyUpdatedThisStatus;
        }

        public bool EducationalEmployee { get; set; }

        public DateTime CalculateAsOfDate { get; set; }

        public bool StartInitialMeasurementPeriodAtFirstOfNextMonth { get; set; }

        public string EmployeeName { get; set; }
        public string Position { get; set; }
        public string Location { get; set; }
        public string CompanyID { get; set; }

        /// <summary>
        /// Keys the GS_AcaReportingCompany rows and fills the SocialSecurityNumber of the "Self"
        /// 1095 dependent row; that row takes it from this property, not from the database.
        /// </summary>
        public string SSN { get; set; }
        /// <summary>
        /// Copied into EmpCompGrpInfo.GroupID whenever EmployeeCompanyGroup builds a snapshot.
        /// </summary>
        public int MemberOfGroupID { get; set; }

        public bool NeedsUpdate { get; set; }

        /// <summary>
        /// MinValue marks "not set"; CombineDynamicsAcaEmployee treats any value before the first
        /// of January 2015 as unset.
        /// </summary>
        private DateTime _january2015FirstPayPeriodStartDate = DateTime.MinValue;
        public DateTime January2015FirstPayPeriodStartDate
        {
            get
            {
                return _january2015FirstPayPeriodStartDate;
            }
            set
            {
                // Values outside January 2015 are dropped without error and the old value stays,
                // so assigning a February date, or the MinValue of an unset employee during a
                // merge, leaves the field as it was.
                if (value >= new DateTime(2015, 1, 1) && value < new DateTime(2015, 2, 1))
                {
                    _january2015FirstPayPeriodStartDate = value;
                }
            }
        }

        /// <summary>
        /// Prefers the assigned measurement group's period over the employee's own
        /// MeasurementPeriod, and falls back to a 1900 placeholder date when neither exists.
        /// </summary>
        public DateTime NextMeasurementPeriodEndDate
        {
            get
            {
                if (eeMeasurementGroup != null)
                {
                    // The clone keeps the shared group period unchanged; the end date is read
                    // after the clone's start is moved to the day after the current period ends,
                    // so the result is the end that the clone reports for that shifted start.
                    AcaPeriod eeMeasurementPeriod = (AcaPeriod)eeMeasurementGroup.MeasurementPeriod.Clone();
                    eeMeasurementPeriod.StartDate = eeMeasurementGroup.MeasurementPeriod.EndDate.AddDays(1);
                    return eeMeasurementPeriod.EndDate;
                }
                else if (MeasurementPeriod != null)
                {
                    // Same shift as the group branch, applied to a clone of the employee's own
                    // period.
                    AcaPeriod eeMeasurementPeriod = (AcaPeriod)MeasurementPeriod.Clone();
                    eeMeasurementPeriod.StartDate = MeasurementPeriod.EndDate.AddDays(1);
                    return eeMeasurementPeriod.EndDate;
                }
                else
                {
                    return new DateTime(1900, 1, 1);
                }
            }
        }

        /// <summary>
        /// Returns true only when both the group's standard period end and the date of the last
        /// entry from GetAcaHours are after LastUserUpdateDate. Enumerable.Last throws on an empty
        /// list, so the employee needs at least one hours entry.
        /// </summary>
        public bool EmpNeedsToBeReSaved(AcaPeriod GroupStandardMeasurementPeriod)
        {
            if (GroupStandardMeasurementPeriod.EndDate > LastUserUpdateDate && GetAcaHours().Last().Date > LastUserUpdateDate)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set to true by FillYearlyWagesFromRateOfPay as soon as one row's pay code is in the safe
        /// harbor group's list; it is stored with the coverage result and, when false under the
        /// Rate of Pay safe harbor, adds the missing-pay-code clause to CoverageDescription.
        /// </summary>
        public bool HasRateOfPayPaycode { get; set; }
        /// <summary>
        /// Read by StatusChanged: while false, a full-time employee is reported as changed unless
        /// still inside an in-progress initial measurement period.
        /// </summary>
        public bool UserHasEverUpdated { get; set; }

        public bool CoverageSuggestionIgnored { get; set; }

        #region Update Dynamics Logic
        /// <summary>
        /// Order matters: the HR history snapshot runs before the HR upsert so HR2BEN10 receives
        /// the pre-update BE010130 values, payroll is written next, and the result rows are stored
        /// last so they describe the coverages that were just written. The connection is opened
        /// here when closed and is left on whichever company database the last step switched to.
        /// </summary>
        public void UpdateCoveragesInDynamics(SqlConnection con, List<CoverageInformation> allAcaBenefitCoverages, bool updatePayrollOnly)
        {
            if (con.State != ConnectionState.Open) { con.Open(); }

            // remove autogenerated coverages here if any exist.
            if (EmployeeCoverages.Coverages.Any(c => c.IsAutoGenerated))
            {
                EmployeeCoverages.Coverages = EmployeeCoverages.Coverages.Where(c => c.IsAutoGenerated == false).ToList();
            }

            // When only payroll is updated, the HR screen and its history are left untouched; the
            // same flag goes to StoreCoverageResult and on to each dependent's save.
            if (!updatePayrollOnly)
            {
                SaveCurrentHrBenefitToHrHistory(con);
                SaveAcaCoverageToDynamicsHR(con);
            }
            SaveAcaCoverageToDynamicsPayroll(con);
            StoreCoverageResult(con, updatePayrollOnly);
        }

        /// <summary>
        /// Deductions are written before benefits; each pass loops over the companies itself and
        /// switches the connection's database.
        /// </summary>
        private void SaveAcaCoverageToDynamicsPayroll(SqlConnection con)
        {
            
            HandleAcaPayrollDeductions(con);
            HandleAcaPayrollBenefits(con);
            
        }

        /// <summary>
        /// For each company that has coverages, reads the employee's existing UPR00600 rows whose
        /// code is listed in GS_AcaSettings_CoverageCodes, updates the coverages that already have
        /// a row, and inserts the rest by copying the benefit's setup row from UPR40800 with the
        /// coverage's own dates, cost and active flag.
        /// </summary>
        private void HandleAcaPayrollBenefits(SqlConnection con)
        {
            var eeCoverages = EmployeeCoverages.Clone();
            foreach (var compID in eeCoverages.Coverages.Select(c => c.CompanyID).Distinct().ToList())
            {
                // changedatabase for the company
                if (con.Database != compID) { con.ChangeDatabase(compID); }

                // Starts out as every coverage for this company; the reader loop below moves
                // coverages that already have a payroll row out of this list.
                List<EmployeeCoverageInformation> coveragesToInsert = EmployeeCoverages.Coverages.Where(c => c.CompanyID == compID).ToList();
                List<EmployeeCoverageInformation> coveragesToUpdate = new List<EmployeeCoverageInformation>();

                using (var cmd = new SqlCommand("", con))
                {
                    //update existing coverages
                    cmd.CommandText = "SELECT * FROM UPR00600 d (NOLOCK) JOIN GS_AcaSettings_CoverageCodes ben on ben.CODE = d.BENEFIT WHERE d.EMPLOYID = @empid";
                    // Single() throws unless EmployeeCompanyGroupInfos holds exactly one entry for
                    // this company, so a coverage whose company was never added through the
                    // constructor or a merge stops the whole write.
                    cmd.Parameters.AddWithValue("@empid", EmployeeCompanyGroupInfos.Where(i => i.CompanyID == compID).Single().EmployeeID);

                    using (GSSqlDataReader2 dr = (GSSqlDataReader2)cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var benCode = dr.GetString("BENEFIT");
                            // Only payroll rows whose code matches a coverage in this company
                            // become updates; existing rows with no matching coverage are left as
                            // they are.
                            var existingCoverage = EmployeeCoverages.Coverages.Find(c => c.CompanyID == compID && c.Coverage.Code == benCode);
                            if (existingCoverage != null)
                            {
                                // need an update
                                coveragesToUpdate.Add(existingCoverage);
                                // Find takes the first coverage with the code while RemoveAll
                                // drops every coverage with it, so when two coverages share a code
                                // only the first is written.
                                coveragesToInsert.RemoveAll(c => c.Coverage.Code == benCode);
                            }
                        }
                    }

                    // The parameters are added once with placeholder values and overwritten for
                    // each row, so one command object serves every update and later every insert.
                    // Each updated row gets percent 0 and method 4, the same literals the insert
                    // uses.
                    cmd.CommandText = @"UPDATE UPR00600 SET INACTIVE = @inactive, BNFBEGDT = @startDate, BNFENDDT = @endDate, BNFITAMT_1 = @employerCost, BNFPRCNT_1 = 0.0, BNFTMTHD = 4 where EMPLOYID = @empid and BENEFIT = @benCode";
                    cmd.Parameters.AddWithValue("@startDate", new DateTime(1900, 1, 1));
                    cmd.Parameters.AddWithValue("@endDate", new DateTime(1900, 1, 1));
                    cmd.Parameters.AddWithValue("@employerCost", (double)0);
                    cmd.Parameters.AddWithValue("@benCode", "");
                    cmd.Parameters.AddWithValue("@inactive", 0);
                    foreach (var c in coveragesToUpdate)
                    {
                        cmd.Parameters["@benCode"].Value = c.Coverage.Code;
                        cmd.Parameters["@startDate"].Value = c.CoverageStartDate;
                        cmd.Parameters["@endDate"].Value = c.CoverageEndDate;
                        cmd.Parameters["@employerCost"].Value = c.EmployerCost;
                        // A row stays active (0) only when the coverage is active and Enrolled; an
                        // active but Waived coverage is written as inactive (1).
                        cmd.Parameters["@inactive"].Value = c.Active && c.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled ? 0 : 1;
                        cmd.ExecuteNonQuery();
                    }

                    // INSERT ... SELECT copies the rest of the columns from the UPR40800 setup row
                    // for the code, so a code with no setup row inserts nothing and raises no
                    // error.
                    foreach (var coverageForInsert in coveragesToInsert)
                    {
                        cmd.CommandText = string.Format(@"INSERT INTO [dbo].[UPR00600] (
		  [EMPLOYID]
		  ,[BENEFIT]
		  ,[INACTIVE]
		  ,[BNFBEGDT]
		  ,[BNFENDDT]
		  ,[VARBENFT]
		  ,[BNFTFREQ]
		  ,[TAXABLE]
		  ,[SBJTFDTX]
		  ,[SBJTSSEC]
		  ,[SBJTMCAR]
		  ,[SBJTSTTX]
		  ,[SBJTLTAX]
		  ,[SBJTFUTA]
		  ,[SBJTSUTA]
		  ,[FFEDTXRT]
		  ,[FLSTTXRT]
		  ,[BORCDTYP]
		  ,[BSDORCDS]
		  ,[BNFTMTHD]
		  ,[BNFFRMLA]
		  ,[BNFPRCNT_1]
		  ,[BNFPRCNT_2]
		  ,[BNFPRCNT_3]
		  ,[BNFPRCNT_4]
		  ,[BNFPRCNT_5]
		  ,[BNFITAMT_1]
		  ,[BNFITAMT_2]
		  ,[BNFITAMT_3]
		  ,[BNFITAMT_4]
		  ,[BNFITAMT_5]
		  ,[BNFTRMAX_1]
		  ,[BNFTRMAX_2]
		  ,[BNFTRMAX_3]
		  ,[BNFTRMAX_4]
		  ,[BNFTRMAX_5]
		  ,[BNTRMXUN_1]
		  ,[BNTRMXUN_2]
		  ,[BNTRMXUN_3]
		  ,[BNTRMXUN_4]
		  ,[BNTRMXUN_5]
		  ,[BNPAYPMX]
		  ,[BNFYRMAX]
		  ,[BNFLFMAX]
		  ,[W2BXNMBR]
		  ,[W2BXLABL]
		  ,[NOTEINDX]
		  ,[LTDBNFIT]
		  ,[DATAENTDFLT]
		  ,[EMPLRMAXMAT]
          ,[Benefit_Fiscal_Max]
          ,[W2BXNMBR2]
          ,[W2BXLABL2]
          ,[W2BXNMBR3]
          ,[W2BXLABL3]
          ,[W2BXNMBR4]
          ,[W2BXLABL4]
		  )
	SELECT @empid
		  ,@benCode
		  ,@inactive --m.INACTIVE
		  ,@startDate
		  ,@endDate   
		  ,m.VARBENFT
		  ,m.BNFTFREQ
		  ,m.TAXABLE
		  ,m.SBJTFDTX
		  ,m.SBJTSSEC
		  ,m.SBJTMCAR
		  ,m.SBJTSTTX
		  ,m.SBJTLTAX
		  ,m.SBJTFUTA
		  ,m.SBJTSUTA
		  ,m.FFEDTXRT
		  ,m.FLSTTXRT
		  ,m.BORCDTYP
		  ,m.BSDORCDS  
		  ,4 --m.BNFTMTHD      
		  ,m.BNFFRMLA
		  ,0.0      
		  ,m.BNFPRCNT_2
		  ,m.BNFPRCNT_3
		  ,m.BNFPRCNT_4
		  ,m.BNFPRCNT_5
		  ,@employerCost     
		  ,m.BNFITAMT_2
		  ,m.BNFITAMT_3
		  ,m.BNFITAMT_4
		  ,m.BNFITAMT_5
		  ,m.BNFTRMAX_1
		  ,m.BNFTRMAX_2
		  ,m.BNFTRMAX_3
		  ,m.BNFTRMAX_4
		  ,m.BNFTRMAX_5
		  ,m.BNTRMXUN_1
		  ,m.BNTRMXUN_2
		  ,m.BNTRMXUN_3
		  ,m.BNTRMXUN_4
		  ,m.BNTRMXUN_5
		  ,m.BNPAYPMX
		  ,m.BNFYRMAX
		  ,m.BNFLFMAX
		  ,m.W2BXNMBR
		  ,m.W2BXLABL
		  ,m.NOTEINDX
		  ,0 --m.LTDBNFIT
		  ,m.DATAENTDFLT
		  ,m.EMPLRMAXMAT
          ,0
          ,0
          ,''
          ,0
          ,''
          ,0
          ,''
	FROM UPR40800 m where m.BENEFIT = @benCode");
                        // The insert reuses @empid from the first query and rebinds the other
                        // parameters for this coverage.
                        cmd.Parameters["@benCode"].Value = coverageForInsert.Coverage.Code;
                        cmd.Parameters["@startDate"].Value = coverageForInsert.CoverageStartDate;
                        cmd.Parameters["@endDate"].Value = coverageForInsert.CoverageEndDate;
                        cmd.Parameters["@inactive"].Value = coverageForInsert.Active && coverageForInsert.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled ? 0 : 1;
                        cmd.Parameters["@employerCost"].Value = coverageForInsert.EmployerCost;
                        cmd.ExecuteNonQuery();

                        // Deleting first keeps exactly one UPR00601 row per inserted benefit, with
                        // BORCDTYP 2 and the benefit's own code as its based-on code. This runs
                        // only for inserted benefits, not for updated ones.
                        cmd.CommandText = "delete bo from UPR00601 bo where bo.EMPLOYID = @empid and bo.BENEFIT = @benCode";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "INSERT INTO UPR00601 (EMPLOYID, BENEFIT, BORCDTYP, BSDONCDE) VALUES (@empid, @benCode, 2, @benCode)";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Same read-split-update-insert pattern as HandleAcaPayrollBenefits, applied to UPR00500
        /// deductions with UPR40900 as the setup source and UPR00501 as the based-on table.
        /// </summary>
        private void HandleAcaPayrollDeductions(SqlConnection con)
        {
            var eeCoverages = EmployeeCoverages.Clone();
            foreach (var compID in eeCoverages.Coverages.Select(c => c.CompanyID).Distinct().ToList())
            {
                // changedatabase for the company
                if (con.Database != compID) { con.ChangeDatabase(compID); }

                List<EmployeeCoverageInformation> coveragesToUpdate = new List<EmployeeCoverageInformation>();
                // Built from the clone here, whereas the matches below are found in the live list;
                // RemoveAll compares only by code, so the split still works.
                List<EmployeeCoverageInformation> coveragesToInsert = eeCoverages.Coverages.Where(c => c.CompanyID == compID).ToList();

                // Asks the current company database whether UPR00500 has an SHFRFICAMED column;
                // when it does, the insert below adds that column and copies its value from the
                // setup row through the {0} and {1} placeholders, so one statement works with
                // either table layout.
                bool includeDedShereFica = SqlUtils2.ExecuteScalarInt("SELECT count(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = 'SHFRFICAMED' AND TABLE_NAME = 'UPR00500'", con) > 0;

                using (var cmd = new SqlCommand("", con))
                {
                    //update existing coverages
                    cmd.CommandText = "SELECT * FROM UPR00500 d (NOLOCK) JOIN GS_AcaSettings_CoverageCodes ben on ben.CODE = d.DEDUCTON WHERE d.EMPLOYID = @empid";
                    cmd.Parameters.AddWithValue("@empid", EmployeeCompanyGroupInfos.Where(i => i.CompanyID == compID).Single().EmployeeID);

                    using (GSSqlDataReader2 dr = (GSSqlDataReader2)cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var benCode = dr.GetString("DEDUCTON");
                            var existingCoverage = EmployeeCoverages.Coverages.Find(c => c.CompanyID == compID && c.Coverage.Code == benCode);
                            if (existingCoverage != null)
                            {
                                // need an update
                                coveragesToUpdate.Add(existingCoverage);
                                coveragesToInsert.RemoveAll(c => c.Coverage.Code == benCode);
                            }
                        }
                    }

                    // DOCDESCR receives the enrollment option's name, such as Waived or Enrolled;
                    // formula 0, method 3 and percent 0 are fixed on every updated row.
                    cmd.CommandText = @"UPDATE UPR00500 SET INACTIVE = @inactive, DEDBEGDT = @startDate, DOCDESCR = @status, DEDENDDT = @endDate, DEDCAMNT_1 = @employeeCost, DEDNPRCT_1 = 0.0, DEDFRMLA = 0, DEDNMTHD = 3 where EMPLOYID = @empid and DEDUCTON = @benCode";
                    cmd.Parameters.Add("@startDate", SqlDbType.DateTime).Value = new DateTime(1900, 1, 1);
                    cmd.Parameters.Add("@endDate", SqlDbType.DateTime).Value = new DateTime(1900, 1, 1);
                    cmd.Parameters.AddWithValue("@benCode", "");
                    cmd.Parameters.AddWithValue("@employeeCost", (double)0);
                    cmd.Parameters.AddWithValue("@employerCost", (double)0);
                    cmd.Parameters.AddWithValue("@status", "Waived");
                    cmd.Parameters.AddWithValue("@inactive", 0);
                    // Updates send date-only values, so any time part of the coverage dates is
                    // dropped in the update path.
                    foreach (var c in coveragesToUpdate)
                    {
                        cmd.Parameters["@benCode"].Value = c.Coverage.Code;
                        cmd.Parameters["@startDate"].Value = c.CoverageStartDate.Date;
                        cmd.Parameters["@endDate"].Value = c.CoverageEndDate.Date;
                        cmd.Parameters["@employeeCost"].Value = c.EmployeeCost;
                        cmd.Parameters["@status"].Value = c.EnrollmentOption.ToString();
                        cmd.Parameters["@inactive"].Value = c.Active && c.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled ? 0 : 1;
                        cmd.ExecuteNonQuery();
                    }

                    foreach (var coverageForInsert in coveragesToInsert)
                    {
                        // Columns left out of the SELECT list, such as the commented note index
                        // columns, get their table defaults; the court, vendor and max-deduction
                        // fields are given fixed blanks and zeros.
                        cmd.CommandText = string.Format(@"INSERT INTO [dbo].[UPR00500] 
				(
					[EMPLOYID]
					,[DEDUCTON]
					,[INACTIVE]
					,[DEDBEGDT]
					,[DEDENDDT]
					,[VARDEDTN]
					,[DEDNFREQ]
					,[TXSHANTY]
					,[SFRFEDTX]
					,[SHFRFICA]
					,[SHFRSTTX]
					,[SFRLCLTX]
					,[BSDORCDS]
					,[DEDNMTHD]
					,[DEDFRMLA]
					,[DEDNPRCT_1]
					,[DEDNPRCT_2]
					,[DEDNPRCT_3]
					,[DEDNPRCT_4]
					,[DEDNPRCT_5]
					,[DEDCAMNT_1]
					,[DEDCAMNT_2]
					,[DEDCAMNT_3]
					,[DEDCAMNT_4]
					,[DEDCAMNT_5]
					,[DEDTRMAX_1]         
					,[DEDTRMAX_2]      
					,[DEDTRMAX_3]
					,[DEDTRMAX_4]
					,[DEDTRMAX_5]
					,[DETRMXUN_1]
					,[DETRMXUN_2]
					,[DETRMXUN_3]
					,[DETRMXUN_4]
					,[DETRMXUN_5]
					,[DEPYPRMX]
					,[DEDYRMAX]
					,[DEDLTMAX]
					,[W2BXNMBR]
					,[W2BXLABL]
					,[LTDDEDTN]
					--,[NOTEINDX] -- ISSUE TICKET ABOUT NOTES AND NOTE INDEX RELATING TO SY01500
					--,[NOTEINDX2]
					,[DATAENTDFLT]
					,[EARNINGSCODE]
					,[COURTDATE]
					,[COURTNAME]
					,[DOCDESCR]
					,[ORIGINALAMOUNT]
					,[AMNTTAKEN]
					,[VENDORID]
					,[FEDMAXDED]
					,[STATEMAXDED]
                    {0}
				)
			SELECT @empid
					,@benCode
					,@inactive --m.INACTIVE
					,@startDate --m.DEDBEGDT
					,@endDate --m.DEDENDDT      
					,m.VARDEDTN
					,m.DEDNFREQ
					,m.TXSHANTY
					,m.SFRFEDTX
					,m.SHFRFICA
					,m.SHFRSTTX
					,m.SFRLCLTX
					,m.BSDORCDS
					,3 --m.DEDNMTHD      
					,m.DEDFRMLA
					,0.0     
					,m.DEDNPRCT_2
					,m.DEDNPRCT_3
					,m.DEDNPRCT_4
					,m.DEDNPRCT_5
					,@employeeCost --m.DEDCAMNT_1      
					,m.DEDCAMNT_2
					,m.DEDCAMNT_3
					,m.DEDCAMNT_4
					,m.DEDCAMNT_5
					,m.DEDTRMAX_1
					,m.DEDTRMAX_2
					,m.DEDTRMAX_3
					,m.DEDTRMAX_4
					,m.DEDTRMAX_5
					,m.DETRMXUN_1
					,m.DETRMXUN_2
					,m.DETRMXUN_3
					,m.DETRMXUN_4
					,m.DETRMXUN_5
					,m.DEPYPRMX
					,m.DEDYRMAX
					,m.DEDLTMAX
					,m.W2BXNMBR
					,m.W2BXLABL
					,0 --m.LTDDEDTN
					--,m.NOTEINDX
					--,0 --m.NOTEINDX2
					,m.DATAENTDFLT
					,m.EARNINGSCODE
					,'1-1-1900' --m.COURTDATE
					,'' --m.COURTNAME
					,@status --m.DOCDESCR
					,0 --m.ORIGINALAMOUNT
					,0 --m.AMNTTAKEN
					,'' --m.VENDORID
					,0 --m.FEDMAXDED
					,0 --m.STATEMAXDED
                    {1}
			FROM UPR40900 m WHERE m.DEDUCTON = @benCode", includeDedShereFica ? ",[SHFRFICAMED]" : "", includeDedShereFica ? ",m.SHFRFICAMED" : "");

                        cmd.Parameters["@benCode"].Value = coverageForInsert.Coverage.Code;
                        cmd.Parameters["@startDate"].Value = coverageForInsert.CoverageStartDate;
                        cmd.Parameters["@endDate"].Value = coverageForInsert.CoverageEndDate;
                        cmd.Parameters["@employeeCost"].Value = coverageForInsert.EmployeeCost;
                        cmd.Parameters["@status"].Value = coverageForInsert.EnrollmentOption.ToString();
                        cmd.Parameters["@inactive"].Value = coverageForInsert.Active && coverageForInsert.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled ? 0 : 1;
                        cmd.ExecuteNonQuery();

                        // Unlike the benefit path, existing UPR00501 rows are kept: rows are
                        // copied from UPR40901 only when the employee has none for this deduction,
                        // so running the save again adds no duplicates.
                        cmd.CommandText = @"
	INSERT INTO UPR00501(EMPLOYID, DEDUCTON, BSDONCDE)
	select @empid as EMPLOYID, d.DEDUCTON, d.BSDONCDE 
	from  UPR40901 d
	WHERE d.DEDUCTON = @benCode  AND NOT EXISTS (SELECT * FROM UPR00501 where EMPLOYID = @empid and DEDUCTON = d.DEDUCTON)";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the HR-side benefit rows (BE010130) for each company, matching existing rows
        /// through GS_AcaBenefitCodes rather than the payroll code table.
        /// </summary>
        private void SaveAcaCoverageToDynamicsHR(SqlConnection con)
        {

            // save to EE HR Screen
            var eeCoverages = EmployeeCoverages.Clone();
            foreach (var compID in eeCoverages.Coverages.Select(c => c.CompanyID).Distinct().ToList())
            {
                // changedatabase for the company
                if (con.Database != compID) { con.ChangeDatabase(compID); }

                // determine what needs to be inserted and what needs to be updated
                List<EmployeeCoverageInformation> coveragesToInsert = eeCoverages.Coverages.Where(c => c.CompanyID == compID).ToList();

                SqlUtils2.ExecuteScalarInt("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UPR40105'", con);

                List<EmployeeCoverageInformation> coveragesToUpdate = new List<EmployeeCoverageInformation>();

                using (var cmd = new SqlCommand("SELECT * FROM BE010130 eeBen (NOLOCK) JOIN GS_AcaBenefitCodes ben on ben.BenefitCode = eeBen.BENEFIT WHERE EMPID_I = @empid", con))
                {
                    cmd.Parameters.AddWithValue("@empid", EmployeeCompanyGroupInfos.Where(i => i.CompanyID == compID).Single().EmployeeID);

                    using (GSSqlDataReader2 dr = (GSSqlDataReader2)cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var benCode = dr.GetString("BENEFIT");
                            var existingCoverage = EmployeeCoverages.Coverages.Find(c => c.CompanyID == compID && c.Coverage.Code == benCode);
                            if (existingCoverage != null)
                            {
                                // need an update
                                coveragesToUpdate.Add(existingCoverage);
                                coveragesToInsert.RemoveAll(c => c.Coverage.Code == benCode);
                            }
                        }
                    }

                    // In HR, benefit status is 3 for Waived and 1 otherwise, INACTIVE follows only
                    // the Active flag and not the enrollment option, and OVERRIDE_I is always set
                    // to 1.
                    cmd.CommandText = "UPDATE BE010130 SET INACTIVE = @inactive, BNFBEGDT = @startDate, BNFENDDT = @endDate, OVERRIDE_I = 1, BENEFITSTATUS_I = @benefitStatus, COSTEMPLOYEE_I = @employeeCost, COSTEMPLOYER_I = @employerCost  where EMPID_I = @empid and BENEFIT = @benCode";
                    cmd.Parameters.AddWithValue("@startDate", new DateTime(1900, 1, 1));
                    cmd.Parameters.AddWithValue("@endDate", new DateTime(1900, 1, 1));
                    cmd.Parameters.AddWithValue("@benefitStatus", 1);
                    cmd.Parameters.AddWithValue("@employeeCost", (double)0);
                    cmd.Parameters.AddWithValue("@employerCost",(double)0);
                    cmd.Parameters.AddWithValue("@benCode", "");
                    cmd.Parameters.AddWithValue("@inactive", 0);
                    foreach (var c in coveragesToUpdate)
                    {
                        cmd.Parameters["@benCode"].Value = c.Coverage.Code;
                        cmd.Parameters["@startDate"].Value = c.CoverageStartDate;
                        cmd.Parameters["@endDate"].Value = c.CoverageEndDate;
                        cmd.Parameters["@benefitStatus"].Value = c.EnrollmentOption == AcaCoverageEnrollmentOption.Waived ? 3 : 1;
                        cmd.Parameters["@employeeCost"].Value = c.EmployeeCost;
                        cmd.Parameters["@employerCost"].Value = c.EmployerCost;
                        cmd.Parameters["@inactive"].Value = c.Active ? 0 : 1;
                        cmd.ExecuteNonQuery();
                    }

                    // The HR insert copies from the BE020230 setup row for the code. The employee
                    // cost is written both to COSTEMPLOYEE_I and to CONTPRETAXDLR_I, and the
                    // methods are fixed at 4 and 3 as on the payroll side.
                    cmd.CommandText = @"--INSERT into EE HR Table
		INSERT INTO [dbo].[BE010130] (
			  [EMPID_I]
			  ,[BENEFIT]
			  ,[BENEFITTYPE_I]
			  ,[IINDEX_I]
			  ,[BENEFITKIND_I]
			  ,[COMPLETIONSTATUS_I]
			  ,[POLICYNUMBER_I]
			  ,[BENEFITSTATUS_I]
			  ,[INACTIVE]
			  ,[OVERRIDE_I]
			  ,[CHECK1_I]
			  ,[CHECK2_I]
			  ,[CHECK3_I]
			  ,[CHECK4_I]
			  ,[CHECK5_I]
			  ,[DATEDUE_I]
			  ,[DSCRIPTN]
			  ,[COMMENTSTR10_I]
			  ,[IBENEFITAMOUNT_I]
			  ,[LIFEAMTEMPL_I]
			  ,[LIFEAMTSPOUSE_I]
			  ,[LIFEAMTCHILDREN_I]
			  ,[BENELIGIBILEDATE_I]
			  ,[BNFBEGDT]
			  ,[BNFENDDT]
			  ,[VARBENFT]
			  ,[BNFTFREQ]
			  ,[COSTEMPLOYEE_I]
			  ,[COSTEMPLOYER_I]
			  ,[COSTOTHER1_I]
			  ,[COSTOTHER2_I]
			  ,[I1_I]
			  ,[I2_I]
			  ,[I3_I]
			  ,[I4_I]
			  ,[NUMBEROFCHILDREN_I]
			  ,[COSTTOTAL_I]
			  ,[BENEFITDEDUCTIBLE_I]
			  ,[BNPAYPMX]
			  ,[BNFLFMAX]
			  ,[BENEFICIARYINDEX_I]
			  ,[CHANGEBY_I]
			  ,[CHANGEDATE_I]
			  ,[NOTESINDEX_I]
			  ,[CONTRIBPRETAX_I]
			  ,[CONTPRETAXDLR_I]
			  ,[CONTRIBAFTERTAX_I]
			  ,[CONTAFTERTAXDLR_I]
			  ,[CONTRIBBONUS_I]
			  ,[CONTRIBBONUSDOLLAR_I]
			  ,[HIGHLYCOMPENSATED_I]
			  ,[LOANACTIVE_I]
			  ,[TYPEOFCODE_I]
			  ,[TIERSUSED_I]
			  ,[ELIGIBILITYDATE_I]
			  ,[PRIMARYBENEFICIARY_I]
			  ,[SECBENEFICIARY_I]
			  ,[BNFTMTHD]
			  ,[BNFFRMLA]
			  ,[BNFPRCNT_1]
			  ,[BNFPRCNT_2]
			  ,[BNFPRCNT_3]
			  ,[BNFPRCNT_4]
			  ,[BNFPRCNT_5]
			  ,[DEDNMTHD]
			  ,[DEDFRMLA]
			  ,[DEDNPRCT_1]
			  ,[DEDNPRCT_2]
			  ,[DEDNPRCT_3]
			  ,[DEDNPRCT_4]
			  ,[DEDNPRCT_5]
			  ,[DEPYPRMX]
			  ,[DEDYRMAX]
			  ,[DEDLTMAX]
			  ,[DEDINITBAL]
			  ,[INACTBENEMPLOYEE]
			  ,[INACTBENEMPLR]
			  )
		SELECT @empid
			  ,@benCode
			  ,'' --BenType
			  ,b.I1_I --Index
			  ,b.BENEFITKIND_I
			  ,b.COMPLETIONSTATUS_I
			  ,''
			  ,@benefitStatus
			  ,@inactive
			  ,1 -- OVERRIDE_I         
			  ,0 --CHECK1_I      
			  ,0 --CHECK2_I
			  ,0 --CHECK3_I
			  ,0 --CHECK4_I
			  ,0 --CHECK5_I
			  ,'1900-01-01 00:00:00.000' --DATEDUE_I
			  ,b.DSCRIPTN
			  ,'' --COMMENTSTR10_I
			  ,0 --IBENEFITAMOUNT_I
			  ,0 --LIFEAMTEMPL_I
			  ,0 --LIFEAMTSPOUSE_I
			  ,0 --LIFEAMTCHILDREN_I
			  ,'1900-01-01 00:00:00.000' --BENELIGIBILEDATE_I
			  ,@startDate
			  ,@endDate -- BNFENDDT      
			  ,b.VARBENFT
			  ,b.BNFTFREQ
			  ,@employeeCost --b.COSTEMPLOYEE_I
			  ,@employerCost -- COSTEMPLOYER_I - set to 0 if EE waived coverage
			  ,b.COSTOTHER1_I
			  ,b.COSTOTHER2_I
			  ,b.I1_I
			  ,b.I2_I
			  ,b.I3_I
			  ,b.I4_I
			  ,0 --NUMBEROFCHILDREN_I
			  ,b.COSTTOTAL_I
			  ,b.BENEFITDEDUCTIBLE_I
			  ,b.BNPAYPMX
			  ,b.BNFLFMAX
			  ,0 --BENEFICIARYINDEX_I
			  ,b.CHANGEBY_I
			  ,b.CHANGEDATE_I
			  ,b.NOTESINDEX_I
			  ,0 --CONTRIBPRETAX_I
			  ,@employeeCost --CONTRIBPRETAX_I (which is actually the total. GP will do the math) --CONTPRETAXDLR_I
			  ,0 --CONTRIBAFTERTAX_I
			  ,0 --CONTAFTERTAXDLR_I
			  ,0 --CONTRIBBONUS_I
			  ,0 --CONTRIBBONUSDOLLAR_I
			  ,0 --HIGHLYCOMPENSATED_I
			  ,0 --LOANACTIVE_I
			  ,b.TYPEOFCODE_I      
			  ,0 as TIERUSED_I      
			  ,'1900-01-01 00:00:00.000' --ELIGIBILITYDATE_I
			  ,'' --PRIMARYBENEFICIARY_I
			  ,'' --SECBENEFICIARY_I
			  ,4  --b.BNFTMTHD
			  ,b.BNFFRMLA
			  ,b.BNFPRCNT_1
			  ,b.BNFPRCNT_2
			  ,b.BNFPRCNT_3
			  ,b.BNFPRCNT_4
			  ,b.BNFPRCNT_5
			  ,3  --b.DEDNMTHD
			  ,b.DEDFRMLA
			  ,0--b.DEDNPRCT_1
			  ,b.DEDNPRCT_2
			  ,b.DEDNPRCT_3
			  ,b.DEDNPRCT_4
			  ,b.DEDNPRCT_5
			  ,b.DEPYPRMX
			  ,b.DEDYRMAX
			  ,b.DEDLTMAX
			  ,0 --DEDINITBAL
			  ,b.INACTBENEMPLOYEE
			  ,b.INACTBENEMPLR
		FROM BE020230 b (NOLOCK) WHERE b.BENEFIT = @benCode";

                    foreach (var coverageToInsert in coveragesToInsert)
                    {
                        // Only active coverages get a new HR row; an inactive coverage with no
                        // existing row is skipped, so @inactive is always 0 for these inserts.
                        if(coverageToInsert.Active)
                        {
                            cmd.Parameters["@benCode"].Value = coverageToInsert.Coverage.Code;
                            cmd.Parameters["@startDate"].Value = coverageToInsert.CoverageStartDate;
                            cmd.Parameters["@endDate"].Value = coverageToInsert.CoverageEndDate;
                            cmd.Parameters["@benefitStatus"].Value = coverageToInsert.EnrollmentOption == AcaCoverageEnrollmentOption.Waived ? 3 : 1;
                            cmd.Parameters["@employeeCost"].Value = coverageToInsert.EmployeeCost;
                            cmd.Parameters["@employerCost"].Value = coverageToInsert.EmployerCost;
                            cmd.Parameters["@inactive"].Value = coverageToInsert.Active ? 0 : 1;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Before the HR upsert, copies each of the employee's current BE010130 rows for the
        /// coverage codes into HR2BEN10. The column list is built at run time from
        /// INFORMATION_SCHEMA, so differences between the two tables' layouts are handled
        /// automatically.
        /// </summary>
        public void SaveCurrentHrBenefitToHrHistory(SqlConnection con)
        {
            // Defaults for history columns that BE010130 lacks, keyed by DATA_TYPE. Only these
            // four types have defaults, so such a column of any other type makes the dictionary
            // lookup throw KeyNotFoundException.
            Dictionary<string, string> defaultColumnValues = new Dictionary<string, string>();
            defaultColumnValues.Add("char", "''");
            defaultColumnValues.Add("datetime", "'1900/1/1'");
            defaultColumnValues.Add("numeric", "0.00");
            defaultColumnValues.Add("int", "0");

            var eeCoverages = EmployeeCoverages.Clone();
            foreach (var compID in eeCoverages.Coverages.Select(c => c.CompanyID).Distinct().ToList())
            {
                // changedatabase for the company
                if (con.Database != compID) { con.ChangeDatabase(compID); }

                List<EmployeeCoverageInformation> coveragesToInsert = EmployeeCoverages.Coverages.Where(c => c.CompanyID == compID).ToList();

                using (var cmd = new SqlCommand("", con))
                {
                    //find the max Index

                    cmd.CommandText = "SELECT CAST(ISNULL(MAX(I1_I), 0) as int) FROM HR2BEN10 WHERE EMPID_I = @empid";
                    cmd.Parameters.AddWithValue("@empid", EmployeeCompanyGroupInfos.Where(i => i.CompanyID == compID).Single().EmployeeID);

                    int insertIndex = (int)cmd.ExecuteScalar();

                    // Cleared because the schema query below takes no parameters; @empid is added
                    // again before the insert.
                    cmd.Parameters.Clear();

                    cmd.CommandText = @"SELECT hist.COLUMN_NAME as HistoryColumn, hist.DATA_TYPE, ISNULL(curr.COLUMN_NAME, 'NULL') as CurrentColumn FROM INFORMATION_SCHEMA.COLUMNS hist 
                        LEFT JOIN (SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'BE010130') curr on curr.COLUMN_NAME = hist.COLUMN_NAME
                        WHERE hist.TABLE_NAME = 'HR2BEN10' and hist.COLUMN_NAME <> 'DEX_ROW_ID'";

                    List<string> HistoryColumns = new List<string>();
                    List<string> CurrentColumns = new List<string>();
                    using (GSSqlDataReader2 dr = (GSSqlDataReader2)cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            string histColumn = dr.GetString("HistoryColumn");
                            string dataType = dr.GetString("DATA_TYPE");
                            string currColumn = dr.GetString("CurrentColumn");

                            HistoryColumns.Add(histColumn);
                            // The string 'NULL' comes from the ISNULL in the query and marks a
                            // history column with no same-named column in BE010130.
                            if (currColumn == "NULL")
                            {
                                //set default value
                                CurrentColumns.Add(defaultColumnValues[dataType]);
                            }
                            else if (histColumn == "I1_I")
                            {
                                CurrentColumns.Add("@insertIndex");
                                // The counter also steps once here when I1_I exists in both
                                // tables, so the first snapshot gets max + 1. For example, with an
                                // existing max of 4 the rows get 5, 6 and so on.
                                insertIndex++;  //insert index
                            }
                            else
                            {
                                CurrentColumns.Add(currColumn);
                            }
                        }
                    }

                    // Each history column lines up with either a same-named current column, a
                    // typed default literal or @insertIndex, in the order the schema query
                    // returned them.
                    cmd.CommandText = string.Format(@"INSERT INTO HR2BEN10 ({0}) SELECT {1} FROM BE010130 WHERE EMPID_I = @empid and BENEFIT = @benCode",
                        string.Join(",", HistoryColumns.ToArray()), string.Join(",", CurrentColumns.ToArray()));



                    cmd.Parameters.AddWithValue("@empid", EmployeeCompanyGroupInfos.Where(i => i.CompanyID == compID).Single().EmployeeID);
                    cmd.Parameters.AddWithValue("@benCode", "");
                    cmd.Parameters.AddWithValue("@insertIndex", 1);

                    // Holds the codes already copied so each code is snapshotted once per company
                    // even when several coverages share it. The index advances for every code
                    // tried, including codes that have no current BE010130 row yet.
                    List<string> coveragesSaved = new List<string>();

                    foreach (var coverage in coveragesToInsert)
                    {
                        if (!coveragesSaved.Contains(coverage.Coverage.Code))
                        {
                            cmd.Parameters["@benCode"].Value = coverage.Coverage.Code;
                            cmd.Parameters["@insertIndex"].Value = insertIndex;
                            cmd.ExecuteNonQuery();
                            insertIndex++;
                            coveragesSaved.Add(coverage.Coverage.Code);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Stamps the server's current time into IgnoredDate on this year's result row in every
        /// company the employee belongs to. StoreCoverageResult deletes and rewrites that row with
        /// a 1900 IgnoredDate, so a later store clears the stamp.
        /// </summary>
        public void IgnoreThisCoverageSuggestion(SqlConnection con)
        {
            foreach (var ecg in EmployeeCompanyGroupInfos)
            {
                con.ChangeDatabase(ecg.CompanyID);
                using (var cmd = new SqlCommand("", con))
                {
                    cmd.CommandText = "UPDATE GS_AcaEmployeeCoverageResults SET IgnoredDate = getdate() WHERE [Year] = @year and [EmployeeId] = @empid";
                    cmd.Parameters.AddWithValue("@empid", ecg.EmployeeID);
                    cmd.Parameters.AddWithValue("@year", EmployeeCoverages.Year);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// For each company entry, replaces the year's GS_AcaEmployeeCoverageResults row, then
        /// writes the 1095 data and that company's dependents. Cancellation is checked before each
        /// company, so a cancelled run leaves earlier companies updated and later ones unchanged.
        /// </summary>
        public void StoreCoverageResult(SqlConnection con, bool usingPayrollVsHR, CancellationToken cancellationToken = default(CancellationToken))
        {
            foreach (var ecg in EmployeeCompanyGroupInfos)
            {
                if(cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                if (con.Database != ecg.CompanyID)
                {
                    // update this to the employee's comp id
                    con.ChangeDatabase(ecg.CompanyID);
                }
                using (var cmd = new SqlCommand("", con))
                {
                    // Delete then insert keeps one result row per employee ID and year in each
                    // company database.
                    cmd.CommandText = "DELETE FROM GS_AcaEmployeeCoverageResults WHERE EmployeeId = @empid and [Year] = @year";
                    cmd.Parameters.AddWithValue("@empid", ecg.EmployeeID);
                    cmd.Parameters.AddWithValue("@year", EmployeeCoverages.Year);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = @"INSERT INTO GS_AcaEmployeeCoverageResults ([Year], EmployeeName, EmployeeId, CoverageStatus, Description, FullTimeStatus, FullTimeStartDate, StabilityStart, StabilityEnd, CoverageOffered, MECSelfDesc, MECDepDesc, MinValDesc, AffordDesc, IgnoredDate, UpdatedDate, EmployeeType, MemberOfAutomaticFullTimeGroup, DisqualifiedFromRateOfPaySafeHarbor, HasRateOfPayPaycodes, MaximumAffordablePrice, MeasurementPeriodStart, MeasurementPeriodEnd)
                                    VALUES (@year, @empName, @empid, @status, @description, @fullTimeStatus, @fullTimeStart, @stabilityStart, @stabilityEnd, @coverageOffered, @mecSelfDesc, @mecDepDesc, @minValDesc, @affordDesc, @ignoredDate, @updatedDate, @EmployeeType, @MemberOfAutomaticFullTimeGroup, @DisqualifiedFromRateOfPaySafeHarbor, @HasRateOfPayPaycodes, @MaximumAffordablePrice, @MeasurementPeriodStart, @MeasurementPeriodEnd)";
                    cmd.Parameters.AddWithValue("@empName", ecg.EmployeeName);
                    cmd.Parameters.AddWithValue("@status", OverallCoverageStatus);
                    cmd.Parameters.AddWithValue("@description", CoverageDescription(false));
                    cmd.Parameters.AddWithValue("@fullTimeStatus", StatusForThisMeasurementPeriod.ToString());
                    // The full-time start is the day after the measurement period ends, so
                    // MeasurementPeriod and StabilityPeriod must be set before storing.
                    cmd.Parameters.AddWithValue("@fullTimeStart", MeasurementPeriod.EndDate.AddDays(1));
                    cmd.Parameters.AddWithValue("@stabilityStart", StabilityPeriod.StartDate);
                    cmd.Parameters.AddWithValue("@stabilityEnd", StabilityPeriod.EndDate);
                    cmd.Parameters.Add("@EmployeeType", SqlDbType.VarChar, 20).Value = EmployeeType.ToString();
                    cmd.Parameters.Add("@MemberOfAutomaticFullTimeGroup", SqlDbType.Bit).Value = MemberOfAutomaticFullTimeGroup;
                    cmd.Parameters.Add("@DisqualifiedFromRateOfPaySafeHarbor", SqlDbType.BigInt).Value = DisqualifiedFromRateOfPaySalarySafeHarbor;
                    cmd.Parameters.Add("@HasRateOfPayPaycodes", SqlDbType.Bit).Value = HasRateOfPayPaycode;
                    cmd.Parameters.Add("@MaximumAffordablePrice", SqlDbType.Decimal).Value = EmployeeCoverages.MaximumAffordablePrice;
                    cmd.Parameters.AddWithValue("@coverageOffered", CoverageOffered.ToString());
                    cmd.Parameters.AddWithValue("@mecSelfDesc", MECSelfReportDescription);
                    cmd.Parameters.AddWithValue("@mecDepDesc", MECSDepReportDescription);
                    cmd.Parameters.AddWithValue("@minValDesc", MinValReportDescription);
                    cmd.Parameters.AddWithValue("@affordDesc", AffordabilityReportDescription);
                    // Both dates are written as the 1900 placeholder, which resets any earlier
                    // ignore for this year.
                    cmd.Parameters.AddWithValue("@ignoredDate", new DateTime(1900, 1, 1));
                    cmd.Parameters.AddWithValue("@updatedDate", new DateTime(1900, 1, 1));
                    cmd.Parameters.Add("MeasurementPeriodStart", SqlDbType.Date).Value = MeasurementPeriod.StartDate;
                    cmd.Parameters.Add("MeasurementPeriodEnd", SqlDbType.Date).Value = MeasurementPeriod.EndDate;
                    cmd.ExecuteNonQuery();

                }
                // Receives the same cancellation token, so a cancel can stop between the result
                // row and the 1095 row.
                StoreAca1095Info(con, ecg, cancellationToken);

                // Dependents are matched to a company by SourceID, and ToList takes a copy so
                // saving cannot change the list being looped over.
                foreach (var dependent in Dependents.Where(d => d.SourceID == ecg.CompanyID).ToList())
                {
                    // need to save dependent info regardless of whether credit is given to employee
                    dependent.SaveAcaInfoForReporting(con, EmployeeCoverages, usingPayrollVsHR);
                }
            }
        }

        /// <summary>
        /// Replaces the employee's GS_Aca1095 row for the year with twelve monthly coverage codes,
        /// lowest minimum-value costs and safe harbor values plus a self-insured indicator, then
        /// rewrites the employee's own "Self" dependent row. A cancel returns before the insert,
        /// leaving the year's row deleted.
        /// </summary>
        public void StoreAca1095Info(SqlConnection con, EmpCompGrpInfo empCompGroupInfo, CancellationToken cancellationToken = default(CancellationToken))
        {
            if(cancellationToken.IsCancellationRequested)
            {
                return;
            }

            if (con.Database != empCompGroupInfo.CompanyID)
            {
                con.ChangeDatabase(empCompGroupInfo.CompanyID);
            }
            // Opens the connection, if needed, before any command is run on it.
            if (con.State != ConnectionState.Open) { con.Open(); }
            
            using (var cmd = new SqlCommand("", con))
            {
                cmd.CommandText = "DELETE FROM GS_Aca1095 WHERE EmployeeID = @empid and [AcaYear] = @year";
                cmd.Parameters.AddWithValue("@empid", empCompGroupInfo.EmployeeID);
                // Added here even though the delete does not use it, because the same command is
                // reused for the insert that does.
                cmd.Parameters.AddWithValue("@empName", empCompGroupInfo.EmployeeName);
                cmd.Parameters.AddWithValue("@year", EmployeeCoverages.Year);
                cmd.ExecuteNonQuery();

                List<string> monthColumns = new List<string>();
                List<string> coveredColumns = new List<string>();
                List<string> safeHarborColumns = new List<string>();
                List<string> offeredColumns = new List<string>();
                List<string> lowestCostColumns = new List<string>();
                List<string> lowestCostValues = new List<string>();

                // Indexed 0 to 11 below, so the engine has to return at least twelve monthly
                // results.
                List<Aca1095Lines14To16Results> eeAca1095Line1415Results = DynamicsAcaEngine.GetAca1095Lines14To16ResultsFromBreakdown(EmployeeCoverages, empCompGroupInfo.CompanyID, MemberOfAutomaticFullTimeGroup);

                for (int m = 0; m < 12; m++)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    monthColumns.Add(string.Format("Month{0}Coverage", (m + 1)));
                    safeHarborColumns.Add(string.Format("Month{0}SafeHarbor", (m + 1)));
                    lowestCostColumns.Add(string.Format("Month{0}MVCost", (m + 1)));

                    // Coverage codes go into the VALUES list as text produced by ToString, while
                    // the cost and safe harbor values are passed as parameters.
                    coveredColumns.Add(eeAca1095Line1415Results[m].DPICoverageCode.ToString());

                    decimal cost = 0;

                    // A fresh clone for each month lets historical coverages be appended without
                    // changing EmployeeCoverages, so the lowest-cost lookup also considers prior
                    // coverages; Year is then set back to the reporting year.
                    var eeCoverage = EmployeeCoverages.Clone();
                    
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    if (HistoricalEmployeeCoverages != null)
                    {
                        eeCoverage.Coverages.AddRange(HistoricalEmployeeCoverages.Coverages);
                    }

                    eeCoverage.Year = EmployeeCoverages.Year;

                    // Rounded to two decimals before storing; for example 123.456 becomes 123.46.
                    cost = Math.Round(eeCoverage.LowestEmployeeCostPerMonthThatProvidesMinimumValue[m],2);
                    string costParameter = string.Format("@Month{0}MVCost", (m + 1));
                    lowestCostValues.Add(costParameter);
                    cmd.Parameters.AddWithValue(costParameter, cost);

                    // The parameter names collected here go into the same positions as the
                    // MonthNSafeHarbor column names, so month 3's value lands in Month3SafeHarbor.
                    string offer = EmployeeCoverages.FullYearMonthlyBreakdown.SafeHarborMonthlyBreakdown[m].ToString();
                    string offerParameter = string.Format("@Month{0}SafeHarbor", (m + 1));
                    offeredColumns.Add(offerParameter);
                    cmd.Parameters.AddWithValue(offerParameter, offer);
                }
                // True when any coverage is a self-insured plan the employee was enrolled in for
                // at least one day of the reporting year.
                bool enrolledInSelfInsuredCoverageAtLeastOneDay = EmployeeCoverages.Coverages.Any(EnrolledInSelfInsuredCoverageAtLeastOneDay);

                // Placeholders pair up as {0} coverage columns with {3} literal codes, {1} cost
                // columns with {4} cost parameters, {2} safe harbor columns with {5} their
                // parameters, and {6} SelfInsuredIndicator with {7} a literal 1 or 0.
                cmd.CommandText = string.Format("INSERT INTO GS_Aca1095 (AcaYear, EmployeeID, EmployeeName, {0}, {1}, {2}, {6}) VALUES (@year, @empid, @empName, {3}, {4}, {5}, {7})",
                    string.Join(",", monthColumns.ToArray()),
                    string.Join(",", lowestCostColumns.ToArray()),
                    string.Join(",", safeHarborColumns.ToArray()),
                    string.Join(",", coveredColumns.ToArray()),
                    string.Join(",", lowestCostValues.ToArray()),
                    string.Join(",", offeredColumns.ToArray()),
                    "SelfInsuredIndicator",
                    enrolledInSelfInsuredCoverageAtLeastOneDay ? "1" : "0");

                cmd.ExecuteNonQuery();
            }
            StoreAca1095SelfAsDependent(con, empCompGroupInfo);
        }

        private bool EnrolledInSelfInsuredCoverageAtLeastOneDay(EmployeeCoverageInformation c)
        {
            // A 1900 end date is read as open-ended (31 December 2099). For example, enrolled from
            // June of the prior year with no end date counts, since the start is on or before 31
            // December and the end is on or after 1 January.
            return c.Coverage.IsSelfInsuredCoverage && c.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled && (c.CoverageStartDate <= new DateTime(EmployeeCoverages.Year, 12, 31)) && (c.CoverageEndDate == new DateTime(1900, 1, 1) ? new DateTime(2099, 12, 31) : c.CoverageEndDate) >= new DateTime(EmployeeCoverages.Year, 1, 1);
        }

        /// <summary>
        /// Reads the employee's name, birth date and gender from UPR00100, along with any "Self"
        /// row in GS_AcaDependents, and rewrites the year's "Self" GS_Aca1095Dependents row with
        /// twelve monthly covered flags. It runs in whatever database the connection is on, which
        /// StoreAca1095Info has already switched to the company.
        /// </summary>
        public void StoreAca1095SelfAsDependent(SqlConnection con, EmpCompGrpInfo empCompGroupInfo)
        {

            if (con.State != ConnectionState.Open) { con.Open(); }
            using (var cmd = new SqlCommand(@"select u.LASTNAME, u.FRSTNAME, u.MIDLNAME, u.BRTHDATE, u.GENDER, d.DependentNumber, d.DependentID from UPR00100 u left join GS_AcaDependents d on u.EMPLOYID = d.EmployeeID and d.Relationship = 'Self' where u.EMPLOYID = @EmployeeID", con))
            {
                cmd.Parameters.AddWithValue("@EmployeeID", empCompGroupInfo.EmployeeID);

                string lastName = "";
                string firstName = "";
                string middleName = "";
                DateTime DOB = new DateTime(1900, 1, 1);
                string gender = "";
                int dependentID = -1;
                int depNumber = -1;

                using (GSSqlDataReader2 dr = (GSSqlDataReader2)cmd.ExecuteReader())
                    if (dr.Read())
                    {
                        lastName = dr.GetString("LASTNAME");
                        firstName = dr.GetString("FRSTNAME");
                        middleName = dr.GetString("MIDLNAME");
                        DOB = dr.GetDateTime("BRTHDATE");
                        // A gender code of "1" is stored as Male and any other value as Female.
                        gender = dr.GetString("GENDER").Equals("1") ? "Male" : "Female";
                        // A DependentID or DependentNumber of 0, as when no "Self" dependent row
                        // joined, is stored as -1.
                        dependentID = dr.GetInt("DependentID") != 0 ? dr.GetInt("DependentID") : -1;
                        depNumber = dr.GetInt("DependentNumber") != 0 ? dr.GetInt("DependentNumber") : -1;
                    }
                    else
                    {
                        // When the employee is not in UPR00100, the method returns before the
                        // delete, so an existing Self row for the year stays as it was.
                        return;
                    }

                int year = EmployeeCoverages.Year;

                //now upsert the data into GS_Aca1095Dependents
                cmd.Parameters.Clear();
                // Removes only the "Self" row for this employee and year; other dependents' rows
                // are left alone.
                cmd.CommandText = "DELETE FROM GS_Aca1095Dependents WHERE EmployeeID = @EmployeeID AND [Year] = @year AND Relationship = @self";
                cmd.Parameters.AddWithValue("@year", year);
                cmd.Parameters.AddWithValue("@self", "Self");
                cmd.Parameters.AddWithValue("@EmployeeID", empCompGroupInfo.EmployeeID);
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();

                // Column names and matching parameter names are built side by side, so adding a
                // column only needs one more pair and one parameter.
                var parameterNames = new List<string>();
                var parameterValues = new List<string>();

                parameterNames.Add("AcaDependentID"); parameterValues.Add("@AcaDependentID");
                cmd.Parameters.AddWithValue("@AcaDependentID", dependentID);

                parameterNames.Add("EmployeeID"); parameterValues.Add("@EmployeeID");
                cmd.Parameters.AddWithValue("@EmployeeID", empCompGroupInfo.EmployeeID);
                parameterNames.Add("DependentNumber"); parameterValues.Add("@DependentNumber");
                cmd.Parameters.AddWithValue("@DependentNumber", depNumber);
                parameterNames.Add("FirstName"); parameterValues.Add("@FirstName");
                cmd.Parameters.AddWithValue("@FirstName", firstName);
                parameterNames.Add("MiddleName"); parameterValues.Add("@MiddleName");
                cmd.Parameters.AddWithValue("@MiddleName", middleName);
                parameterNames.Add("LastName"); parameterValues.Add("@LastName");
                cmd.Parameters.AddWithValue("@LastName", lastName);
                parameterNames.Add("SocialSecurityNumber"); parameterValues.Add("@SocialSecurityNumber");
                cmd.Parameters.AddWithValue("@SocialSecurityNumber", SSN);
                parameterNames.Add("BirthDate"); parameterValues.Add("@BirthDate");
                cmd.Parameters.AddWithValue("@BirthDate", DOB);
                parameterNames.Add("Gender"); parameterValues.Add("@Gender");
                cmd.Parameters.AddWithValue("@Gender", gender);
                parameterNames.Add("Relationship"); parameterValues.Add("@Relationship");
                cmd.Parameters.AddWithValue("@Relationship", Relationships.Self.ToString());
                parameterNames.Add("Year"); parameterValues.Add("@Year");
                cmd.Parameters.AddWithValue("@Year", year);

                for (int i = 0; i < 12; i++)
                {
                    parameterNames.Add(string.Format("Month{0}Covered", (i + 1))); parameterValues.Add(string.Format("@Month{0}Covered", (i + 1)));
                    // Any() runs right away inside each pass of the loop, so the lambda sees the
                    // current month index. A month's flag is true when any self-insured enrolled
                    // coverage overlaps that month.
                    cmd.Parameters.Add(string.Format("@Month{0}Covered", (i + 1)), SqlDbType.Bit).Value = EmployeeCoverages.Coverages.Any(d => EnrolledInSelfInsuredOneDayOfMonth(d, year, i));
                }

                cmd.CommandText = string.Format("INSERT INTO GS_Aca1095Dependents ({0}) VALUES ({1})", string.Join(",", parameterNames.ToArray()), string.Join(",", parameterValues.ToArray()));

                cmd.ExecuteNonQuery();
            }
        }

        private bool EnrolledInSelfInsuredOneDayOfMonth(EmployeeCoverageInformation d, int year, int month)
        {
            // The month is a 0-based index; for example, 2 gives 1 March to 31 March.
            DateTime monthFirstDay = new DateTime(year, month + 1, 1);
            DateTime monthLastDay = monthFirstDay.AddMonths(1).AddDays(-1);
            DateTime coverageEndDate = d.CoverageEndDate == new DateTime(1900, 1, 1) ? new DateTime(2099, 12, 31) : d.CoverageEndDate;
            // The end date is capped at TerminatedDate. For example, with termination on 15 March,
            // March still counts as covered but April does not.
            if (coverageEndDate > TerminatedDate)
            {
                coverageEndDate = TerminatedDate;
            }

            return d.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled && d.Coverage.IsSelfInsuredCoverage && d.CoverageStartDate <= monthLastDay && coverageEndDate >= monthFirstDay;
        }

        public bool CoverageOffered
        {
            get
            {
                // Coverage counts as offered unless the combined status list contains
                // SelfNotCovered.
                return !CoverageStatus.Contains(AcaCoverageStatus.SelfNotCovered);
            }
        }

        /// <summary>
        /// Runs the self minimum-essential-coverage availability for each month through
        /// GetFriendlyRangeBreakdownString and joins the runs with commas; the dependent, minimum
        /// value and affordability properties below differ only in which monthly list they read.
        /// </summary>
        public string MECSelfReportDescription
        {
            get
            {
                // format something like "SelfInsured Jan-Feb, Employer March, SelfInsured April-June, No Choice July-December"
                List<string> yearlyBreakdownDescriptions = new List<string>();

                // This start value is only a placeholder; the helper replaces it with January's
                // value on the first pass.
                AcaCoverageAvailability currentStatus = AcaCoverageAvailability.NoCoverageRequired;
                int startMonth = 0;

                for (int i = 0; i < 12; i++)
                {
                    AcaCoverageAvailability currentCoverageStatus = EmployeeCoverages.FullYearMonthlyBreakdown.MinimumEssentialCoverageSelfBreakdown.AvailabilityByMonth[i];
                    GetFriendlyRangeBreakdownString(yearlyBreakdownDescriptions, ref currentStatus, ref startMonth, i, currentCoverageStatus);
                }

                return string.Join(", ", yearlyBreakdownDescriptions.ToArray());
            }
        }

        public string MECSDepReportDescription
        {
            get
            {
                // format something like "SelfInsured Jan-Feb, Employer March, SelfInsured April-June, No Choice July-December"
                List<string> yearlyBreakdownDescriptions = new List<string>();

                AcaCoverageAvailability currentStatus = AcaCoverageAvailability.NoCoverageRequired;
                int startMonth = 0;

                for (int i = 0; i < 12; i++)
                {
                    AcaCoverageAvailability currentCoverageStatus = EmployeeCoverages.FullYearMonthlyBreakdown.MinimumEssentialCoverageDependentsBreakdown.AvailabilityByMonth[i];
                    GetFriendlyRangeBreakdownString(yearlyBreakdownDescriptions, ref currentStatus, ref startMonth, i, currentCoverageStatus);
                }

                return string.Join(", ", yearlyBreakdownDescriptions.ToArray());
            }
        }

        public string MinValReportDescription
        {
            get
            {
                // format something like "SelfInsured Jan-Feb, Employer March, SelfInsured April-June, No Choice July-December"
                List<string> yearlyBreakdownDescriptions = new List<string>();

                AcaCoverageAvailability currentStatus = AcaCoverageAvailability.NoCoverageRequired;
                int startMonth = 0;

                for (int i = 0; i < 12; i++)
                {
                    AcaCoverageAvailability currentCoverageAvailability = EmployeeCoverages.FullYearMonthlyBreakdown.MinimumValueBreakdown.AvailabilityByMonth[i];
                    GetFriendlyRangeBreakdownString(yearlyBreakdownDescriptions, ref currentStatus, ref startMonth, i, currentCoverageAvailability);
                }

                return string.Join(", ", yearlyBreakdownDescriptions.ToArray());
            }
        }

        /// <summary>
        /// Groups runs of equal availability. When the value changes at month i, it closes the run
        /// that ended at i - 1, and at i = 11 it closes the last run. For example, A for January to
        /// March and B for April to December gives two entries, one for January-March and one for
        /// April-December.
        /// </summary>
        private void GetFriendlyRangeBreakdownString(List<string> yearlyBreakdownDescriptions, ref AcaCoverageAvailability currentStatus, ref int startMonth, int i, AcaCoverageAvailability currentCoverageAvailability)
        {
            if (i == 0)
            {
                currentStatus = currentCoverageAvailability;
            }

            if (currentStatus != currentCoverageAvailability)
            {
                // coverage status switched.  add past entry to description, update start month and current status
                yearlyBreakdownDescriptions.Add(GetMonthlyRangeCoverageDescription(startMonth, i - 1, currentStatus));

                currentStatus = currentCoverageAvailability;
                startMonth = i;
            }
            if (i == 11)
            {
                yearlyBreakdownDescriptions.Add(GetMonthlyRangeCoverageDescription(startMonth, i, currentStatus));
            }
        }

        public string AffordabilityReportDescription
        {
            get
            {
                // format something like "SelfInsured Jan-Feb, Employer March, SelfInsured April-June, No Choice July-December"
                List<string> yearlyBreakdownDescriptions = new List<string>();

                AcaCoverageAvailability currentStatus = AcaCoverageAvailability.NoCoverageRequired;
                int startMonth = 0;

                for (int i = 0; i < 12; i++)
                {
                    // Affordability reads SafeHarborCoverageAvailabilityBreakdown by index, not an
                    // AvailabilityByMonth list.
                    AcaCoverageAvailability currentCoverageAvailability = EmployeeCoverages.FullYearMonthlyBreakdown.SafeHarborCoverageAvailabilityBreakdown[i];
                    GetFriendlyRangeBreakdownString(yearlyBreakdownDescriptions, ref currentStatus, ref startMonth, i, currentCoverageAvailability);
                }

                return string.Join(", ", yearlyBreakdownDescriptions.ToArray());
            }
        }

        /// <summary>
        /// Month names come from DateTime "MMMM" formatting in the current culture, and a one-month
        /// run prints one name instead of a range.
        /// </summary>
        private string GetMonthlyRangeCoverageDescription(int startMonthIndex, int endMonthIndex, AcaCoverageAvailability coverageStatus)
        {
            // use January, February, through December naming
            string startMonth = new DateTime(1900, startMonthIndex + 1, 1).ToString("MMMM");
            string endMonth = new DateTime(1900, endMonthIndex + 1, 1).ToString("MMMM");

            string coverageValue = (EnumStringToString(coverageStatus.ToString()));

            if (startMonth == endMonth)
            {
                return string.Format("{0} {1}", coverageValue, startMonth);
            }
            return string.Format("{0} {1}-{2}", coverageValue, startMonth, endMonth);
        }

        private string EnumStringToString(string rawstring)
        {
            // Puts a space before each uppercase letter unless both of its neighbours are
            // uppercase, so runs of capitals stay together. For example "SelfMECOffered" becomes
            // "Self MEC Offered", and Trim removes the leading space added before the first
            // letter.
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < rawstring.Length; i++)
            {
                bool curCharCapital = char.IsUpper(rawstring[i]);
                bool nextCharCapital = rawstring.Length > (i + 1) ? char.IsUpper(rawstring[i + 1]) : false;
                bool lastCharCapital = (i - 1) >= 0 ? char.IsUpper(rawstring[i - 1]) : false;

                if (curCharCapital && !(nextCharCapital && lastCharCapital))
                {
                    result.Append(' ');
                }
                result.Append(rawstring[i]);
            }

            return result.ToString().Trim();
        }

        /// <summary>
        /// Builds the employee's coverage explanation from the combined status list of the
        /// collection in use. Passing editedCoverages describes edits that have not been saved,
        /// while the safe harbor, periods and employee type still come from this employee.
        /// </summary>
        public string CoverageDescription(bool includeCostToMakeItAffordable = false, EmployeeCoverageCollection editedCoverages = null)
        {
            if (AffordabilityCalculationError)
            {
                // Set by ApplyW2WagesLogic when the wage window ends before it begins; in that
                // case this fixed message replaces all other text.
                return @"ACA Affordability for this employee could not be calculated because this employee has working hours recorded after his or her termination date.  Please check this employee’s termination date and ensure that it is set to be after the last transaction for the employee.";
            }

            EmployeeCoverageCollection coveragesToUse = editedCoverages ?? EmployeeCoverages;

            List<AcaCoverageStatus> effectiveStatusForDescription = coveragesToUse.CompleteCoverageStatus;

            //create the strings to store this break down
            string descriptionMECInfo = "";
            string descriptionMECDependentInfo = "";
            string descriptionMECNeedsToBeProvided = "";
            string mecCoverageIsOfferedString = "";
            string minValueIsOfferedString = "";
            string rateOfPayMissing = "";
            // SelfNotCovered yields "is not" and a minimum essential coverage demand with no
            // dependents clause; otherwise "is" plus a clause saying whether dependents are
            // included.
            if (effectiveStatusForDescription.Contains(AcaCoverageStatus.SelfNotCovered))
            {
                mecCoverageIsOfferedString = "is not";
                descriptionMECInfo = " minimum essential coverage";
            }
            else
            {
                mecCoverageIsOfferedString = "is";
                if (effectiveStatusForDescription.Contains(AcaCoverageStatus.DependentsNotCovered))
                {
                    descriptionMECDependentInfo = " which does not include dependents";
                }
                else
                {
                    descriptionMECDependentInfo = " which does include dependents";
                }
            }

            string isMinimumValueOfferedString = effectiveStatusForDescription.Contains(AcaCoverageStatus.NoMinimumValueOffered) ? "is not" : "is";

            string isAffordableString = effectiveStatusForDescription.Contains(AcaCoverageStatus.NoAffordableOffered) ? "is not" : "is";

            // If minimum value is offered, the affordability clause is kept, and a not-affordable
            // plan also adds the demand for an affordable minimum-value plan; if minimum value is
            // not offered, the affordability clause is dropped and the demand is always added.
            if (isMinimumValueOfferedString == "is")
            {
                if (isAffordableString == "is not")
                {
                    descriptionMECNeedsToBeProvided = " a plan that meets minimum value and is affordable";
                }
                isAffordableString = " that " + isAffordableString + " affordable";
            }
            else
            {
                isAffordableString = "";
                descriptionMECNeedsToBeProvided = " a plan that meets minimum value and is affordable";
            }

            string shouldBeOfferedString = "";
            if (!string.IsNullOrEmpty(descriptionMECInfo) || !string.IsNullOrEmpty(descriptionMECNeedsToBeProvided))
            {
                // " and" joins the two demands only when both are present; for example, both give
                // "should be offered minimum essential coverage and a plan that meets minimum
                // value and is affordable."
                string miniSeparatorString = !string.IsNullOrEmpty(descriptionMECInfo) && !string.IsNullOrEmpty(descriptionMECNeedsToBeProvided) ? " and" : "";
                shouldBeOfferedString = string.Format("This employee should be offered{0}{1}{2}.", descriptionMECInfo, miniSeparatorString, descriptionMECNeedsToBeProvided);
            }

            if (SafeHarborType == AcaSafeHarbor.Afford_RateOfPay && !HasRateOfPayPaycode)
            {
                rateOfPayMissing = " and does not have the specified pay code designated to calculate affordability, which may be the reason they are displaying as having inadequate coverage";
            }

            string safeHarborString;
            switch (SafeHarborType)
            {
                case AcaSafeHarbor.Afford_RateOfPay:
                    safeHarborString = "Rate of Pay";
                    break;
                case AcaSafeHarbor.Afford_PovertyLine:
                    safeHarborString = "Federal Poverty Line";
                    break;
                default:
                    safeHarborString = "W-2 Wages";
                    break;
            }

            string daysAfterHireDescriptionString = "They must be offered coverage 90 days after their hire date.";

            // Replaces the 90-day sentence with the configured offset only when a limited
            // non-assessment period is offered and the day count is not negative.
            if (coveragesToUse.PreLimitedNonAssessOffered && coveragesToUse.DaysAfterHireOffered >= 0)
            {
                daysAfterHireDescriptionString = string.Format("You have set the offer of coverage at {0} days after hire; the IRS requirement is 90 days", coveragesToUse.DaysAfterHireOffered);
            }
            string innerDescription;

            // Three templates: a new employee in a full-time-by-default group whose stability
            // period starts in the future, the same case once it has started, and everyone else.
            // Indexes 0 to 10 below fill the phrases; templates that do not use an index simply
            // ignore it.
            if (EmployeeType == AcaEmployeeType.NewEmployee && MemberOfAutomaticFullTimeGroup && StabilityPeriod.StartDate > DateTime.Now)
            {
                innerDescription = "This employee is a new employee and is a member of a full-time by default group. {10} after their hire date and will be in a full-time stability period that will start on {1} and will end on {2}. ";
            }
            else if (EmployeeType == AcaEmployeeType.NewEmployee && MemberOfAutomaticFullTimeGroup)
            {
                innerDescription = "This employee is a new employee and is a member of a full-time by default group. {10} They are in full-time stability period that started on {1} and will end on {2}. ";
            }
            else
            {
                innerDescription = "This employee is full-time as of {0} and is in a full-time stability period that started on {1} and ends on {2}. ";
            }


            innerDescription += " This employee {3} currently being offered minimum essential coverage{7}. ";
            innerDescription += " This employee {4} being offered minimum value coverage{5}. ";
            innerDescription += "{6}";

            innerDescription += " This employee is assigned to an affordability group using the {8} Safe Harbor{9}.";

            string descriptionToWrite = string.Format(innerDescription, MeasurementPeriod.EndDate.AddDays(1).ToShortDateString(), StabilityPeriod.StartDate.ToShortDateString(), StabilityPeriod.EndDate.ToShortDateString(), mecCoverageIsOfferedString, isMinimumValueOfferedString, isAffordableString, shouldBeOfferedString, descriptionMECDependentInfo, safeHarborString, rateOfPayMissing, daysAfterHireDescriptionString);

            // A Rate of Pay employee disqualified by a salary drop gets this fixed text instead.
            // It does not contain "is not affordable", so no cost sentence follows it.
            if(SafeHarborType == AcaSafeHarbor.Afford_RateOfPay && DisqualifiedFromRateOfPaySalarySafeHarbor)
            {
                descriptionToWrite = "This employee is assigned to an affordability group using the Rate of Pay Safe Harbor, however their salary has decreased and affordability cannot be determined using the Rate of Pay, therefore their affordability is being calculated using the Federal Poverty Line.";
            }

            string toAffordMvp = "";
            // The maximum affordable price sentence is added only when asked for, when the text
            // says coverage is not affordable, and when no missing pay code note is present.
            if(includeCostToMakeItAffordable && descriptionToWrite.Contains("is not affordable") && string.IsNullOrEmpty(rateOfPayMissing))
            {
                toAffordMvp = string.Format(" In order to offer this employee affordable coverage, the monthly Employee Cost must be lower than {0:C} for employee-only minimum value (MVP) coverage. ", coveragesToUse.MaximumAffordablePrice);
            }

            // For a non-full-time employee enrolled in self-insured coverage, the cost sentence is
            // kept only in the current year while the current month is not full-time, and it goes
            // before the self-insured sentence. Clearing toAffordMvp stops it from being added
            // again at the end.
            if(coveragesToUse.WasNonFullTimeEnrolledInSelfInsuredCoverage)
            {
                if(coveragesToUse.Year == DateTime.Now.Year && !coveragesToUse.FullYearMonthlyBreakdown.EligibilityBreakdown.FullYearFullTimeStatus[DateTime.Now.Month - 1])
                {
                    descriptionToWrite += toAffordMvp;
                    descriptionToWrite += string.Format(" This employee is non full-time during this year. They are currently being offered and is enrolled in minimum essential coverage through a self-insured plan{0}.", descriptionMECDependentInfo);
                }
                else
                {
                    descriptionToWrite += string.Format(" This employee has been non full-time during this year. ", descriptionMECDependentInfo);
                }
                toAffordMvp = "";
            }

            return string.Format("{0}{1}", descriptionToWrite, toAffordMvp);
        }

        public List <AcaCoverageStatus> CoverageStatus
        {
            get
            {
                // Passes EmployeeCoverages.CompleteCoverageStatus straight through, so
                // EmployeeCoverages must be set before this is read.
                return EmployeeCoverages.CompleteCoverageStatus;
            }
        }

        public string OverallCoverageStatus
        {
            get
            {
                // Checks run in priority order: no self coverage, then no dependent coverage, then
                // unaffordable or no minimum value, then fully covered; the first match is the
                // status stored with the result row.
                if (EmployeeCoverages.CompleteCoverageStatus.Contains(AcaCoverageStatus.SelfNotCovered))
                {
                    return @"NoCoverage";
                }
                else if (EmployeeCoverages.CompleteCoverageStatus.Contains(AcaCoverageStatus.DependentsNotCovered))
                {
                    return @"NoDependentCoverage";
                }
                else if (
                    EmployeeCoverages.CompleteCoverageStatus.Contains(AcaCoverageStatus.NoAffordableOffered)
                    || EmployeeCoverages.CompleteCoverageStatus.Contains(AcaCoverageStatus.NoMinimumValueOffered))
                {
                    return @"InadequateCoverage";
                }
                return @"FullyCovered";
            }
        }

        /// <summary>
        /// Replaced with a fresh collection by ApplyW2WagesLogic when the wage window is invalid,
        /// and filled with the other record's coverages by CombineDynamicsAcaEmployee.
        /// </summary>
        public EmployeeCoverageCollection EmployeeCoverages { get; set; }
        public EmployeeCoverageCollection HistoricalEmployeeCoverages { get; set; }
        #endregion

        #region Wage Variables
        /// <summary>
        /// W-2 safe harbor returns one entry keyed by EligibilityBreakdown.Year, Rate of Pay
        /// returns the whole per-year dictionary itself rather than a copy, and any other safe
        /// harbor, such as Poverty Line, returns an empty dictionary.
        /// </summary>
        public Dictionary<int, List<MonthlyWage>> WagesForCalc
        {
            get
            {
                Dictionary<int, List<MonthlyWage>> wagesToReturn = new Dictionary<int, List<MonthlyWage>>();
                if (SafeHarborType == AcaSafeHarbor.Afford_W2)
                {
                    wagesToReturn[EligibilityBreakdown.Year] = WagesForYearByMonthFromHistory;
                }
                else if (SafeHarborType == AcaSafeHarbor.Afford_RateOfPay)
                {
                    wagesToReturn = WagesForYearByMonthRateOfPay;
                }
                
                return wagesToReturn;
            }
        }

        private List<MonthlyWage> _wagesForYearByMonthFromHistory;
        /// <summary>
        /// Created on first read as twelve zero months and then filled by
        /// FillYearlyWagesFromHistory or summed by a merge.
        /// </summary>
        public List<MonthlyWage> WagesForYearByMonthFromHistory
        {
            get
            {
                if (_wagesForYearByMonthFromHistory == null)
                {
                    ResetYearlyWagesFromHistory();
                }
                return _wagesForYearByMonthFromHistory;
            }
        }

        private void ResetYearlyWagesFromHistory()
        {
            _wagesForYearByMonthFromHistory = new List<MonthlyWage>();
            for (int i = 0; i < 12; i++)
            {
                _wagesForYearByMonthFromHistory.Add(new MonthlyWage());
            }
        }

        /// <summary>
        /// Adds each month's Federal_Wages_n and tips n columns to the running values, then
        /// ApplyW2WagesLogic replaces all twelve months with one average. A second call therefore
        /// adds onto values that have already been averaged.
        /// </summary>
        public void FillYearlyWagesFromHistory(GSSqlDataReader2 dr, int year, DateTime hireDate)
        {
            // A future year is capped at the current year, so the current-year window rules below
            // apply.
            if (year > DateTime.Now.Year)
            {
                year = DateTime.Now.Year;
            }
            for (int i = 0; i < 12; i++)
            {
                // Wages and tips from this reader row are added month by month into the twelve
                // running totals.
                WagesForYearByMonthFromHistory[i].Wages += dr.GetDecimal("Federal_Wages_" + (i + 1)) + dr.GetDecimal("tips" + (i + 1));
            }
            ApplyW2WagesLogic(year, hireDate);
        }

        /// <summary>
        /// Same as the reader overload, taking the twelve federal wage and tip amounts from the
        /// summary model.
        /// </summary>
        public void FillYearlyWagesFromHistory(AcaW2HoursSummaryModel hours, int year, DateTime hireDate)
        {
            if (year > DateTime.Now.Year)
            {
                year = DateTime.Now.Year;
            }
            for (int i = 0; i < 12; i++)
            {
                WagesForYearByMonthFromHistory[i].Wages += hours.FederalWages[i] + hours.Tips[i];
            }

            ApplyW2WagesLogic(year, hireDate);
        }

        /// <summary>
        /// Picks a month window for the year and sets every month to the average wage inside it.
        /// For example, in May of the current year with wages of 0, 3000, 3000, 3000 and 0 from
        /// January to May and a February hire, the end moves back to April, the window is February
        /// to April, and all twelve months become 9000 / 3 = 3000.
        /// </summary>
        private void ApplyW2WagesLogic(int year, DateTime hireDate)
        {
            int lastNonZeroMonthIndex = 12;
            int terminateMonthIndex = 12;

            if (year == DateTime.Now.Year)
            {
                lastNonZeroMonthIndex = DateTime.Now.Month;

                // Walks back from the current month past months with no positive wages, but never
                // below January.
                while (WagesForYearByMonthFromHistory[lastNonZeroMonthIndex - 1].Wages <= 0 && lastNonZeroMonthIndex > 1)
                {
                    lastNonZeroMonthIndex--;
                }
            }

            // A termination in this year caps the window at the termination month.
            if (TerminatedDate.Year == year)
            {
                terminateMonthIndex = TerminatedDate.Month;
            }

            int timePeriodEndingMonth = Math.Min(terminateMonthIndex, lastNonZeroMonthIndex);
            int timePeriodBeginningMonth = 1;

            if (hireDate.Year == year)
            {
                // The hire test uses the hireDate argument's year, but the starting month comes
                // from CalculatedHireDate.
                timePeriodBeginningMonth = CalculatedHireDate.Month;
            }
            // When run in January for the current year, the window is taken from the previous
            // year's hire and termination months, or January to December when neither falls in
            // that year.
            if (DateTime.Now.Month == 1 && year == DateTime.Now.Year)
            {
                timePeriodBeginningMonth = hireDate.Year == year - 1 ? hireDate.Month : 1;
                timePeriodEndingMonth = TerminatedDate.Year == year - 1 ? TerminatedDate.Month : 12;
            }
            decimal averageTotalWages = 0;

            // A one-month window, a December start or a January end uses just the starting month's
            // wage; if that wage is zero the method returns and leaves the monthly values as they
            // are.
            if (timePeriodEndingMonth == timePeriodBeginningMonth || timePeriodBeginningMonth == 12 || timePeriodEndingMonth == 1)
            {
                averageTotalWages = WagesForYearByMonthFromHistory[timePeriodBeginningMonth - 1].Wages;

                if (averageTotalWages == 0) { return; }
            }
            else
            {
                decimal totalWages = 0;
                for (int i = timePeriodBeginningMonth - 1; i < timePeriodEndingMonth; i++)
                {
                    totalWages += WagesForYearByMonthFromHistory[i].Wages;
                }
                int divisor = timePeriodEndingMonth - timePeriodBeginningMonth + 1;
                // The divisor drops below 1 when the window ends before it begins, for example a
                // March termination with a June hire in the same year. Then the error flag is set,
                // EmployeeCoverages is replaced with a collection marked not offered for all
                // twelve months with NoAffordableOffered added, and the loop below writes 0 wages
                // to every month.
                if (divisor < 1)
                {
                    averageTotalWages = 0;
                    AffordabilityCalculationError = true;
                    EmployeeCoverages = new EmployeeCoverageCollection();
                    List<AcaCoverageAvailability> caovAvailableByMonth = new List<AcaCoverageAvailability>();
                    for (int i = 0; i < 12; i++)
                    {
                        caovAvailableByMonth.Add(AcaCoverageAvailability.CoverageNotOffered);
                    }
                    EmployeeCoverages.FullYearMonthlyBreakdown = new AcaEmployeeCoverageMonthlyBreakdowns(new AcaMonthlyEligibilityBreakdown(year), false, hireDate);
                    CoverageStatus.Add(AcaCoverageStatus.NoAffordableOffered);
                    EmployeeCoverages.FullYearMonthlyBreakdown.SafeHarborCoverageAvailabilityBreakdown = caovAvailableByMonth;
                }
                else
                {
                    // Whole-window average; for example 9000 over three months gives 3000.
                    averageTotalWages = totalWages / divisor;
                }

            }
            // Every month, even those outside the window, is set to the one average.
            for (int i = 0; i < 12; i++)
            {
                WagesForYearByMonthFromHistory[i].Wages = averageTotalWages;
            }
        }

        private Dictionary<int, List<MonthlyWage>> _wagesForYearByMonthRateOfPay;
        /// <summary>
        /// Created on first read with keys for the current year and the three years before it, each
        /// with twelve zero months; ApplyRateOfPayLogic can add earlier years when it spreads a
        /// long check back in time.
        /// </summary>
        public Dictionary<int, List<MonthlyWage>> WagesForYearByMonthRateOfPay
        {
            get
            {
                if (_wagesForYearByMonthRateOfPay == null)
                {
                    ResetYearlyWagesFromRateOfPay();
                }
                return _wagesForYearByMonthRateOfPay;
            }
        }



        private void ResetYearlyWagesFromRateOfPay()
        {
            _wagesForYearByMonthRateOfPay = new Dictionary<int, List<MonthlyWage>>();
            for (int year = DateTime.Now.Year - 3; year <= DateTime.Now.Year; year++)
            {
                
                    _wagesForYearByMonthRateOfPay[year] = new List<MonthlyWage>();
                    for (int i = 0; i < 12; i++)
                    {
                        MonthlyWage mw = new MonthlyWage();
                        _wagesForYearByMonthRateOfPay[year].Add(mw);
                    }
                
            }
        }

        /// <summary>
        /// Set only by ApplyW2WagesLogic; CoverageDescription then returns its fixed error message.
        /// </summary>
        public bool AffordabilityCalculationError { get; private set; }

        /// <summary>
        /// When true, a biweekly salary is annualized with 26 pay periods instead of 24.
        /// </summary>
        public bool UseHigherNumberOfWeeksForCalculatingCost { get; set; }

        /// <summary>
        /// Turns one rate-of-pay reader row into a monthly wage. Rows for years outside the
        /// dictionary are skipped, and so are rows whose pay code is not in the passed employee's
        /// safe harbor group; the company is part of the pay code key only when an aggregate group
        /// is given.
        /// </summary>
        public void FillYearlyWagesFromRateOfPay(GSSqlDataReader2 dr, DateTime hireDate, AcaEmployee emp, string company, AcaAggregateGroup aggGroup = null)
        {
            int year = dr.GetShort("YEAR1");
            if (!WagesForYearByMonthRateOfPay.ContainsKey(year))
            {
                // historical wages - this employee may not exist in this company in the current year
                // so skip trying to look them up because they don't have a rate of pay safe harbor group assigned
                return;
            }

            SafeHarborGroupPayCode paycode = new SafeHarborGroupPayCode(dr.GetString("PAYRCORD").Trim(), aggGroup != null ? company : null);
            // This overload checks the SafeHarborGroup of the emp argument, while the model
            // overload checks this object's own group.
            if (emp.SafeHarborGroup == null || emp.SafeHarborGroup.RateOfPayPaycodes == null || !emp.SafeHarborGroup.RateOfPayPaycodes.Contains(paycode))
            {
                return;
            }
            HasRateOfPayPaycode = true;

            int month = dr.GetInt("Month");
            // PAYUNPER gives the frequency the rate is expressed in and PAYPEROD the check
            // frequency; both are cast straight to AcaFrequency.
            AcaFrequency payPeriodForPayRate = (AcaFrequency)dr.GetShort("PAYUNPER");
            AcaFrequency payPeriodForCheck = (AcaFrequency)dr.GetShort("PAYPEROD");
            MonthlyWage.PayType payType = (MonthlyWage.PayType)dr.GetShort("PAYTYPE");
            decimal payrate = dr.GetDecimal("PayRate");

            ApplyRateOfPayLogic(payType, payPeriodForPayRate, payrate, year, month, payPeriodForCheck);
        }

        /// <summary>
        /// Same filtering and wage logic as the reader overload, with the values taken from the
        /// hours model.
        /// </summary>
        public void FillYearlyWagesFromRateOfPay(AcaRateOfPayHoursModel hours, DateTime hireDate, string company, AcaAggregateGroup aggGroup = null)
        {
            int year = hours.Year;
            if (!WagesForYearByMonthRateOfPay.ContainsKey(year))
            {
                // historical wages - this employee may not exist in this company in the current year
                // so skip trying to look them up because they don't have a rate of pay safe harbor group assigned
                return;
            }

            SafeHarborGroupPayCode paycode = new SafeHarborGroupPayCode(hours.Paycode, aggGroup != null ? company : null);
            if (SafeHarborGroup == null || SafeHarborGroup.RateOfPayPaycodes == null || !SafeHarborGroup.RateOfPayPaycodes.Contains(paycode))
            {
                return;
            }
            HasRateOfPayPaycode = true;

            int month = hours.Month;
            AcaFrequency payPeriodForPayRate = hours.PayPeriodForPayrate;
            AcaFrequency payPeriodForCheck = hours.PayPeriodForCheck;
            MonthlyWage.PayType payType = hours.PayType;
            decimal payrate = hours.PayRate;

            ApplyRateOfPayLogic(payType, payPeriodForPayRate, payrate, year, month, payPeriodForCheck);
        }

        /// <summary>
        /// A salary is annualized by its rate frequency, divided by 12 and stored in the month. Any
        /// other pay type is treated as hourly at 130 hours a month. A new MonthlyWage replaces the
        /// month's value, so the last row seen for a month wins. For example, a biweekly 2000
        /// salary gives 48000 / 12 = 4000, and an hourly rate of 20 gives 2600.
        /// </summary>
        private void ApplyRateOfPayLogic(MonthlyWage.PayType payType, AcaFrequency payPeriodForPayRate, decimal payrate, int year, int month, AcaFrequency payPeriodForCheck)
        {
            if (payType == MonthlyWage.PayType.Salary)
            {
                decimal annualWages = 0;
                // A frequency not listed here leaves the annual amount at 0, so that month is
                // stored as zero wages.
                switch (payPeriodForPayRate)
                {
                    case AcaFrequency.Annually:
                        annualWages = payrate;
                        break;
                    case AcaFrequency.Biweekly:
                        annualWages = payrate * (UseHigherNumberOfWeeksForCalculatingCost ? 26 : 24);
                        break;
                    case AcaFrequency.DailyMisc:
                        annualWages = payrate * 365;
                        break;
                    case AcaFrequency.Monthly:
                        annualWages = payrate * 12;
                        break;
                    case AcaFrequency.Quarterly:
                        annualWages = payrate * 4;
                        break;
                    case AcaFrequency.SemiAnnually:
                        annualWages = payrate * 2;
                        break;
                    case AcaFrequency.SemiMonthly:
                        annualWages = payrate * 24;
                        break;
                    case AcaFrequency.Weekly:
                        annualWages = payrate * 52;
                        break;
                }

                WagesForYearByMonthRateOfPay[year][month - 1] = new MonthlyWage(annualWages / 12, payType);

                // Check Whether or not the pay period is long and if so, spread those wages out over X months,
                // eg. quarterly, semiannual, or annually

                if (payPeriodForCheck == AcaFrequency.Annually || payPeriodForCheck == AcaFrequency.SemiAnnually || payPeriodForCheck == AcaFrequency.Quarterly)
                {
                    int monthSpan;
                    if (payPeriodForCheck == AcaFrequency.Annually)
                    {
                        monthSpan = 12;
                    }
                    else if (payPeriodForCheck == AcaFrequency.Quarterly)
                    {
                        monthSpan = 3;
                    }
                    else //semi annually
                    {
                        monthSpan = 6;
                    }

                    // need to spread the wages across the proper months
                    // for example, December is paid in January, April, July, and October
                    // so January should have 4 months of wages, April 3, July 2, and October 1.

                    // Only back from the current time

                    int currentMonth = month - 1;
                    int currentYear = year;

                    for (int i = 1; i < monthSpan; i++) // already have one month in this check - skip it
                    {
                        // figure out last month of pay
                        if ((currentMonth -= 1) < 0)
                        {
                            currentYear--;
                            currentMonth += 12;
                        }

                        // A year reached by walking back that is not yet in the dictionary gets
                        // twelve zero months before its month is written.
                        if (!WagesForYearByMonthRateOfPay.ContainsKey(currentYear))
                        {
                            _wagesForYearByMonthRateOfPay[currentYear] = new List<MonthlyWage>();
                            for (int j = 0; j < 12; j++)
                            {
                                MonthlyWage mw = new MonthlyWage();
                                _wagesForYearByMonthRateOfPay[currentYear].Add(mw);
                            }
                        }

                        WagesForYearByMonthRateOfPay[currentYear][currentMonth] = new MonthlyWage(annualWages / 12, payType);
                    }
                }
            }
            else
            {
                // assume 130 hours per month
                WagesForYearByMonthRateOfPay[year][month - 1] = new MonthlyWage(payrate * 130, payType);
            }
        }

        private List<decimal> _wagesForYearByMonthFromW2;
        /// <summary>
        /// Resets the private W-2 list to twelve zero months.
        /// </summary>
        private void ResetYearlyWagesFromW2()
        {
            _wagesForYearByMonthFromW2 = new List<decimal>();
            for (int i = 0; i < 12; i++)
            {
                _wagesForYearByMonthFromW2.Add(0);
            }
        }
        [Obsolete]
        public void FillYearlyWagesFromW2(decimal annualWages, DateTime hireDate, int year)
        {
            ResetYearlyWagesFromW2();

            // put something here to manage the case where they didn't actually have wages for the whole year they were there.
            if (annualWages == 0) { return; }
            if (hireDate.Year > year) { return; }

            int divisor = 12;
            if (hireDate.Year == year)
            {
                // if hired this year, change the divisor to just the number of months they were there
                divisor = 12 - hireDate.Month + 1;
            }

            decimal monthlyAmount = annualWages / divisor;

            for (int i = 12 - divisor; i < 12; i++)
            {
                _wagesForYearByMonthFromW2[i] = monthlyAmount;
            }
        }

        #endregion

        #region interface with users and database
        public bool UserWantsToIgnoreEligibilityStatus { get; set; }
        public bool UserWantsToUpdateEligibilityStatus { get; set; }

        /// <summary>
        /// True when the user chose either to update or to ignore the eligibility status.
        /// </summary>
        public bool NeedToPerformUpdate
        {
            get
            {
                return UserWantsToUpdateEligibilityStatus || UserWantsToIgnoreEligibilityStatus;
            }
        }
        public bool UserHasUpdatedThisEligibilityStatus { get; set; }

        /// <summary>
        /// Non-full-time and not-employed statuses never count as changed. A full-time employee
        /// never reviewed by a user counts as changed unless still in an in-progress initial
        /// measurement period, because the outer branch already rules out NonFullTime. Once the
        /// user has set this status it is not reported again, and all other cases go to the base
        /// rule.
        /// </summary>
        public override bool StatusChanged
        {
            get
            {
                if (StatusForThisMeasurementPeriod == AcaEmployeeStatus.NonFullTime || StatusForThisMeasurementPeriod == AcaEmployeeStatus.NotEmployed)
                {
                    return false;
                }
                else
                {
                    // if we have never looked at this employee's status, we don't know if they're changed - user isn't advised
                    // UNLESS they're new and have not officially entered a measurement period (still in initial measurement period)
                    if (!UserHasEverUpdated)
                    {
                        // don't let new employees still in their initial measurement period be advised to enter one.
                        if (IsInitialMeasurementPeriod && MeasurementPeriodIsInProgress)
                        {
                            return false;
                        }
                        else if (StatusForThisMeasurementPeriod != AcaEmployeeStatus.NonFullTime)
                        {
                            return true;
                        }
                    }
                    // if we have an admin-set status, don't advise user - it's already been seen.
                    if (UserHasUpdatedThisEligibilityStatus) { return false; }
                }
                return base.StatusChanged;
            }
        }

        public bool WasFullTimeThisYear
        {
            get
            {
                // False when no eligibility breakdown has been attached yet.
                return EligibilityBreakdown != null && EligibilityBreakdown.WasFullTimeThisYear;
            }
        }
        /// <summary>
        /// Must be set before WagesForCalc is read under the W-2 safe harbor and before
        /// WriteEmployeeDetailToTable, both of which read its Year.
        /// </summary>
        public AcaMonthlyEligibilityBreakdown EligibilityBreakdown { get; set; }

        /// <summary>
        /// Switches to the system database and replaces the GS_AcaReportingCompany row for this SSN
        /// and year, then switches back to the company database that was current. Months with no
        /// reporting company get this employee's CompanyID.
        /// </summary>
        public void WriteReportingCompanyInfo(int year, string systemDB, SqlConnection con)
        {
            string currentCompany = con.Database;
            con.ChangeDatabase(systemDB);

            // Indexed 0 to 11 below, so GetReportingCompanies has to return at least twelve
            // entries.
            List<string> reportingCompanyNames = GetReportingCompanies(year);

            using (var cmd = new SqlCommand("", con))
            {
                cmd.CommandText = "DELETE FROM GS_AcaReportingCompany where SSN = @ssn and [ReportingYear] = @year";
                cmd.Parameters.AddWithValue("@ssn", SSN);
                cmd.Parameters.AddWithValue("@year", year);
                cmd.ExecuteNonQuery();
                cmd.CommandText = @"INSERT INTO [dbo].[GS_AcaReportingCompany]
           ([ReportingYear]
           ,[SSN]
           ,[CompanyMonth1]
           ,[CompanyMonth2]
           ,[CompanyMonth3]
           ,[CompanyMonth4]
           ,[CompanyMonth5]
           ,[CompanyMonth6]
           ,[CompanyMonth7]
           ,[CompanyMonth8]
           ,[CompanyMonth9]
           ,[CompanyMonth10]
           ,[CompanyMonth11]
           ,[CompanyMonth12])
     VALUES
           (@Year
           ,@SSN
           ,@CompanyMonth1
           ,@CompanyMonth2
           ,@CompanyMonth3
           ,@CompanyMonth4
           ,@CompanyMonth5
           ,@CompanyMonth6
           ,@CompanyMonth7
           ,@CompanyMonth8
           ,@CompanyMonth9
           ,@CompanyMonth10
           ,@CompanyMonth11
           ,@CompanyMonth12)";

                // Cleared because the delete's @ssn and @year parameters do not match the insert's
                // names.
                cmd.Parameters.Clear();

                List<SqlParameter> parameters = new List<SqlParameter>();

                parameters.Add(new SqlParameter("@Year", year));
                parameters.Add(new SqlParameter("@SSN", SSN));
                parameters.Add(new SqlParameter("@CompanyMonth1",
                    string.IsNullOrEmpty(reportingCompanyNames[0]) ? CompanyID : reportingCompanyNames[0]));
                parameters.Add(new SqlParameter("@CompanyMonth2",
                    string.IsNullOrEmpty(reportingCompanyNames[1]) ? CompanyID : reportingCompanyNames[1]));
                parameters.Add(new SqlParameter("@CompanyMonth3",
                    string.IsNullOrEmpty(reportingCompanyNames[2]) ? CompanyID : reportingCompanyNames[2]));
                parameters.Add(new SqlParameter("@CompanyMonth4",
                    string.IsNullOrEmpty(reportingCompanyNames[3]) ? CompanyID : reportingCompanyNames[3]));
                parameters.Add(new SqlParameter("@CompanyMonth5",
                    string.IsNullOrEmpty(reportingCompanyNames[4]) ? CompanyID : reportingCompanyNames[4]));
                parameters.Add(new SqlParameter("@CompanyMonth6",
                    string.IsNullOrEmpty(reportingCompanyNames[5]) ? CompanyID : reportingCompanyNames[5]));
                parameters.Add(new SqlParameter("@CompanyMonth7",
                    string.IsNullOrEmpty(reportingCompanyNames[6]) ? CompanyID : reportingCompanyNames[6]));
                parameters.Add(new SqlParameter("@CompanyMonth8",
                    string.IsNullOrEmpty(reportingCompanyNames[7]) ? CompanyID : reportingCompanyNames[7]));
                parameters.Add(new SqlParameter("@CompanyMonth9",
                    string.IsNullOrEmpty(reportingCompanyNames[8]) ? CompanyID : reportingCompanyNames[8]));
                parameters.Add(new SqlParameter("@CompanyMonth10",
                    string.IsNullOrEmpty(reportingCompanyNames[9]) ? CompanyID : reportingCompanyNames[9]));
                parameters.Add(new SqlParameter("@CompanyMonth11",
                    string.IsNullOrEmpty(reportingCompanyNames[10]) ? CompanyID : reportingCompanyNames[10]));
                parameters.Add(new SqlParameter("@CompanyMonth12",
                    string.IsNullOrEmpty(reportingCompanyNames[11]) ? CompanyID : reportingCompanyNames[11]));

                cmd.Parameters.AddRange(parameters.ToArray());
                cmd.ExecuteNonQuery();
            }

            con.ChangeDatabase(currentCompany);
        }

        /// <summary>
        /// Returns twelve company names for the year, each defaulting to this employee's CompanyID
        /// and replaced by the saved row when one exists for the SSN. The caller's database is
        /// restored before returning.
        /// </summary>
        public List<string> GetSavedReportingCompanies(int year, string systemDB, SqlConnection con)
        {
            string currentCompany = con.Database;
            con.ChangeDatabase(systemDB);

            List<string> companyNames = new List<string>();
            for (int i = 1; i <= 12; i++)
            {
                companyNames.Add(CompanyID);
            }

            using (var cmd = new SqlCommand("", con))
            {
                cmd.CommandText = "SELECT * FROM GS_AcaReportingCompany WHERE ReportingYear = @year AND SSN = @ssn";
                cmd.Parameters.AddWithValue("@year", year);
                cmd.Parameters.AddWithValue("@ssn", SSN);

                using (var dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        for (int i = 1; i <= 12; i++)
                        {
                            companyNames[i - 1] = dr.GetString(dr.GetOrdinal("CompanyMonth" + i));
                        }
                    }
                }
            }

            con.ChangeDatabase(currentCompany);

            return companyNames;
        }
        #endregion

        /// <summary>
        /// Replaces the employee's GS_AcaEligibilityDetail row for the breakdown year in the
        /// connection's current database, keyed by this object's EmployeeID.
        /// </summary>
        public void WriteEmployeeDetailToTable(SqlConnection con)
        {
            using (var cmd = new SqlCommand("", con))
            {
                cmd.CommandText = "DELETE FROM GS_AcaEligibilityDetail where EmployeeID = @empid and [Year] = @year";
                cmd.Parameters.AddWithValue("@empid", EmployeeID);
                cmd.Parameters.AddWithValue("@year", EligibilityBreakdown.Year);
                cmd.ExecuteNonQuery();

                cmd.CommandText = @"INSERT INTO [dbo].[GS_AcaEligibilityDetail]
           ([Year]
           ,[EmployeeID]
           ,[Month1FullTime]
           ,[Month2FullTime]
           ,[Month3FullTime]
           ,[Month4FullTime]
           ,[Month5FullTime]
           ,[Month6FullTime]
           ,[Month7FullTime]
           ,[Month8FullTime]
           ,[Month9FullTime]
           ,[Month10FullTime]
           ,[Month11FullTime]
           ,[Month12FullTime])
     VALUES
           (@Year
           ,@EmployeeID
           ,@Month1FullTime
           ,@Month2FullTime
           ,@Month3FullTime
           ,@Month4FullTime
           ,@Month5FullTime
           ,@Month6FullTime
           ,@Month7FullTime
           ,@Month8FullTime
           ,@Month9FullTime
           ,@Month10FullTime
           ,@Month11FullTime
           ,@Month12FullTime)";

                cmd.Parameters.Clear();

                List<SqlParameter> parameters = new List<SqlParameter>();

                parameters.Add(new SqlParameter("@Year", EligibilityBreakdown.Year));
                parameters.Add(new SqlParameter("@EmployeeID", EmployeeID));

                for (int i = 0; i < 12; i++)
                {
                    // A month counts as full-time only if the breakdown says so and the employee
                    // was not terminated before the first of that month; a 1900 TerminatedDate
                    // means not terminated. For example, with termination on 10 April, April can
                    // be full-time but May cannot.
                    parameters.Add(new SqlParameter(string.Format("@Month{0}FullTime", (i + 1)), 
                        EligibilityBreakdown.FullYearFullTimeStatus[i] 
                        && (TerminatedDate == new DateTime(1900, 1, 1) || (TerminatedDate >= new DateTime(EligibilityBreakdown.Year, (i + 1), 1)))));
                }

                cmd.Parameters.AddRange(parameters.ToArray());
                cmd.ExecuteNonQuery();
            }
        }

        public bool HasDependents
        {
            get
            {
                return Dependents.Count > 0;
            }
        }

        /// <summary>
        /// Starts as an empty list; the getter calls this the first time Dependents is read.
        /// </summary>
        private void FillAcaDependents()
        {
            _dependents = new List<AcaDependent>();
        }

        private List<AcaDependent> _dependents;
        public List<AcaDependent> Dependents
        {
            get
            {
                if (_dependents == null)
                {
                    FillAcaDependents();
                }
                return _dependents;
            }
            // Replacing the list also changes what HasDependents and StoreCoverageResult see.
            set { _dependents = value; }
        }

        /// <summary>
        /// Folds another record for the same person into this one, which is kept: company entry,
        /// hours, automatic group membership, the later termination date, wages, coverages and
        /// dependents. The other record's lists are appended, not copied, so both objects then
        /// share the same coverage and dependent objects. Merging an object with itself throws.
        /// </summary>
        public void CombineDynamicsAcaEmployee(DynamicsAcaEmployee employee)
        // this employee should be the one to stay coming out
        // the other employees should be combined into here
        {
            // shouldnt combine with yourself
            if (employee == this) { throw new InvalidOperationException(); }

            // jan 2015 first pay period start date - if there's more than one jan first pay period start date, 
            // set to earliest.  if one of them is empty, set to the one that isn't.
            if (January2015FirstPayPeriodStartDate < new DateTime(2015, 1, 1))
            {
                January2015FirstPayPeriodStartDate = employee.January2015FirstPayPeriodStartDate;
            }
            else if (employee.January2015FirstPayPeriodStartDate >= new DateTime(2015, 1, 1) && January2015FirstPayPeriodStartDate > employee.January2015FirstPayPeriodStartDate) January2015FirstPayPeriodStartDate = employee.January2015FirstPayPeriodStartDate;
            


            IsCombinedEmployee = true;

            // company info
            AddCompanySpecificInfoForCombined(employee.EmployeeCompanyGroup);

            // Each of the other record's hours entries is added through AddAcaHours, not by
            // copying the list.
            List<AcaHours> eeHours = employee.GetAcaHours();
            for (int i = 0; i < eeHours.Count; i++)
            {
                AcaHours h = eeHours[i];
                AddAcaHours(h);
            }

            // Once either record is in an automatic full-time group, the merged employee is too.
            MemberOfAutomaticFullTimeGroup = MemberOfAutomaticFullTimeGroup || employee.MemberOfAutomaticFullTimeGroup;

            if (employee.TerminatedDate > TerminatedDate)
            {
                TerminatedDate = employee.TerminatedDate;
            }

            // The two history wage lists are summed month by month, adding whatever values each
            // holds at this point, averaged or not.
            for (int i = 0; i < 12; i++)
            {
                WagesForYearByMonthFromHistory[i].Wages += employee.WagesForYearByMonthFromHistory[i].Wages;
            }

            foreach (var year in employee.WagesForYearByMonthRateOfPay.Keys)
            {
                if (!WagesForYearByMonthRateOfPay.ContainsKey(year))
                {
                    // Years that only the other record has are started with twelve MonthlyWage
                    // entries, and then the other record's months are added with MonthlyWage's +
                    // operator.
                    WagesForYearByMonthRateOfPay[year] = Enumerable.Repeat(new MonthlyWage(), 12).ToList();
                }

                for (int i = 0; i < 12; i++)
                {
                    WagesForYearByMonthRateOfPay[year][i] += employee.WagesForYearByMonthRateOfPay[year][i];
                }
            }

            if (EmployeeCoverages == null) { EmployeeCoverages = new EmployeeCoverageCollection(); }

            if (employee.EmployeeCoverages != null)
            {
                EmployeeCoverages.Coverages.AddRange(employee.EmployeeCoverages.Coverages);
            }

            if (HistoricalEmployeeCoverages == null) { HistoricalEmployeeCoverages = new EmployeeCoverageCollection(); }

            if (employee.HistoricalEmployeeCoverages != null)
            {
                HistoricalEmployeeCoverages.Coverages.AddRange(employee.HistoricalEmployeeCoverages.Coverages);
            }

            if (employee.Dependents.Count > 0)
            {
                Dependents.AddRange(employee.Dependents);
            }
        }

        /// <summary>
        /// Builds a new snapshot on every read, so later changes to this object are not reflected
        /// in snapshots already stored.
        /// </summary>
        public EmpCompGrpInfo EmployeeCompanyGroup
        {
            get
            {
                return new EmpCompGrpInfo()
                {
                    CompanyID = CompanyID,
                    EmployeeID = EmployeeID,
                    GroupID = MemberOfGroupID,
                    EmployeeClass = EmployeeClass,
                    EmployeeName = EmployeeName,
                    EmploymentType = EmploymentType
                };
            }
        }

        private List<EmpCompGrpInfo> _employeeCompanyGroupInfos;
        /// <summary>
        /// On first read the list is seeded with this employee's own snapshot, so the primary
        /// company comes first; merges then add the other companies.
        /// </summary>
        public List<EmpCompGrpInfo> EmployeeCompanyGroupInfos
        {
            get
            {
                if (_employeeCompanyGroupInfos == null)
                {
                    _employeeCompanyGroupInfos = new List<EmpCompGrpInfo>();
                    _employeeCompanyGroupInfos.Add(EmployeeCompanyGroup);
                }
                return _employeeCompanyGroupInfos;
            }
        }

        private void AddCompanySpecificInfoForCombined(EmpCompGrpInfo eeCombinedInfo)
        {
            // Contains uses EmpCompGrpInfo.Equals, so merging a record with the same employee ID
            // and company again adds nothing.
            if (!EmployeeCompanyGroupInfos.Contains(eeCombinedInfo))
            {
                EmployeeCompanyGroupInfos.Add(eeCombinedInfo);
            }
        }

        /// <summary>
        /// Lowercases the key and compares it with the employee name and with each company entry's
        /// "ID&lt;tab&gt;(COMPANY)" text, so a search can match an employee ID or a company name in
        /// parentheses.
        /// </summary>
        public bool EmployeeMatchesSearchKey(string searchKey)
        {
            searchKey = searchKey.ToLower();
            return EmployeeName.ToLower().Contains(searchKey) || EmployeeCompanyGroupInfos.Any(e => e.ToString().ToLower().Contains(searchKey));
        }

        public bool IsEmployeeMemberOfThisCompany(string companyID)
        {
            // Wraps the trimmed, lowercased ID in parentheses to match the ToString format; for
            // example "ABC" becomes "(abc)" and matches an entry shown as "1001\t(ABC)".
            var companyIdentifier = string.Format("({0})", companyID.ToLower().Trim());

            return EmployeeCompanyGroupInfos.Any(e => e.ToString().ToLower().Contains(companyIdentifier));
        }

        /// <summary>
        /// Backs MeasurementGroup; when set, NextMeasurementPeriodEndDate uses this group's period
        /// instead of the employee's own.
        /// </summary>
        private DynamicsAcaMeasurementGroup eeMeasurementGroup;
        /// <summary>
        /// The full time 'group' this employee has been assigned to - used especially for customers with different fiscal years
        /// that need a MinValue Full Time Group to match their Affordability Full Time Group.
        /// </summary>
        public DynamicsAcaMeasurementGroup MeasurementGroup
        {
            get
            {
                return eeMeasurementGroup;
            }
            set
            {
                eeMeasurementGroup = value;
            }
        }

        /// <summary>
        /// One employee ID, name, class and group per company database, so a merged employee can be
        /// written to each company under that company's own ID.
        /// </summary>
        public class EmpCompGrpInfo
        {
            public string EmployeeID;
            public string EmployeeName;
            public string EmployeeClass;
            public string EmploymentType;
            public string CompanyID;
            public int GroupID;

            public override string ToString()
            {
                // The tab and the parentheses around the company are what EmployeeMatchesSearchKey
                // and IsEmployeeMemberOfThisCompany search in.
                return string.Format("{0}\t({1})", EmployeeID, CompanyID);
            }

            public override bool Equals(object obj)
            {
                // Equality uses only EmployeeID and CompanyID with ordinal, case-sensitive
                // comparison; both IDs on the other object must be non-null.
                EmpCompGrpInfo compInfo = obj as EmpCompGrpInfo;

                if (compInfo == null) { return false; }

                bool eeIDsAreEqual = compInfo.EmployeeID.Equals(this.EmployeeID);
                bool compIDsAreEqual = compInfo.CompanyID.Equals(this.CompanyID);
                return eeIDsAreEqual && compIDsAreEqual;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
    }
}
