/*
 * Keeps an aggregate group of companies and its measurement-group settings, and the SQL Server
 * subclass writes them out. The company list goes to GS_AcaAggGroupCompanies in
 * DynamicsSystemDatabase, and each company database (named by Company.ID) gets matching
 * GS_AcaMeasurementGroups and GS_AcaMeasurementGroupValues rows, after which per-group views are
 * dropped and recreated. One SqlConnection is passed in and moved between databases with
 * ChangeDatabase; each database-touching method notes the caller's database first and leaves the
 * connection on it again on normal completion. AggGroupID forms every view name, so it must be set
 * before the view helpers run, while HandleAggregateEmployeeCombining works in memory, moving
 * employees found in several companies into shared combined measurement groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Syvetix.AffordableCareAct
{
    /// <summary>
    /// Holds no logic beyond the constructor, which gives a non-null name and two empty lists so
    /// callers can add to them directly.
    /// </summary>
    public class AcaAggregateGroup
    {
        public AcaAggregateGroup()
        {
            // Placeholder kept by DynamicsAcaAggregateGroup when it is given no name.
            Name = "Default Company Name";
            CompaniesInGroup = new List<Company>();
            MeasurementGroupsInfo = new List<MeasurementGroupInfo>();
        }
       
        public string Name { get; set; }
        public List<Company> CompaniesInGroup { get; set; }
        public List<MeasurementGroupInfo> MeasurementGroupsInfo { get; set; }

        public class Company
        {
            public string Name;
            public string ID;
            private string _ein;
            /// <summary>
            /// The getter strips every non-digit and turns a null backing value into an empty
            /// string, so it never returns null; for example a stored "98-7654321" reads back as
            /// "987654321". The raw value is kept as set.
            /// </summary>
            public string EIN
            {
                get
                {
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[^\d]");
                    return regex.Replace(_ein ?? "", "");
                }
                set
                {
                    _ein = value;

                }
            }
            /// <summary>
            /// Joins name and ID with " - ", e.g. Name "North" and ID "N01" give "North - N01".
            /// </summary>
            public override string ToString()
            {
                return Name + " - " + ID;
            }

            public bool UserHasDBPermissions { get; set; } = true;
        }

        /// <summary>
        /// One measurement group's settings as written to each company's GS_AcaMeasurementGroups
        /// row; AggMeasurementGroupID is the key tying those per-company rows together, and the
        /// three IsAny flags become 'Any' rows in GS_AcaMeasurementGroupValues.
        /// </summary>
        public class MeasurementGroupInfo
        {
            public string Name;
            public int AggMeasurementGroupID;
            public string CalculationPeriodUnits;
            public int PeriodLength;
            public DateTime StartDate;
            public string WeekdayStart;
            public int AdministrativePeriodLength;
            public bool StabilityStartOnMonthAfterLength;
            public int StabilityLengthFullTime;
            public int StabilityLengthNonFullTime;
            public bool IsAnySalaryStatus;
            public bool IsAnyUnionCode;
            public bool IsAnyWorkState;

            /// <summary>
            /// Builds a label from CalculationPeriodUnits, which must not be null. A unit
            /// containing "weekly" in any case counts in weeks, and exactly "biweekly" (ignoring
            /// case) doubles the length first; anything else is months. Examples: "Biweekly" with 3
            /// gives "6 Weeks", "Weekly" with 1 gives "1 Week", "Monthly" with 4 gives "4 Months".
            /// </summary>
            public string PeriodUnitDescription(int periodLength)
            {
                string frequency = "Month";
                if (CalculationPeriodUnits.ToLower().Contains("weekly"))
                {
                    frequency = "Week";
                    if (CalculationPeriodUnits.ToLower() == "biweekly")
                    {
                        periodLength *= 2;
                    }
                }

                // Plural is judged after doubling, so a biweekly length of 1 reads "2 Weeks".
                frequency += (periodLength == 1 ? "" : "s");

                return string.Format("{0} {1}", periodLength, frequency);
            }


        }
    }

    public class DynamicsAcaAggregateGroup : AcaAggregateGroup
    {
        /// <summary>
        /// Zero means the group has no stored ID, and UpdateDynamicsAcaAggregateGroup then writes
        /// nothing. The value is also the suffix of every view name below.
        /// </summary>
        public int AggGroupID;

        public DynamicsAcaAggregateGroup(string dynamicsSystemDatabase, string name = null)
        {
            DynamicsSystemDatabase = dynamicsSystemDatabase;
            // A null or empty name keeps the base default.
            Name = string.IsNullOrEmpty(name) ? Name : name;
        }

        /// <summary>
        /// Database holding GS_AcaAggGroupCompanies, the aggregate tables the views join, and the
        /// generated views.
        /// </summary>
        public string DynamicsSystemDatabase { get; set; }

        /// <summary>
        /// View names are a fixed prefix plus AggGroupID, e.g. AggGroupID 7 gives "GS_AcaAggEEs7",
        /// so each aggregate group gets its own set of views.
        /// </summary>
        public string DuplicateEEsView
        {
            get
            {
                return string.Format("GS_AcaAggEEs{0}", AggGroupID);
            }
        }

        public string EmployeeClassCrossCompanyOptionsView
        {
            get
            {
                return string.Format("GS_AcaAggEEClassOptions{0}", AggGroupID);
            }
        }

        public string WorkStateCrossCompanyOptionsView
        {
            get
            {
                return string.Format("GS_AcaAggWorkStateOptions{0}", AggGroupID);
            }
        }

        public string WorkLocationCrossCompanyOptionsView
        {
            get
            {
                return string.Format("GS_AcaAggWorkLocationOptions{0}", AggGroupID);
            }
        }

        public string EmploymentTypeCrossCompanyOptionsView
        {
            get
            {
                return string.Format("GS_AcaAggEmploymentTypeOptions{0}", AggGroupID);
            }
        }

        public string UnionCodeCrossCompanyOptionsView
        {
            get
            {
                return string.Format("GS_AcaAggUnionCodeOptions{0}", AggGroupID);
            }
        }

        /// <summary>
        /// Writes the in-memory group to the database in a fixed order: clear measurement data from
        /// companies that left the group, rewrite the company list, then in each member company
        /// delete stale measurement groups, insert or update one row per MeasurementGroupInfo and
        /// rewrite its 'Any' values, and finally rebuild the duplicate-employee and option views.
        /// </summary>
        public void UpdateDynamicsAcaAggregateGroup(SqlConnection con)
        {
            // An already open connection is used as is; one opened here is not closed by this
            // method.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            string currentDB = con.Database;

            // Returns before any database switch, so the connection stays on the caller's
            // database.
            if (AggGroupID == 0) { return; }

            //update cross-company information
            con.ChangeDatabase(DynamicsSystemDatabase);
            using (SqlCommand comm = new SqlCommand("", con))
            {

                comm.CommandText = "SELECT * FROM [dbo].[GS_AcaAggGroupCompanies] WHERE AggGroupID = @AggGroupID";
                comm.Parameters.Add("@AggGroupID", SqlDbType.Int).Value = AggGroupID;
                List<string> companiesAlreadyInAggGroupTable = new List<string>();
                using (SqlDataReader dr = comm.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Trimmed so it can be compared with the trimmed Company.ID values below.
                        companiesAlreadyInAggGroupTable.Add(dr.GetString(dr.GetOrdinal("DynCompanyID")).Trim());
                    }
                }
                comm.Parameters.Clear();

                // Companies recorded for this group but no longer in CompaniesInGroup lose all
                // rows of both measurement tables in their own database, not only the aggregate
                // ones. Example: the table lists A and B, CompaniesInGroup holds B and C, so only
                // A is cleared.
                foreach (string removeFromTheseDBs in companiesAlreadyInAggGroupTable.Except(CompaniesInGroup.Select(c => c.ID.Trim()).ToList()))
                {
                    // Company IDs are used directly as database names here and throughout.
                    con.ChangeDatabase(removeFromTheseDBs);
                    comm.CommandText = "DELETE FROM GS_AcaMeasurementGroups";
                    comm.ExecuteNonQuery();
                    comm.CommandText = "DELETE FROM GS_AcaMeasurementGroupValues";
                    comm.ExecuteNonQuery();
                }

                con.ChangeDatabase(DynamicsSystemDatabase);

                // The company list is replaced wholesale: every row for the group is deleted, then
                // one is inserted per entry of CompaniesInGroup, so a repeated company is inserted
                // twice.
                comm.CommandText = "DELETE FROM [dbo].[GS_AcaAggGroupCompanies] WHERE AggGroupID = @AggGroupID";
                comm.Parameters.Add("@AggGroupID", SqlDbType.Int).Value = AggGroupID;
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();

                // No column list is given, so the four values must follow the table's column
                // order.
                comm.CommandText = "INSERT INTO dbo.GS_AcaAggGroupCompanies VALUES (@aggGroupID, @companyID, @companyName, @DynCompanyEIN)";
                foreach (Company company in CompaniesInGroup)
                {
                    comm.Parameters.AddWithValue("@aggGroupID", AggGroupID);
                    comm.Parameters.AddWithValue("@companyID", company.ID);
                    comm.Parameters.AddWithValue("@companyName", company.Name);
                    comm.Parameters.AddWithValue("@DynCompanyEIN", (company.EIN ?? ""));
                    comm.ExecuteNonQuery();
                    // Clearing each pass keeps AddWithValue from adding a second set of same-named
                    // parameters.
                    comm.Parameters.Clear();
                }

                // With no measurement groups the per-company tables are left alone; the guard also
                // keeps the NOT IN list below from being empty.
                if (MeasurementGroupsInfo.Count > 0)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = "";
                    foreach (Company company in this.CompaniesInGroup)
                    {
                        con.ChangeDatabase(company.ID);

                        // Drops rows not tied to one of this group's aggregate measurement groups,
                        // including rows with a null AggMeasurementGroupID. Example: groups with
                        // IDs 3 and 5 produce "NOT IN (3,5)".
                        comm.CommandText = string.Format("DELETE FROM GS_AcaMeasurementGroups WHERE AggMeasurementGroupID NOT IN ({0}) OR AggMeasurementGroupID IS NULL",
                                                        string.Join(",", MeasurementGroupsInfo.Select(m => m.AggMeasurementGroupID.ToString()).ToArray()));
                        comm.ExecuteNonQuery();
                        
                        foreach (MeasurementGroupInfo group in MeasurementGroupsInfo)
                        {
                            comm.Parameters.Clear();

                            int groupIDAggMeasurementGroupJoinID = 0;

                            // A count of zero chooses INSERT, otherwise UPDATE; both statements
                            // take the same parameters added below.
                            comm.CommandText = "SELECT COUNT(*) FROM GS_AcaMeasurementGroups WHERE AggMeasurementGroupID = @AggMeasurementGroupID";
                            comm.Parameters.Add("@AggMeasurementGroupID", SqlDbType.Int).Value = group.AggMeasurementGroupID;

                            int count = (int)comm.ExecuteScalar();
                            comm.Parameters.Clear();
                            if (count == 0)
                            {
                                // OUTPUT INSERTED.GroupID returns the new row's GroupID as the
                                // scalar read below.
                                comm.CommandText = @"INSERT into GS_AcaMeasurementGroups (
Name,
CalculationPeriodUnits,
PeriodLength,
StartDate,
WeekdayStart,
AdministrativePeriodLength,
StabilityStartOnMonthAfterAdminLength,
StabilityLengthFullTime,
StabilityLengthNonFullTime,
AggMeasurementGroupID

)
OUTPUT INSERTED.GroupID
values(@Name,
        @CalculationPeriodUnits,
        @PeriodLength,
        @StartDate,
        @WeekdayStart,
        @AdministrativePeriodLength,
        @StabilityStartOnMonthAfterLength,
        @StabilityLengthFullTime,
        @StabilityLengthNonFullTime,
        @AggMeasurementGroupID)";
                            }
                            else
                            {
                                // The OUTPUT clause returns the GroupID of updated rows; if
                                // several rows share the AggMeasurementGroupID, ExecuteScalar
                                // keeps only the first value.
                                comm.CommandText = @"UPDATE GS_AcaMeasurementGroups SET Name = @Name,
CalculationPeriodUnits = @CalculationPeriodUnits,
PeriodLength = @PeriodLength,
StartDate = @StartDate,
WeekdayStart = @WeekdayStart,
AdministrativePeriodLength = @AdministrativePeriodLength,
StabilityStartOnMonthAfterAdminLength = @StabilityStartOnMonthAfterLength,
StabilityLengthFullTime = @StabilityLengthFullTime,
StabilityLengthNonFullTime = @StabilityLengthNonFullTime
OUTPUT INSERTED.GroupID
WHERE AggMeasurementGroupID = @AggMeasurementGroupID";
                            }

                            // Sized VarChar parameters cut longer strings to their size, e.g. a
                            // Name over 75 characters is sent as its first 75.
                            comm.Parameters.Add("@Name", SqlDbType.VarChar, 75).Value = group.Name;
                            comm.Parameters.Add("@CalculationPeriodUnits", SqlDbType.VarChar, 25).Value = group.CalculationPeriodUnits;
                            comm.Parameters.Add("@PeriodLength", SqlDbType.Int).Value = group.PeriodLength;
                            comm.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = group.StartDate;
                            comm.Parameters.Add("@WeekdayStart", SqlDbType.VarChar, 10).Value = group.WeekdayStart;
                            comm.Parameters.Add("@AdministrativePeriodLength", SqlDbType.Int).Value = group.AdministrativePeriodLength;
                            comm.Parameters.Add("@StabilityStartOnMonthAfterLength", SqlDbType.Bit).Value = group.StabilityStartOnMonthAfterLength;
                            comm.Parameters.Add("@StabilityLengthFullTime", SqlDbType.Int).Value = group.StabilityLengthFullTime;
                            comm.Parameters.Add("@StabilityLengthNonFullTime", SqlDbType.Int).Value = group.StabilityLengthNonFullTime;
                            comm.Parameters.Add("@AggMeasurementGroupID", SqlDbType.Int).Value = group.AggMeasurementGroupID;

                            // This GroupID is the company-local key under which the value rows
                            // below are written.
                            groupIDAggMeasurementGroupJoinID = (int)comm.ExecuteScalar();

                            // Write any's
                            comm.Parameters.Clear();
                            // Every 'Any' row of the group is deleted first, so a flag that is now
                            // false loses its 'Any'. A flag that is true then also deletes the
                            // specific values of its category and inserts a single 'Any', leaving
                            // 'Any' as the only value for that category.
                            comm.Parameters.Add("@GroupID", SqlDbType.Int).Value = groupIDAggMeasurementGroupJoinID;
                            comm.CommandText = "DELETE FROM GS_AcaMeasurementGroupValues WHERE GroupID = @GroupID and Value = 'Any'";
                            comm.ExecuteNonQuery();
                            // Declared once without a value; each flagged block sets it before
                            // running its two statements.
                            comm.Parameters.Add("@ValueCategory", SqlDbType.VarChar, 10);

                            if (group.IsAnySalaryStatus)
                            {
                                // Category names must match the ones the option views filter on:
                                // 'EmpClass', 'UnionCode' and 'WorkState'.
                                comm.Parameters["@ValueCategory"].Value = "EmpClass";

                                comm.CommandText = "DELETE FROM GS_AcaMeasurementGroupValues WHERE GroupID = @GroupID and ValueCategory = @ValueCategory";
                                comm.ExecuteNonQuery();


                                comm.CommandText = "INSERT into GS_AcaMeasurementGroupValues(GroupID, ValueCategory, Value) values (@GroupID, @ValueCategory, 'Any')";
                                comm.ExecuteNonQuery();
                            }


                            if (group.IsAnyUnionCode)
                            {
                                comm.Parameters["@ValueCategory"].Value = "UnionCode";
                                comm.CommandText = "DELETE FROM GS_AcaMeasurementGroupValues WHERE GroupID = @GroupID and ValueCategory = @ValueCategory";
                                comm.ExecuteNonQuery();

                                comm.CommandText = "INSERT into GS_AcaMeasurementGroupValues(GroupID, ValueCategory, Value) values (@GroupID, @ValueCategory, 'Any')";
                                comm.ExecuteNonQuery();
                            }

                            if (group.IsAnyWorkState)
                            {
                                comm.Parameters["@ValueCategory"].Value = "WorkState";
                                comm.CommandText = "DELETE FROM GS_AcaMeasurementGroupValues WHERE GroupID = @GroupID and ValueCategory = @ValueCategory";
                                comm.ExecuteNonQuery();

                                comm.CommandText = "INSERT into GS_AcaMeasurementGroupValues(GroupID, ValueCategory, Value) values (@GroupID, @ValueCategory, 'Any')";
                                comm.ExecuteNonQuery();
                            }
                            comm.Parameters.Clear();
                        }
                    }
                }
            }

            // Views are rebuilt after all rows are written. Each helper switches to
            // DynamicsSystemDatabase itself and returns to whichever database the connection was
            // on, possibly the last company's, so the final line restores the caller's database.
            CreateAggCrossCompanyDuplicateEmployeesView(con);
            CreateAggMeasurementGroupingValuesViews(con);
            con.ChangeDatabase(currentDB);
        }

        /// <summary>
        /// Reads the first column of this group's duplicate-employee view, trimmed; the view must
        /// already exist, as made by CreateAggCrossCompanyDuplicateEmployeesView. A non-blank
        /// social limits the result to that SOCSCNUM, otherwise every row of the view is returned.
        /// </summary>
        public List<string> GetAggGroupEmployeesThatWorkCrossCompanies(SqlConnection con, string social = null)
        {
            List<String> employeesThatWorkCrossCompanies = new List<string>();

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            string currentDB = con.Database;

            con.ChangeDatabase(DynamicsSystemDatabase);
            using (SqlCommand comm = new SqlCommand("SELECT * FROM " + DuplicateEEsView, con))
            {
                if (!string.IsNullOrWhiteSpace(social))
                {
                    comm.CommandText += " WHERE SOCSCNUM = @Social";
                    // Char(15) pads the value with spaces to 15 characters before it is compared.
                    comm.Parameters.Add("@Social", SqlDbType.Char, 15).Value = social;
                }
                using (SqlDataReader dr = comm.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        employeesThatWorkCrossCompanies.Add(dr.GetString(0).Trim());
                    }
                }
            }
            con.ChangeDatabase(currentDB);

            return employeesThatWorkCrossCompanies;
        }

        /// <summary>
        /// Recreates the duplicate-employee view when INFORMATION_SCHEMA.COLUMNS, which also lists
        /// view columns, shows no ACTIVE column for it; a missing view also counts zero and so is
        /// created. An existing view with ACTIVE is left untouched.
        /// </summary>
        public void UpdateAggCrossCompanyDuplicateEmployeesViewIfNessesary(SqlConnection con)
        {
            if (this.CompaniesInGroup == null || this.CompaniesInGroup.Count == 0)
            {
                return;
            }

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            string currentDB = con.Database;

            con.ChangeDatabase(DynamicsSystemDatabase);
            using (SqlCommand comm = new SqlCommand("", con))
            {
                comm.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE UPPER(TABLE_NAME) = @TableName AND UPPER(COLUMN_NAME) = 'ACTIVE'";
                comm.Parameters.Add("@TableName", SqlDbType.NVarChar, 128).Value = this.DuplicateEEsView.ToUpper();
                if ((int)comm.ExecuteScalar() == 0)
                {
                    CreateAggCrossCompanyDuplicateEmployeesView(con);
                }
            }
            con.ChangeDatabase(currentDB);
        }

        /// <summary>
        /// Merges employees found in several companies, matched by SSN, into combined groups kept
        /// in groupsWithCombinedEmployeesThatNeedToBeCalculated, a list the caller owns and passes
        /// to every call. Each call moves such employees out of availableMeasurementGroups; with
        /// lastCompanyToCombine set, each available group gets the combined employees back.
        /// Example: SSN X in companies A and B, groups sharing AggMeasurementGroupID 4: the call
        /// for A clones A's group holding X; the call for B merges B's X into that copy, then as
        /// last call appends the merged X to B's group.
        /// </summary>
        public void HandleAggregateEmployeeCombining(List<DynamicsAcaMeasurementGroup> availableMeasurementGroups, List<DynamicsAcaMeasurementGroup> groupsWithCombinedEmployeesThatNeedToBeCalculated, bool lastCompanyToCombine, List<string> employeesThatWorkInMultipleCompanies, bool saveReportingCompanies, SqlConnection con)
        {
            // With no cross-company employees nothing is moved and, even on the last call, nothing
            // is added back.
            if (employeesThatWorkInMultipleCompanies.Count == 0)
            {
                return;
            }

            foreach (DynamicsAcaMeasurementGroup availableMeasurementGroup in availableMeasurementGroups)
            {
                DynamicsAcaMeasurementGroup group = null;
                IEnumerable<DynamicsAcaEmployee> employeesWhoWorkCombined = availableMeasurementGroup.Employees.OfType<DynamicsAcaEmployee>().Where(de => employeesThatWorkInMultipleCompanies.Contains(de.SSN));

                if (employeesWhoWorkCombined.Any())
                {
                    // Only positive AggMeasurementGroupID values are shared across calls; a group
                    // with 0 or less always gets a fresh clone.
                    group = groupsWithCombinedEmployeesThatNeedToBeCalculated.FirstOrDefault(g => g.AggMeasurementGroupID == availableMeasurementGroup.AggMeasurementGroupID && g.AggMeasurementGroupID > 0);
                    if (group == null)
                    {
                        var tempCombinedGroup = availableMeasurementGroup.Clone();
                        // The clone starts empty so it holds only combined employees.
                        tempCombinedGroup.Employees = new List<AcaEmployee>();
                        groupsWithCombinedEmployeesThatNeedToBeCalculated.Add(tempCombinedGroup);
                        group = tempCombinedGroup;
                    }
                    foreach (DynamicsAcaEmployee employeeToCombine in employeesWhoWorkCombined)
                    {
                        var existingEmployee = group.Employees.OfType<DynamicsAcaEmployee>().FirstOrDefault(de => de.SSN == employeeToCombine.SSN);
                        if (existingEmployee != null)
                        {
                            if (existingEmployee != employeeToCombine) //can happen if there are two (or more) separate combined groups that have the same aggregate measurement group
                            {
                                existingEmployee.CombineDynamicsAcaEmployee(employeeToCombine);
                            }
                            // Points the merged employee at the combined group it now lives in.
                            existingEmployee.MeasurementGroup = group;
                        }
                        else
                        {
                            group.Employees.Add(employeeToCombine); 
                        }
                    }

                    //ok we've found this employee and added his data to the combined file so now remove him from both others
                    availableMeasurementGroup.Employees.RemoveAll(e => employeesThatWorkInMultipleCompanies.Contains((e as DynamicsAcaEmployee).SSN));
                }

                if (lastCompanyToCombine)
                {
                    // Positive IDs look the combined group up in the shared list, so earlier calls
                    // may have filled it; other groups use only the clone made in this iteration,
                    // which is null when this group had no cross-company employees.
                    var combinedGroup = availableMeasurementGroup.AggMeasurementGroupID > 0 ? groupsWithCombinedEmployeesThatNeedToBeCalculated.FirstOrDefault(g => g.AggMeasurementGroupID == availableMeasurementGroup.AggMeasurementGroupID) : group;
                    if (combinedGroup != null)
                    {
                        if (saveReportingCompanies)
                        {
                            DateTime now = DateTime.Now;
                            // Runs once, for the year before the current one.
                            for (int year = now.Year - 1; year < now.Year; year++)
                            {
                                foreach (DynamicsAcaEmployee employee in combinedGroup.Employees.OfType<DynamicsAcaEmployee>())
                                {
                                    employee.WriteReportingCompanyInfo(year, DynamicsSystemDatabase, con);
                                }
                            }
                        }

                        // Adds the combined employee objects themselves to this group.
                        availableMeasurementGroup.Employees.AddRange(combinedGroup.Employees);
                    }
                }
            }
            
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Drops and recreates this group's view of SOCSCNUM values that appear more than once
        /// across the member companies' UPR00100 tables, with Active 1 when any copy has INACTIVE =
        /// 0. Example: a number inactive in A and active in B yields one row with Active 1; a
        /// number found only in A yields no row unless A holds it twice.
        /// </summary>
        public void CreateAggCrossCompanyDuplicateEmployeesView(SqlConnection con)
        {
            if (this.CompaniesInGroup == null || this.CompaniesInGroup.Count == 0)
            {
                return;
            }

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            string currentDB = con.Database;

            con.ChangeDatabase(DynamicsSystemDatabase);
            using (SqlCommand comm = new SqlCommand("", con))
            {
                // INFORMATION_SCHEMA.TABLES also lists views, so this finds an existing view
                // before CREATE VIEW, which would fail on a name already in use.
                comm.CommandText = string.Format("IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{0}') DROP VIEW {0}", this.DuplicateEEsView);
                comm.ExecuteNonQuery();

                // One SELECT per company, reading that company's database by its trimmed ID.
                string companies_UNIONALL = string.Join(" UNION ALL ", this.CompaniesInGroup.Select(c => string.Format(
                    "SELECT SOCSCNUM,  CASE WHEN INACTIVE = 0 THEN 1 ELSE 0 END as [Active] FROM [{0}]..UPR00100", c.ID.Trim())).ToArray());

                comm.CommandText = "CREATE VIEW dbo." + this.DuplicateEEsView + @" AS 
                                    SELECT SOCSCNUM, MAX(Active) as [Active]                                    
                                    FROM (" + companies_UNIONALL + @") a
                                    GROUP BY SOCSCNUM HAVING COUNT(*) > 1";

                comm.ExecuteNonQuery();
            }

            con.ChangeDatabase(currentDB);
        }

        /// <summary>
        /// Drops and recreates the work-state, employee-class and union-code option views for this
        /// group. Each is a UNION ALL of one DISTINCT query per member company, listing every value
        /// found among that company's UPR00100 employees with the AggMeasurementGroupID it is saved
        /// under and IsChecked 1, or with 0 and IsChecked 0 when no saved value matches.
        /// </summary>
        public void CreateAggMeasurementGroupingValuesViews(SqlConnection con)
        {
            if (this.CompaniesInGroup == null || this.CompaniesInGroup.Count == 0)
            {
                return;
            }

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            string currentDB = con.Database;
            
            con.ChangeDatabase(DynamicsSystemDatabase);
            using (SqlCommand comm = new SqlCommand("", con))
            {
                comm.CommandText = string.Format("IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{0}') DROP VIEW {0}", this.WorkStateCrossCompanyOptionsView);
                comm.ExecuteNonQuery();

                // An employee's state comes from the SY00600 row matching its LOCATNID and the
                // company's CMPANYID, else from GSCompanyView, and a blank state shows as 'None'.
                // Saved values count when their aggregate group has Active = 1, for any aggregate
                // group, not only this one.
                string companies_UNIONALL = string.Join(" UNION ALL ", this.CompaniesInGroup.Select(c => string.Format(@"select DISTINCT '{0}' as CompanyID, ISNULL(aggValues.AggMeasurementGroupID, 0) as AggMeasurementGroupID,
                        case WHEN LEN(RTRIM(ISNULL(sy.STATE, gs.STATE))) = 0 then 'None' else ISNULL(sy.STATE, gs.STATE) end as WorkState,  
                        CASE WHEN aggValues.Value IS NULL THEN 0 ELSE 1 END as IsChecked  
                        FROM [{0}]..UPR00100 e
						LEFT JOIN [{0}]..GSCompanyView gs (NOLOCK) on 1 = 1
						LEFT JOIN [{0}]..SY00600 sy (NOLOCK) on sy.LOCATNID = e.LOCATNID and sy.CMPANYID = gs.CMPANYID

                        LEFT JOIN (select v.GroupID, g.AggMeasurementGroupID, v.ValueCategory, v.Value from [{0}]..GS_AcaMeasurementGroupValues v 
                        JOIN [{0}]..GS_AcaMeasurementGroups g on v.GroupID = g.GroupID
						JOIN GS_AcaAggMeasurementGroups amg on amg.AggMeasurementGroupID = g.AggMeasurementGroupID
						JOIN GS_AcaAggGroups ag on ag.AggGroupID = amg.AggGroupID
						WHERE ag.Active = 1 AND v.ValueCategory = 'WorkState') aggValues ON aggValues.Value = case WHEN LEN(RTRIM(ISNULL(sy.STATE, gs.STATE))) = 0 then 'None' else ISNULL(sy.STATE, gs.STATE) end",
                        c.ID.Trim())).ToArray());
                comm.CommandText = string.Format("CREATE VIEW dbo.{0} AS {1}", this.WorkStateCrossCompanyOptionsView, companies_UNIONALL);
                comm.ExecuteNonQuery();

                comm.CommandText = string.Format("IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{0}') DROP VIEW {0}", this.EmployeeClassCrossCompanyOptionsView);
                comm.ExecuteNonQuery();

                // The EmpClass filter sits in the ON clause, so employees whose class has no saved
                // value still appear, with IsChecked 0.
                companies_UNIONALL = string.Join(" UNION ALL ", this.CompaniesInGroup.Select(c => string.Format(@"select DISTINCT '{0}' as CompanyID, ISNULL(aggValues.AggMeasurementGroupID, 0) as AggMeasurementGroupID,
                        e.EMPLCLAS as EmployeeClass,    
                        CASE WHEN aggValues.Value IS NULL THEN 0 ELSE 1 END as IsChecked  
                        FROM [{0}]..UPR00100 e
                        LEFT JOIN (select v.GroupID, g.AggMeasurementGroupID, v.ValueCategory, v.Value from [{0}]..GS_AcaMeasurementGroupValues v 
						JOIN [{0}]..GS_AcaMeasurementGroups g on v.GroupID = g.GroupID
						JOIN GS_AcaAggMeasurementGroups amg on amg.AggMeasurementGroupID = g.AggMeasurementGroupID
						JOIN GS_AcaAggGroups ag on ag.AggGroupID = amg.AggGroupID
						WHERE ag.Active = 1) aggValues on aggValues.Value = e.EMPLCLAS and aggValues.ValueCategory = 'EmpClass' ",
                        c.ID.Trim())).ToArray());
                comm.CommandText = string.Format("CREATE VIEW dbo.{0} AS {1}", this.EmployeeClassCrossCompanyOptionsView, companies_UNIONALL);
                comm.ExecuteNonQuery();

                comm.CommandText = string.Format("IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = '{0}') DROP VIEW {0}", this.UnionCodeCrossCompanyOptionsView);
                comm.ExecuteNonQuery();

                // Same shape as the employee-class view, matching UNIONCD against 'UnionCode'
                // values.
                companies_UNIONALL = string.Join(" UNION ALL ", this.CompaniesInGroup.Select(c => string.Format(@"select DISTINCT '{0}' as CompanyID, ISNULL(aggValues.AggMeasurementGroupID, 0) as AggMeasurementGroupID,
                        e.UNIONCD as UnionCode, 
                        CASE WHEN aggValues.Value IS NULL THEN 0 ELSE 1 END as IsChecked  
                        FROM [{0}]..UPR00100 e
                        LEFT JOIN (select v.GroupID, g.AggMeasurementGroupID, v.ValueCategory, v.Value from [{0}]..GS_AcaMeasurementGroupValues v 
						JOIN [{0}]..GS_AcaMeasurementGroups g on v.GroupID = g.GroupID
						JOIN GS_AcaAggMeasurementGroups amg on amg.AggMeasurementGroupID = g.AggMeasurementGroupID
						JOIN GS_AcaAggGroups ag on ag.AggGroupID = amg.AggGroupID
						WHERE ag.Active = 1) aggValues on aggValues.Value = e.UNIONCD and aggValues.ValueCategory = 'UnionCode' ",
                        c.ID.Trim())).ToArray());
                comm.CommandText = string.Format("CREATE VIEW dbo.{0} AS {1}", this.UnionCodeCrossCompanyOptionsView, companies_UNIONALL);
                comm.ExecuteNonQuery();
            }
            // Returns to the database the connection was on when this method was called.
            con.ChangeDatabase(currentDB);
        }
    }
}
