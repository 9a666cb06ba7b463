/*
 * Loads each employee's state unemployment (SUTA) wage figures for one reporting period from the
 * payroll SQL database into MagData.EmployeeSutaInfo, plus related per-state extras in the
 * employee and StateOther tables. FillEmployeeSutaInfo picks a source query from the binaryStream
 * flag. When darwin is set, it first rebuilds the GSSUTACAPTURE rows for the period from TW80507.
 * It then counts the rows to size the progress bar, reads them one by one, applies per-state
 * handling and zeroes negative amounts. getAkOccupationalCode supplies a fallback Alaska
 * occupational code from GSSPECIALINFO when no employee column is configured for it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace Syvetix
{
  /// <summary>
  /// Mag integration with Great Plains Payroll
  /// </summary>
  public partial class GreatPlainsIntegration : IIntegration, IDisposable
  {
    /// <summary>
    /// Get's employee suta information from sql server for a company
    /// </summary>
    private void FillEmployeeSutaInfo(ProgressBar prog, string state = null)
    {
        // Running total of negative monthly wages per SUTA state, keyed by the upper-cased state
        // code, reported once after all rows are read.
        Hashtable negatives = new Hashtable();

        // The period starts the day after ReportingDate, stepped back one month for monthly SUTA
        // or three months otherwise. For a quarter ending on the last day of its third month,
        // begDate lands on the first day of the quarter's first month. The query must match
        // STARTDATE to this value exactly.
        DateTime begDate = BoolInfo("chkMonthlySuta") ? ReportingDate.AddDays(1).AddMonths(-1) : ReportingDate.AddDays(1).AddMonths(-3);
        string sqlsuta = "SELECT EMPID, SUTASTATE, ROUND(MONTHWAGES, 2) AS MONTHWAGES, ROUND(MONTHTAXABLE, 2) AS MONTHTAXABLE, ROUND(MONTHSUTA, 2) AS MONTHSUTA,\n" +
                        "            ROUND(YEARWAGES, 2) AS YEARWAGES, ROUND(YEARTAXABLE, 2) AS YEARTAXABLE,\n" +
                        "            WEEKSWORKED / 100 AS WEEKSWORKED, HOURSWORKED / 100 AS HOURSWORKED, SUTARATE\n" +
                        "            FROM GSSUTACAPTURE\n" +
                        "            WHERE ENDDATE = " + SqlUtils.SqlPrep(ReportingDate) + "\n" +
                        "            AND STARTDATE = " + SqlUtils.SqlPrep(begDate);
        // The state filter is bound as the @state parameter on the command, not concatenated into
        // the SQL text.
        if (state != null)
            sqlsuta += " AND SUTASTATE = @state";

        // In binaryStream mode the same output column names are read from B3980108 instead, plus
        // BSSI_Facility_ID, so the reader loop below works unchanged for both sources.
        if (binaryStream)
        {
            sqlsuta = "SELECT EMPLOYID AS EMPID, BSSI_Facility_ID, SUTASTAT AS SUTASTATE, ROUND(MNTHSWGS, 2) AS MONTHWAGES, ROUND(MTDTXBWG, 2) AS MONTHTAXABLE, ROUND(SUTAMTDT, 2) AS MONTHSUTA,\n" +
                            "                    ROUND(YEARWAGS, 2) AS YEARWAGES, ROUND(YTDTXWGS, 2) AS YEARTAXABLE,\n" +
                            "                    WKSWRKD / 100 AS WEEKSWORKED, HOURSWKD / 100 AS HOURSWORKED, FUSUTXRT AS SUTARATE\n" +
                            "                    FROM B3980108\n" +
                            "                    WHERE ENDDATE = " + SqlUtils.SqlPrep(ReportingDate) + "\n" +
                            "                    AND STRTDATE = " + SqlUtils.SqlPrep(begDate);
            if (state != null)
                sqlsuta += " AND SUTASTAT = @state";
        }

        ////////////////////////////////
        // Load GSSUTACAPTURE Table from GP
        IntegrationErrors.Add("Employee Suta Information is being loaded in the MDS.");
        try
        {
            // One connection serves the count, the optional rebuild and the read, and is disposed
            // at the end of this block, including on the early non-profit return.
            using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                // The command starts as a row count over sqlsuta. If darwin is set, its text is
                // replaced by the DELETE and INSERT and then restored to the count. The @state
                // parameter stays attached through those statements, which don't reference it.
                SqlCommand comm = new SqlCommand(SqlUtils.GetCountSql(sqlsuta), conn);
                comm.CommandTimeout = COMMANDTIMEOUT;
                if (state != null)
                    comm.Parameters.AddWithValue("@state", state);

                if (darwin)
                {
                    // Clears earlier captured rows so the INSERT below doesn't duplicate them.
                    // Quarterly runs delete every row with this ENDDATE whatever its start.
                    // Monthly runs delete only rows that also have this period's STARTDATE.
                    comm.CommandText = "DELETE FROM GSSUTACAPTURE WHERE ENDDATE = " + SqlUtils.SqlPrep(ReportingDate);
                    if (BoolInfo("chkMonthlySuta"))
                    {
                        comm.CommandText += " AND STARTDATE = " + SqlUtils.SqlPrep(begDate);
                    }

                    comm.ExecuteNonQuery();

                    // The day after ReportingDate is the exclusive upper bound for CHEKDATE, so
                    // checks dated on ReportingDate itself are included.
                    DateTime beginDate = ReportingDate.AddDays(1);
                    // The INSERT has no column list, so the selected columns must stay in the same
                    // order as GSSUTACAPTURE's columns. Month SUTA is inserted as 0.
                    string darwinsqlsuta =
                        "INSERT INTO GSSUTACAPTURE SELECT EMPLOYID as EMPID, MAX(SOCSCNUM) as SSN, SUTASTAT,";
                    // The UseTotalPay setting chooses TOTALPAY or GRWGPRN as the wage column. The
                    // same choice is repeated below for the yearly subquery so month and year
                    // wages use the same measure.
                    if (otherinfo["UseTotalPay"].ToString().ToLower() == "true")
                    {
                        darwinsqlsuta +=
                            " ROUND(SUM(TOTALPAY), 2) as MONTHWAGES, ROUND(SUM(TXBLWAGS), 2) as MONTHTAXABLE, 0 as MONTHSUTA,";
                    }
                    else
                    {
                        darwinsqlsuta +=
                            " ROUND(SUM(GRWGPRN), 2) as MONTHWAGES, ROUND(SUM(TXBLWAGS), 2) as MONTHTAXABLE, 0 as MONTHSUTA,";
                    }

                    if (otherinfo["UseTotalPay"].ToString().ToLower() == "true")
                    {
                        // Correlated subquery giving year-to-date wages for the same employee and
                        // state. It covers payroll rows of ReportingDate's year with check dates
                        // before beginDate.
                        darwinsqlsuta += " (SELECT ROUND(SUM(TOTALPAY), 2) FROM TW80507 WHERE PYRLRTYP = 1 AND EMPLOYID = TW.EMPLOYID AND SUTASTAT = TW.SUTASTAT AND YEAR1 = " + ReportingDate.Year + " AND CHEKDATE < " + SqlUtils.SqlPrep(beginDate) + ") as YEARWAGES,";
                    }
                    else
                    {
                        darwinsqlsuta += " (SELECT ROUND(SUM(GRWGPRN), 2) FROM TW80507 WHERE PYRLRTYP = 1 AND EMPLOYID = TW.EMPLOYID AND SUTASTAT = TW.SUTASTAT AND YEAR1 = " + ReportingDate.Year + " AND CHEKDATE < " + SqlUtils.SqlPrep(beginDate) + ") as YEARWAGES,";
                    }
                    // Year-to-date taxable wages, using the same year, date and correlation rules
                    // as YEARWAGES.
                    darwinsqlsuta += " (SELECT ROUND(SUM(TXBLWAGS), 2) FROM TW80507 WHERE PYRLRTYP = 1 AND EMPLOYID = TW.EMPLOYID AND SUTASTAT = TW.SUTASTAT AND YEAR1 = " + ReportingDate.Year + " AND CHEKDATE < " + SqlUtils.SqlPrep(beginDate) + ") as YEARTAXABLE,";

                    darwinsqlsuta += " SUM(WKSWRKD) as WEEKSWORKED, SUM(HOURSWKD) as HOURSWORKED,";
                    darwinsqlsuta += " MAX(FUSUTXRT) as SUTARATE, MAX(FUSUWLMT) * 1000000 as WAGELIMIT,";
                    // Stamps each inserted row with exactly the begDate and ReportingDate used by
                    // sqlsuta's WHERE clause, so the read below finds the rows just inserted.
                    darwinsqlsuta += " " + SqlUtils.SqlPrep(begDate) + " as STARTDATE, " + SqlUtils.SqlPrep(ReportingDate) + " as ENDDATE, getdate() as RANDATE";
                    darwinsqlsuta += " FROM TW80507 TW";
                    darwinsqlsuta += " WHERE PYRLRTYP = 1";
                    // Rows with a blank SUTA state are left out of the capture.
                    darwinsqlsuta += " AND SUTASTAT <> ''";
                    // Month figures cover check dates from begDate up to, but not including, the
                    // day after ReportingDate, grouped into one row per employee and state.
                    darwinsqlsuta += " AND CHEKDATE >= " + SqlUtils.SqlPrep(begDate);
                    darwinsqlsuta += " AND CHEKDATE < " + SqlUtils.SqlPrep(beginDate);
                    darwinsqlsuta += " GROUP BY EMPLOYID, SUTASTAT";
                    Logger.WriteToLog("Darwin SQL for GSSUTACAPTURE: " + darwinsqlsuta);
                    comm.CommandText = darwinsqlsuta;

                    comm.ExecuteNonQuery();

                    // Restores the count query, because the progress maximum below is read from
                    // the command's current text.
                    comm.CommandText = SqlUtils.GetCountSql(sqlsuta);
                }

                Dictionary<string, decimal> suta = new Dictionary<string, decimal>();

                // The progress maximum is the number of rows sqlsuta will return. Rows skipped by
                // the jurisdiction filter below don't advance the bar.
                prog.Value = 0;
                prog.Maximum = Convert.ToInt32(comm.ExecuteScalar());
                // A non-profit company with no captured rows flags calcSutaFromHeader and returns
                // before reading anything, leaving EmployeeSutaInfo untouched for this run.
                if (BoolInfo("NonProfit") && prog.Maximum == 0)
                {
                    calcSutaFromHeader = true;
                    return;
                }

                string akAreaCodeColumn = "";
                string akOccupationalColumn = "";
                try
                {
                    // Maps a configured user-defined column name onto the EmployeeInfoTable column
                    // name. Replace is case-sensitive, so only upper-case "USERDEF" is rewritten.
                    // If a setting is missing, both names may stay empty, which sends the AK and
                    // IN branches to their other paths.
                    akAreaCodeColumn = otherinfo["AKSutaAreaCodeColumn"].ToString().Replace("USERDEF", "eUserDef");
                    akOccupationalColumn = otherinfo["AKSutaOccupationalCodeColumn"].ToString().Replace("USERDEF", "eUserDef");
                }
                catch (Exception)
                {
                    IntegrationErrors.Add("Retrieving AK Area Code or Occupational Code failed.");
                }

                comm.CommandText = sqlsuta;
                using (GSSqlDataReader rdr = (GSSqlDataReader)comm.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // The SUTA row defaults to the run's companyID. In binaryStream mode a
                        // non-empty facility ID from the row replaces it.
                        DataRow newRow = MagData.EmployeeSutaInfo.NewRow();
                        newRow["CompanyID"] = companyID;
                        if (binaryStream)
                        {
                            if (rdr.GetString("BSSI_Facility_ID").Length > 0)
                                newRow["CompanyID"] = rdr.GetString("BSSI_Facility_ID");
                        }

                        string empID = rdr.GetString("EMPID");
                        string sutaState = rdr.GetString("SUTASTATE");

                        //GS-1799 -- For multi state processing, retrieve only those records that relate to this state.
                        if (BoolInfo("FromDeadlineCalendar") && "US-" + sutaState != otherinfo["Jurisdiction"].ToString())
                            continue;

                        newRow["EmployeeID"] = empID;
                        // The stored state is upper-cased, but the switch below matches the raw
                        // code, so a lower-case code from the database falls through every case.
                        newRow["State"] = sutaState.ToUpper();
                        switch (sutaState)
                        {
                            case "WY":
                                // Wyoming rows take their workers' comp class code from
                                // wcclasscodes, looked up by employee ID.
                                newRow["WCClassCode"] = wcclasscodes[newRow["EmployeeID"].ToString()];
                                break;
                            case "NM":
                                // New Mexico rows are marked "Include" when the employee is in the
                                // workerscomp collection. Otherwise WCClassCode is left unset.
                                if (workerscomp.Count > 0 && workerscomp.Contains(empID))
                                    newRow["WCClassCode"] = "Include";
                                break;
                            case "IA":
                            case "MN":
                            case "IL":
                                // For Iowa, Minnesota and Illinois, a reporting unit number is
                                // copied only when one is known for the employee.
                                if (empReportingUnitNumbers.ContainsKey(empID))
                                {
                                    Logger.WriteToLog(string.Format("Adding {2} ReportingUnit (EE, Unit): ({0}, {1}", empID, empReportingUnitNumbers[empID], sutaState));
                                    newRow["ReportingUnitNumber"] = empReportingUnitNumbers[empID];
                                }
                                break;
                            case "PR":
                                //Need to parse the last name into a paternal and maternal value
                                DataRow empRows = MagData.EmployeeInfoTable.NewRow();
                                empRows["CompanyID"] = companyID; // no batch column in temp table - always use companyID column
                                empRows["EmployeeID"] = empID;

                                // The employee lookup uses companyID only. If no row is found,
                                // empRows stays the new unsaved row and still goes through the
                                // split below.
                                DataRow[] drows = MagData.EmployeeInfoTable.GetUpdateRows(empRows);
                                if (drows.Length > 0)
                                    empRows = drows[0];

                                // split the string by the space and - chars.
                                string lastname = empRows["LastName"].ToString().Trim();
                                // The surname is split at its first space or hyphen only. "Rivera
                                // Cruz" gives paternal "Rivera" and maternal "Cruz"; "A B C" gives
                                // "A" and "B C". A name with no separator leaves both fields
                                // unchanged and skips the update.
                                int spaceIdx = lastname.IndexOfAny(new char[] { ' ', '-' });
                                if (spaceIdx > -1)
                                {
                                    string maternalname = lastname.Substring(spaceIdx + 1);
                                    string paternalname = lastname.Substring(0, spaceIdx);
                                    empRows["PaternalSurname"] = paternalname;
                                    empRows["MaternalSurname"] = maternalname;

                                    MagData.EmployeeInfoTable.UpdateRow(empRows);
                                }

                                break;
                            case "IN":  //special processing for only INDIANA
                                // Indiana reuses the occupational column configured under the AK
                                // setting and copies that employee value into the state's
                                // StateOther row.
                                if (!string.IsNullOrEmpty(akOccupationalColumn))
                                {
                                    DataRow empRows2 = MagData.EmployeeInfoTable.NewRow();
                                    empRows2["CompanyID"] = companyID; // no batch column in temp table - always use companyID column
                                    empRows2["EmployeeID"] = empID;
                                    if (binaryStream)
                                    {
                                        if (rdr.GetString("BSSI_Facility_ID").Length > 0)
                                            empRows2["CompanyID"] = rdr.GetString("BSSI_Facility_ID");
                                    }

                                    DataRow[] drs4 = MagData.EmployeeInfoTable.GetUpdateRows(empRows2);
                                    if (drs4.Length > 0)
                                        empRows2 = drs4[0];
                                    else
                                    {
                                        IntegrationErrors.Add(
                                            "Special IN SUTA Process: No employee found in employeeInfoTable for empid " + empID + ". Skipping this special IN SUTA process, continuing FillEmployeeSutaInfo.");
                                        // This break leaves the switch, not the read loop, so the
                                        // employee's SUTA row is still built and added without the
                                        // Indiana extra.
                                        break;
                                    }
                                    if (!string.IsNullOrEmpty(akOccupationalColumn))
                                    {
                                        //We need to update the StateOther Table with the data that is entered in the UserDef1 column
                                        try
                                        {
                                            DataRow newRow5 = MagData.EmployeeStateOtherInfo.NewRow();
                                            newRow5["CompanyID"] = companyID;
                                            newRow5["EmployeeID"] = empID;
                                            newRow5["State"] = sutaState;
                                            if (binaryStream)
                                            {
                                                if (rdr.GetString("BSSI_Facility_ID").Length > 0)
                                                    newRow5["CompanyID"] = rdr.GetString("BSSI_Facility_ID");
                                            }

                                            // Upserts the StateOther row keyed by company,
                                            // employee and state. It updates an existing row or
                                            // adds a new one with the trimmed occupational code. A
                                            // failure is logged and the employee's SUTA row still
                                            // proceeds.
                                            DataRow[] drs5 = MagData.EmployeeStateOtherInfo.GetUpdateRows(newRow5);
                                            if (drs5.Length > 0)
                                            {
                                                newRow5 = drs5[0];
                                                newRow5["OccupationalCode"] = empRows2[akOccupationalColumn].ToString().Trim();
                                                MagData.EmployeeStateOtherInfo.UpdateRow(newRow5);
                                            }
                                            else
                                            {
                                                newRow5["OccupationalCode"] = empRows2[akOccupationalColumn].ToString().Trim();
                                                MagData.EmployeeStateOtherInfo.AddRow(newRow5);
                                            }

                                        }
                                        catch (Exception)
                                        {
                                            IntegrationErrors.Add("StateOther add failed in IN UserDef OccupationalCode for employid " + empID + ".");
                                        }
                                    }
                                }
                                break;
                            case "AK":  //special processing for only AK
                                // retrieve special columns from EmployeeInfo Table
                                // check if we are using GSSpecialInfo or userdefined columns
                                if (!string.IsNullOrEmpty(akAreaCodeColumn) || !string.IsNullOrEmpty(akOccupationalColumn))
                                {
                                    DataRow empRows3 = MagData.EmployeeInfoTable.NewRow();
                                    empRows3["CompanyID"] = companyID; // no batch column in temp table - always use companyID column
                                    empRows3["EmployeeID"] = empID;
                                    if (binaryStream)
                                    {
                                        if (rdr.GetString("BSSI_Facility_ID").Length > 0)
                                            empRows3["CompanyID"] = rdr.GetString("BSSI_Facility_ID");
                                    }

                                    DataRow[] drs5 = MagData.EmployeeInfoTable.GetUpdateRows(empRows3);
                                    if (drs5.Length > 0)
                                        empRows3 = drs5[0];
                                    else
                                    {
                                        IntegrationErrors.Add("Special AK SUTA Process: No employee found in employeeInfoTable for empid " + empID + ". Skipping this special AK SUTA process, continuing FillEmployeeSutaInfo.");
                                        // Leaves only the AK extras when the employee isn't in
                                        // EmployeeInfoTable. The SUTA row itself is still added
                                        // below.
                                        break;
                                    }

                                    if (!string.IsNullOrEmpty(akAreaCodeColumn))
                                    {
                                        // AreaCode goes onto the SUTA row itself, while the
                                        // occupational code goes to StateOther.
                                        newRow["AreaCode"] = empRows3[akAreaCodeColumn].ToString();
                                    }

                                    if (!string.IsNullOrEmpty(akOccupationalColumn))
                                    {
                                        try
                                        {
                                            DataRow newRow5 = MagData.EmployeeStateOtherInfo.NewRow();
                                            newRow5["CompanyID"] = companyID;
                                            newRow5["EmployeeID"] = empID;
                                            newRow5["State"] = sutaState;
                                            if (binaryStream)
                                            {
                                                if (rdr.GetString("BSSI_Facility_ID").Length > 0)
                                                    newRow5["CompanyID"] = rdr.GetString("BSSI_Facility_ID");
                                            }

                                            DataRow[] drs6 = MagData.EmployeeStateOtherInfo.GetUpdateRows(newRow5);
                                            if (drs6.Length > 0)
                                            {
                                                newRow5 = drs6[0];
                                                newRow5["OccupationalCode"] = empRows3[akOccupationalColumn].ToString().Trim();
                                                MagData.EmployeeStateOtherInfo.UpdateRow(newRow5);
                                            }
                                            else
                                            {
                                                newRow5["OccupationalCode"] = empRows3[akOccupationalColumn].ToString().Trim();
                                                MagData.EmployeeStateOtherInfo.AddRow(newRow5);
                                            }

                                        }
                                        catch (Exception)
                                        {
                                            IntegrationErrors.Add("StateOther add failed in AK UserDef special code for employid " + empID + ".");
                                        }
                                    }
                                }
                                else
                                {
                                    //old logic of pulling directly from the GSSSpecialInfo table via a single query containing the occupational code
                                    DataRow newRow5 = MagData.EmployeeStateOtherInfo.NewRow();
                                    newRow5["EmployeeID"] = empID;
                                    newRow5["State"] = sutaState;
                                    newRow5["CompanyID"] = companyID;
                                    if (binaryStream)
                                    {
                                        if (rdr.GetString("BSSI_Facility_ID").Length > 0)
                                            newRow5["CompanyID"] = rdr.GetString("BSSI_Facility_ID");
                                    }

                                    DataRow[] drs6 = MagData.EmployeeStateOtherInfo.GetUpdateRows(newRow5);
                                    if (drs6.Length > 0)
                                        newRow5 = drs6[0];
                                    // getAkOccupationalCode opens its own connection and queries
                                    // on every call, so each AK row without configured columns
                                    // costs one extra query. It yields an empty string when
                                    // nothing is found.
                                    newRow5["OccupationalCode"] = getAkOccupationalCode(); // We need the occupational code for AK and we don't map it; so we check specialinfo table for it
                                    try
                                    {
                                        // AddandCombine merges with or adds the StateOther row. A
                                        // failure is only logged and does not stop the row.
                                        MagData.EmployeeStateOtherInfo.AddandCombine(newRow5);
                                    }
                                    catch (Exception e)
                                    {
                                        Logger.WriteToLog(e, "Error adding StateOtherInfo node to the mds.");
                                    }
                                }
                                break;
                        }

                        // SUTARATE is an integer scaled by one million. A stored 27000 becomes
                        // 0.027, and when gpVersion.Major is 8 or more it is divided again to
                        // 0.0027.
                        decimal ra = rdr.GetInt("SUTARATE") / 1000000m;
                        if (gpVersion.Major >= 8)   // Darwin has an extra 0 at the end before the decimal (0216 would be 2.16)
                            ra /= 10;  // remove the extra 0 in Darwin

                        // Only the first positive rate seen for each state is kept. Later rows for
                        // the same state, or zero rates, don't change it.
                        if (ra > 0 && !suta.ContainsKey(sutaState))
                            suta.Add(sutaState, ra);

                        decimal sw = rdr.GetDecimal("MONTHWAGES");
                        decimal tw = rdr.GetDecimal("MONTHTAXABLE");

                        // remove negative wages
                        if (sw < 0)
                        {
                            IntegrationErrors.Add("Employee (" + (string)newRow["EmployeeID"] + ") has a negative wage amount of " + sw.ToString("c") + " for SUTA state " + (string)newRow["State"] + " and will have this amount zeroed out.");
                            if (negatives.Contains((string)newRow["State"]))
                                negatives[(string)newRow["State"]] = (decimal)negatives[(string)newRow["State"]] + sw;
                            else
                                negatives.Add((string)newRow["State"], sw);

                            sw = 0;
                        }
                        if (tw < 0)
                        {
                            IntegrationErrors.Add("Employee (" + (string)newRow["EmployeeID"] + ") has a negative taxable wage amount of " + tw.ToString("c") + " for SUTA state " + (string)newRow["State"] + " and will have this amount zeroed out.");
                            tw = 0;
                        }

                        // Quarterly runs fill the Quarterly columns and monthly runs fill the
                        // Period columns. Excess is total minus taxable, so 12000 wages with 7000
                        // taxable gives 5000 excess.
                        if (!BoolInfo("chkMonthlySuta"))
                        {
                            newRow["QuarterlySutaWages"] = BoolInfo("chkMonthlySuta") ? 0m : sw;
                            newRow["QuarterlyTaxableWages"] = BoolInfo("chkMonthlySuta") ? 0m : tw;

                            newRow["QuarterlySutaExcessWages"] = BoolInfo("chkMonthlySuta") ? 0m : sw - tw;
                        }
                        else
                        {
                            newRow["PeriodSutaWages"] = !BoolInfo("chkMonthlySuta") ? 0m : sw;
                            newRow["PeriodTaxableWages"] = !BoolInfo("chkMonthlySuta") ? 0m : tw;

                            newRow["PeriodSutaExcessWages"] = !BoolInfo("chkMonthlySuta") ? 0m : sw - tw;
                        }

                        /********************
                        SPECIAL PROCESSING
                        ********************/

                        if (BoolInfo("NonProfit") && BoolInfo("ReimbursableEmployer"))
                        {
                            newRow["QuarterlyTaxableWages"] = "0.00";
                            newRow["QuarterlySutaExcessWages"] = "0.00";
                        }

                        // Florida rows upsert a StateOther record whose educational wages equal
                        // the month wages, after any negative was zeroed and rounded to cents.
                        // They are set only for employees in ContracteEducationalEmployees and are
                        // 0 for all others.
                        if (sutaState == "FL")  // Florida Educational Contractor
                        {
                            DataRow newRow5 = MagData.EmployeeStateOtherInfo.NewRow();
                            newRow5["EmployeeID"] = empID;
                            newRow5["State"] = sutaState;
                            newRow5["CompanyID"] = companyID;
                            if (binaryStream)
                            {
                                if (rdr.GetString("BSSI_Facility_ID").Length > 0)
                                    newRow5["CompanyID"] = rdr.GetString("BSSI_Facility_ID");
                            }
                            DataRow[] drs5 = MagData.EmployeeStateOtherInfo.GetUpdateRows(newRow5);
                            if (drs5.Length > 0)
                                newRow5 = drs5[0];

                            if (ContracteEducationalEmployees.Contains(empID))
                            {
                                decimal wage =  Math.Round(sw, 2);
                                newRow5["QuarterlyEducationalWages"] = wage;
                            }
                            else
                            {
                                newRow5["QuarterlyEducationalWages"] = 0.00m;
                            }

                            try
                            {
                                MagData.EmployeeStateOtherInfo.AddandCombine(newRow5);
                            }
                            catch (Exception e)
                            {
                                IntegrationErrors.Add("Could not add FL Educational Contractor info for ee: " + empID + ". More info: " + e.Message);
                            }
                        }

                        // Annual amounts reuse sw and tw, so the month values are no longer
                        // available past this point. Negative annual amounts are zeroed but not
                        // added to the negatives totals.
                        sw = rdr.GetDecimal("YEARWAGES");
                        tw = rdr.GetDecimal("YEARTAXABLE");

                        // remove negative wages
                        if (sw < 0)
                        {
                            IntegrationErrors.Add("Employee (" + (string)newRow["EmployeeID"] + ") has an annual negative wage amount of " + sw.ToString("c") + " for SUTA state " + (string)newRow["State"] + " and will have this amount zeroed out.");
                            sw = 0;
                        }
                        if (tw < 0)
                        {
                            IntegrationErrors.Add("Employee (" + (string)newRow["EmployeeID"] + ") has an annual negative taxable wage amount of " + tw.ToString("c") + " for SUTA state " + (string)newRow["State"] + " and will have this amount zeroed out.");
                            tw = 0;
                        }

                        newRow["AnnualSutaWages"] = sw;
                        newRow["AnnualTaxableWages"] = tw;
                        newRow["AnnualSutaExcessWages"] = sw - tw;
                        // Weeks and hours were already divided by 100 in the source query.
                        newRow["WeeksWorked"] = rdr.GetInt("WEEKSWORKED");
                        newRow["HoursWorked"] = rdr.GetInt("HOURSWORKED"); 
                        // The worked-on-the-12th flags are always written as false here.
                        newRow["WorkedOn12th1"] =  false;
                        newRow["WorkedOn12th2"] =  false;
                        newRow["WorkedOn12th3"] =  false;

                        // A failed AddRow is reported for that employee, and the loop moves on to
                        // the next row.
                        try
                        {
                            MagData.EmployeeSutaInfo.AddRow(newRow);
                        }
                        catch (Exception e)
                        {
                            IntegrationErrors.Add("Error adding SUTA wages for employee (" + newRow["EmployeeID"].ToString() + ", " + companyID + ") Error: " + e.Message);
                        }

                        prog.Increment(1);
                    }
                }
                // Prints one total per state that had negative month wages, for example two
                // employees at -50 and -20 in a state give -70.
                foreach (string s in negatives.Keys)
                    IntegrationErrors.Add("Total NEGATIVE WAGES for " + s + " - " + ((decimal)negatives[s]).ToString("c"));
            }
        }
        catch (Exception e) { IntegrationErrors.Add("Unexpected error while retrieving EmployeeSutaInfo from Dynamics GP.  Error: " + e.Message); Logger.WriteToLog("Error Getting Suta Info", e); }
    }

    /// <summary>
    /// Returns the AK occupational code stored for companyID in GSSPECIALINFO, taking the first
    /// row's VALUE. It returns an empty string when there is no row or the query fails, and the
    /// error is only logged.
    /// </summary>
    private string getAkOccupationalCode()
    {
        string occupationalCode = string.Empty;
        try
        {
            GSSqlDataReader reader;
            using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                SqlCommand comm = new SqlCommand("SELECT VALUE FROM GSSPECIALINFO Where JURISDICTION = 'AK' AND COMPANYID = @companyID AND FIELDNAME = 'OccupationalCode'", conn);
                // A null companyID is sent as an empty string, which matches only rows stored with
                // an empty company ID.
                comm.Parameters.AddWithValue("@companyID", (object)companyID ?? string.Empty);

                reader = (GSSqlDataReader)comm.ExecuteReader();

                if (reader.Read())
                {
                    occupationalCode = reader.GetString("VALUE");
                }
            }
        }
        catch (Exception e)
        {
            Logger.WriteToLog(e, "Error getting Occupational Code from SpecialInfo table");
        }
        return occupationalCode;
    }
  }
}
