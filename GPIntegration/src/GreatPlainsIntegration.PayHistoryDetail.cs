/*
 * Reads Great Plains payroll transaction history and several lookup tables into in-memory
 * collections, then turns the per-employee totals into SUTA, employee-info and 401k contribution
 * rows in MagData. FillUsingTranHist picks a check-date window from the 401k and SUTA options and
 * streams history rows into one ProcHis per employee, plus one WorkSiteHist per location when CES
 * is on. It then calls FillEmployeeStateWorkedOn12th on a second connection, whose per-state weeks
 * and worked-on-the-12th data override the ProcHis values. Finally it walks employees in sorted ID
 * order to update existing SUTA rows and to add one 401k row per bank. The Fill...Hash loaders
 * each clear their collection, read on their own connection and record failures in
 * IntegrationErrors instead of throwing, while GetJobClass scores rows from the table that
 * FillJobClassMap loads.
 */
using Syvetix.GSUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Syvetix
{
    public partial class GreatPlainsIntegration : IIntegration, IDisposable
    {
        /// <summary>
        /// Builds everything in one pass: history rows go into emphis and workSiteHis, percent401ks
        /// is then rebuilt, and the collected totals are written into MagData tables. The progress
        /// bar gets the row count as its maximum and one step per history row.
        /// </summary>
        private void FillUsingTranHist(ProgressBar prog)
        {
            // Both collections are recreated here, so a second call starts from empty totals
            // instead of adding to the previous run.
            emphis = new Hashtable();
            workSiteHis = new Dictionary<string, WorkSiteHist>();
            FillPCNSJobs();
            // SetDates must run first, because BeginDateRange, EndDateRange, FirstOfQuarter and
            // EndOfQuarter below are read from ProcHis after it.
            ProcHis.SetDates(ReportingDate, ReportingPeriodBeginDate, ReportingPeriodEndDate);
            // The default window starts on January 1 of the begin-range year, so year-to-date
            // totals can be gathered. A begin range in May, for example, still reads from January
            // 1 of that year.
            DateTime beginDate = new DateTime(ProcHis.BeginDateRange.Year, 1, 1);
            DateTime endDate = ProcHis.EndDateRange;
            // When only SUTA is on, the window is the reporting quarter plus one extra month. When
            // both options are on, it is the union of the year-to-date and quarter windows. Any
            // other combination keeps the year-to-date default.
            if( BoolInfo("chk401k") == false && 
                BoolInfo("chkSuta") == true ) 
            {
                beginDate = ProcHis.FirstOfQuarter;
                endDate = ProcHis.EndOfQuarter.AddMonths(1);
            }
            else if( BoolInfo("chk401k") == true && 
                     BoolInfo("chkSuta") == true ) 
            {
               // Takes the earlier start. For a quarter beginning in April, January 1 is earlier
               // and is kept, so the quarter is still covered.
               beginDate = (beginDate < ProcHis.FirstOfQuarter) ? beginDate : ProcHis.FirstOfQuarter;
               // Takes the later end, so checks up to one month past the quarter end are still
               // read.
               endDate = (endDate > ProcHis.EndOfQuarter.AddMonths(1)) ? endDate : ProcHis.EndOfQuarter.AddMonths(1);
            }

            // The facility column and its join are added only when binaryStream is set. Any read
            // of BSSI_Facility_ID must therefore also sit behind binaryStream, as it does below.
            string cmdText =
@"
SELECT CHEKDATE, HIST.EMPLOYID, HIST.CHEKNMBR, HIST.PYRLRTYP, HIST.PAYROLCD,
	" + ((binaryStream) ? " BSHIST.BSSI_Facility_ID," : "") + @"
	UNTSTOPY, PAYRATE,
	UPRTRXAM, STATECD, TRXBEGDT, TRXENDDT,
	DAYSWRDK, WKSWRKD, HIST.SUTASTAT,
	EMP.JOBTITLE, EMP.LOCATNID, EMP.GENDER
FROM " + DetermineUPR30300 + @" HIST
" + ((binaryStream) ? " LEFT JOIN B3980230 BSHIST ON HIST.CMRECNUM = BSHIST.CMRECNUM" : "") + @"
INNER JOIN UPR00100 EMP ON EMP.EMPLOYID = HIST.EMPLOYID
WHERE CHEKDATE >= " + SqlUtils.SqlPrep(beginDate);

            // Only the lower bound uses CHEKDATE alone. A row also passes the upper bound when its
            // check date is later but its transaction period ended by endDate.
            cmdText += " AND (CHEKDATE <= " + SqlUtils.SqlPrep(endDate) +
                      " OR TRXENDDT <= " + SqlUtils.SqlPrep(endDate) + ")";

            // Without the 401k option, only rows with PYRLRTYP 1 are read. With it, rows of every
            // PYRLRTYP are read.
            if (!BoolInfo("chk401k"))
            {
                cmdText += " AND HIST.PYRLRTYP = 1";
            }

            // Ordering by TRXBEGDT makes the row with the earliest begin date the first one seen
            // for each check number, which is the row that paycheckdate records.
            cmdText += " ORDER BY TRXBEGDT";

            // Maps a check number to the TRXBEGDT/TRXENDDT range of the first row read for that
            // check. The key is the check number alone, not the employee.
            Hashtable paycheckdate = new Hashtable();

            try
            {
				using (SqlConnection conn = GreatPlains.GetSqlConnection( sqlserver,
                                                                      companyID,
                                                                      userid,
                                                                      password ))
                {
                    // Runs a count query built from the same text first, so the progress bar
                    // maximum is known before the rows are read. The same command object is then
                    // reused with the real query.
                    SqlCommand cmd = new SqlCommand(SqlUtils.GetCountSql(cmdText), conn);
                    cmd.CommandTimeout = COMMANDTIMEOUT;
                    prog.Value = 0;
                    prog.Maximum = Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.CommandText = cmdText;
                    using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string employeeID = reader.GetString("EMPLOYID");
                            DateRange pcnsDateRange = null;

                            string cheknmbr = reader.GetString("CHEKNMBR");
                            // The first row of a check only records its date range. A later row of
                            // the same check with negative UNTSTOPY gets that range as
                            // pcnsDateRange. Every other row passes null.
                            if (!paycheckdate.Contains(cheknmbr))
                            {
                                paycheckdate.Add(cheknmbr, new DateRange(reader.GetDate("TRXBEGDT"), reader.GetDate("TRXENDDT")));
                            }
                            else if (reader.GetDecimal("UNTSTOPY") < 0)
                            {
                                pcnsDateRange = ((DateRange)paycheckdate[cheknmbr]);
                            }

                            // A fresh ProcHis is built for every row, but it is kept only for an
                            // employee seen for the first time. Otherwise the stored instance is
                            // used, so all rows of one employee accumulate into one object.
                            ProcHis his = new ProcHis(mapD401k,
                                                      mapB401k,
                                                      BoolInfo("CalculateSalaryHours"),
                                                      otherinfo);
                            if (emphis.Contains(employeeID))
                            {
                                his = (ProcHis)emphis[employeeID];
                            }
                            else
                            {
                                emphis.Add(employeeID, his);
                            }

                            // CES statistics are grouped by the employee's location. Rows with an
                            // empty LOCATNID add nothing.
                            if (BoolInfo("chkCES"))
                            {
                                string locationID = reader.GetString("LOCATNID");
                                if (locationID.Length > 0)
                                {
                                    if (!workSiteHis.ContainsKey(locationID))
                                    {
                                        workSiteHis.Add(locationID, new WorkSiteHist());
                                    }
                                    workSiteHis[locationID].AddCurrentEmployeeStatistics(companyID, ReportingDate, paytypes, reader, BoolInfo("CalculateSalaryHours"), pcnsJobs);
                                }
                            }

                            // MinValue means no first deduction date is known. A real date is only
                            // set for darwin with company "PHR" when the employee has Darwin info.
                            DateTime firstDeductionDate = DateTime.MinValue;

                            if (darwin &&
                                companyID == "PHR" &&
                                darwinempinfo.Contains(employeeID))
                            {
                                firstDeductionDate = ((DarwinEmployeeInfo)darwinempinfo[employeeID]).FirstEligibleDate;
                            }

                            // With binary stream, the facility ID replaces companyID in
                            // AddHistoryRow only when the facility is non-empty and paytypes has a
                            // key for that facility, employee and payroll code. Every other case
                            // passes companyID.
                            if (binaryStream)
                            {
                                string BSSI_Facility_ID = reader.GetString("BSSI_Facility_ID");
                                if (BSSI_Facility_ID.Length > 0)
                                {
                                    PayTypeKey payTypeKey = new PayTypeKey(BSSI_Facility_ID, employeeID, reader.GetString("PAYROLCD"));
                                    if (!paytypes.ContainsKey(payTypeKey))
                                    {
                                        his.AddHistoryRow(reader, companyID, paytypes, pcnsDateRange, firstDeductionDate);
                                    }
                                    else
                                    {
                                        his.AddHistoryRow(reader, reader.GetString("BSSI_Facility_ID"), paytypes, pcnsDateRange, firstDeductionDate);
                                    }
                                }
                                else
                                {
                                    his.AddHistoryRow(reader, companyID, paytypes, pcnsDateRange, firstDeductionDate);
                                }
                            }
                            else
                            {
                                his.AddHistoryRow(reader, companyID, paytypes, pcnsDateRange, firstDeductionDate);
                            }

                            prog.Increment(1);
                        }
                    }
                }

                // The worked-on-the-12th query runs on a new connection after the reader's
                // connection is closed, and uses the same begin and end dates as the history
                // query.
                using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    FillEmployeeStateWorkedOn12th(beginDate, endDate, conn);
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including one inside FillEmployeeStateWorkedOn12th, is logged
                // and processing continues with whatever totals were gathered. An error that
                // happens before that call leaves employeeStateWorkedOn12 as it was, which the
                // null check further down allows for.
                IntegrationErrors.Add("Unexpected error getting data from UPR30300 (Transaction History).  Error: " +
                                      ex.Message);
            }

            // Contribution percentages are rebuilt only when 401k is on. Only mappings whose
            // MDSField starts with "ContributionAmount" are used, deductions before benefits.
            if (BoolInfo("chk401k"))
            {
                percent401ks.Clear();

                foreach (string key in mapD401k.Keys)
                {
                    Map401k map401k = (Map401k)mapD401k[key];
                    if (map401k.MDSField.StartsWith("ContributionAmount"))
                    {
                        HashFillPercent401ks(map401k.MDSField, key, "Deduction");
                    }
                }

                foreach (string key in mapB401k.Keys)
                {
                    Map401k map401k = (Map401k)mapB401k[key];
                    if (map401k.MDSField.StartsWith("ContributionAmount"))
                    {
                        HashFillPercent401ks(map401k.MDSField, key, "Benefit");
                    }
                }
            }

            // Sorting gives output in string order of employee ID, so "100" comes before "20".
            ArrayList keyArrayList = new ArrayList(emphis.Keys);
            keyArrayList.Sort();
            foreach (string employeeID in keyArrayList)
            {
                ProcHis his = (ProcHis)emphis[employeeID];

                // These two rows are never added. They only carry the key values passed to
                // GetUpdateRows, whose returned rows are the ones edited.
                DataRow drSuta = MagData.EmployeeSutaInfo.NewRow();
                DataRow drEmployeeInfo = MagData.EmployeeInfoTable.NewRow();

                drSuta["CompanyID"] = companyID;
                drEmployeeInfo["CompanyID"] = companyID;
                // For binary stream employees with a known facility, the facility replaces
                // companyID as the key, the same way as for the 401k row below.
                if (binaryStream &&
                    binaryStreamEmpFacilities.ContainsKey(employeeID))
                {
                    drSuta["CompanyID"] = binaryStreamEmpFacilities[employeeID];
                    drEmployeeInfo["CompanyID"] = binaryStreamEmpFacilities[employeeID];
                }
                drSuta["EmployeeID"] = employeeID;
                drEmployeeInfo["EmployeeID"] = employeeID;
                // When a matching employee-info row exists, it replaces the template so its hire
                // dates can be read later. Otherwise the template's empty date fields lead
                // GetHireDateFromEmployeeInfoRow to MinValue.
                DataRow[] drEmployeeUpdate = MagData.EmployeeInfoTable.GetUpdateRows(drEmployeeInfo);
                if (drEmployeeUpdate.Length > 0)
                {
                    drEmployeeInfo = drEmployeeUpdate[0];
                }
                foreach (string state in his.States.Keys)
                {
                    var stateHis = (ProcHis.StateHis)his.States[state];

                    // The same lookup row is reused for each state, with only State changed. A
                    // state with no existing SUTA row is skipped, because no SUTA row is added
                    // here.
                    drSuta["State"] = state;
                    DataRow[] drSutaUpdate = MagData.EmployeeSutaInfo.GetUpdateRows(drSuta);
                    if (drSutaUpdate.Length > 0)
                    {
                        if (BoolInfo("HoursFromHistory"))
                        {
                            // The int cast drops the fraction, so 39.9 hours are stored as 39.
                            drSutaUpdate[0]["HoursWorked"] = (int)stateHis.Hours;
                        }

                        // Weeks worked and the three worked-on-the-12th flags come from the
                        // separate 12th query when it has this employee and state. Otherwise they
                        // come from the ProcHis state totals.
                        if (employeeStateWorkedOn12 != null &&
                            employeeStateWorkedOn12.ContainsKey(employeeID) &&
                            employeeStateWorkedOn12[employeeID].ContainsKey(state))
                        {
                            stateHis = employeeStateWorkedOn12[employeeID][state];
                        }

                        drSutaUpdate[0]["WeeksWorked"] = stateHis.WeeksWorked;
                        drSutaUpdate[0]["WorkedOn12th1"] = stateHis.WorkedOn12th1;
                        drSutaUpdate[0]["WorkedOn12th2"] = stateHis.WorkedOn12th2;
                        drSutaUpdate[0]["WorkedOn12th3"] = stateHis.WorkedOn12th3;

                        // An hourly wage is derived only for Louisiana, only with the SUTA option
                        // and only when the employee has positive LA wages.
                        if (state == "LA" &&
                            BoolInfo("chkSuta") &&
                            his.WagesLA > 0)
                        {
                            // Salaried path: the annual salary is snapped to a whole amount if it
                            // is within 0.05 of it, then divided by 2080 and rounded to cents. For
                            // example, 52000.03 becomes 52000 and then 25.00, while 41600.40 stays
                            // as it is and gives 20.00.
                            if (his.MostRecentSalaryInfoInDateRange != null &&
                                his.MostRecentSalaryInfoInDateRange.AnnualizedSalary > 0)
                            {
                                decimal hourlywages = his.MostRecentSalaryInfoInDateRange.AnnualizedSalary.Value;

                                decimal hourlywagesRounded = decimal.Round(hourlywages, 0, MidpointRounding.AwayFromZero);

                                if (Math.Abs(hourlywagesRounded - hourlywages) < 0.05M)
                                {
                                    hourlywages = hourlywagesRounded;
                                }

                                hourlywages /= 2080;
                                
                                drSutaUpdate[0]["HourlyWages"] = decimal.Round(hourlywages, 2, MidpointRounding.AwayFromZero);
                            }
                            else
                            {

                                // Otherwise the wage is LA wages divided by LA hours. When there
                                // are no hours in the date range but there are piecework
                                // transactions, the hours are replaced by an estimate.
                                decimal wages = his.WagesLA;
                                decimal hours = his.HoursLA;
                                if (wages > 0)
                                {
                                    if (his.HoursDR == 0 &&
                                        his.PieceworkTransactions > 0)
                                    {
                                        // The estimate is 520 hours times the share of the
                                        // reporting period after the hire or rehire date. For a
                                        // 30-day period and a hire 10 days before its end, the
                                        // share is 10/30, giving about 173.33 hours. Hires outside
                                        // the period keep the full 520.
                                        double worked = 1;
                                        DateTime hireDate = GetHireDateFromEmployeeInfoRow(drEmployeeInfo);
                                        if (hireDate > ReportingPeriodBeginDate &&
                                            hireDate <= ReportingPeriodEndDate)
                                        {
                                            int daysInMonth = (ReportingPeriodEndDate - ReportingPeriodBeginDate).Days;
                                            worked = (ReportingPeriodEndDate - hireDate).Days / (double)daysInMonth;
                                        }
                                        hours = (decimal)(520 * worked);
                                    }
                                    // With zero hours, HourlyWages is left unchanged instead of
                                    // dividing by zero.
                                    if (hours > 0)
                                    {
                                        drSutaUpdate[0]["HourlyWages"] = decimal.Round(wages / hours, 2, MidpointRounding.AwayFromZero);
                                    }
                                }
                            }
                        }
                    }
                }

                // One 401k row is built per bank. Every bank row of an employee carries the same
                // gross, excluded, eligible and hours totals. Only the mapped amounts differ.
                foreach (string bank in banks)
                {
                    DataRow dr = MagData.EmployeeContribution401k.NewRow();
                    dr["CompanyID"] = companyID;
                    if (binaryStream &&
                        binaryStreamEmpFacilities.ContainsKey(employeeID))
                    {
                        dr["CompanyID"] = binaryStreamEmpFacilities[employeeID];
                    }
                    dr["EmployeeID"] = employeeID;
                    dr["Type"] = bank;
                    dr["GrossCompensation"] = his.WagesDR;
                    dr["GrossCompensationYTD"] = his.WagesYTD;
                    dr["ExcludedCompensation"] = his.ExcludedDR;
                    dr["ExcludedCompensationYTD"] = his.ExcludedYTD;
                    dr["EligibleCompensation"] = his.EligibleDR;
                    dr["EligibleCompensationYTD"] = his.EligibleYTD;
                    dr["HoursPaid"] = his.HoursDR;
                    dr["HoursPaidYTD"] = his.HoursYTD;

                    if (darwin &&
                        darwinempinfo.Contains(employeeID))
                    {
                        DarwinEmployeeInfo darwinEmployeeInfo = (DarwinEmployeeInfo)darwinempinfo[employeeID];
                        dr["MatchEligibleDate"] = darwinEmployeeInfo.MatchEligibleDate;
                        dr["HighlyCompensatedIndicator"] = darwinEmployeeInfo.HighlyCompensatedIndicator;
                        dr["HighlyCompensatedDesc"] = darwinEmployeeInfo.HighlyCompensatedDesc;
                        dr["KeyEmployeeIndicator"] = darwinEmployeeInfo.KeyEmployeeIndicator;
                    }

                    // MaxValue means ProcHis never saw a deduction, so the column stays empty.
                    if (his.FirstDeduction != DateTime.MaxValue)
                    {
                        dr["FirstEligibleDate"] = his.FirstDeduction;
                    }

                    // For darwin, the stored FirstEligibleDate overrides the deduction-based date.
                    // The Hashtable indexer returns null for an unknown employee, which the check
                    // below handles.
                    if (darwin)
                    {
                        DarwinEmployeeInfo s = (DarwinEmployeeInfo)darwinempinfo[employeeID];

                        if (s != null)
                        {
                            dr["FirstEligibleDate"] = s.FirstEligibleDate;
                        }
                    }
                    
                    if (owners.Contains(employeeID))
                    {

                        dr["OwnerIndicator"] = true;

                        OwnerInfo oi = (OwnerInfo)owners[employeeID];
                        dr["OwnerPercentage"] = oi.Percentage;
                        dr["FamilyCode"] = oi.FamilyCode;
                    }

                    // Percent keys have the form employeeID~ContributionAmountN for N from 1 to 6.
                    // The value for N = 1 also fills BeforeTaxDeferralPercentage.
                    for (int i = 1; i < 7; i++)
                    {
                        if (percent401ks.Contains(employeeID + "~ContributionAmount" + i.ToString()))
                        {
                            if( i == 1 )
                            {
                                dr["BeforeTaxDeferralPercentage"] = percent401ks[employeeID + "~ContributionAmount" + i.ToString()].ToString();
                            }
                            dr["ContributionPercentage" + i.ToString()] = percent401ks[employeeID + "~ContributionAmount" + i.ToString()].ToString();
                        }
                    }

                    // Deduction amounts go into the MDSField column of every mapping whose bank
                    // matches this row. For darwin, the single mapping is replaced by the list in
                    // darMapD401k. Several keys mapped to one field are summed. A DBNull field
                    // starts the sum, and the YTD twin is filled only if the table has such a
                    // column.
                    foreach (string key in mapD401k.Keys)
                    {
                        Map401k map401k = (Map401k)mapD401k[key];
                        ArrayList map401ks = new ArrayList();
                        map401ks.Add(map401k);
                        if (darwin)
                        {
                            map401ks = (ArrayList)darMapD401k[key];
                        }
                        foreach (Map401k finmap401k in map401ks)
                        {
                            if (bank == finmap401k.Bank)
                            {
                                if (dr[finmap401k.MDSField] == DBNull.Value)
                                {
                                    dr[finmap401k.MDSField] = (decimal)his.D401kDR[key];
                                }
                                else
                                {
                                    dr[finmap401k.MDSField] = Convert.ToDecimal(dr[finmap401k.MDSField]) + (decimal)his.D401kDR[key];
                                }
                                if (dr.Table.Columns.Contains(finmap401k.MDSField + "YTD"))
                                {
                                    if (dr[finmap401k.MDSField + "YTD"] == DBNull.Value)
                                    {
                                        dr[finmap401k.MDSField + "YTD"] = (decimal)his.D401kYTD[key];
                                    }
                                    else
                                    {
                                        dr[finmap401k.MDSField + "YTD"] = Convert.ToDecimal(dr[finmap401k.MDSField + "YTD"]) + (decimal)his.D401kYTD[key];
                                    }
                                }
                            }
                        }
                    }
                    // Benefit amounts are added the same way on top of the deductions, so a field
                    // mapped by both a deduction and a benefit holds their sum.
                    foreach (string key in mapB401k.Keys)
                    {
                        Map401k map401k = (Map401k)mapB401k[key];
                        ArrayList map401ks = new ArrayList();
                        map401ks.Add(map401k);
                        if (darwin)
                        {
                            map401ks = (ArrayList)darMapB401k[key];
                        }
                        foreach (Map401k finmap401k in map401ks)
                        {
                            if (bank == finmap401k.Bank)
                            {
                                if (dr[finmap401k.MDSField] == DBNull.Value)
                                {
                                    dr[finmap401k.MDSField] = (decimal)his.B401kDR[key];
                                }
                                else
                                {
                                    dr[finmap401k.MDSField] = Convert.ToDecimal(dr[finmap401k.MDSField]) + (decimal)his.B401kDR[key];
                                }
                                if (dr.Table.Columns.Contains(finmap401k.MDSField + "YTD"))
                                {
                                    if (dr[finmap401k.MDSField + "YTD"] == DBNull.Value)
                                    {
                                        dr[finmap401k.MDSField + "YTD"] = (decimal)his.B401kYTD[key];
                                    }
                                    else
                                    {
                                        dr[finmap401k.MDSField + "YTD"] = Convert.ToDecimal(dr[finmap401k.MDSField + "YTD"]) + (decimal)his.B401kYTD[key];
                                    }
                                }
                            }
                        }
                    }

                    // The 401k row is added only when an employee-info row exists for the same
                    // company and employee. A failure is logged for this row and the loop goes on
                    // to the next bank.
                    try
                    {
                        DataRow drUpdate = MagData.EmployeeInfoTable.NewRow();
                        drUpdate["CompanyID"] = dr["CompanyID"].ToString();
                        drUpdate["EmployeeID"] = dr["EmployeeID"].ToString();
                        if (MagData.EmployeeInfoTable.GetUpdateRows(drUpdate).Length > 0)
                        {
                            MagData.EmployeeContribution401k.AddRow(dr);
                        }
                    }
                    catch (Exception ex)
                    {
                        IntegrationErrors.Add("Error adding 401k info. Error: " + ex.Message);
                    }

                }
            }
        }

        /// <summary>
        /// Returns the later of HireDate and RehireDate. A value that fails to parse counts as
        /// MinValue, so an empty rehire date leaves the hire date, and two empty dates give
        /// MinValue.
        /// </summary>
        private DateTime GetHireDateFromEmployeeInfoRow( DataRow eeInfoRow )
        {
            DateTime hireDate = DateTime.MinValue;
            DateTime rehireDate = DateTime.MinValue;
            DateTime.TryParse( eeInfoRow["HireDate"].ToString(), out hireDate );
            DateTime.TryParse( eeInfoRow["RehireDate"].ToString(), out rehireDate );
            return (hireDate > rehireDate) ? hireDate : rehireDate;
        }
        /// <summary>
        /// Rebuilds employeeStateWorkedOn12 as employee → SUTA state → StateHis. The SQL keeps
        /// checks that have a PYRLRTYP 1 row subject to SUTA with a check date in the range. It
        /// groups each employee's check into one span: the lowest begin date ignoring 1900-01-01,
        /// the highest end date and the highest state code. Each span is added to that employee's
        /// state as weeks worked.
        /// </summary>
        private void FillEmployeeStateWorkedOn12th(DateTime repBegDate, DateTime repEndDate, SqlConnection con)
        {
            employeeStateWorkedOn12 = new Dictionary<string, Dictionary<string, ProcHis.StateHis>>();

            var paytypesFilter = new List<string>();

            // The pay-type list comes from the comma-separated WorkedOn12thPaytypeFilter setting
            // when it is non-empty, otherwise from the default list. Each entry is trimmed and
            // passed as its own @paytypeN parameter, not pasted into the text.
            if (!string.IsNullOrEmpty(otherinfo["WorkedOn12thPaytypeFilter"].ToString()))
            {
                paytypesFilter = new List<string>(otherinfo["WorkedOn12thPaytypeFilter"].ToString().Split(','));
            }
            else
            {
                paytypesFilter = new List<string>() { "1", "2", "6", "7" };
            }

            using (SqlCommand cmd = new SqlCommand(string.Empty, con))
            {
                var paytypeParameters = new List<string>();
                for (int index = 0; index < paytypesFilter.Count; index++)
                {
                    string parameterName = "@paytype" + index.ToString();
                    paytypeParameters.Add(parameterName);
                    cmd.Parameters.AddWithValue(parameterName, paytypesFilter[index].Trim());
                }

                // The clause follows the LEFT JOIN and acts as the outer WHERE. Rows with no
                // matching UPR00400 record count as pay type 1 through ISNULL, so with the default
                // list they are kept, while a setting without "1" drops them.
                string filter = paytypeParameters.Count > 0 ? ("WHERE ISNULL(trxinfo.PAYTYPE, 1) IN (" + string.Join(",", paytypeParameters.ToArray()) + ")") : "";

                cmd.CommandText =
$@"
SELECT trx.EMPLOYID
	,trx.CHEKNMBR
	,MAX(trx.SUTASTAT) AS SutaState
	,MIN(NULLIF(trx.TRXBEGDT, '1900-01-01')) AS BeginDate
	,MAX(trx.TRXENDDT) AS EndDate
FROM {DetermineUPR30300} trx
INNER JOIN (
	SELECT DISTINCT u.EMPLOYID
		,u.CHEKNMBR
	FROM {DetermineUPR30300} u
	INNER JOIN UPR00400 e ON e.PAYRCORD = u.PAYROLCD
		AND e.EMPLOYID = u.EMPLOYID
	WHERE u.PYRLRTYP = 1
		AND e.SBJTSUTA = 1
		AND u.CHEKDATE BETWEEN @begDate
			AND @endDate
	) suta ON suta.EMPLOYID = trx.EMPLOYID
	AND suta.CHEKNMBR = trx.CHEKNMBR
LEFT JOIN UPR00400 trxinfo ON trxinfo.EMPLOYID = trx.EMPLOYID
	AND trx.PAYROLCD = trxinfo.PAYRCORD
	AND trx.PYRLRTYP = 1
	{filter}
GROUP BY trx.EMPLOYID
	,trx.CHEKNMBR";

                // Both dates are bound as parameters here, unlike the history query, which embeds
                // them through SqlPrep.
                cmd.Parameters.AddWithValue("@begDate", repBegDate);
                cmd.Parameters.AddWithValue("@endDate", repEndDate);
                // The logged text shows the parameter names, not their values.
                Logger.WriteToLog($"sql filling up worked on 12th:\n{cmd.CommandText}");
                cmd.CommandTimeout = 120;

                using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                {
                    
                    while (reader.Read())
                    {
                        string employId = reader.GetString("EMPLOYID");

                        DateTime beginDate = reader.GetDate("BeginDate");
                        DateTime endDate = reader.GetDate("EndDate");
                        string sutaState = reader.GetString("SutaState");

                        // Checks with an empty SUTA state add nothing, so such an employee may be
                        // absent and fall back to the ProcHis values above.
                        if (!string.IsNullOrEmpty(sutaState))
                        {
                            if (!employeeStateWorkedOn12.ContainsKey(employId))
                            {
                                employeeStateWorkedOn12.Add(employId, new Dictionary<string, ProcHis.StateHis>());
                            }

                            if (!employeeStateWorkedOn12[employId].ContainsKey(sutaState))
                            {
                                employeeStateWorkedOn12[employId].Add(sutaState, new ProcHis.StateHis());
                            }

                            // AddWeeksWorked is called once per grouped check, adding that check's
                            // begin and end span to the employee's state entry.
                            employeeStateWorkedOn12[employId][sutaState].AddWeeksWorked(beginDate, endDate);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Maps an employee ID and trimmed state to a worksite. When several rows share a key, only
        /// the first one read is kept.
        /// </summary>
        private void FillWorkSiteHash()
        {
            worksites.Clear();

            string sql = "SELECT EMPID, STATE, WORKSITE FROM GSWORKSITES";

            try
            {
				using ( SqlConnection conn = GreatPlains.GetSqlConnection( sqlserver,
																		   companyID,
																		   userid,
																		   password ))
				{
                    SqlCommand cmd = new SqlCommand( sql, conn);
                    using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            EmpStateKey key = new EmpStateKey(reader.GetString("EMPID"), reader.GetString("STATE").Trim());
                            if (!worksites.Contains(key))
                            {
                                worksites.Add(key, reader.GetString("WORKSITE"));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IntegrationErrors.Add("Unexpected error getting data from GSWORKSITES.  Error: " +
                                      ex.Message);
            }
        }

        /// <summary>
        /// Loads the whole GSJOBCLASSMAP table into jobClassMap for the scoring fallback in
        /// GetJobClass. Unlike the other loaders it has no catch, so an error reaches the caller.
        /// </summary>
        private void FillJobClassMap()
        {
            using (SqlConnection sqlConn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                jobClassMap = SqlUtils.ExecuteReader("SELECT JOBTITLE, EMPLOYEECLASS, DEPARTMENT, JOBCLASSIFICATION FROM GSJOBCLASSMAP",
                                                     sqlConn);
            }
        }

        /// <summary>
        /// First queries GSJOBCLASSMAP on every call and returns the classification of the first
        /// row whose trimmed title equals jobtitle or alternativeJobTitle. If none matches, or the
        /// query fails, it scores the rows in jobClassMap instead. The arguments are compared
        /// without trimming.
        /// </summary>
        private string GetJobClass(string jobtitle, string alternativeJobTitle, string empclass, string department)
        {
            try
            {
                using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    SqlCommand cmd = new SqlCommand("SELECT JOBTITLE, JOBCLASSIFICATION FROM GSJOBCLASSMAP", conn);
                    using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string rowJobTitle = reader["JOBTITLE"].ToString().Trim();
                            if (jobtitle == rowJobTitle || alternativeJobTitle == rowJobTitle)
                            {
                                // This direct match returns the classification untrimmed, while
                                // the scoring path below trims it.
                                return reader["JOBCLASSIFICATION"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IntegrationErrors.Add("Error filling JobClass for an Employee via new method. There is a backup so this might not be a problem.  Error: " +
                                      ex.Message);

            }

            // Scoring: a row of ALL/ALL/ALL sets the default, and when there are several, the last
            // one wins. Any other row earns one point each for matching title, class and
            // department. Only a strictly higher score replaces the best, so ties keep the earlier
            // row, and a full score of 3 returns at once. For example, a row matching title and
            // department scores 2.
            int score = 0;
            int hightestScore = 0;
            string classification = "ExecutiveOrSeniorManagers";
            string highestScoreClassification = "";
            foreach (DataRow row in jobClassMap.Rows)
            {
                string rowJobTitle = row["JOBTITLE"].ToString().Trim();
                string rowEmpClass = row["EMPLOYEECLASS"].ToString().Trim();
                string rowDepartment = row["DEPARTMENT"].ToString().Trim();
                string rowClassification = row["JOBCLASSIFICATION"].ToString().Trim();

                //ALL FIELD CHECK
                if (rowJobTitle == "ALL" &&
                    rowEmpClass == "ALL" &&
                    rowDepartment == "ALL")
                {
                    classification = rowClassification;
                }
                else
                //NORMAL SCORING CHECK
                {
                    score = 0;
                    if (rowJobTitle == jobtitle)
                    {
                        score++;
                    }
                    if (rowEmpClass == empclass)
                    {
                        score++;
                    }
                    if (rowDepartment == department)
                    {
                        score++;
                    }
                    
                    if (score > hightestScore)
                    {
                        hightestScore = score;
                        highestScoreClassification = rowClassification;
                        if (hightestScore == 3)
                        {
                            return highestScoreClassification;
                        }
                    }
                }
            }

            // With no row matching any field, the default is returned: the last ALL row, or
            // "ExecutiveOrSeniorManagers" when the table has none.
            if (hightestScore == 0)
            {
                return classification;
            }
            else
            {
                return highestScoreClassification;
            }
        }

        /// <summary>
        /// Flags employees with a PYRLRTYP 2 row for the payroll code in the NMWorkersComp setting.
        /// The row must have a check date in the month up to ReportingDate, or a transaction period
        /// that contains ReportingDate.
        /// </summary>
        private void FillWorkersCompHash()
        {
            workerscomp.Clear();

            string sql =
@"
SELECT DISTINCT EMPLOYID FROM " + DetermineUPR30300 + @"
WHERE PYRLRTYP = 2
AND PAYROLCD = " + SqlUtils.SqlPrep( otherinfo["NMWorkersComp"].ToString()) + @"
AND (CHEKDATE BETWEEN " + SqlUtils.SqlPrep(ReportingDate.AddMonths(-1)) + @" AND " + SqlUtils.SqlPrep(ReportingDate) + @"
OR " + SqlUtils.SqlPrep(ReportingDate) + @" BETWEEN TRXBEGDT AND TRXENDDT)
";

            try
            {
				using ( SqlConnection conn = GreatPlains.GetSqlConnection( sqlserver,
																		   companyID,
																		   userid,
																		   password ))
				{
					SqlCommand cmd = new SqlCommand( sql, conn); using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // DISTINCT returns each employee once, so Add does not meet the same
                            // key twice after the Clear above.
                            workerscomp.Add(reader.GetString("EMPLOYID"), true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IntegrationErrors.Add("Unexpected error getting data for Workers Comp.  Error: " +
                                      ex.Message);
            }
        }

        /// <summary>
        /// Maps each owner's employee ID to its percentage and family code, which FillUsingTranHist
        /// copies onto the 401k rows. A repeated EMPLOYEEID makes Add throw, which ends the read
        /// and is logged, keeping the rows read before it.
        /// </summary>
        private void FillOwnersHash()
        {
            owners.Clear();

            string sql = "SELECT EMPLOYEEID, PERCENTAGE, FAMILYCODE FROM GSOWNERS";

            try
            {
				using ( SqlConnection conn = GreatPlains.GetSqlConnection( sqlserver,
																		   companyID,
																		   userid,
																		   password ))
				{
					SqlCommand cmd = new SqlCommand( sql, conn); using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            OwnerInfo oi = new OwnerInfo(reader.GetDecimal("PERCENTAGE"), reader.GetString("FAMILYCODE"));
                            owners.Add(reader.GetString("EMPLOYEEID"), oi);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IntegrationErrors.Add("Unexpected error getting data from GSOWNERS.  Error: " +
                                      ex.Message);
            }
        }
        /// <summary>
        /// Collects officer employee IDs as keys with empty values. As with owners, a repeated ID
        /// makes Add throw and stops the read, which is then logged.
        /// </summary>
        private void FillOfficersHash()
        {
            officers.Clear();

            string sql = "SELECT EMPLOYEEID FROM GSOFFICERS";

            try
            {
				using ( SqlConnection conn = GreatPlains.GetSqlConnection( sqlserver,
																		   companyID,
																		   userid,
																		   password ))
				{
					SqlCommand cmd = new SqlCommand( sql, conn); using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            officers.Add(reader.GetString("EMPLOYEEID"), string.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IntegrationErrors.Add("Unexpected error getting data from GSOFFICERS.  Error: " +
                                      ex.Message);
            }
        }

        /// <summary>
        /// Maps each employee class to its IS1099 flag. When a class appears more than once, only
        /// the first row read is kept.
        /// </summary>
        private void FillNonEmpClassesHash()
        {
            nonempclasses.Clear();

            string sql = "SELECT EMPLOYEECLASS, IS1099 FROM GSNONEMPCLASSES";

            try
            {
				using ( SqlConnection conn = GreatPlains.GetSqlConnection( sqlserver,
																		   companyID,
																		   userid,
																		   password ))
				{
					SqlCommand cmd = new SqlCommand( sql, conn);
                    using (GSSqlDataReader reader = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string empclass = reader.GetString("EMPLOYEECLASS");
                            if (!nonempclasses.ContainsKey(empclass))
                            {
                                nonempclasses.Add(empclass, reader.GetBool("IS1099"));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IntegrationErrors.Add("Unexpected error getting data from GSNONEMPCLASSES.  Error: " +
                                      ex.Message);
            }
        }
    }
}
