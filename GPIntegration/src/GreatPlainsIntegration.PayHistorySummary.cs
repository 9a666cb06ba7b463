/*
 * Copies Great Plains payroll data from SQL Server into the MagData tables, recording problems in
 * IntegrationErrors and carrying on rather than stopping. DeleteEmployeesNotInYearEndInfo removes
 * employees who have no year-end wage record for the reporting year. FillTaxDepositInfo copies tax
 * deposit rows. FillUsingTranHisHead first calls CalculateNonProfitAdjustmentsForCASuta on a
 * shared SqlCommand, which also adds the @ReportingYear parameter that the history query later
 * reuses. It then gathers rows from UPR30301 into one ProcHisHead per employee in the emphishead
 * field, and afterwards writes state W2, non-profit SUTA, local, local other and other-deduction
 * rows from those totals.
 */
using System;
using System.Windows.Forms;
using Syvetix.GSUtils;
using System.Data.SqlClient;
using System.Data;
using Syvetix;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Linq;

namespace Syvetix
{
    public partial class GreatPlainsIntegration : IIntegration, IDisposable
    {
        // PD: we don't always have permissions in GP to delete employees that aren't wanted in the year end so do it ourselves remotely
        private void DeleteEmployeesNotInYearEndInfo(ProgressBar prog)
        {
            // Selects every UPR00100 employee with no UPR10101 row for the reporting year where
            // any of WGTPCOMP, SSECWAGS or MCRWGTPS is above zero. The year is inserted into the
            // SQL text as a number, not passed as a parameter.
            string sql = "SELECT EMPLOYID FROM UPR00100 WHERE EMPLOYID NOT IN " +
                "(SELECT EMPLOYID FROM UPR10101 WHERE RPTNGYR = " + this.ReportingDate.Year.ToString() + " AND (WGTPCOMP > 0 OR SSECWAGS > 0 OR MCRWGTPS > 0))";

            // When darwin is set, the year-end table TWUPR101 is used in place of UPR10101. The
            // name occurs only once in the query, so Replace changes only the subquery.
            if(darwin)
            {
                sql = sql.Replace("UPR10101", "TWUPR101");
            }

            try
            {
                using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    // The bar's maximum comes from a count form of the same query. Employees whose
                    // removal throws skip Increment, so the bar can end short of its maximum.
                    prog.Maximum = SqlUtils.ExecuteScalarInt(SqlUtils.GetCountSql(sql),conn);
                    using (SqlCommand dr = new SqlCommand(sql,conn ))
                    {
                        using (GSSqlDataReader reader = (GSSqlDataReader)dr.ExecuteReader())
                        {
                            while(reader.Read())
                            {
                                string employId = reader.GetString("EMPLOYID");
                                try
                                {
                                    // A probe row holding only the key values (company and
                                    // employee) is built so GetUpdateRows can look up the matching
                                    // MagData rows. It is never added to the table.
                                    DataRow mdsRow = MagData.EmployeeInfoTable.NewRow();
                                    mdsRow["CompanyID"] = this.companyID;
                                    mdsRow["EmployeeID"] = employId;
                                    DataRow[] toDeleteMdsrow = MagData.EmployeeInfoTable.GetUpdateRows(mdsRow);

                                    // Only the first match is removed. An employee with no MagData
                                    // row is passed over without an error.
                                    if (toDeleteMdsrow.Length > 0)
                                    {
                                        MagData.EmployeeInfoTable.Rows.Remove(toDeleteMdsrow[0]);
                                    }
                                    prog.Increment(1);
                                }
                                catch(Exception ex)
                                {
                                    ex.ToString();
                                    // A failure is reported for this employee only, and the reader
                                    // moves on to the next employee.
                                    GreatPlainsIntegration.IntegrationErrors.Add("Error attempting to delete employee '" + employId + "' because they are not in the year end table.");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                // A connection or reader failure ends the pass, and any employees not yet read
                // stay in EmployeeInfoTable.
                GreatPlainsIntegration.IntegrationErrors.Add("Unexpected error getting employees that are not in the year end file for removal.");
            }
}

        /// <summary>
        /// Copies every GSTAXDEPOSITS row into PayrollTaxTable with this company's ID. The query
        /// has no year or company filter, and all four columns are read as strings.
        /// </summary>
        private void FillTaxDepositInfo()
        {
             string taxdeposits = "SELECT STATE, PAIDDATE, TAXWITHHELD, TAXDEPOSITED";
            taxdeposits += " FROM GSTAXDEPOSITS";

            // This notice is added to IntegrationErrors on every call, before any reading and
            // whether or not the load succeeds.
            IntegrationErrors.Add("Tax Deposit Info is being loaded in the MDS.");
            try
            {
                using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    SqlCommand cmd1 = new SqlCommand(taxdeposits, conn);
                    using (GSSqlDataReader read = (GSSqlDataReader)cmd1.ExecuteReader())
                    {
                        while(read.Read())
                        {
                            DataRow mdsrow = MagData.PayrollTaxTable.NewRow();

                            mdsrow["CompanyID"] = companyID;
                            mdsrow["State"] = read.GetString("STATE");
                            mdsrow["WagesPaidDate"] = read.GetString("PAIDDATE");
                            mdsrow["AmountWithheld"] = read.GetString("TAXWITHHELD");
                            mdsrow["AmountDeposited"] = read.GetString("TAXDEPOSITED");
                            // A row that AddRow rejects is reported with its message, and the
                            // remaining deposits are still loaded.
                            try
                            {
                                MagData.PayrollTaxTable.AddRow(mdsrow);
                            }
                            catch(Exception ex)
                            {
                                IntegrationErrors.Add("Error adding payroll tax table info. Error: " + ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception bank)
            {
                IntegrationErrors.Add("Unexpected error getting data from GSTAXDEPOSITS (PayrollTaxDeposits).  Error: " + bank.Message);
            }
        }
        
        /// <summary>
        /// Two phases. First, each UPR30301 row for the reporting year is added to its employee's
        /// ProcHisHead accumulator. Then, once every row has been read, each employee's totals are
        /// written out as MagData rows.
        /// </summary>
        private void FillUsingTranHisHead(ProgressBar prog)
        {
            bool inFw = false;
            try
            {
                // The string compare ignores case. A missing or null FromFormsWizard entry throws,
                // is logged, and leaves inFw false, so the local map is then loaded.
                inFw = (otherinfo["FromFormsWizard"].ToString().ToLower() == "true") ? true : false;
            }
            catch(Exception ex)
            {
                Logger.WriteToLog("Error trying to figure out if I came from the formsWizard", ex);
            }
            if (!inFw)
            {
                Logger.WriteToLog("We are not from the forms wizard so I'm going to use my local mapping table.");
                HashFillLocalMap();
            }
            // The NJ deductions are loaded, and the dates are set on ProcHis, before any
            // AddHistoryHeadRow call uses maplocals, njdeds and those dates.
            HashFillNJDeds();
            ProcHis.SetDates(ReportingDate, ReportingPeriodBeginDate, ReportingPeriodEndDate);
            // A fresh dictionary on each call stops totals from an earlier run being added into
            // this one.
            emphishead = new Dictionary<string, ProcHisHead>();

            try
            {
                using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("", conn))
                    {
                        // This must run before the history query. It adds the @ReportingYear
                        // parameter to cmd, and that parameter stays on the command for both the
                        // count and the read below. A null result, returned when no CA checks
                        // exist, is passed on unchanged.
                        Dictionary<NonProfitAdjustmentKey, decimal> nonProfitCASutaAdjustments = this.CalculateNonProfitAdjustmentsForCASuta(cmd);

                        // One row per employee, payroll record type and pay code for the year,
                        // each with twelve monthly columns for wages, hours, state taxable wages,
                        // local taxable wages and gross wages. Rows come sorted by PYRLRTYP from
                        // high to low, then by EMPLOYID.
                        string sql = @"
SELECT ph.EMPLOYID, ph.PYRLRTYP, ph.PAYROLCD,
	MTDWAGES_1, MTDWAGES_2, MTDWAGES_3, MTDWAGES_4, MTDWAGES_5, MTDWAGES_6, MTDWAGES_7, MTDWAGES_8, MTDWAGES_9, MTDWAGES_10, MTDWAGES_11, MTDWAGES_12,
	MTDHOURS_1, MTDHOURS_2, MTDHOURS_3, MTDHOURS_4, MTDHOURS_5, MTDHOURS_6, MTDHOURS_7, MTDHOURS_8, MTDHOURS_9, MTDHOURS_10, MTDHOURS_11, MTDHOURS_12,
	STXBLWGS_1, STXBLWGS_2, STXBLWGS_3, STXBLWGS_4, STXBLWGS_5, STXBLWGS_6, STXBLWGS_7, STXBLWGS_8, STXBLWGS_9, STXBLWGS_10, STXBLWGS_11, STXBLWGS_12,
	LCTXBLWG_1, LCTXBLWG_2, LCTXBLWG_3, LCTXBLWG_4, LCTXBLWG_5, LCTXBLWG_6, LCTXBLWG_7, LCTXBLWG_8, LCTXBLWG_9, LCTXBLWG_10, LCTXBLWG_11, LCTXBLWG_12,
	GROSWAGS_1, GROSWAGS_2, GROSWAGS_3, GROSWAGS_4, GROSWAGS_5, GROSWAGS_6, GROSWAGS_7 , GROSWAGS_8, GROSWAGS_9, GROSWAGS_10, GROSWAGS_11, GROSWAGS_12
FROM UPR30301 ph
LEFT JOIN UPR00900 ps on ps.EMPLOYID = ph.EMPLOYID and ps.YEAR1 = ph.YEAR1
WHERE ph.YEAR1 = @ReportingYear
ORDER BY ph.PYRLRTYP DESC, ph.EMPLOYID
";
                        
                        // The count runs on the same command, so it uses the same @ReportingYear
                        // value and the same COMMANDTIMEOUT as the real read.
                        cmd.CommandText = SqlUtils.GetCountSql(sql);
                        cmd.CommandTimeout = COMMANDTIMEOUT;
                        prog.Value = 0;
                        prog.Maximum = Convert.ToInt32(cmd.ExecuteScalar());

                        cmd.CommandText = sql;
                        string gpInfo = SqlUtils.GetSqlFriendlyInfoFromSqlCommand(cmd, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                        Logger.WriteToLog("\nCalculating wages/hours. If adjustments for non-profit CA Suta are needed they are done on GROSWAGS_X values in code\n" + gpInfo);

                        using (GSSqlDataReader read = (GSSqlDataReader)cmd.ExecuteReader())
                        {
                            while (read.Read())
                            {
                                string employID = read.GetString("EMPLOYID");

                                // A new ProcHisHead is made for every row but is thrown away if
                                // the employee was already seen. This keeps one accumulator per
                                // employee across all of that employee's pay-code rows.
                                ProcHisHead phh = new ProcHisHead();
                                phh.IncludeHoursWithZeroWages = this.BoolInfo("IncludeHoursWithZeroWages");

                                if (emphishead.ContainsKey(employID))
                                {
                                    phh = emphishead[employID];
                                }
                                else
                                {
                                    emphishead.Add(employID, phh);
                                }

                                // Under binaryStream, employees mapped to a facility have their
                                // rows recorded under that facility ID instead of companyID. Other
                                // employees use companyID.
                                if (binaryStream && binaryStreamEmpFacilities.ContainsKey(employID))
                                {
                                    phh.AddHistoryHeadRow(read, binaryStreamEmpFacilities[employID], maplocals, njdeds, paytypes, otherdeds, BoolInfo("NonProfit"), nonProfitCASutaAdjustments);
                                }
                                else
                                {
                                    phh.AddHistoryHeadRow(read, companyID, maplocals, njdeds, paytypes, otherdeds, BoolInfo("NonProfit"), nonProfitCASutaAdjustments);
                                }
                                prog.Increment(1);
                            }
                        }
                    }
                }
            }
            catch (Exception payroll)
            {
                // A failure part-way through still leaves the employees read so far in emphishead,
                // and the second phase below writes them out.
                IntegrationErrors.Add("There was a error reading from the SQL table UPR30301 or UPR30300 (Transaction History Header). Error: " + payroll.Message);
            }

            foreach (string employee in emphishead.Keys)
            {
                // ContainsKey is always true here, because the loop runs over emphishead's own
                // keys.
                ProcHisHead phh = null;
                if (emphishead.ContainsKey(employee))
                {
                    phh = emphishead[employee];
                }
                // This default SUTA row is not added to any table. Further down it serves as a
                // lookup key (company, employee, state) for the tips and hours updates.
                DataRow mdsrow = MagData.EmployeeSutaInfo.NewRow();
                mdsrow["CompanyID"] = this.companyID;
                if (binaryStream && binaryStreamEmpFacilities.ContainsKey(employee))
                {
                    mdsrow["CompanyID"] = binaryStreamEmpFacilities[employee];
                }
                mdsrow["EmployeeID"] = employee;

                // The state list joins the States keys with any StateOthers keys not already
                // present, in that order. For example, States {CA} and StateOthers {NJ, CA} give
                // CA, NJ.
                List<string> allEmployeeStates = new List<string>();
                foreach (string state in phh.States.Keys)
                {
                    allEmployeeStates.Add(state);
                }
                foreach (string otherState in phh.StateOthers.Keys)
                {
                    if(!allEmployeeStates.Contains(otherState))
                    {
                        allEmployeeStates.Add(otherState);
                    }
                }

                foreach (string state in allEmployeeStates)
                {
                    // A state that appears only in StateOthers gets an empty StateHisHead, so it
                    // still produces a state W2 row.
                    if (!phh.States.ContainsKey(state))
                    {
                        phh.States.Add(state, new ProcHisHead.StateHisHead(null, false, null));
                    }
                    ProcHisHead.StateHisHead shh = (ProcHisHead.StateHisHead)phh.States[state];
                    DataRow w2srow = MagData.EmployeeStateW2.NewRow();
                    w2srow["CompanyID"] = this.companyID;
                    if (binaryStream && binaryStreamEmpFacilities.ContainsKey(employee))
                    {
                        w2srow["CompanyID"] = binaryStreamEmpFacilities[employee];
                    }
                    w2srow["EmployeeID"] = employee;
                    w2srow["State"] = state;
                    w2srow["QuarterlyStateWages"] = shh.QuarterlyWages;
                    w2srow["QuarterlyStateTaxWithheld"] = shh.QuarterlyTaxWithheld;

                    // Annual state wages and tax are carried only for CA when chkSuta is on. Every
                    // other case writes "0.00".
                    if (BoolInfo("chkSuta") && state == "CA")
                    {
                        w2srow["AnnualStateWages"] = shh.AnnualWages;
                        w2srow["AnnualStateTaxWithheld"] = shh.AnnualTaxWithheld;
                    }
                    else
                    {
                        w2srow["AnnualStateWages"] = "0.00";
                        w2srow["AnnualStateTaxWithheld"] = "0.00";
                    }
                    
                    // NJ's three miscellaneous amounts come from the StateOthers entry and are
                    // formatted with two decimals.
                    if (state == "NJ" && phh.StateOthers.Contains("NJ"))
                    {
                        ProcHisHead.StateOther so1 = (ProcHisHead.StateOther)phh.StateOthers["NJ"];
                        w2srow["StateW2MiscMoney1"] = so1.StateW2MiscMoney1.ToString("f2");
                        w2srow["StateW2MiscMoney2"] = so1.StateW2MiscMoney2.ToString("f2");
                        w2srow["StateW2MiscMoney3"] = so1.StateW2MiscMoney3.ToString("f2");
                    }
                    // For non-profit SUTA computed from the header, a new row is built for each
                    // state. That row then replaces mdsrow, so the tips and hours lookups below
                    // search with this state's key.
                    if (calcSutaFromHeader && BoolInfo("chkSuta") && BoolInfo("NonProfit"))
                    {
                        mdsrow = MagData.EmployeeSutaInfo.NewRow();
                        mdsrow["CompanyID"] = this.companyID;
                        if (binaryStream && binaryStreamEmpFacilities.ContainsKey(employee))
                        {
                            mdsrow["CompanyID"] = binaryStreamEmpFacilities[employee];
                        }
                        mdsrow["EmployeeID"] = employee;
                        mdsrow["State"] = state;
                        try
                        {
                            // negative wages are zeroed out rather than skipping the SUTA row
                            if (shh.QuarterlySutaWages < 0)
                            {
                                IntegrationErrors.Add("NON PROFIT Employee (" + employee + ") has a negative wage amount of " + shh.QuarterlySutaWages.ToString("c") + " for state " + state + " and will have this amount zeroed out.");
                                shh.QuarterlySutaWages = 0;
                            }
                            // The wage base is keyed by state plus company or facility ID, for
                            // example "CA" + "001" gives "CA001". Without a wage base entry, no
                            // SUTA row is added for that state.
                            if (sutawagebase.ContainsKey(state + mdsrow["CompanyID"].ToString()))
                            {
                            decimal sutabase = (decimal)sutawagebase[state + mdsrow["CompanyID"].ToString()];
                            // Taxable wages for the quarter are whatever wage base remains after
                            // the other quarters, capped at this quarter's wages. For example,
                            // base 7000, annual 9000 and quarter 3000 give other quarters 6000,
                            // remaining base 1000, taxable 1000 and excess 2000. With other
                            // quarters at 8000, max(-1000, 0) makes taxable 0.
                            decimal otherQuartersWages = shh.AnnualSutaWages - shh.QuarterlySutaWages;
                            decimal taxableWages = ((Math.Min(Math.Max(sutabase - otherQuartersWages, 0), shh.QuarterlySutaWages)));

                            mdsrow["QuarterlySutaWages"] = shh.QuarterlySutaWages;
                            // These defaults treat the whole quarter as excess with nothing
                            // taxable. They are kept only for a reimbursable employer, and
                            // otherwise replaced by the split computed above.
                            mdsrow["QuarterlySutaExcessWages"] = shh.QuarterlySutaWages;
                            mdsrow["QuarterlyTaxableWages"] = "0.00";
                            if (!(BoolInfo("ReimbursableEmployer")))
                            {
                                mdsrow["QuarterlyTaxableWages"] = taxableWages;
                                mdsrow["QuarterlySutaExcessWages"] = shh.QuarterlySutaWages - taxableWages;
                            }

                            mdsrow["AnnualSutaWages"] = shh.AnnualSutaWages;
                            // The annual split ignores the reimbursable setting. With base 7000
                            // and annual 9000, taxable is 7000 and excess is 2000. AnnualSutaWages
                            // is not clamped the way the quarterly value is.
                            decimal annualTaxable = Math.Min(sutabase, shh.AnnualSutaWages);
                            mdsrow["AnnualTaxableWages"] = annualTaxable;
                            mdsrow["AnnualSutaExcessWages"] = shh.AnnualSutaWages - annualTaxable;
                            // Weeks and hours start at zero and the worked-on-the-12th flags start
                            // false. HoursFromHistory below may then overwrite the hours.
                            mdsrow["WeeksWorked"] = 0m;
                            mdsrow["HoursWorked"] = 0m;
                            mdsrow["WorkedOn12th1"] = false;
                            mdsrow["WorkedOn12th2"] = false;
                            mdsrow["WorkedOn12th3"] = false;

                            MagData.EmployeeSutaInfo.AddRow(mdsrow);
                            }
                        }
                        catch (Exception ex)
                        {
                            IntegrationErrors.Add("Error adding SUTA wages for NON PROFIT employee (" + employee + ", " + companyID + ") Error: " + ex.Message);
                        }
                    }
                    // For WY, NV and IN, the employee's total Tips is written into the first
                    // existing SUTA row for that state. Nothing happens when no such row exists.
                    // The same employee-level amount goes to each of these states the employee
                    // has.
                    if (state == "WY" || state == "NV" || state == "IN")
                    {
                        mdsrow["State"] = state;
                        DataRow[] tipsrows = MagData.EmployeeSutaInfo.GetUpdateRows(mdsrow);
                        if (tipsrows.Length > 0)
                        {
                            tipsrows[0]["QuarterlyTipIncome"] = phh.Tips;
                        }
                    }

                    try
                    {
                        MagData.EmployeeStateW2.AddRow(w2srow);
                    }
                    catch (Exception ex)
                    {
                        IntegrationErrors.Add("Error adding State wages. Error: " + ex.Message);
                    }

                    // Hours are cut to a whole number and set only when they are positive and a
                    // matching SUTA row exists.
                    if (BoolInfo("HoursFromHistory"))
                    {
                        mdsrow["State"] = state;
                        DataRow[] hoursrows = MagData.EmployeeSutaInfo.GetUpdateRows(mdsrow);
                        if (hoursrows.Length > 0 && phh.Hours > 0)
                        {
                            hoursrows[0]["HoursWorked"] = (int)phh.Hours;
                        }
                    }
                }

                // Each local goes either to EmployeeLocalOther or to EmployeeLocalW2, as
                // IsLocalOther decides. Both paths apply the same "N/A" municipality rule and the
                // same monthly or quarterly choice.
                foreach (LocalKey lk in phh.Locals.Keys)
                {
                    ProcHisHead.LocalHisHead lhh = (ProcHisHead.LocalHisHead)phh.Locals[lk];
                    if(IsLocalOther(lk))
                    {
                        DataRow mdslocalotherrow = MagData.EmployeeLocalOther.NewRow();
                        this.SetCommonLocalInfo(mdslocalotherrow, employee);
                        mdslocalotherrow["State"] = lk.State;
                        mdslocalotherrow["LocalCode"] = lk.Local;
                        mdslocalotherrow["MunicipalityCode"] = string.Empty;
                        // A municipality of "N/A" means there is none, so the code stays empty.
                        // For PA the raw municipality is also copied into the PSD column.
                        if (lk.Municipality != "N/A")
                        {
                            mdslocalotherrow["MunicipalityCode"] = lk.Municipality;
                        }
                        if (lk.State == "PA")
                        {
                            mdslocalotherrow["oPSDCode"] = lk.Municipality;
                        }
                        // Worksite address fields are filled only when the employee has an entry
                        // in lookupEmployeeAddressWorksiteInfo. Otherwise they are left unset.
                        if (lookupEmployeeAddressWorksiteInfo.ContainsKey(employee))
                        {
                            EmployeeAddressWorksite address = lookupEmployeeAddressWorksiteInfo[employee];
                            mdslocalotherrow["ohAddress1"] = address.Address1;
                            mdslocalotherrow["ohAddress2"] = address.Address2;
                            mdslocalotherrow["ohCity"] = address.City;
                            mdslocalotherrow["ohState"] = address.State;
                            mdslocalotherrow["ohZip"] = address.Zip;
                            mdslocalotherrow["ohZipExtension"] = address.ZipExtension;
                        }

                        mdslocalotherrow["TaxType"] = GetLocalOtherTaxType(lk);
                        // chkMonthlyLocal fills the monthly columns instead of the quarterly ones.
                        // The annual columns are filled in either case.
                        if (BoolInfo("chkMonthlyLocal"))
                        {
                            mdslocalotherrow["MonthlyOtherLocalWages"] = lhh.MonthlyWages;
                            mdslocalotherrow["MonthlyOtherLocalTaxWithheld"] = lhh.MonthlyTaxWithheld;
                        }
                        else
                        {
                            mdslocalotherrow["QuarterlyOtherLocalWages"] = lhh.QuarterlyWages;
                            mdslocalotherrow["QuarterlyOtherLocalTaxWithheld"] = lhh.QuarterlyTaxWithheld;
                        }
                        mdslocalotherrow["AnnualOtherLocalWages"] = lhh.AnnualWages;
                        mdslocalotherrow["AnnualOtherLocalTaxWithheld"] = lhh.AnnualTaxWithheld;

                        try
                        {
                            // Rows are added only when there is activity. In monthly mode that
                            // means monthly wages above zero; otherwise the annual and quarterly
                            // wages and tax must sum above zero. A negative part can therefore be
                            // hidden by a positive one.
                            if (BoolInfo("chkMonthlyLocal"))
                            {
                                if (lhh.MonthlyWages > 0) MagData.EmployeeLocalOther.AddRow(mdslocalotherrow);
                            }
                            else
                            {
                                if ((lhh.AnnualWages + lhh.AnnualTaxWithheld + lhh.QuarterlyTaxWithheld + lhh.QuarterlyWages) > 0)
                                    MagData.EmployeeLocalOther.AddRow(mdslocalotherrow);
                            }
                        }
                        catch (Exception ex)
                        {
                            IntegrationErrors.Add("Error adding local other wages. Error: " + ex.Message);
                        }
                    }
                    else
                    {

                        DataRow mdslocalrow = MagData.EmployeeLocalW2.NewRow();
                        this.SetCommonLocalInfo(mdslocalrow, employee);
                        mdslocalrow["State"] = lk.State;
                        mdslocalrow["LocalCode"] = lk.Local;
                        
                        if (lookupEmployeeAddressWorksiteInfo.ContainsKey(employee))
                        {
                            EmployeeAddressWorksite address = lookupEmployeeAddressWorksiteInfo[employee];
                            mdslocalrow["lhAddress1"] = address.Address1;
                            mdslocalrow["lhAddress2"] = address.Address2;
                            mdslocalrow["lhCity"] = address.City;
                            mdslocalrow["lhState"] = address.State;
                            mdslocalrow["lhZip"] = address.Zip;
                            mdslocalrow["lhZipExtension"] = address.ZipExtension;
                        }

                        mdslocalrow["MunicipalityCode"] = string.Empty;
                        if (lk.Municipality != "N/A")
                        {
                            // Act 32 locals report their mapped GS local tax code as the
                            // municipality, in place of the GP municipality.
                            if(IsAct32(lk))
                            {
                                mdslocalrow["MunicipalityCode"] = lk.GSLocalTaxCodeMapping.GSLocalTaxCode;
                            }
                            else
                            {
                                mdslocalrow["MunicipalityCode"] = lk.Municipality;
                            }
                        }

                        if (lk.State == "PA")
                        {
                            mdslocalrow["PSDCode"] = lk.Municipality;
                        }

                        mdslocalrow["LocalityName"] = lk.LocalityName;
                        // Act 32 and Atlas locals take their tax type from the code mapping. Any
                        // other local uses its own TaxType.
                        if(IsAct32(lk) || IsAtlasTaxCode(lk))
                        {
                            mdslocalrow["LocalTaxType"] = lk.GSLocalTaxCodeMapping.LocalTaxType;
                        }
                        else
                        {
                            mdslocalrow["LocalTaxType"] = lk.TaxType.ToString();
                        }
                        if (BoolInfo("chkMonthlyLocal"))
                        {
                            mdslocalrow["MonthlyLocalWages"] = lhh.MonthlyWages;
                            mdslocalrow["MonthlyLocalTaxWithheld"] = lhh.MonthlyTaxWithheld;
                        }
                        else
                        {
                            mdslocalrow["QuarterlyLocalWages"] = lhh.QuarterlyWages;
                            mdslocalrow["QuarterlyLocalTaxWithheld"] = lhh.QuarterlyTaxWithheld;
                        }
                        // A reporting date of December 31 zeroes the annual local amounts for
                        // every state except PA.
                        if (ReportingDate.Month == 12 && ReportingDate.Day == 31 && mdslocalrow["State"].ToString() != "PA")
                        {
                            mdslocalrow["AnnualLocalWages"] = 0;
                            mdslocalrow["AnnualLocalTaxWithheld"] = 0;
                        }
                        else
                        {
                            mdslocalrow["AnnualLocalWages"] = lhh.AnnualWages;
                            mdslocalrow["AnnualLocalTaxWithheld"] = lhh.AnnualTaxWithheld;
                        }

                        try
                        {
                            if (BoolInfo("chkMonthlyLocal"))
                            {
                                if (lhh.MonthlyWages > 0) MagData.EmployeeLocalW2.AddRow(mdslocalrow);
                            }
                            else
                            {
                                if ((lhh.AnnualWages + lhh.AnnualTaxWithheld + lhh.QuarterlyTaxWithheld + lhh.QuarterlyWages) > 0)
                                    MagData.EmployeeLocalW2.AddRow(mdslocalrow);
                            }
                        }
                        catch (Exception ex)
                        {
                            IntegrationErrors.Add("Error adding local wages. Error: " + ex.Message);
                        }
                    }
                }

                // Each other-deduction total becomes one row. The amount column is named by
                // od.DeductionAmount, and chkQuarterlyLocal chooses the quarterly or the annual
                // figure.
                foreach (ProcHisHead.OtherDedHisHead od in phh.OtherDeds)
                {
                    DataRow mdsodrow = MagData.EmployeeOtherDeduction.NewRow();
                    mdsodrow["CompanyID"] = this.companyID;
                    if (binaryStream && binaryStreamEmpFacilities.ContainsKey(employee))
                    {
                        mdsodrow["CompanyID"] = binaryStreamEmpFacilities[employee];
                    }
                    mdsodrow["EmployeeID"] = employee;
                    mdsodrow["Type"] = od.Type;
                    mdsodrow["OtherDeductionCode"] = od.OtherDed;
                    mdsodrow["MunicipalityCode"] = od.MunicipalityCode;
                    mdsodrow[od.DeductionAmount] = (this.BoolInfo("chkQuarterlyLocal") ? od.QuarterlyDeduction : od.AnnualDeduction);
                    try
                    {
                        MagData.EmployeeOtherDeduction.AddandCombine(mdsodrow);
                    }
                    catch (Exception ex)
                    {
                        IntegrationErrors.Add("Error adding other deduction amounts. Error: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a signed adjustment for each employee and check month, counting only checks that
        /// carry a CA pay code in the reporting year. It returns null when there are no such
        /// checks. After an exception it returns whatever had been gathered by then.
        /// </summary>
        private Dictionary<NonProfitAdjustmentKey, decimal> CalculateNonProfitAdjustmentsForCASuta(SqlCommand cmd)
        {
            // we only need to consider CA checks when considering non profit statuses
            var validCaliforniaChecksToConsider = new HashSet<string>();

            var causalNonProfitEmployeeAdjustments = new Dictionary<NonProfitAdjustmentKey, decimal>();

            string log = string.Empty;
            try
            {
                // Adding @ReportingYear here also serves the caller's later history query on the
                // same command. The value is the year as a string.
                string gpTaxTranDetail = "SELECT DISTINCT CHEKNMBR FROM UPR30300 WHERE PAYROLCD = 'CA' AND YEAR1 = @ReportingYear";
                cmd.Parameters.AddWithValue("ReportingYear", ReportingDate.Year.ToString());
                cmd.CommandText = gpTaxTranDetail;
                string gpInfo = SqlUtils.GetSqlFriendlyInfoFromSqlCommand(cmd, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                using (GSSqlDataReader read = (GSSqlDataReader)cmd.ExecuteReader())
                {
                    while (read.Read())
                    {
                        validCaliforniaChecksToConsider.Add(read.GetString("CHEKNMBR"));
                    }
                }
                if (validCaliforniaChecksToConsider.Count > 0)
                {
                    // The log text is built up and written once at the end. After an exception it
                    // is written instead by the catch, with the error added.
                    log = "Found checks for Non-Profit CA SUTA. Going to make adjustments to wages." + Environment.NewLine + gpInfo + Environment.NewLine;
                }
                else
                {
                    Logger.WriteToLog("No valid checks found for Non-Profit CA SUTA." + Environment.NewLine + gpInfo + Environment.NewLine);
                    return null;
                }

                // SubjectOrSubtract is -1 for a deduction flagged TXSHANTY (the employee setting
                // first, then the deduction setup) that is not a CA entry in UPR40101. It is 1
                // when the benefit setup or the employee benefit is subject to SUTA, and 0
                // otherwise. PYRLRTYP 4 rows always carry a zero amount. DISTINCT merges rows that
                // match in every selected column.
                string gpTranSql = @"
SELECT DISTINCT
    CASE WHEN ISNULL(eeDed.TXSHANTY, ded.TXSHANTY) = 1 and tsa.FUSUTSAD IS NULL THEN - 1
    WHEN (isnull(ben.SBJTSUTA,0) = 1  or isnull(w.SBJTSUTA,0)=1) THEN 1
    ELSE 0 END AS SubjectOrSubtract
    , h.PYRLRTYP AS PayrollType
    , MONTH(h.CHEKDATE) as CheckDateMonth
    , h.EMPLOYID
    , CASE WHEN h.PYRLRTYP = 4 THEN 0 ELSE h.UPRTRXAM END AS AdjustmentAmount
	, h.CHEKNMBR
FROM UPR30300 h
LEFT JOIN UPR00100 ee ON h.EMPLOYID = ee.EMPLOYID
LEFT JOIN UPR00102 addr ON ee.EMPLOYID = addr.EMPLOYID AND ee.ADRSCODE = addr.ADRSCODE
LEFT JOIN UPR40600 earn ON h.PAYROLCD = earn.PAYRCORD and h.PYRLRTYP = 1
LEFT JOIN UPR00600 w ON w.EMPLOYID = h.EMPLOYID and h.PAYROLCD = w.BENEFIT
LEFT JOIN UPR40800 ben ON h.PAYROLCD = ben.BENEFIT and h.PYRLRTYP = 3 and ben.INACTIVE = 0
LEFT JOIN UPR40101 tsa ON h.PAYROLCD = tsa.FUSUTSAD and tsa.FUTASUTA = 'CA'
LEFT JOIN UPR00500 eeDed on ee.EMPLOYID = eeDed.EMPLOYID AND h.PAYROLCD = eeDed.DEDUCTON and eeDed.INACTIVE = 0
LEFT JOIN UPR40900 ded ON h.PYRLRTYP = 2 AND h.PAYROLCD = ded.DEDUCTON and ded.INACTIVE = 0
WHERE h.PYRLRTYP IN (1, 2, 3, 4)
	AND YEAR(h.CHEKDATE) = @ReportingYear";
                cmd.CommandText = gpTranSql;
                gpInfo = SqlUtils.GetSqlFriendlyInfoFromSqlCommand(cmd, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                log += ("\n" + "Determining adjustments for valid Non-Profit CA Suta checks." + "\n" + gpInfo);

                using (GSSqlDataReader read = (GSSqlDataReader)cmd.ExecuteReader())
                {
                    while (read.Read())
                    {
                        // determine how this person and month should be adjusted
                        string EMPLOYID = read.GetString("EMPLOYID");
                        int CheckDateMonth = read.GetInt("CheckDateMonth");
                        string cheknmbr = read.GetString("CHEKNMBR");
                        decimal adjustmentAmount = read.GetDecimal("AdjustmentAmount");

                        int subjectOrSubtract = read.GetInt("SubjectOrSubtract");
                        var employeeGpKey = new NonProfitAdjustmentKey(EMPLOYID, CheckDateMonth);
                        // Only rows on a CA check with a non-zero sign are summed. For example, in
                        // January on check 1001, a 200 deduction at -1 and a 50 benefit at +1 give
                        // -150 for that employee and month.
                        if (validCaliforniaChecksToConsider.Contains(cheknmbr) && subjectOrSubtract != 0)
                        {
                            if(causalNonProfitEmployeeAdjustments.ContainsKey(employeeGpKey))
                            {
                                causalNonProfitEmployeeAdjustments[employeeGpKey] = causalNonProfitEmployeeAdjustments[employeeGpKey] + ((adjustmentAmount * subjectOrSubtract));
                            }
                            else
                            {
                                causalNonProfitEmployeeAdjustments[employeeGpKey] = adjustmentAmount * (subjectOrSubtract);
                            }
                        }
                    }
                }

                Logger.WriteToLog(log);
            }
            catch (Exception ex)
            {
                Logger.WriteToLog(log + ". " + Environment.NewLine + "Exception occurred when calculating Non Profit Suta information. " + ex.Message);
                IntegrationErrors.Add("There was an error calculating Non Profit CA Suta Information. Error: " + ex.Message);
            }
            // Callers can get three results: a full dictionary, a partly filled one after an
            // error, or null when no CA checks exist.
            return causalNonProfitEmployeeAdjustments;
        }


        /// <summary>
        /// True only when the mapping's LocalCode starts with "US-". A null key or a null mapping
        /// returns false.
        /// </summary>
        private bool IsAtlasTaxCode(LocalKey lk)
        {
            if(lk != null && lk.GSLocalTaxCodeMapping != null && lk.GSLocalTaxCodeMapping.LocalCode.StartsWith("US-"))
            {
                return true;
            }
            return false;
        }
    }
}
