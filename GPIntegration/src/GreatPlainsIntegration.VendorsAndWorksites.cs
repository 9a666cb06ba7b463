/*
 * Loads Dynamics GP data into the MagData tables and supplies rules used when filing. Vendor rows
 * come either from a 1099 table joined to the PM00200 vendor master or from PM00200 alone.
 * Worksite rows come from SY00600 locations, with optional CES statistics rows and PSD codes. The
 * remaining methods test 1099 minimums and classify local tax keys. Each fill method opens its own
 * connection with the instance's server, company and credentials. Errors go into IntegrationErrors
 * and the log instead of being thrown, so a failed step does not stop the steps after it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Syvetix
{
    public partial class GreatPlainsIntegration
    {

        /// <summary>
        /// Reads each 1099 row, matches its column names to columns of MagData.VendorInfo and
        /// Vendor1099Info, and stores one vendor row and one 1099 row per record. The progress bar
        /// moves one step per row read.
        /// </summary>
        void FillVendorInfo(ProgressBar prog)
        {
            // binaryStream picks which 1099 source table is read. The same flag decides below
            // whether CompanyID comes from the instance or from each row's FacilityID.
            string ten99table = binaryStream ? "GSBS1099" : "GS1099";
            using (SqlConnection sqlcn = GSUtils.GreatPlains.GetSqlConnection(this.sqlserver, this.companyID, this.userid, this.password))
            {
                prog.Maximum = (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM " + ten99table, sqlcn);
                prog.Value = 0;
                try
                {
                    // The left join keeps 1099 rows that have no PM00200 vendor; for those rows
                    // the USERDEF and COUNTRY aliases come back null. ZIPEXT is also returned as
                    // ZipExtension so that it can match a column with that name. Rows whose
                    // TEN99TYPE starts with "PreFiltered" are never read.
                    using (GSSqlDataReader reader = SqlUtils.GetReader(
                        "SELECT t.*, " +
                        "t.ZIPEXT as ZipExtension, " + 
                        "v.USERDEF1 as UserDefined1, " +
                        "v.USERDEF2 as UserDefined2, " + 
                        "v.COUNTRY as CountryName " +
                        "FROM " + ten99table + " t " +
                        "left join PM00200 v on v.VENDORID = t.VENDORID " + 
                        "WHERE t.TEN99TYPE NOT LIKE 'PreFiltered%'", sqlcn))
                    {
                        while (reader.Read())
                        {
                            prog.Increment(1);
                            DataRow vrow = MagData.VendorInfo.NewRow();
                            DataRow v1099row = MagData.Vendor1099Info.NewRow();
                            // Both rows start with the instance company. When binaryStream is set,
                            // the next step replaces it with the row's FacilityID, so one run can
                            // fill rows for several companies.
                            vrow["CompanyID"] = v1099row["CompanyID"] = this.companyID;
                            if (binaryStream)
                            {
                                vrow["CompanyID"] = v1099row["CompanyID"] = reader.GetString("FacilityID");
                            }
                            // Every reader column is renamed where needed and then copied into
                            // whichever of the two tables has a column of that name. A column that
                            // neither table has is dropped.
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string col = reader.GetName(i);
                                // Vendor STATE goes to vState so that it does not mix with the
                                // filing state. TEN99STATE, FILINGSTATE, VENDORSTATE and 1099STATE
                                // all map to State. If several of them are present, the one read
                                // last overwrites the others.
                                if (col == "STATE")
                                {
                                    col = "vState";
                                }
                                if (col == "TEN99STATE" || col == "FILINGSTATE" || col == "VENDORSTATE" || col == "1099STATE")
                                {
                                    col = "State";
                                }
                                if (col == "CORRECTEDRETURN")
                                {
                                    col = "Corrected1099Indicator";
                                }
                                // The candidates are tried in order: the name itself, then the
                                // name with a "v" prefix, then the upper-cased name with "TEN99"
                                // removed. The first one that either table has is used.
                                // DataColumnCollection.Contains ignores case, so ADDRESS1 resolves
                                // to vADDRESS1 and matches vAddress1.
                                foreach (string newcol in new[] { col, string.Concat("v", col), col.ToUpper().Replace("TEN99", "") })
                                {
                                    if (vrow.Table.Columns.Contains(newcol) || v1099row.Table.Columns.Contains(newcol))
                                    {
                                        col = newcol;
                                        break;
                                    }
                                }
                                // A column that exists in both tables gets the same value in each.
                                // reader.GetString(i) is read separately for each table.
                                if (vrow.Table.Columns.Contains(col))
                                {
                                    vrow[col] = reader.GetString(i);
                                }
                                if (v1099row.Table.Columns.Contains(col))
                                {
                                    v1099row[col] = reader.GetString(i);
                                } 
                            }
                            // The vendor row goes through UpdateRow and the 1099 row through
                            // AddRow. A failure in either is logged with the vendor and company
                            // and skips only this record. If UpdateRow throws, the 1099 row for
                            // that record is not added.
                            try
                            {
                                MagData.VendorInfo.UpdateRow(vrow);
                                MagData.Vendor1099Info.AddRow(v1099row);
                            }
                            catch (Exception ex1)
                            {
                                Syvetix.GSUtils.Logger.WriteToLog(string.Format("Unexpected error while adding vendor information for Vendor {0} for company {1}, the likely cause is that the company doesnt exist because they didnt set it up in BinaryStream.", vrow["VendorID"].ToString(), vrow["CompanyID"].ToString()), ex1);
                            }
                        }
                    }
                }
                catch (GSUtils.UserFriendlyException ex2)
                {
                    GSUtils.Logger.WriteToLog("Error filling new vendor info", ex2);
                    IntegrationErrors.Add(ex2.Message);
                }
                catch (Exception ex3)
                {
                    GSUtils.Logger.WriteToLog("Error filling new vendor info", ex3);
                    IntegrationErrors.Add("Unexpected error adding CompanyVendor1099Info.");
                }
            }
        }
        /// <summary>
        /// Fills VendorInfo from every PM00200 vendor with a fixed set of columns. No 1099 row is
        /// made here.
        /// </summary>
        void FillVendorCensus(ProgressBar prog)
        {
            using (SqlConnection sqlcn = GSUtils.GreatPlains.GetSqlConnection(this.sqlserver, this.companyID, this.userid, this.password))
            {
                prog.Maximum = (int)SqlUtils.ExecuteScalar("SELECT COUNT(*) FROM PM00200", sqlcn);
                prog.Value = 0;
                try
                {
                    using (GSSqlDataReader reader = SqlUtils.GetReader("SELECT * FROM PM00200", sqlcn))
                    {
                        while (reader.Read())
                        {
                            prog.Increment(1);
                            DataRow vrow = MagData.VendorInfo.NewRow();
                            // Only these eight fields are set; every other VendorInfo column keeps
                            // its default from NewRow.
                            vrow["CompanyID"] = this.companyID;
                            vrow["VendorID"] = reader.GetString("VENDORID");
                            vrow["VendorName"] = reader.GetString("VENDNAME");
                            vrow["vAddress1"] = reader.GetString("ADDRESS1");
                            vrow["vAddress2"] = reader.GetString("ADDRESS2");
                            vrow["vCity"] = reader.GetString("CITY");
                            vrow["vState"] = reader.GetString("STATE");
                            vrow["vZip"] = reader.GetString("ZIPCODE");
                            // Rows.Add is used directly instead of UpdateRow. An exception here,
                            // such as a constraint violation, ends the whole loop through the
                            // catches below, and earlier rows remain added.
                            MagData.VendorInfo.Rows.Add(vrow);
                        }
                    }
                }
                catch (GSUtils.UserFriendlyException ex)
                {
                    GSUtils.Logger.WriteToLog("Error filling new vendor info (census)", ex);
                    IntegrationErrors.Add(ex.Message);
                }
                catch (Exception ex)
                {
                    GSUtils.Logger.WriteToLog("Error filling new vendor info (census)", ex);
                    IntegrationErrors.Add("Unexpected error adding CompanyVendor1099Info.");
                }
            }
        }
        /// <summary>
        /// Builds CompanyWorksiteInfo rows from GP locations and fills in CES statistics and PSD
        /// codes when those options are on. It can also add a company headquarters worksite.
        /// CompanyInfoTable must already hold a row for this.companyID, and CES output needs
        /// workSiteHis to be filled first.
        /// </summary>
        void FillMultiWorkSiteInfo()
        {
            try
            {
                // With CES selected but no worksite history, the method does nothing at all. It
                // does not fall back to plain worksite rows.
                if (BoolInfo("chkCES") && workSiteHis == null)
                {
                    return;
                }
                string ein = "";
                // The EIN of the current company goes on every worksite row built from locations.
                // If no company row matches, drs[0] throws and the outer catch records a
                // global-level error.
                DataRow[] drs = MagData.CompanyInfoTable.Select("CompanyID = " + SqlUtils.SqlPrep(this.companyID));
                ein = drs[0]["EIN"].ToString();
                using (SqlConnection sqlcn = GSUtils.GreatPlains.GetSqlConnection(this.sqlserver, this.companyID, this.userid, this.password))
                {
                    SqlCommand com1 = new SqlCommand("", sqlcn);

                    // The month before ReportingDate chooses both the MTDWAGES_n column and YEAR1.
                    // A January reporting date gives MTDWAGES_12 of the prior year.
                    DateTime prevMonth = ReportingDate.AddMonths(-1);

                    // Get previous month's earnings and apply to respective work location
                    // this is for CES reporting
                    com1.CommandText = "SELECT LOCATNID, SUM(MTDWAGES_" + prevMonth.Month + ") AS AMOUNT FROM UPR30301 HIST INNER JOIN UPR00100 EMP ON EMP.EMPLOYID = HIST.EMPLOYID WHERE YEAR1 = " + prevMonth.Year + " AND PYRLRTYP = 1 GROUP BY EMP.LOCATNID";
                    // Payroll-type-1 month-to-date wages are summed per employee location and
                    // stored on the matching workSiteHis entry. Locations without a history entry
                    // are ignored.
                    if (BoolInfo("chkCES"))
                    {
                        using (GSSqlDataReader majreader = (GSSqlDataReader)com1.ExecuteReader())
                        {
                            while (majreader.Read())
                            {
                                string id1 = majreader.GetString("LOCATNID");
                                if (workSiteHis != null && workSiteHis.ContainsKey(id1))
                                {
                                    workSiteHis[id1].PreviousMonthsEarnings = majreader.GetDecimal("AMOUNT");
                                }
                            }
                        }
                    }

                    // The location query keeps locations that have at least one employee. When a
                    // default work location is set, the OR also joins that location to every
                    // employee, so it appears even with nobody assigned. GROUP BY reduces the
                    // result to one row per location. With chkEEO, the join to GSEEOLOCATIONS
                    // becomes INNER, and only employees with a UPR30300 check dated within
                    // RangeBegin..RangeEnd count.
                    var defWorkLoc = otherinfo["DefaultEmployeeWorkLocation"]?.ToString();
                    // Grab all locations associated with current employee locations
                    com1.CommandText = "SELECT " +
                                       "LOC.LOCATNID, LOC.LOCATNNM, LOC.ADDRESS1, LOC.ADDRESS2, LOC.ADDRESS3, LOC.CITY, LOC.STATE, LOC.ZIPCODE, LOC.COUNTRY, EEO.UNITNUMBER, EEO.FIRSTTIMEINDICATOR, LOC.PHONE1 as PHONE, LOC.COUNTY " +
                                       "FROM SY00600 LOC " +
                                       "INNER JOIN UPR00100 EMP ON EMP.LOCATNID = LOC.LOCATNID " + (string.IsNullOrEmpty(defWorkLoc) ? "" : 
                                           "OR LOC.LOCATNID = @DefaultWorkLocation") + 
                                       (BoolInfo("chkEEO") ? " INNER" : " LEFT") + " JOIN GSEEOLOCATIONS EEO ON EEO.LOCATIONID = LOC.LOCATNID " +
                                       "WHERE LOC.CMPANYID = " + this.gpcompanyid +
                                       (BoolInfo("chkEEO") ? " AND EMP.EMPLOYID IN (SELECT EMPLOYID FROM UPR30300 WHERE CHEKDATE >= @RangeBegin AND CHEKDATE <= @RangeEnd)" : "") +
                                       " GROUP BY LOC.CMPANYID, LOC.LOCATNID, LOC.LOCATNNM, LOC.ADDRESS1, LOC.ADDRESS2, LOC.ADDRESS3, LOC.CITY, LOC.STATE, LOC.ZIPCODE, LOC.COUNTRY, EEO.UNITNUMBER, EEO.FIRSTTIMEINDICATOR, LOC.PHONE1, LOC.COUNTY";
                    // Each parameter is added only when its placeholder was put into the SQL text
                    // above, so the text and the parameter list stay in step.
                    if (!string.IsNullOrEmpty(defWorkLoc))
                    {
                        com1.Parameters.AddWithValue("@DefaultWorkLocation", defWorkLoc);
                    }
                    if (BoolInfo("chkEEO"))
                    {
                        // Missing range values are sent as empty strings.
                        com1.Parameters.AddWithValue("@RangeBegin", otherinfo["RangeBegin"]?.ToString() ?? string.Empty);
                        com1.Parameters.AddWithValue("@RangeEnd", otherinfo["RangeEnd"]?.ToString() ?? string.Empty);
                    }


                    // This notice is added to IntegrationErrors as well as to the log, so it shows
                    // up with the run's messages.
                    string errormsg = "MultiWorksite Info is being loaded in the MDS.";
                    IntegrationErrors.Add(errormsg);
                    Syvetix.GSUtils.Logger.WriteToLog(errormsg);
                    // 120 seconds, because the grouped join over locations and employees, plus the
                    // EEO subquery, can run longer than the default timeout.
                    com1.CommandTimeout = 120;
                    try
                    {
                        using (GSSqlDataReader locationreader = (GSSqlDataReader)com1.ExecuteReader())
                        {
                            Syvetix.GSUtils.Logger.WriteToLog("About to run sql to iterate through worksites...");
                            while (locationreader.Read())
                            {
                                // One worksite row is built for every pair of location and company
                                // row. For example, 3 locations and 2 CompanyInfoTable rows give 6
                                // rows, each carrying its company row's CompanyID but the same
                                // EIN.
                                foreach (DataRow alrow in MagData.CompanyInfoTable.Rows)
                                {
                                    DataRow row = MagData.CompanyWorksiteInfo.NewRow();
                                    row["CompanyID"] = alrow["CompanyID"];
                                    string worksiteId = locationreader.GetString("LOCATNID");
                                    row["WorksiteID"] = worksiteId;
                                    row["wEIN"] = ein;
                                    row["wCompanyName"] = locationreader.GetString("LOCATNNM");

                                    row["wAddress"] = locationreader.GetString("ADDRESS1");
                                    row["wAddress2"] = locationreader.GetString("ADDRESS2");
                                    row["wAddress3"] = locationreader.GetString("ADDRESS3");
                                    row["wCity"] = locationreader.GetString("CITY");
                                    row["wState"] = locationreader.GetString("STATE");
                                    // Dashes and spaces are removed before splitting. "12345-6789"
                                    // becomes "123456789", which gives wZip "12345" and
                                    // wZipExtension "6789". "1234" is kept whole as wZip and
                                    // leaves the extension unset.
                                    string zip = locationreader.GetString("ZIPCODE").Replace("-", "").Replace(" ", "");
                                    // A location with a blank state is reported, but its row is
                                    // still built and added.
                                    if (locationreader.GetString("STATE").Trim().Length == 0)
                                    {
                                        IntegrationErrors.Add("For Worksite '" + worksiteId + "' there is NO state in the location's address.  We cannot map employees state suta wages to this locations state.  This will cause the location to be missing from the BLS MWR.");
                                    }
                                    if (zip.Length > 5)
                                    {
                                        row["wZip"] = zip.Substring(0, 5);
                                        row["wZipExtension"] = zip.Substring(5);
                                    }
                                    else
                                    {
                                        row["wZip"] = zip;
                                    }
                                    // PSD codes are looked up only when a local or Act 32 report
                                    // is selected. Each lookup opens a new connection and reads
                                    // the key "WORKLOCPSD:" plus the location ID.
                                    // GetValueFromAct32Hash returns null when the table or key is
                                    // missing, and that case is only logged.
                                    if (BoolInfo("chkMonthlyLocal") || BoolInfo("chkQuarterlyAct32") || BoolInfo("chkLocalW2"))
                                    {
                                        using (SqlConnection sqlcon = GSUtils.GreatPlains.GetSqlConnection(this.sqlserver, this.companyID, this.userid, this.password))
                                        {
                                            string psd = Syvetix.GSUtils.Act32Utils.GetValueFromAct32Hash("WORKLOCPSD:" + worksiteId, sqlcon);
                                            if (string.IsNullOrEmpty(psd))
                                            {
                                                Syvetix.GSUtils.Logger.WriteToLog(string.Format("PSD for worksite: {0} is null or empty", worksiteId));
                                            }
                                            else
                                            {
                                                // The cache keeps the first PSD seen for a worksite.
                                                // Later pairs for the same location do not add it
                                                // again, so Add never meets a duplicate key.
                                                if (!worksiteToPSDCache.ContainsKey(worksiteId))
                                                {
                                                    worksiteToPSDCache.Add(worksiteId, psd);
                                                }
                                                row["wPSDCode"] = psd;
                                            }
                                        }
                                    }
                                    row["wCounty"] = locationreader.GetString("COUNTY");
                                    row["EEOUnitNumber"] = locationreader.GetString("UNITNUMBER");
                                    row["EEOFirstTimeIndicator"] = locationreader.GetString("FIRSTTIMEINDICATOR");
                                    row["wPhone"] = locationreader.GetString("PHONE");
                                    // For CES, each location with history gets a statistics row
                                    // for this.companyID. The row is built inside the company
                                    // loop, so with several company rows it is built once per
                                    // company row.
                                    if (BoolInfo("chkCES"))
                                    {
                                        string id = locationreader.GetString("LOCATNID");
                                        if (workSiteHis != null && workSiteHis.ContainsKey(id))
                                        {
                                            WorkSiteHist hist = workSiteHis[id];
                                            DataRow crow = MagData.CompanyCurrentEmploymentStatisticsInfo.NewRow();
                                            crow["CompanyID"] = this.companyID;
                                            crow["WorksiteID"] = id;
                                            crow["FirmCode"] = otherinfo["FirmCode"].ToString();
                                            crow["DivisionCode"] = id;
                                            crow["CESStartDate"] = hist.StartDate;
                                            crow["CESEndDate"] = hist.EndDate;
                                            // Commission dates are written only when the history
                                            // holds a real start date; otherwise those columns
                                            // keep their defaults.
                                            if (hist.CommissionsStartDate > DateTime.MinValue)
                                            {
                                                crow["CESCommissionsStartDate"] = hist.CommissionsStartDate;
                                                crow["CESCommissionsEndDate"] = hist.CommissionsEndDate;
                                            }
                                            crow["AllEmployees"] = hist.AllEmployees;
                                            crow["AllFemaleEmployees"] = hist.AllFemaleEmployees;
                                            crow["AllEmployeesCommissions"] = hist.AllEmployeesCommissions;
                                            crow["AllEmployeesHours"] = hist.AllEmployeesHours;
                                            crow["AllEmployeesOvertimeHours"] = hist.AllEmployeesOvertimeHours;
                                            crow["AllEmployeesPayroll"] = hist.AllEmployeesPayroll;
                                            crow["PCNSEmployees"] = hist.PCNSEmployees;
                                            crow["PCNSEmployeesCommissions"] = hist.PCNSEmployeesCommissions;
                                            crow["PCNSEmployeesHours"] = hist.PCNSEmployeesHours;
                                            crow["PCNSEmployeesOvertimeHours"] = hist.PCNSEmployeesOvertimeHours;
                                            crow["PCNSEmployeesPayroll"] = hist.PCNSEmployeesPayroll;
                                            // Earnings are rounded to whole units with midpoints
                                            // moved away from zero. 1234.50 becomes 1235, and
                                            // -2.50 becomes -3.
                                            crow["PreviousMonthsEarnings"] = (int)Math.Round(hist.PreviousMonthsEarnings, 0, MidpointRounding.AwayFromZero);
                                            try
                                            {
                                                MagData.CompanyCurrentEmploymentStatisticsInfo.AddRow(crow);
                                            }
                                            catch (Exception ex)
                                            {
                                                IntegrationErrors.Add("Error adding current employee statistics info. Error: " + ex.Message);
                                            }
                                        }
                                    }
                                    // A failed AddRow costs only this worksite row. The message
                                    // goes to IntegrationErrors and the loops go on.
                                    try
                                    {
                                        MagData.CompanyWorksiteInfo.AddRow(row);
                                    }
                                    catch (Exception ex)
                                    {
                                        IntegrationErrors.Add("Error adding company multi worksite info. Error: " + ex.Message);
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure while running or reading the location query ends the
                        // location step only. The HQ step below still runs.
                        IntegrationErrors.Add("There was an unexpected error while retriveiving from SQL table SY00600 (CompanyWorkSiteInfo) from Dynamics GP.  Error: " + ex.Message);
                    }

                    try
                    {
                        // if Default Employee Worksite selection is Company HQ 
                        if (defWorkLoc == "HQPSD")
                        {
                            if (BoolInfo("chkMonthlyLocal") || BoolInfo("chkQuarterlyAct32") || BoolInfo("chkLocalW2"))
                            {
                                // Add default company HQ worksite
                                foreach (DataRow alrow in MagData.CompanyInfoTable.Rows)
                                {
                                    DataRow row = MagData.CompanyWorksiteInfo.NewRow();
                                    row["CompanyID"] = alrow["CompanyID"];
                                    row["WorksiteID"] = defWorkLoc;
                                    // Add Company details
                                    row["wEIN"] = alrow["EIN"];
                                    row["wCompanyName"] = alrow["CompanyName"];
                                    row["wAddress"] = alrow["cAddress1"];
                                    row["wAddress2"] = alrow["cAddress2"];
                                    row["wCity"] = alrow["cCity"];
                                    row["wState"] = alrow["cState"];
                                    row["wZip"] = alrow["cZip"];
                                    row["wZipExtension"] = alrow["cZipExtension"];
                                    row["wPhone"] = alrow["ContactPhone"];
                                    row["wCounty"] = alrow["cCountyCode"];

                                    // Unlike the location lookup, the hash key here is "HQPSD"
                                    // itself, with no WORKLOCPSD: prefix. An empty result leaves
                                    // wPSDCode unset and is only logged.
                                    using (SqlConnection sqlcon = GSUtils.GreatPlains.GetSqlConnection(this.sqlserver, this.companyID, this.userid, this.password))
                                    {
                                        // get psd from Integration PSD hash
                                        string psd = Syvetix.GSUtils.Act32Utils.GetValueFromAct32Hash(defWorkLoc, sqlcon);
                                        if (string.IsNullOrEmpty(psd))
                                        {
                                            Syvetix.GSUtils.Logger.WriteToLog(string.Format("PSD for worksite: {0} is null or empty", defWorkLoc));
                                        }
                                        else
                                        {
                                            if (!worksiteToPSDCache.ContainsKey(defWorkLoc))
                                            {
                                                worksiteToPSDCache.Add(defWorkLoc, psd);
                                            }
                                            row["wPSDCode"] = psd;
                                        }
                                    }
                                    
                                    try
                                    {
                                        MagData.CompanyWorksiteInfo.AddRow(row);
                                    }
                                    catch (Exception ex)
                                    {
                                        IntegrationErrors.Add("Error adding HQ multi worksite info. Error: " + ex.Message);
                                    }

                                }

                            }
                                                        
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in the HQ step is recorded without undoing rows already added.
                        IntegrationErrors.Add("Error adding default HQ worksite. Error: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // The outermost catch covers errors outside the inner blocks, such as the missing
                // company row or a failed connection.
                IntegrationErrors.Add("Global-level error in FillMultiWorkSiteInfo(). Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Add the value of the object to the ref val
        /// </summary>
        decimal AddItem(ref decimal val, object o)
        {
            // Both DBNull and an empty string leave the running total as it is.
            if (o == DBNull.Value)
            {
                return val;
            }
            if (o.ToString() == string.Empty)
            {
                return val;
            }
            // The value is parsed with the current culture. Text that is not a number throws
            // FormatException to the caller. Because val is passed by ref, the total is updated
            // even where the return value is ignored; for example, val 5 and "2.50" give 7.50.
            val += decimal.Parse(o.ToString());
            return val;
        }

        /// <summary>
        /// Determine if we should add the row to the 1099 Table.  Any amount here should be ignored.
        /// </summary>
        bool Include1099Row(DataRow row)
        {
            // When Ignore1099Minimums is set, every row is included. Otherwise the row starts
            // excluded and is included as soon as any one group of its amounts meets that group's
            // threshold.
            bool retVal = true;
            if (!BoolInfo("Ignore1099Minimums"))
            {
                retVal = false; // if we are applying minimums, then ignore this until we find something that changes it to true
                decimal total = 0m;
                switch (row["Type"].ToString())
                {
                    // MISC has four groups: amounts 1+3+6+7 at 600 or more, 8+2 at 10 or more,
                    // 5+C+4 above 0, and 9 at 5000 or more. For example, PaymentAmount1 400 plus
                    // PaymentAmount7 250 gives 650, so the row is included.
                    case "MISC":
                        {
                            total = 0m;
                            AddItem(ref total, row["PaymentAmount1"]);
                            AddItem(ref total, row["PaymentAmount3"]);
                            AddItem(ref total, row["PaymentAmount6"]);
                            AddItem(ref total, row["PaymentAmount7"]);
                            if (total >= 600)
                            {
                                retVal = true;
                            }
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmount8"]);
                            total = AddItem(ref total, row["PaymentAmount2"]);
                            if (total >= 10)
                            {
                                retVal = true;
                            }
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmount5"]);
                            total = AddItem(ref total, row["PaymentAmountC"]);
                            total = AddItem(ref total, row["PaymentAmount4"]);
                            if (total > 0)
                            {
                                retVal = true;
                            }
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmount9"]);
                            if (total >= 5000)
                            {
                                retVal = true;
                            }
                            break;
                        }
                    // INT is included when amounts 1+3 reach 10, or when 6+4 is above 0.
                    case "INT":
                        {
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmount1"]);
                            total = AddItem(ref total, row["PaymentAmount3"]);
                            if (total >= 10)
                            {
                                retVal = true;
                            }
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmount6"]);
                            total = AddItem(ref total, row["PaymentAmount4"]);
                            if (total > 0)
                            {
                                retVal = true;
                            }
                            break;
                        }
                    // DIV is included when amounts 1, 2, 3, 6, 7, 8 and 9 together reach 10, when
                    // A+C is above 0, or when D+E reaches 600.
                    case "DIV":
                        {
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmount1"]);
                            total = AddItem(ref total, row["PaymentAmount2"]);
                            total = AddItem(ref total, row["PaymentAmount3"]);
                            total = AddItem(ref total, row["PaymentAmount6"]);
                            total = AddItem(ref total, row["PaymentAmount7"]);
                            total = AddItem(ref total, row["PaymentAmount8"]);
                            total = AddItem(ref total, row["PaymentAmount9"]);
                            if (total >= 10)
                            {
                                retVal = true;
                            }
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmountA"]);
                            total = AddItem(ref total, row["PaymentAmountC"]);
                            if (total > 0)
                            {
                                retVal = true;
                            }
                            total = 0m;
                            AddItem(ref total, row["PaymentAmountD"]);
                            AddItem(ref total, row["PaymentAmountE"]);
                            if (total >= 600)
                            {
                                retVal = true;
                            }
                            break;
                        }
                    // PATR is included when amount 4 is above 0, or when 1+2 reaches 10.
                    case "PATR":
                        {
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmount4"]);
                            if (total > 0)
                            {
                                retVal = true;
                            }
                            total = 0m;
                            total = AddItem(ref total, row["PaymentAmount1"]);
                            total = AddItem(ref total, row["PaymentAmount2"]);
                            if (total >= 10)
                            {
                                retVal = true;
                            }
                            break;
                        }
                }
            }

            // With minimums applied, a Type other than MISC, INT, DIV or PATR is always excluded.
            return retVal;
        }

        /// <summary>
        /// Determine if this is a local misc tyoe that Syvetix processes as a UC related tax
        /// </summary>
        /// <param name="localCode"></param>
        bool IsLocalOther(string localCode)
        {
            // A code not in maplocals, a null entry, or an entry without a tax code mapping is not
            // a local other tax.
            if (!maplocals.ContainsKey(localCode))
            {
                return false;
            }

            LocalKey lk = (LocalKey)maplocals[localCode];
            if (lk == null)
            {
                return false;
            }
            if (lk.GSLocalTaxCodeMapping == null)
            {
                return false;
            }
            // The rule is: state PA, any reporting jurisdiction except US-PA-Philadelphia, and a
            // tax type that contains "local services" in any case. Compare IsAct32, which looks
            // for "earned income" instead.
            return lk.GSLocalTaxCodeMapping.State == "PA" &&
                   lk.GSLocalTaxCodeMapping.ReportingJurisdiction != "US-PA-Philadelphia" &&
                   lk.GSLocalTaxCodeMapping.TaxType.ToLower().Contains("local services");
        }

        /// <summary>
        /// Determine if this is a local misc tyoe that Syvetix processes as a UC related tax
        /// </summary>
        /// <param name="lk"></param>
        bool IsLocalOther(LocalKey lk)
        {
            // Applies the same rule as the string overload to a LocalKey already in hand, without
            // the maplocals lookup.
            if (lk == null)
            {
                return false;
            }
            if (lk.GSLocalTaxCodeMapping == null)
            {
                return false;
            }
            return lk.GSLocalTaxCodeMapping.State == "PA" &&
                   lk.GSLocalTaxCodeMapping.ReportingJurisdiction != "US-PA-Philadelphia" &&
                   lk.GSLocalTaxCodeMapping.TaxType.ToLower().Contains("local services");
        }

        /// <summary>
        /// Get the tax type of the local misc tax
        /// </summary>
        /// <param name="lk"></param>
        string GetLocalOtherTaxType(LocalKey lk)
        {

            // Returns an empty string for a null key. Otherwise the mapping's tax type is
            // preferred, and that value can itself be null.
            if (lk == null)
            {
                return string.Empty;
            }
            if (lk.GSLocalTaxCodeMapping != null)
            {
                return lk.GSLocalTaxCodeMapping.TaxType;
            }
            // With no mapping, the key's own TaxType value is returned as its ToString text.
            return lk.TaxType.ToString();
        }

        /// <summary>
        /// Determine if we process this off of Act-32 or not
        /// </summary>
        /// <param name="lk"></param>
        bool IsAct32(LocalKey lk)
        {
            // A null key or a key without a mapping is never treated as Act 32.
            if (lk == null)
            {
                return false;
            }
            if (lk.GSLocalTaxCodeMapping == null)
            {
                return false;
            }
            // Act32Utils.IsAct32 is true only for PA outside US-PA-Philadelphia when the tax type
            // contains "earned income". A null tax type counts as empty, so it gives false.
            return Syvetix.GSUtils.Act32Utils.IsAct32(lk.GSLocalTaxCodeMapping.State, lk.GSLocalTaxCodeMapping.ReportingJurisdiction, lk.GSLocalTaxCodeMapping.TaxType);
        }
    }
}
