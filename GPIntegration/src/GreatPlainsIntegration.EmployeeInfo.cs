/*
 * Loads employee master records from the payroll database into MagData.EmployeeInfoTable and, on
 * 401k runs, extra per-employee fields into MagData.EmployeeExtra. FillEmployeeInfo runs its
 * lookup setup calls first and probes the schema for optional columns. It then builds one SELECT
 * whose columns, joins and WHERE filters depend on BoolInfo flags, darwin, binaryStream and
 * otherinfo. A count query sizes the progress bar, after which the ordered result is read and the
 * first row of each employee is mapped into a DataRow. The loop also fills shared class
 * collections such as wcclasscodes, worksites, employeeWorksitePSDCache, empReportingUnitNumbers
 * and lookupEmployeeAddressWorksiteInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Syvetix;
using Syvetix.GSUtils;

namespace Syvetix
{
    /// <summary>
    /// Class to load data from Microsoft Great Plains.
    /// </summary>
    public partial class GreatPlainsIntegration : IIntegration, IDisposable
    {

        /// <summary>
        /// The ProgressBar has its Value and Maximum reset here. The pay record step reads paycodes
        /// and paytypes, and the company check reads MagData.CompanyInfoTable. Those collections
        /// must already hold data, or no salary is set and no employee row passes the company
        /// check.
        /// </summary>
        void FillEmployeeInfo(ProgressBar prog)
        {
            Logger.WriteToLog("FillEmployeeInfo: Entering FillNonEmpClassesHash");
            // The setup calls run before any SQL is built. The read loop consults nonempclasses,
            // officers and mapReportingUnits, so any setup those collections need has to be done
            // before the reader starts.
            FillNonEmpClassesHash();

            Logger.WriteToLog("FillEmployeeInfo: Exiting FillNonEmpClassesHash. Entering FillOfficersHash");
            FillOfficersHash();

            Logger.WriteToLog("FillEmployeeInfo: Exiting FillOfficersHash. Entering FillWorkSiteHash");
            FillWorkSiteHash();

            Logger.WriteToLog("FillEmployeeInfo: Exiting FillWorkSiteHash. Entering HashFillReportingUnitMap");
            HashFillReportingUnitMap();

            Logger.WriteToLog("FillEmployeeInfo: Exiting HashFillReportingUnitMap");
            // The job class map is only prepared for EEO runs, which matches the only GetJobClass
            // call in the read loop, inside the chkEEO branch.
            if (BoolInfo("chkEEO"))
            {
                FillJobClassMap();
            }

            // Holds table-qualified names such as "EMP.STATUSCD". These are spliced into the
            // SELECT list and later tested with columns.Contains before the reader asks for the
            // column.
            List<string> columns = new List<string>();
            string tablename = "EMP";

            // Certain columns(STATUSCD) are not supported on older versions of Great Plains and will not be on Lawson
            List<string> columnsToAdd = new List<string>(new string[] { "STATUSCD" });
            bool qualifiedHireExists = false;
            // The schema probes use their own short-lived connection, so their results are known
            // before the SQL text is assembled.
            using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {
                // Find if QualifiedHireColumn exists
                qualifiedHireExists = SqlUtils.ExecuteScalarInt("select COUNT(*) from syscolumns sc join sysobjects so on so.id = sc.id where so.name = 'UPR00300' and sc.name = 'QualifiedHire'",conn) > 0;

                // Only add columns that are supported - (STATUSCD) is not available on Lawson/older versions of Great Plains
                foreach( string col in columnsToAdd )
                {
                    // Each candidate is kept only when UPR00100 actually has that column. For
                    // example, if STATUSCD exists, columns becomes ["EMP.STATUSCD"] and the SELECT
                    // gains " EMP.STATUSCD, ". If not, the list stays empty and nothing is added.
                    if(SqlUtils.ExecuteScalarInt("select count(*) from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = 'UPR00100' and COLUMN_NAME = '" + col + "'", conn) > 0)
                    {
                        columns.Add(tablename + "." + col);
                    }
                }
                
            }
            // Recreated on every call, so worker comp codes from an earlier load do not carry
            // over. The loop stores the first WRKRCOMP seen per employee.
            wcclasscodes = new Hashtable();

            int parentCompanyID = 0;
            if (otherinfo.ContainsKey("ParentCompanyID"))
            {
                // A missing key or a value that does not parse leaves parentCompanyID at 0, so the
                // extra address code join below is not added.
                int.TryParse(Convert.ToString(otherinfo["ParentCompanyID"]), out parentCompanyID);
            }
            // For that one parent company id, the SY01200 join also requires a matching ADRSCODE.
            // Otherwise it matches on Master_ID and Master_Type only, and several SY01200 records
            // for one employee yield several result rows. The loop keeps only the first of these.
            string addressCodeJoin = parentCompanyID == 16251 ? " AND EX.ADRSCODE = " + tablename + ".ADRSCODE" : string.Empty;

            // Each optional fragment ends with a comma so the next fixed column follows cleanly.
            // The darwin fragment replaces LASTDAYWORKED_I, so exactly one of those column sets is
            // selected. Code reading either set must check darwin the same way.
            string sql = @"
SELECT " + tablename + ".EMPLOYID AS EMPLOYID, " +
@"EMPLCLAS, LASTNAME, FRSTNAME, MIDLNAME, SOCSCNUM, 
	AD.ADDRESS1, AD.ADDRESS2, AD.ADDRESS3, AD.CITY, AD.STATE, AD.ZIPCODE, 
	AD.COUNTY, AD.COUNTRY, AD.Foreign_Address as ForeignAddressIndicator, AD.Foreign_StateProvince, AD.Foreign_Postal_Code, AD.CCode,
	AD.PHONE1, AD.PHONE2, AD.PHONE3, AD.FAX, 
	BRTHDATE, GENDER, ETHNORGN, 
	DEPRTMNT, " + tablename + @".JOBTITLE, JOB.DSCRIPTN AS [JobDesc], SUTASTAT,
	" + tablename + @".LOCATNID, LOC.STATE as LOCATIONSTATE, LOC.COUNTY AS LOCATIONID, DIVISIONCODE_I,
	STRTDATE, DEMPINAC, " +
    (columns.Count > 0 ? " " + String.Join(", ", columns.ToArray()) + ", " : "") +
(binaryStream ? " BSEMP.BSSI_Facility_ID, " : "") +
@" " + tablename + @".WRKRCOMP, EMPLOYMENTTYPE, " + tablename + @".WKHRPRYR as HoursPerYear, 
			MARITALSTATUS, BENADJDATE,
			SPOUSESSN, HRSTATUS,
			VETERAN, VIETNAMVETERAN, DISABLEDVETERAN, UNIONEMPLOYEE,
			SMOKER_I, CITIZEN, VERIFIED, RSNEMPIN,
			W4.EXMFRFED, W4.FDFLGSTS, W4.FEDEXMPT, W4.ADFDWHDG, W4.ESTFEDWH, " +
(BoolInfo("chkEEO") ? "EEOHours, toInclude, WAGE.EEOWages," : "") +
(qualifiedHireExists ? " W4.QualifiedHire," : "") +
@" " + tablename + @".USERDEF1, " + tablename + @".USERDEF2, " + tablename +
@".Primary_Pay_Record, " + tablename + @".EMPLOYMENTTYPE, EX.INET1 AS EMAIL,EX.INET1,EX.INET2,EX.INET3,EX.INET4 " +
(darwin ? @", TWEE.TW_User_Def_Text_1, TWEE.TW_User_Def_Date_1, TWEE.TW_User_Def_Date_5,
TWEMP.Thinkware401KHireDate, TWEMP.Thinkware_High_Compensati, TWEMP.ThinkwareHCDesc,
TWEMP.ThinkwareMaritalStatus, TWEMP.ThinkwareOriginHireDate, TW_Rehire_Date" : ", LASTDAYWORKED_I") +
@"
FROM UPR00100 " + tablename +
(binaryStream ? @"
LEFT JOIN B3980200 BSEMP ON BSEMP.EMPLOYID = " + tablename + @".EMPLOYID" : "") +
@"
LEFT JOIN UPR00102 AD ON AD.EMPLOYID = " + tablename + @".EMPLOYID AND AD.ADRSCODE = " + tablename + @".ADRSCODE
            LEFT JOIN UPR40301 JOB on JOB.JOBTITLE = " + tablename + @".JOBTITLE
			LEFT JOIN UPR00300 W4 ON W4.EMPLOYID = " + tablename + @".EMPLOYID
            LEFT JOIN SY01200 EX ON EX.Master_ID = " + tablename + @".EMPLOYID AND Master_Type = 'EMP'" + addressCodeJoin +
@"
			LEFT JOIN SY00600 LOC ON LOC.LOCATNID = " + tablename + @".LOCATNID AND LOC.CMPANYID = " + SqlUtils.SqlPrep(gpcompanyid);
            // The EEO joins add EEOHours, the hours summed for the reporting year over the listed
            // PYRLRTYP values. They add toInclude, which is 1 when the employee has any such check
            // between RangeBegin and RangeEnd and 0 otherwise. They also add EEOWages for the
            // reporting year. These feed the EEO columns selected above.
            if (BoolInfo("chkEEO"))
            {
    
                sql += string.Format(@" LEFT JOIN(select employID, SUM(UNTSTOPY) as EEOHours from UPR30300 (NOLOCK) WHERE  YEAR1 = {0} and PYRLRTYP IN (1, 2, 6, 7) group by EMPLOYID) [HOURS] on HOURS.EMPLOYID = {1}.EMPLOYID
                LEFT JOIN (	select employID , CASE 	WHEN toInclude > 0	THEN 1 	ELSE 0	END AS toInclude from 	
                (select employID, sum(CASE 	WHEN PYRLRTYP IN (1,2,6,7)	THEN 1 	ELSE 0	END	) AS toInclude	from  UPR30300	
                WHERE CHEKDATE >= '{2}'	AND CHEKDATE <= '{3}'	GROUP BY EMPLOYID	) as works) worked on worked.EMPLOYID = {4}.EMPLOYID
                LEFT JOIN (select EMPLOYID, WGTPCOMP AS EEOWages FROM UPR10101 WHERE RPTNGYR = {5}) [Wage] on WAGE.EMPLOYID = {6}.EMPLOYID", ReportingDate.Year.ToString(), tablename, otherinfo["RangeBegin"], otherinfo["RangeEnd"], tablename, ReportingDate.Year.ToString(), tablename);

            }
            // These joins provide the TWEMP and TWEE aliases used by the darwin column fragment.
            // Both must be added together, or the query references unknown aliases.
            if (darwin)
            {
                sql +=  @"
				LEFT JOIN TW00820 TWEMP ON " + tablename + @".EMPLOYID = TWEMP.EMPLOYID
				LEFT JOIN TW70800 TWEE ON " + tablename + @".EMPLOYID = TWEE.EMPLOYID";
            }

            // Tracks whether a WHERE keyword has been emitted. Each later filter adds " AND" or "
            // WHERE" accordingly, so the filters can be switched on in any combination.
            bool used_where = false;

            if (BoolInfo("chk401k"))
            {

                if (BoolInfo("OnlyAssignedCode401k"))
                {

                    // deductionin and benefitin are pasted inside IN (...), so they must already
                    // be SQL list text. An empty string means no join for that kind.
                    if( deductionin.Length > 0 )
                    {

                        sql +=
                        @"
                LEFT JOIN UPR00500 DED ON DED.EMPLOYID = " + tablename + @".EMPLOYID AND DEDUCTON IN (" + deductionin + @")";

                    }

                    if (benefitin.Length > 0)
                    {

                        sql +=
@"
                LEFT JOIN UPR00600 BEN ON BEN.EMPLOYID = " + tablename + @".EMPLOYID AND BENEFIT IN (" + benefitin + @")";

                    }

                    // With both lists present, an employee passes if they hold either a listed
                    // deduction or a listed benefit. For example, deductionin "'401K'" with
                    // benefitin "'MATCH'" yields WHERE (DED.DEDUCTON IN ('401K') OR BEN.BENEFIT IN
                    // ('MATCH')). With one list, only that join is required.
                    if ( deductionin.Length > 0 && benefitin.Length > 0 )
                    {

                        sql += (used_where ? " AND" : " WHERE");
                        used_where = true;

                        sql +=
@" (DED.DEDUCTON IN (" + deductionin + @") OR BEN.BENEFIT IN (" + benefitin + @"))";

                    }
                    else if( deductionin.Length > 0 )
                    {

                        sql += (used_where ? " AND" : " WHERE");
                        used_where = true;

                        sql +=
@" DED.DEDUCTON IN (" + deductionin + @")";

                    }
                    else if ( benefitin.Length > 0 )
                    {

                        sql += (used_where ? " AND" : " WHERE");
                        used_where = true;

                        sql +=
@" BEN.BENEFIT IN (" + benefitin + @")";
                    
                    }

                }

                // Keeps employees whose start date or benefit adjusted date is later than their
                // inactive date.
                if (BoolInfo("OnlyActiveEmp401k"))
                {

                    sql +=(used_where ? " AND" : " WHERE");
                    used_where = true;

                    sql +=
@" (STRTDATE > DEMPINAC OR BENADJDATE > DEMPINAC)";

                }

            }

            if (BoolInfo("chkEEO"))
            {

                // EEO runs are restricted to employees with at least one check dated between
                // RangeBegin and RangeEnd. The dates are inserted as quoted text taken from
                // otherinfo.
                sql +=(used_where ? " AND" : " WHERE");
                used_where = true;

                sql +=
                String.Format(
@" {0}.EMPLOYID IN (SELECT EMPLOYID FROM UPR30300
WHERE CHEKDATE >= '{1}'
AND CHEKDATE <= '{2}')", tablename, otherinfo["RangeBegin"], otherinfo["RangeEnd"]
            );

            }

            using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
            {

                // When UPR00900 has any rows and none of the new hire, 401k, EEO or CES options is
                // set, employees are limited to those listed there for the reporting year.
                if ((SqlUtils.ExecuteScalarInt("SELECT COUNT(*) FROM UPR00900", conn) > 0) && !(BoolInfo("chkNewHire") || BoolInfo("chk401k") || BoolInfo("chkEEO") || BoolInfo("chkCES")))
                {

                    sql += (used_where ? " AND" : " WHERE");
                    used_where = true;

                    sql +=
@" " + tablename + @".EMPLOYID IN (SELECT EMPLOYID FROM UPR00900 WHERE YEAR1 = " + ReportingDate.Year.ToString() + @" )";
                
                }

            }

            // For companyID "FR" only, employees whose SOCSCNUM ends in "0000" are excluded.
            if (companyID == "FR")
            {

                sql += (used_where ? " AND" : " WHERE");
                used_where = true;

                sql +=
@" " + tablename + @".SOCSCNUM NOT LIKE '%0000' ";

            }

            // Rows are sorted by INACTIVE, then EMPLOYID. Because INACTIVE is a single value per
            // employee, all joined rows of one employee come out adjacent. The lastEmployeeID
            // check depends on that adjacency to skip the duplicates.
            sql +=
@" ORDER BY " + tablename + @".INACTIVE, " + tablename + @".EMPLOYID";

            Logger.WriteToLog(sql);

            //Parse Employee PSD code from Act32LinkageSettings
            try
            {
                // The PSD column is only looked up for the Act 32 and local tax options. A failure
                // is logged and the employee load still continues.
                if (BoolInfo("chkQuarterlyAct32") || BoolInfo("chkMonthlyLocal") || BoolInfo("chkLocalW2"))
                {

                    using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                    {

                        employeePsdCodeColumn = Act32Utils.GetValueFromAct32Hash("EEPSDField", conn);

                        if (employeePsdCodeColumn != null && employeePsdCodeColumn.Contains("."))
                        {

                            // A setting of the form "TABLE.COLUMN" is reduced to its column part,
                            // for example "EMP.USERDEF1" becomes "USERDEF1". The reader later
                            // looks that name up in the result, so it must be one of the selected
                            // columns.
                            employeePsdCodeColumn = employeePsdCodeColumn.Split('.')[1];

                        }

                    }

                }
            }
            catch (System.Exception e)
            {

                Logger.WriteToLog("Error while determining employee PSD column.", e);

            }

            try
            {

                using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
                {

                    // The count of the final SQL sets the progress bar maximum before the same
                    // command is reused for the real query.
                    SqlCommand cmd = new SqlCommand(SqlUtils.GetCountSql(sql), conn);
                    cmd.CommandTimeout = COMMANDTIMEOUT;
                    prog.Value = 0;
                    prog.Maximum = Convert.ToInt32(cmd.ExecuteScalar());

                    IntegrationErrors.Add("Employee Information for " + prog.Maximum.ToString() + " employees is being loaded in the MDS.");

                    cmd.CommandText = sql;
                    string lastEmployeeID = "";

                    // The cast gives name-based typed getters such as GetString, GetDate and
                    // GetShort. Every field below is read by its column name or alias.
                    using (GSSqlDataReader dr = (GSSqlDataReader)cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Pumps pending window messages on each record so the form and
                            // progress bar stay responsive during a long read.
                            Application.DoEvents();
                            // Employees in a non-employee class are reported in IntegrationErrors
                            // and skipped entirely, including the progress increment.
                            if (nonempclasses.Contains(dr.GetString("EMPLCLAS")))
                            {
                                IntegrationErrors.Add("Employee (" + dr.GetString("EMPLOYID") + ") was removed because his employee class (" + dr.GetString("EMPLCLAS") + " was listed as a non employee class.  Any invalid constraint exceptions for this employee should be ignored.");
                            }
                            else
                            {
                                // A row is created for every record, but it is only filled and
                                // added when the record starts a new employee. Duplicate join rows
                                // leave it unused.
                                DataRow row = MagData.EmployeeInfoTable.NewRow();
                                row["CompanyID"] = companyID;
                                // Only the first result row for each EMPLOYID is mapped. Rows
                                // repeated by the one-to-many joins are ignored, which relies on
                                // the ORDER BY above.
                                if (!(lastEmployeeID == dr.GetString("EMPLOYID")))
                                {
                                    EmployeeAddressWorksite addressLookup;
                                    lastEmployeeID = dr.GetString("EMPLOYID");

                                    addressLookup = new EmployeeAddressWorksite(dr);

                                    // With binaryStream on and a facility id present, the facility
                                    // id replaces the company id on the row. It is also remembered
                                    // per employee (first value wins) so the extra field pass can
                                    // match the same company key.
                                    if (binaryStream && dr.GetString("BSSI_Facility_ID").Length > 0)
                                    {
                                        row["CompanyID"] = dr.GetString("BSSI_Facility_ID");
                                        if (!binaryStreamEmpFacilities.ContainsKey(lastEmployeeID))
                                        {
                                            binaryStreamEmpFacilities.Add(lastEmployeeID, dr.GetString("BSSI_Facility_ID"));
                                        }
                                    }

                                    string emplclas = dr.GetString("EMPLCLAS");
                                    row["EmployeeID"] = lastEmployeeID;
                                    row["SSN"] = dr.GetString("SOCSCNUM");
                                    row["LastName"] = dr.GetString("LASTNAME");
                                    row["FirstName"] = dr.GetString("FRSTNAME");
                                    row["MiddleName"] = dr.GetString("MIDLNAME");
                                    row["eAddress1"] = addressLookup.Address1;
                                    row["eAddress2"] = addressLookup.Address2;
                                    row["eCity"] = addressLookup.City;
                                    row["eState"] = addressLookup.State;
                                    row["HoursPerYear"] = dr.GetString("HoursPerYear");

                                    // Element 0 goes to eZip and element 1 to eZipExtension, but
                                    // only for domestic addresses.
                                    string[] zip = SplitZip(dr.GetString("ZIPCODE"));
                                    // For foreign addresses the state comes from addressLookup and
                                    // the postal and province fields are used. Domestic addresses
                                    // overwrite eState with the STATE column and set the country
                                    // to "US".
                                    if (dr.GetBool("ForeignAddressIndicator"))
                                    {
                                        row["eForeignAddressIndicator"] = "True";
                                        row["eForeignPostal"] = dr.GetString("Foreign_Postal_Code");
                                        row["eForeignState"] = dr.GetString("Foreign_StateProvince");
                                        row["eCountryCode"] = dr.GetString("CCode");
                                    }
                                    else
                                    {
                                        row["eState"] = dr.GetString("STATE");
                                        row["eZip"] = zip[0];
                                        row["eZipExtension"] = zip[1];
                                        row["eCountryCode"] = "US";
                                    }

                                    if (columns.Contains(tablename + ".STATUSCD"))
                                    {
                                        row["SecondaryStatusCode"] = dr.GetString("STATUSCD");
                                    }

                                    // A Canadian address with no foreign postal code gets eZip
                                    // from ZIPCODE trimmed with hyphens removed, for example
                                    // "K1A-0B1" becomes "K1A0B1". This overwrites the split zip.
                                    if (dr.GetString("COUNTRY").Trim() == "CA" && string.IsNullOrEmpty(dr.GetString("Foreign_Postal_Code")))
                                    {
                                        row["eZip"] = dr.GetString("ZIPCODE").Trim().Replace("-", "");
                                    }
                                    string county = dr.GetString("COUNTY").Trim();
                                    row["eCountyCode"] = dr.GetString("COUNTY");
                                    // GP doesn't store birth date as a date so need to check for min value.  
                                    if (SqlUtils.DateMinValue != dr.GetDate("BRTHDATE"))
                                        row["BirthDate"] = dr.GetDate("BRTHDATE");

                                    // Gender codes 1 and 2 map to "M" and "F"; any other code
                                    // leaves Gender unset.
                                    short gpGender = dr.GetShort("GENDER");
                                    if (gpGender == 1)
                                        row["Gender"] = "M";
                                    else if (gpGender == 2)
                                        row["Gender"] = "F";
                                    string department = dr.GetString("DEPRTMNT");
                                    row["Department"] = department;
                                    // worksites
                                    string worksite = dr.GetString("LOCATNID");
                                    // An empty LOCATNID falls back to DefaultEmployeeWorkLocation,
                                    // then to EEOPrimaryLocationID. If neither key exists, the
                                    // worksite stays empty.
                                    if (string.IsNullOrEmpty(worksite))
                                    {
                                        if (otherinfo.ContainsKey("DefaultEmployeeWorkLocation"))
                                        {
                                            worksite = (string)otherinfo["DefaultEmployeeWorkLocation"];
                                        }
                                        else if (otherinfo.ContainsKey("EEOPrimaryLocationID"))
                                        {
                                            worksite = (string)otherinfo["EEOPrimaryLocationID"];
                                        }
                                    }
                                    row["LocationID"] = worksite;
                                    row["WorksiteID"] = worksite;

                                    // The employee's PSD entry is taken from the worksite cache
                                    // first, else from the company level entry. If neither exists,
                                    // nothing is stored; the first entry stored for an employee is
                                    // kept.
                                    if (!employeeWorksitePSDCache.ContainsKey(lastEmployeeID))
                                    {
                                        if (worksiteToPSDCache.ContainsKey(worksite))
                                        {
                                            employeeWorksitePSDCache.Add(lastEmployeeID, worksiteToPSDCache[worksite]);
                                        }
                                        else if (companyIdToWorksitePSD.ContainsKey(companyID))
                                        {
                                            employeeWorksitePSDCache.Add(lastEmployeeID, companyIdToWorksitePSD[companyID]);
                                        }
                                    }

                                    // Reporting Unit mappings
                                    if (reportingUnitMapType == "Department")
                                    {
                                        // Department mapping assigns a unit only when the
                                        // department is in mapReportingUnits. The first assignment
                                        // per employee wins.
                                        if (mapReportingUnits.ContainsKey(department) && !empReportingUnitNumbers.ContainsKey(lastEmployeeID))
                                        {
                                            Logger.WriteToLog(string.Format("DepartmentReportingUnit (EE, Unit): ({0}, {1})", lastEmployeeID, mapReportingUnits[department]));
                                            empReportingUnitNumbers.Add(lastEmployeeID, mapReportingUnits[department]);
                                        }
                                    }
                                    else if (reportingUnitMapType == "County")
                                    {
                                        // County mapping uses the trimmed COUNTY value directly as
                                        // the unit number, with no lookup.
                                        if (!empReportingUnitNumbers.ContainsKey(lastEmployeeID))
                                        {
                                            empReportingUnitNumbers.Add(lastEmployeeID, county);
                                        }
                                    }
                                    else // Location Reporting Unit
                                    {
                                        // This is the default for any other map type. It uses the
                                        // worksite after the fallback above, and only mapped
                                        // worksites get a unit.
                                        if (mapReportingUnits.ContainsKey(worksite) && !empReportingUnitNumbers.ContainsKey(lastEmployeeID))
                                        {
                                            Logger.WriteToLog(string.Format("LocationReportingUnit (EE, Unit): ({0}, {1})", lastEmployeeID, mapReportingUnits[worksite]));
                                            empReportingUnitNumbers.Add(lastEmployeeID, mapReportingUnits[worksite]);
                                        }
                                    }

                                    row["ReasonEmployeeInactivated"] = dr.GetString("RSNEMPIN");
                                    row["Division"] = dr.GetString("DIVISIONCODE_I");
                                    row["EmploymentType"] = ((GreatPlains.EmploymentType)dr.GetInt("EMPLOYMENTTYPE")).ToString();
                                    row["Email"] = dr.GetString("EMAIL");

                                    // worksites is keyed by employee and trimmed location state.
                                    // It stores the raw LOCATNID, not the fallback worksite, so an
                                    // employee with no location stores an empty id.
                                    EmpStateKey empStateindx = new EmpStateKey(lastEmployeeID, dr.GetString("LOCATIONSTATE").Trim());
                                    if (!worksites.Contains(empStateindx))
                                    {
                                        worksites.Add(empStateindx, dr.GetString("LOCATNID"));
                                    }

                                    // The trimmed job description is preferred; a blank
                                    // description falls back to the JOBTITLE code.
                                    string occupation = string.IsNullOrEmpty(dr.GetString("JobDesc").Trim()) ? dr.GetString("JOBTITLE") : dr.GetString("JobDesc").Trim();
                                    row["Occupation"] = occupation;
                                    row["OccupationID"] = dr.GetString("JOBTITLE");

                                    // On 401k runs JobClass is the raw employee class. The EEO
                                    // branch, with ethnicity and hours, only runs when chk401k is
                                    // off.
                                    if (BoolInfo("chk401k"))
                                    {
                                        row["JobClass"] = dr.GetString("EMPLCLAS");
                                    }
                                    else if (BoolInfo("chkEEO"))
                                    {
                                        string eth = "White";
                                        // Codes 1 to 8 map to the named groups. Any other code,
                                        // including 0, becomes "Other", so the initial "White"
                                        // never survives.
                                        switch (dr.GetShort("ETHNORGN"))
                                        {
                                            case 1: eth = "White"; break;
                                            case 2: eth = "AmericanIndian"; break;
                                            case 3: eth = "Black"; break;
                                            case 4: eth = "Asian"; break;
                                            case 5: eth = "Hispanic"; break;
                                            case 6: eth = "TwoOrMoreRaces"; break;
                                            case 7: eth = "Other"; break;
                                            case 8: eth = "NativeHawaiian"; break;
                                            default: eth = "Other"; break;
                                        }

                                        row["Ethnicity"] = eth;
                                        row["JobClass"] = GetJobClass(occupation, dr.GetString("JOBTITLE"), emplclas, department);
                                        row["EEOHours"] = dr.GetString("EEOHours");
                                        row["EEOWages"] = dr.GetString("EEOWages");
                                        row["Worked"] = dr.GetString("toInclude");
                                    }

                                    // Stores the first worker comp code per employee.
                                    if (!wcclasscodes.Contains(dr.GetString("EMPLOYID")))
                                    {
                                        wcclasscodes.Add(dr.GetString("EMPLOYID"), dr.GetString("WRKRCOMP"));
                                    }

                                    // GP doesn't store hire date as a date so need to check for min value.  
                                    if (SqlUtils.DateMinValue != dr.GetDate("STRTDATE"))
                                    {
                                        // Health insurance becomes available
                                        // healthinsurancewaitingperiod days after the start date,
                                        // for example a start date plus 90 days. It is skipped
                                        // along with HireDate when the start date is the minimum
                                        // value.
                                        row["HireDate"] = dr.GetDate("STRTDATE");
                                        row["HealthInsuranceAvailableDate"] = dr.GetDate("STRTDATE").AddDays(healthinsurancewaitingperiod);
                                        row["HealthInsuranceAvailableIndicator"] = otherinfo["HealthInsuranceAvailable"];
                                    }

                                    // GP doesn't store rehire date as a date so need to check for min value.  
                                    if (SqlUtils.DateMinValue != dr.GetDate("BENADJDATE"))
                                        row["RehireDate"] = BoolInfo("UseAdjustedHireDate") ? dr.GetDate("BENADJDATE") : dr.GetDate("STRTDATE");

                                    // GP doesn't store termination date as a date so need to check for min value.  
                                    if (SqlUtils.DateMinValue != dr.GetDate("DEMPINAC"))
                                        row["TerminationDate"] = dr.GetDate("DEMPINAC");

                                    // LASTDAYWORKED_I is only selected when darwin is off, so it
                                    // can only be read here under the same condition.
                                    if (!darwin)
                                        row["LastDayWorked"] = dr.GetDate("LASTDAYWORKED_I");

                                    // Non-letters are stripped from the SUTA state, for example
                                    // "PA-1" becomes "PA".
                                    Regex reg = new Regex("[^a-zA-Z]");
                                    row["StateEmployed"] = reg.Replace(dr.GetString("SUTASTAT"), "");

                                    // The base mapping is 1 to "M" and 2 to "S". For darwin runs
                                    // the block below overwrites it from ThinkwareMaritalStatus,
                                    // where 1 and 2 map the other way round and 3 and 4 add "W"
                                    // and "D".
                                    short maritalstatus = dr.GetShort("MARITALSTATUS");
                                    if (maritalstatus == 1)
                                        row["MaritalStatus"] = "M";
                                    else if (maritalstatus == 2)
                                        row["MaritalStatus"] = "S";

                                    if (darwin)
                                    {
                                        short gpMaritalStatus = dr.GetShort("ThinkwareMaritalStatus");
                                        if (gpMaritalStatus == 1)
                                            row["MaritalStatus"] = "S";
                                        else if (gpMaritalStatus == 2)
                                            row["MaritalStatus"] = "M";
                                        else if (gpMaritalStatus == 3)
                                            row["MaritalStatus"] = "W";
                                        else if (gpMaritalStatus == 4)
                                            row["MaritalStatus"] = "D";
                                    }

                                    // The federal withholding fields come from the UPR00300 (W4)
                                    // join. An employee without that record gets whatever the
                                    // typed getters return for missing values.
                                    row["ExemptFromFederalTaxes"] = dr.GetInt("EXMFRFED");
                                    row["NumberOfExemptions"] = dr.GetInt("FEDEXMPT");
                                    row["AdditionalWithholding"] = dr.GetDecimal("ADFDWHDG");
                                    row["EstimatedWithholding"] = dr.GetDecimal("ESTFEDWH");

                                    if (qualifiedHireExists)
                                    {
                                        // Only read when the probe found the QualifiedHire column,
                                        // because it is selected under the same flag.
                                        row["HIREQualifiedIndicator"] = (dr.GetInt("QualifiedHire") == 1);
                                    }

                                    row["SpouseSSN"] = dr.GetString("SPOUSESSN");

                                    // Only the first part of PHONE1 is used, while PHONE2 supplies
                                    // both the work number and its extension.
                                    string[] ssResults = SplitPhone(dr.GetString("PHONE1"));
                                    row["eHomePhone"] = ssResults[0];
                                    string[] ss2Result = SplitPhone(dr.GetString("PHONE2"));
                                    row["eWorkPhone"] = ss2Result[0];
                                    row["eWorkPhoneExt"] = ss2Result[1];

                                    row["OfficerIndicator"] = officers.Contains(dr.GetString("EMPLOYID"));

                                    row["eUserDef1"] = dr.GetString("USERDEF1");
                                    row["eUserDef2"] = dr.GetString("USERDEF2");

                                    // The PSD code is cut to six characters, for example
                                    // "12345678" becomes "123456". An all-zero "000000" is blanked
                                    // before being stored on both the lookup and the row.
                                    if (!string.IsNullOrEmpty(employeePsdCodeColumn))
                                    {
                                        addressLookup.HomePSDCode = dr.GetString(employeePsdCodeColumn);
                                        if (addressLookup.HomePSDCode.Length > 6)
                                            addressLookup.HomePSDCode = addressLookup.HomePSDCode.Substring(0, 6);
                                        if (addressLookup.HomePSDCode == "000000")
                                            addressLookup.HomePSDCode = String.Empty;

                                        row["ePSDCode"] = addressLookup.HomePSDCode;
                                    }


                                    // The first address and worksite lookup per employee is kept,
                                    // and it holds the trimmed PSD code set just above.
                                    if (!lookupEmployeeAddressWorksiteInfo.ContainsKey(addressLookup.EmployeeID))
                                    {
                                        lookupEmployeeAddressWorksiteInfo.Add(addressLookup.EmployeeID, addressLookup);
                                    }

                                    if (darwin)
                                    {
                                        // For darwin runs the extra data is built once per
                                        // employee and kept in darwinempinfo, with the first one
                                        // winning.
                                        DarwinEmployeeInfo di = new DarwinEmployeeInfo(dr.GetDate("Thinkware401kHireDate"),
                                           dr.GetInt("Thinkware_High_Compensati"), dr.GetString("ThinkwareHCDesc"),
                                           dr.GetDate("TW_User_Def_Date_1"), dr.GetDate("TW_User_Def_Date_5"),
                                           dr.GetString("TW_User_Def_Text_1"));

                                        // Rehire date precedence: TW_Rehire_Date beats the
                                        // DarwinEmployeeInfo value, which in turn beats the
                                        // BENADJDATE based value set earlier. Each is applied only
                                        // when later than the minimum date.
                                        if (di.ReHireDate > SqlUtils.DateMinValue)
                                            row["RehireDate"] = di.ReHireDate;

                                        if (dr.GetDate("TW_Rehire_Date") > SqlUtils.DateMinValue)
                                            row["RehireDate"] = dr.GetDate("TW_Rehire_Date");

                                        if (!darwinempinfo.Contains(lastEmployeeID))
                                            darwinempinfo.Add(lastEmployeeID, di);
                                        row["EmployeeStatus"] = dr.GetDate("ThinkwareOriginHireDate");
                                    }

                                    // Pay record stuff				
                                    string primpayindic = dr.GetString("Primary_Pay_Record");
                                    // Tracks the largest BasePayUnitAmount seen so the highest
                                    // eligible pay record sets the salary fields.
                                    decimal max = 0;
                                    foreach (string paycoderow in paycodes)
                                    {
                                        PayTypeKey pk;

                                        // The lookup key uses the same company id as the row, so
                                        // with binaryStream on it is the facility id when one was
                                        // found.
                                        if (binaryStream)
                                        {
                                            pk = new PayTypeKey(row["CompanyID"].ToString(), dr.GetString("EMPLOYID"), paycoderow);
                                        }
                                        else
                                        {
                                            pk = new PayTypeKey(companyID, dr.GetString("EMPLOYID"), paycoderow);
                                        }

                                        if (paytypes.Contains(pk))
                                        {
                                            PayType pt = (PayType)paytypes[pk];
                                            string freq = string.Empty;
                                            freq = ((GreatPlains.Frequency)pt.PayUnitPeriod).ToString();

                                            // An empty Primary_Pay_Record lets every pay code
                                            // compete; otherwise only the primary code is used.
                                            if ((primpayindic.Length == 0) || (primpayindic == paycoderow))
                                            {
                                                // The comparison is <=, so equal amounts are
                                                // replaced by later codes. For example, HOURLY at 15
                                                // then SALARY at 50000 leaves Salary 50000, and
                                                // HourlySalary is "Hourly" only when PayTypeID is 1.
                                                if (max <= pt.BasePayUnitAmount)
                                                {
                                                    row["SalaryFrequency"] = freq;
                                                    row["Salary"] = pt.BasePayUnitAmount;
                                                    row["HourlySalary"] = (pt.PayTypeID == 1) ? "Hourly" : "Salary";
                                                    max = pt.BasePayUnitAmount;
                                                }
                                            }

                                        }
                                    } // end foreach paycoderow in paycodes

                                    // end pay record stuff				
                                    try
                                    {
                                        // A temporary company row keyed by the row's CompanyID is
                                        // checked against CompanyInfoTable. Employees are only
                                        // added when that company yields matching rows, which
                                        // silently drops employees of unknown companies or
                                        // facilities.
                                        DataRow validateCompany = MagData.CompanyInfoTable.NewRow();
                                        validateCompany["CompanyID"] = row["CompanyID"].ToString();
                                        DataRow[] validateRows = MagData.CompanyInfoTable.GetUpdateRows(validateCompany);
                                        if (validateRows.Length > 0)
                                        {
                                            try
                                            {
                                                // A failing AddRow is logged as a duplicate for this
                                                // employee and company, and loading goes on with the
                                                // next record.
                                                MagData.EmployeeInfoTable.AddRow(row);
                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.WriteToLog(ex, "Employee duplicate [" + row["EmployeeID"].ToString() + ", " + row["CompanyID"].ToString() + "]");
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        IntegrationErrors.Add("Error adding employee info. Error: " + ex.Message);
                                    }
                                    // Progress advances only for mapped employees, not for skipped
                                    // non-employee classes or duplicate join rows, so it may not
                                    // reach Maximum.
                                    prog.Increment(1);
                                }
                            }
                        }
                    }
                    Logger.WriteToLog(String.Format("Total number of employees loaded in FillEmployeeInfo(): {0}", MagData.EmployeeInfoTable.Rows.Count));
                    // On 401k runs, extra fields are loaded after all employees, using the same
                    // connection once the main reader has been closed.
                    if (BoolInfo("chk401k"))
                    {
                        // The extra field table is only queried when it exists in the database.
                        using (SqlCommand cmdEx = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME LIKE 'EX010130'", conn))
                        {
                            if (SqlUtils.ExecuteScalarInt(cmdEx) > 0)
                            {
                                cmdEx.CommandText = "SELECT ";
                                cmdEx.CommandText += "EMPID_I, ";
                                cmdEx.CommandText += "DATE1_I, ";
                                cmdEx.CommandText += "DATE2_I, ";
                                cmdEx.CommandText += "DATE3_I, ";
                                cmdEx.CommandText += "DATE4_I, ";
                                cmdEx.CommandText += "DATE5_I, ";
                                cmdEx.CommandText += "STRINGS_I_1, ";
                                cmdEx.CommandText += "STRINGS_I_2, ";
                                cmdEx.CommandText += "STRINGS_I_3, ";
                                cmdEx.CommandText += "STRINGS_I_4, ";
                                cmdEx.CommandText += "STRINGS_I_5, ";
                                cmdEx.CommandText += "NUMERICEXTRA_1, ";
                                cmdEx.CommandText += "NUMERICEXTRA_2, ";
                                cmdEx.CommandText += "NUMERICEXTRA_3, ";
                                cmdEx.CommandText += "NUMERICEXTRA_4, ";
                                cmdEx.CommandText += "NUMERICEXTRA_5, ";
                                cmdEx.CommandText += "DOLLARS_I_1, ";
                                cmdEx.CommandText += "DOLLARS_I_2, ";
                                cmdEx.CommandText += "DOLLARS_I_3, ";
                                cmdEx.CommandText += "DOLLARS_I_4, ";
                                cmdEx.CommandText += "DOLLARS_I_5, ";
                                cmdEx.CommandText += "CHECKBOXES_I_1, ";
                                cmdEx.CommandText += "CHECKBOXES_I_2, ";
                                cmdEx.CommandText += "CHECKBOXES_I_3, ";
                                cmdEx.CommandText += "CHECKBOXES_I_4, ";
                                cmdEx.CommandText += "CHECKBOXES_I_5, ";
                                cmdEx.CommandText += "NOTESINDEX_I, ";
                                cmdEx.CommandText += "CHANGEBY_I, ";
                                cmdEx.CommandText += "CHANGEDATE_I, ";
                                cmdEx.CommandText += "DEX_ROW_ID ";
                                cmdEx.CommandText += "FROM EX010130 ";

                                using (GSSqlDataReader drEx = (GSSqlDataReader)cmdEx.ExecuteReader())
                                {
                                    string ssCompanyID;
                                    while (drEx.Read())
                                    {
                                        string employeeID = drEx.GetString("EMPID_I");
                                        ssCompanyID = companyID;
                                        DataRow row = MagData.EmployeeInfoTable.NewRow();
                                        row["CompanyID"] = ssCompanyID;
                                        row["EmployeeID"] = drEx.GetString("EMPID_I");
                                        // The company id is swapped to the facility recorded
                                        // during the main loop, so the lookup matches the key
                                        // under which the employee row was added.
                                        if (binaryStream && binaryStreamEmpFacilities.ContainsKey(employeeID))
                                        {
                                            row["CompanyID"] = binaryStreamEmpFacilities[employeeID];
                                            ssCompanyID = binaryStreamEmpFacilities[employeeID];
                                        }
                                        // Extra fields are only added for employees already
                                        // present in EmployeeInfoTable under that company; any
                                        // other employee is skipped.
                                        DataRow[] rows = MagData.EmployeeInfoTable.GetUpdateRows(row);
                                        if (rows.Length > 0)
                                        {
                                            DataRow newRow = MagData.EmployeeExtra.NewRow();
                                            newRow["CompanyID"] = ssCompanyID;
                                            newRow["EmployeeID"] = drEx.GetString("EMPID_I");
                                            newRow["eExtraString1"] = drEx.GetString("STRINGS_I_1");
                                            newRow["eExtraString2"] = drEx.GetString("STRINGS_I_2");
                                            newRow["eExtraString3"] = drEx.GetString("STRINGS_I_3");
                                            newRow["eExtraString4"] = drEx.GetString("STRINGS_I_4");
                                            newRow["eExtraString5"] = drEx.GetString("STRINGS_I_5");
                                            // The fixed date the code compares against is treated
                                            // as empty and stored as an empty string; any other
                                            // date is stored as text.
                                            newRow["eExtraDate1"] = drEx.GetDate("DATE1_I") == new DateTime(1900, 1, 1) ? "" : drEx.GetString("DATE1_I");
                                            newRow["eExtraDate2"] = drEx.GetDate("DATE2_I") == new DateTime(1900, 1, 1) ? "" : drEx.GetString("DATE2_I");
                                            newRow["eExtraDate3"] = drEx.GetDate("DATE3_I") == new DateTime(1900, 1, 1) ? "" : drEx.GetString("DATE3_I");
                                            newRow["eExtraDate4"] = drEx.GetDate("DATE4_I") == new DateTime(1900, 1, 1) ? "" : drEx.GetString("DATE4_I");
                                            newRow["eExtraDate5"] = drEx.GetDate("DATE5_I") == new DateTime(1900, 1, 1) ? "" : drEx.GetString("DATE5_I");
                                            // A zero numeric is stored as an empty string; any
                                            // other value is stored as text, so 0 becomes "" and
                                            // 12 becomes "12".
                                            newRow["eExtraNumeric1"] = drEx.GetInt("NUMERICEXTRA_1") == 0 ? "" : drEx.GetString("NUMERICEXTRA_1");
                                            newRow["eExtraNumeric2"] = drEx.GetInt("NUMERICEXTRA_2") == 0 ? "" : drEx.GetString("NUMERICEXTRA_2");
                                            newRow["eExtraNumeric3"] = drEx.GetInt("NUMERICEXTRA_3") == 0 ? "" : drEx.GetString("NUMERICEXTRA_3");
                                            newRow["eExtraNumeric4"] = drEx.GetInt("NUMERICEXTRA_4") == 0 ? "" : drEx.GetString("NUMERICEXTRA_4");
                                            newRow["eExtraNumeric5"] = drEx.GetInt("NUMERICEXTRA_5") == 0 ? "" : drEx.GetString("NUMERICEXTRA_5");
                                            // Only a checked box is stored, as "True"; an
                                            // unchecked box becomes "".
                                            newRow["eExtraCheckbox1"] = drEx.GetBool("CHECKBOXES_I_1") ? true.ToString() : "";
                                            newRow["eExtraCheckbox2"] = drEx.GetBool("CHECKBOXES_I_2") ? true.ToString() : "";
                                            newRow["eExtraCheckbox3"] = drEx.GetBool("CHECKBOXES_I_3") ? true.ToString() : "";
                                            newRow["eExtraCheckbox4"] = drEx.GetBool("CHECKBOXES_I_4") ? true.ToString() : "";
                                            newRow["eExtraCheckbox5"] = drEx.GetBool("CHECKBOXES_I_5") ? true.ToString() : "";
                                            // Zero dollar amounts become "", and nonzero amounts
                                            // are kept as the text the reader returns.
                                            newRow["eExtraDollars1"] = drEx.GetDecimal("DOLLARS_I_1") == decimal.Zero ? "" : drEx.GetString("DOLLARS_I_1");
                                            newRow["eExtraDollars2"] = drEx.GetDecimal("DOLLARS_I_2") == decimal.Zero ? "" : drEx.GetString("DOLLARS_I_2");
                                            newRow["eExtraDollars3"] = drEx.GetDecimal("DOLLARS_I_3") == decimal.Zero ? "" : drEx.GetString("DOLLARS_I_3");
                                            newRow["eExtraDollars4"] = drEx.GetDecimal("DOLLARS_I_4") == decimal.Zero ? "" : drEx.GetString("DOLLARS_I_4");
                                            newRow["eExtraDollars5"] = drEx.GetDecimal("DOLLARS_I_5") == decimal.Zero ? "" : drEx.GetString("DOLLARS_I_5");

                                            MagData.EmployeeExtra.AddRow(newRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in counting, reading or mapping ends the load with one message, and
                // rows already added stay in the tables.
                IntegrationErrors.Add("There was a error reading from the SQL table UPR00100 (UPR_Employee_MSTR).  Error: " + ex.Message);
            }
        }
    }
}
