/*
 * Loads ACA measurement group setups from SQL Server. For each group it builds a measurement
 * period, an administrative period and two stability periods, each starting on the day after the
 * previous one ends. GetDynamicsAcaMeasurementGroups reads one row per group and setup code. The
 * first time a group ID appears, CreateMeasurementGroup builds its periods, stepping back through
 * earlier cycles until the full-time stability period starts by Jan 1 of a target year. The row's
 * employee class, union or work state code is then attached to the group.
 * SetMeasurementGroupStartDate re-chains the periods from a new start date, and
 * MostRecentMeasurementPeriodSchedule uses it on a clone to list cycles. The nested
 * DynamicsUpdateLocation parses a "table.field" setting into SQL for writing employee status back,
 * and DynamicsCode compares codes by type and displayed text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SqlUtils2;

namespace Syvetix.AffordableCareAct
{
    public class DynamicsAcaMeasurementGroup : AcaMeasurementPeriodGroup
    {
        /// <summary>
        /// Reserved group name. A single-group company loads only the group with this name; any
        /// other company loads every group except this one.
        /// </summary>
        public static string Default_Single_Group_Name = "SingleAcaGroup";

        #region Properties
        public int GroupID { get; set; }
        public string GroupName { get; set; } //this is not the db field name "name", because "name" is too generic
        public string CompanyCode { get; set; }

        public int AggMeasurementGroupID { get; set; }

        public bool IsAnySalaryStatus { get; set; }
        public bool IsAnyUnionCode { get; set; }
        public bool IsAnyWorkState { get; set; }
        public DateTime InitialStartDate { get; private set; }

        /// <summary>
        /// Overwritten by the CalculationPeriodUnits column when loaded. "Monthly" selects
        /// month-based periods, "Weekly" selects weekly pay periods, and any other value selects
        /// biweekly pay periods.
        /// </summary>
        public string CalculationPeriodInterval { get; set; } = "Monthly"; // db value

        private List<DynamicsCode> _measurementGroupSetupCodes;
        
        public List<DynamicsCode> MeasurementGroupSetupCodes
        {
            get
            {
                // The list is created on first read, so callers never get null.
                if (_measurementGroupSetupCodes == null)
                {
                    _measurementGroupSetupCodes = new List<DynamicsCode>();
                }
                return _measurementGroupSetupCodes;
            }
        }

        public AcaAggregateGroup.MeasurementGroupInfo GetAggMeasurementGroupInfo()
        {
            return new AcaAggregateGroup.MeasurementGroupInfo { Name = this.GroupName };
        }

        public string MeasurementPeriodLengthDescription
        {
            get
            {
                if (this.MeasurementPeriod is AcaPeriodByPayPeriods)
                {
                    AcaPeriodByPayPeriods tmp = this.MeasurementPeriod as AcaPeriodByPayPeriods;
                    // A biweekly period counts as two weeks. For example, 26 biweekly periods show
                    // as "52 weeks".
                    return String.Format("{0} weeks", tmp.PayFrequency == AcaFrequency.Weekly ? tmp.PayPeriods : (tmp.PayPeriods * 2));
                }
                // Any period that is not counted in pay periods is read as AcaPeriodByMonths, so
                // 12 months shows as "12 months".
                AcaPeriodByMonths months = this.MeasurementPeriod as AcaPeriodByMonths;
                return String.Format("{0} months", months.Months);
            }
        }

        public static string GetStabilityPeriodStartRuleDescription(bool adminEndsAtEndOfMonthAfterXDays, int adminPeriodLength)
        {
            if (adminEndsAtEndOfMonthAfterXDays)
            {
                // Example: with a length of 30, the text is "First of the month 30 days after
                // Measurement Period".
                return String.Format("First of the month {0} days after Measurement Period", adminPeriodLength);
            }
            return String.Format("{0} days after Measurement Period", adminPeriodLength);
        }

        public string StabilityPeriodStartRuleDescription
        {
            get
            {
                // AcaPeriodFirstOfMonthAfterXDays derives from AcaPeriodEndOfMonthAfterXDays, so
                // it also gets the "first of the month" wording.
                return GetStabilityPeriodStartRuleDescription(this.AdministrativePeriod is AcaPeriodEndOfMonthAfterXDays, this.AdministrativePeriod.PeriodUnits);
            }
        }

        public string FullTimeStabilityPeriodLengthDescription
        {
            get
            {
                if (this.StabilityPeriodForFullTimeStatus is AcaPeriodByPayPeriods)
                {
                    AcaPeriodByPayPeriods tmp = this.StabilityPeriodForFullTimeStatus as AcaPeriodByPayPeriods;
                    return String.Format("{0} weeks", tmp.PayFrequency == AcaFrequency.Weekly ? tmp.PayPeriods : (tmp.PayPeriods * 2));
                }
                AcaPeriodByMonths months = this.StabilityPeriodForFullTimeStatus as AcaPeriodByMonths;
                return String.Format("{0} months", months.Months);
            }
        }

        public string NonFullTimeStabilityPeriodLengthDescription
        {
            get
            {
                if (this.StabilityPeriodForNonFullTimeStatus is AcaPeriodByPayPeriods)
                {
                    AcaPeriodByPayPeriods tmp = this.StabilityPeriodForNonFullTimeStatus as AcaPeriodByPayPeriods;
                    return String.Format("{0} weeks", tmp.PayFrequency == AcaFrequency.Weekly ? tmp.PayPeriods : (tmp.PayPeriods * 2));
                }
                AcaPeriodByMonths months = this.StabilityPeriodForNonFullTimeStatus as AcaPeriodByMonths;
                return String.Format("{0} months", months.Months);
            }
        }


        private List<DynamicsAcaEmployee> _employeesFromCache;
        public List<DynamicsAcaEmployee> CachedAcaEmployees
        {
            get
            {
                if (_employeesFromCache == null)
                {
                    _employeesFromCache = new List<DynamicsAcaEmployee>();
                }
                return _employeesFromCache;
            }
        }
        #endregion

        public static List<DynamicsAcaMeasurementGroup> GetDynamicsAcaMeasurementGroups(bool useSettingsStartdate, bool skipGroupsThatHaventEnded, 
                                DynamicsUpdateLocation dynUpdateLocation, SqlConnection con, bool singleGroupCompany = false, DynamicsAcaAggregateGroup aggGroup = null)
        {
            // Passes year 9999. The full-time stability start is then almost always on or before
            // Jan 1 of that year, so CreateMeasurementGroup keeps the first cycle it builds.
            return GetDynamicsAcaMeasurementGroups(useSettingsStartdate, skipGroupsThatHaventEnded, DateTime.MaxValue.Year,
                                                     dynUpdateLocation, con, singleGroupCompany, aggGroup);
        }

        /// <summary>
        /// The four periods are cloned, so moving the copy's dates leaves this group unchanged.
        /// Setup codes, salary status, cached employees, CompanyCode and InitialStartDate are not
        /// copied.
        /// </summary>
        public DynamicsAcaMeasurementGroup Clone()
        {
            return new DynamicsAcaMeasurementGroup
            {
                GroupName = this.GroupName,
                GroupID = this.GroupID,
                AggMeasurementGroupID = this.AggMeasurementGroupID,
                FirstDayOfWeek = this.FirstDayOfWeek,
                DynamicsLocationToUpdate = this.DynamicsLocationToUpdate,
                CalculationPeriodInterval = this.CalculationPeriodInterval,
                MeasurementPeriod = (AcaPeriod)this.MeasurementPeriod.Clone(),
                AdministrativePeriod = (AcaPeriod) this.AdministrativePeriod.Clone(),
                StabilityPeriodForFullTimeStatus = (AcaPeriod) this.StabilityPeriodForFullTimeStatus.Clone(),
                StabilityPeriodForNonFullTimeStatus = (AcaPeriod) this.StabilityPeriodForNonFullTimeStatus.Clone()
            };
        }

        /// <summary>
        /// Each row re-chains a clone's periods from searchDate. The next row starts where that
        /// row's administrative period starts, which is the day after its measurement period ends,
        /// so rows move forward one measurement length at a time. A count of zero or less returns
        /// the column headers with no rows.
        /// </summary>
        public DataTable MostRecentMeasurementPeriodSchedule(int numberOfPeriodsToShow)
        {
            DataTable dtResults = new DataTable();
            dtResults.Columns.Add("Measurement Period");
            dtResults.Columns.Add("Administrative Period");
            dtResults.Columns.Add("Full Time Stability Period");
            dtResults.Columns.Add("Non-Full Time Stability Period");

            DynamicsAcaMeasurementGroup mgCopy = this.Clone();
            DateTime searchDate = this.MostRecentlyCompletedMeasurementPeriod().StartDate;

            while (numberOfPeriodsToShow-- > 0)
            {
                mgCopy.SetMeasurementGroupStartDate(searchDate);
                DataRow dr = dtResults.NewRow();
                dr["Measurement Period"] = mgCopy.MeasurementPeriod.ToString();
                dr["Administrative Period"] = mgCopy.AdministrativePeriod.ToString();
                dr["Full Time Stability Period"] = mgCopy.StabilityPeriodForFullTimeStatus.ToString();
                dr["Non-Full Time Stability Period"] = mgCopy.StabilityPeriodForNonFullTimeStatus.ToString();
                dtResults.Rows.Add(dr);

                //move search date to the start of the administrative period and use that result on next while() run.
                searchDate = mgCopy.AdministrativePeriod.StartDate;
            }

            return dtResults;
        }

        /// <summary>
        /// The order of these steps matters. Each start reads the EndDate of the period set just
        /// before it, and end dates are derived from start dates. Example: a 12-month measurement
        /// period from Jan 1 2023 with a 30-day administrative period gives an administrative start
        /// of Jan 1 2024 and stability starts of Jan 31 2024.
        /// </summary>
        public void SetMeasurementGroupStartDate(DateTime startdate)
        {
            this.MeasurementPeriod.StartDate = startdate;
            this.AdministrativePeriod.StartDate = this.MeasurementPeriod.EndDate.AddDays(1);
            this.StabilityPeriodForFullTimeStatus.StartDate = this.AdministrativePeriod.EndDate.AddDays(1);
            this.StabilityPeriodForNonFullTimeStatus.StartDate = this.AdministrativePeriod.EndDate.AddDays(1);
        }

        /// <summary>
        /// This is the workhorse of all the methods above that return lists of aca mgroups
        /// </summary>
        /// <param name="useSettingsStartdate">if true, use startdates from settings, if false, start from today</param>
        /// <param name="skipGroupsThatHaventEnded">if true, skip the returning of all groups that haven't ended yet</param>
        /// <param name="dynUpdateLocation">this is a field, over in dynamics where we can update the status, so the selector can use the forms data</param>
        /// <returns></returns>
        public static List<DynamicsAcaMeasurementGroup> GetDynamicsAcaMeasurementGroups(bool useSettingsStartdate, bool skipGroupsThatHaventEnded, 
                                 int includeStabilityDataForThisYear, DynamicsUpdateLocation dynUpdateLocation, SqlConnection con, 
                                                        bool singleGroupCompany = false, DynamicsAcaAggregateGroup aggGroup = null)
        {
            //key = group id
            //value = group with all details
            Dictionary<int, DynamicsAcaMeasurementGroup> GroupsMap = new Dictionary<int, DynamicsAcaMeasurementGroup>();
            
            using (SqlCommand cmd = con.CreateCommand())
            {
                // CommonAcaSql supplies both the SQL text and its parameters, with aggGroup passed
                // through to it.
                cmd.CommandText = CommonAcaSql.GetMeasurementGroupSetupSql(cmd.Parameters, aggGroup);

                using (GSSqlDataReader2 dr = (GSSqlDataReader2)cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // A group with several setup codes appears on several rows with the same
                        // GroupID; the dictionary merges those rows into one group.
                        int groupID = dr.GetInt("GroupID");
                        int aggMeasurementID = dr.GetInt("AggMeasurementGroupID");
                        string groupName = dr.GetString("Name");
                        //this block is for the default single group, so only the matching kind of group is used.
                        if (singleGroupCompany)
                        {
                            if (groupName != Default_Single_Group_Name)
                            { continue; }
                        }
                        else
                        {
                            if (groupName == Default_Single_Group_Name)
                            { continue; }
                        }

                        DynamicsAcaMeasurementGroup group = null;
                        // Only the first row for a group builds its periods; later rows reuse that
                        // group and do not read its setup columns again.
                        if (GroupsMap.ContainsKey(groupID))
                        {
                            group = GroupsMap[groupID];
                        }


                        if (group == null)
                        {
                            group = CreateMeasurementGroup(useSettingsStartdate, includeStabilityDataForThisYear,
                                            dynUpdateLocation, dr, groupID, aggMeasurementID, groupName);

                            // Every newly created group is marked as salaried.
                            group.SalariedStatus = AcaSalariedStatus.Salary;
                        }

                        // A row is skipped only when skipGroupsThatHaventEnded is true and the
                        // measurement period ends today or later; in every other case the code is
                        // added. A skipped group is never put in the map, so each of its later
                        // rows builds it again and is skipped again.
                        if (!(group.MeasurementPeriod.EndDate >= DateTime.Now & skipGroupsThatHaventEnded))
                        {                            
                            string codeCategory = dr.GetString("ValueCategory");
                            string code = dr.GetString("Value");
                            // A category other than these three adds no code, but the group is
                            // still stored.
                            switch (codeCategory)
                            {
                                //these can and DO return mutliple results. We need multiple of each. At least 1 each, which forms all use.
                                case "EmpClass":
                                    group.AddEmploymentGroup(code);
                                    break;
                                case "UnionCode":
                                    group.AddUnion(code);
                                    break;
                                case "WorkState":
                                    group.AddWorkLocationState(code);
                                    break;
                            }

                            //add measurement group back to list group to be counted against employees
                            group.InitialStartDate = group.MeasurementPeriod.StartDate;
                            GroupsMap[groupID] = group;

                        }
                    }
                }
            }

            // The order of the groups is the dictionary's enumeration order.
            return GroupsMap.Values.ToList();
        }       

        /// <summary>
        /// Builds all four periods from the settings StartDate, then repeatedly steps the start
        /// back by one measurement length and rebuilds them. It stops once the full-time stability
        /// period begins on or before Jan 1 of includeStabilityDataForThisYear. The returned group
        /// holds the last cycle built. If useSettingsStartdate is false and the settings StartDate
        /// is later than now, the loop never runs and no periods are assigned here.
        /// </summary>
        private static DynamicsAcaMeasurementGroup CreateMeasurementGroup(bool useSettingsStartdate, 
                int includeStabilityDataForThisYear, DynamicsUpdateLocation dynUpdateLocation, 
                        GSSqlDataReader2 dr, int groupID, int aggMeasurementID, string groupName)
        {
            string calculationPeriodInterval = dr.GetString("CalculationPeriodUnits");
            int periodLength = dr.GetInt("PeriodLength");
            DateTime firstWeekday = dr.GetDateTime("StartDate");
            string firstWeekdayString = dr.GetString("WeekdayStart");
            int adminLength = dr.GetInt("AdministrativePeriodLength");
            bool stabilityStartOnMonthAfterAdminLength = dr.GetBool("StabilityStartOnMonthAfterAdminLength");
            int stabilityLengthFullTime = dr.GetInt("StabilityLengthFullTime");
            int stabilityLengthNonFullTime = dr.GetInt("StabilityLengthNonFullTime");

            DynamicsAcaMeasurementGroup measurementGroup = new DynamicsAcaMeasurementGroup();
            measurementGroup.GroupID = groupID;
            measurementGroup.GroupName = groupName;
            measurementGroup.AggMeasurementGroupID = aggMeasurementID;            
            measurementGroup.SetFirstDayOfWeekFromString(firstWeekdayString);
            measurementGroup.DynamicsLocationToUpdate = dynUpdateLocation;
            measurementGroup.CalculationPeriodInterval = calculationPeriodInterval;

            // When settings are used, daystart is one day after the settings start, so the loop
            // runs at least once.
            DateTime daystart = (useSettingsStartdate ? firstWeekday.AddDays(1) : DateTime.Now);
            // historyInterval and tmData are fixed anchors. Each step back subtracts tmInt
            // measurement lengths from these anchors, not from the current dates.
            DateTime historyInterval = firstWeekday.AddDays(1);
            DateTime tmData = daystart.AddDays(1);
            int tmInt = 1;
            // Each step moves both dates back by the same number of months or days, and later
            // dates stay later. Once the loop starts, this test therefore stays true, and only the
            // break at the target year ends it.
            while (firstWeekday <= daystart)
            {                
                if (calculationPeriodInterval == "Monthly")
                {
                    //months
                    measurementGroup.MeasurementPeriod = new AcaPeriodByMonths(firstWeekday, periodLength);
                    if (stabilityStartOnMonthAfterAdminLength)
                    {
                        measurementGroup.AdministrativePeriod = new AcaPeriodEndOfMonthAfterXDays(measurementGroup.MeasurementPeriod.EndDate.AddDays(1), adminLength);
                    }
                    else
                    {
                        measurementGroup.AdministrativePeriod = new AcaPeriodXDays(measurementGroup.MeasurementPeriod.EndDate.AddDays(1), adminLength);
                    }
                    // Both stability periods start on the day after the administrative period
                    // ends. Only their lengths differ.
                    measurementGroup.StabilityPeriodForFullTimeStatus = new AcaPeriodByMonths(measurementGroup.AdministrativePeriod.EndDate.AddDays(1), stabilityLengthFullTime);
                    measurementGroup.StabilityPeriodForNonFullTimeStatus = new AcaPeriodByMonths(measurementGroup.StabilityPeriodForFullTimeStatus.StartDate, stabilityLengthNonFullTime);
                }
                else
                {
                    //weeks
                    measurementGroup.MeasurementPeriod = new AcaPeriodByPayPeriods(firstWeekday, 
                                                                calculationPeriodInterval == "Weekly" ? AcaFrequency.Weekly : AcaFrequency.Biweekly,
                                                               periodLength);
                    if (stabilityStartOnMonthAfterAdminLength)
                    {
                        measurementGroup.AdministrativePeriod = new AcaPeriodEndOfMonthAfterXDays(measurementGroup.MeasurementPeriod.EndDate.AddDays(1), adminLength);
                    }
                    else
                    {
                        measurementGroup.AdministrativePeriod = new AcaPeriodXDays(measurementGroup.MeasurementPeriod.EndDate.AddDays(1), adminLength);
                    }
                    measurementGroup.StabilityPeriodForFullTimeStatus = new AcaPeriodByPayPeriods(measurementGroup.AdministrativePeriod.EndDate.AddDays(1), 
                                                                                        calculationPeriodInterval == "Weekly" ? AcaFrequency.Weekly : AcaFrequency.Biweekly,
                                                                                        stabilityLengthFullTime);
                    measurementGroup.StabilityPeriodForNonFullTimeStatus = new AcaPeriodByPayPeriods(measurementGroup.StabilityPeriodForFullTimeStatus.StartDate, 
                                                                                            calculationPeriodInterval == "Weekly" ? AcaFrequency.Weekly : AcaFrequency.Biweekly,
                                                                                            stabilityLengthNonFullTime);
                }

                // Compares against Jan 1 of the target year. As soon as the full-time stability
                // period begins on or before that date, the current cycle is kept.
                if (measurementGroup.StabilityPeriodForFullTimeStatus.StartDate <= new DateTime(includeStabilityDataForThisYear,1,1))
                {
                    // we are done with start date
                    break;
                }

                //set dates for the previous period.
                if (calculationPeriodInterval == "Monthly")
                {

                    // Example: a 12-month period from Jan 1 2024 has historyInterval Jan 2 2024.
                    // Step 1 gives Jan 2 2023, and the later minus one day gives Jan 1 2023. Step
                    // 2 lands on Jan 1 2022.
                    firstWeekday = historyInterval.AddMonths(-tmInt * periodLength);
                    daystart = tmData.AddMonths(-tmInt * periodLength);
                }
                else
                {
                    // The step uses PeriodLength.Days, which is one day less than the days
                    // covered. With 26 biweekly periods the step is 363 days, so firstWeekday ends
                    // up 363 times tmInt days before the settings start.
                    firstWeekday =  historyInterval.AddDays(-tmInt * (new AcaPeriodByPayPeriods(firstWeekday,
                                                                (calculationPeriodInterval == "Weekly" ? AcaFrequency.Weekly : AcaFrequency.Biweekly),
                                                               periodLength).PeriodLength.Days));

                    // Uses the newly assigned firstWeekday only to build a period; the length does
                    // not depend on the start, so it equals the step just used.
                    daystart = tmData.AddDays(-tmInt * (new AcaPeriodByPayPeriods(firstWeekday,
                                                                (calculationPeriodInterval == "Weekly" ? AcaFrequency.Weekly : AcaFrequency.Biweekly),
                                                               periodLength).PeriodLength.Days));
                }

                // Cancels the extra day in the anchors, so firstWeekday lands exactly whole steps
                // before the settings start.
                firstWeekday = firstWeekday.AddDays(-1);
                daystart = daystart.AddDays(-1);
                tmInt++;
            }
            return measurementGroup;
        }

        /// <summary>
        /// Returns the stored location only when its table, field and employee column are all set;
        /// otherwise it returns null.
        /// </summary>
        public DynamicsUpdateLocation DynamicsLocationToUpdate
        {
            get
            {
                //make the null check in this get, so i don't call it from other classes.
                if (_updateLocation != null)
                {
                    return _updateLocation.LocationToPassToEmployees;
                }
                return null;
            }
            set
            {
                _updateLocation = value;
            }
        }

        private DynamicsUpdateLocation _updateLocation;
        /// <summary>
        /// Describes where in Dynamics an employee's ACA status is written. It holds a table, a
        /// field and the employee key column.
        /// </summary>
        public class DynamicsUpdateLocation
        {

            private Dictionary<string, string> columnNameAndDefaults = new Dictionary<string, string>();
            public DynamicsUpdateLocation()
            {
                // Dynamics footer table
                // Table		        Column  	                Type	        
                // EMPxxx		        EMPID_I	                    varchar(15)		 
                // EMPxxx		        DATExxx_I	                datetime		 
                // EMPxxx		        STRINGSxxx_I_x	            varchar(250)	 
                // EMPxxx		        NUMERICEXTRAxxx_x	        int		         
                // EMPxxx		        DOLLARSxxx_I_x	            decimal(19,5)	 
                // EMPxxx		        CHECKBOXESxxx_I_x	        int (1/0)	     
                // EMPxxx		        NOTESINDEXxxx_I	            varchar(16)		 
                // EMPxxx		        CHANGEBYxxx_I	            varchar(15)		 
                // EMPxxx		        CHANGEDATExxx_I	            datetime		 
                //  --- Those will all be defaulted. 
                SetColumnDefaults();
            }
            /// <summary>
            /// Expects "Table.Field": the text before the first dot becomes the table and the
            /// second piece becomes the field. Without a dot, reading x[1] throws and the exception
            /// is swallowed. TableName is then already set but FieldName stays null, so
            /// LocationToPassToEmployees returns null.
            /// </summary>
            public DynamicsUpdateLocation(string tableDotFieldName)
            {                
                try
	            {
                    if (!string.IsNullOrEmpty(tableDotFieldName))
                    {
                        var x = tableDotFieldName.Split('.');
                        TableName = x[0];
                        FieldName = x[1];
                        // Tables whose name starts with "EX" (in any case) identify employees by
                        // EMPID_I; all other tables use EMPLOYID.
                        EmployeeFieldName = TableName.ToUpper().StartsWith("EX") ? "EMPID_I" :
                                                                 "EMPLOYID";
                        SetColumnDefaults();
                    }                    
	            }
	            catch
	            {//ignore a malformed location, it is treated as not set.
	            }
            }

            public static DynamicsUpdateLocation GetDynamicsUpdateLocation(SqlConnection con)
            {
                DynamicsUpdateLocation parsedDynLocation = null;
                using (SqlCommand cmd = new SqlCommand(CommonAcaSql.GetDynamicsUpdateLocationSql(), con))
                {
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first row of the result is read.
                        if (dr.Read())
                        {
                            string dynamicsLocation = dr.GetString(dr.GetOrdinal("Value"));
                            if (!string.IsNullOrEmpty(dynamicsLocation))
                            {
                                // Stays null unless the stored value parses into a table, a field
                                // and an employee column.
                                parsedDynLocation = new DynamicsUpdateLocation(dynamicsLocation).LocationToPassToEmployees;
                            }
                        }
                    }
                }
                return parsedDynLocation;
            }
            
            /// <summary>
            /// The values are SQL literals that are placed verbatim into the INSERT text. The
            /// dictionary is cleared first so that a second call does not hit duplicate keys in
            /// Add.
            /// </summary>
            private void SetColumnDefaults()
            {
                // Table		        Column  	        Column 	                       
                // EMPxxx		        EMPID_I	            ''
                // EMPxxx		        DATExxx_I	        '1/1/1900'
                // EMPxxx		        STRINGSxxx_I_x	    ''
                // EMPxxx		        NUMERICEXTRAxxx_x	0   
                // EMPxxx		        DOLLARSxxx_I_x	    0.00
                // EMPxxx		        CHECKBOXESxxx_I_x	0   
                // EMPxxx		        NOTESINDEXxxx_I	    0.00
                // EMPxxx		        CHANGEBYxxx_I	    'aca_sync'
                // EMPxxx		        CHANGEDATExxx_I	    '1/1/1900'
                columnNameAndDefaults.Clear();
                columnNameAndDefaults.Add("EMPID_I", "''");
                columnNameAndDefaults.Add("DATE1_I", "'1/1/1900'");
                columnNameAndDefaults.Add("DATE2_I", "'1/1/1900'");
                columnNameAndDefaults.Add("DATE3_I", "'1/1/1900'");
                columnNameAndDefaults.Add("DATE4_I", "'1/1/1900'");
                columnNameAndDefaults.Add("DATE5_I", "'1/1/1900'");
                columnNameAndDefaults.Add("STRINGS_I_1", "''");
                columnNameAndDefaults.Add("STRINGS_I_2", "''");
                columnNameAndDefaults.Add("STRINGS_I_3", "''");
                columnNameAndDefaults.Add("STRINGS_I_4", "''");
                columnNameAndDefaults.Add("STRINGS_I_5", "''");
                columnNameAndDefaults.Add("NUMERICEXTRA_1", "0");
                columnNameAndDefaults.Add("NUMERICEXTRA_2", "0");
                columnNameAndDefaults.Add("NUMERICEXTRA_3", "0");
                columnNameAndDefaults.Add("NUMERICEXTRA_4", "0");
                columnNameAndDefaults.Add("NUMERICEXTRA_5", "0");
                columnNameAndDefaults.Add("DOLLARS_I_1", "0.00");
                columnNameAndDefaults.Add("DOLLARS_I_2", "0.00");
                columnNameAndDefaults.Add("DOLLARS_I_3", "0.00");
                columnNameAndDefaults.Add("DOLLARS_I_4", "0.00");
                columnNameAndDefaults.Add("DOLLARS_I_5", "0.00");
                columnNameAndDefaults.Add("CHECKBOXES_I_1", "0");
                columnNameAndDefaults.Add("CHECKBOXES_I_2", "0");
                columnNameAndDefaults.Add("CHECKBOXES_I_3", "0");
                columnNameAndDefaults.Add("CHECKBOXES_I_4", "0");
                columnNameAndDefaults.Add("CHECKBOXES_I_5", "0");
                columnNameAndDefaults.Add("NOTESINDEX_I", "0.00");
                columnNameAndDefaults.Add("CHANGEBY_I", "'aca_sync'");
                columnNameAndDefaults.Add("CHANGEDATE_I", "'1/1/1900'");
            }

            public DynamicsUpdateLocation LocationToPassToEmployees
            {
                get
                {
                    if (string.IsNullOrEmpty(this.TableName) || string.IsNullOrEmpty(this.FieldName) || string.IsNullOrEmpty(this.EmployeeFieldName))
                    {
                        return null;
                    }
                    return this;
                }
            }

            private static string QuoteIdentifier(string name)
            {
                // Wraps the name in brackets and doubles any "]" inside it, so the name stays a
                // single identifier. Null becomes "[]".
                return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
            }

            public string GetInsertSqlWithParameters()
            {
                if (TableName.ToUpper().StartsWith("EX"))
                {
                    // The column list and this value list are both built by enumerating the same
                    // dictionary keys, so each value lines up with its column.
                    List<string> insertValues = new List<string>();
                    //emp table metadata has a trigger, so need ALL the defaults added.
                    foreach (string colName in columnNameAndDefaults.Keys)
                    {
                        // The employee column gets @EmpID, the configured field gets @value, and
                        // every other column gets its default literal. If FieldName matches none
                        // of the listed columns, the statement has no @value.
                        if (colName == EmployeeFieldName)
                        {
                            insertValues.Add("@EmpID");
                        }                        
                        else if (colName == FieldName)
                        {
                            insertValues.Add("@value");
                        }
                        else
                        {
                            insertValues.Add(columnNameAndDefaults[colName]);
                        }
                    }
                    return String.Format("INSERT INTO {0} ({1}) VALUES ({2})", QuoteIdentifier(TableName), 
                                                    string.Join(",", columnNameAndDefaults.Keys.ToArray()), 
                                                    string.Join(",", insertValues.ToArray()));
                }
                // inserts are only built for ex tables.
                return "SELECT 1";                
            }

            public string GetUpdateSqlWithParameters()
            {
                //this workes for all tables.
                return String.Format("UPDATE {0} SET {1} = @value WHERE {2} = @EmpID", QuoteIdentifier(TableName), QuoteIdentifier(FieldName), QuoteIdentifier(EmployeeFieldName));
            }
            public string TableName;
            public string FieldName;
            public string EmployeeFieldName; 
            public object GetUpdateValue(AcaEmployeeStatus status)
            {
                // Returns null when the table or the field is not configured.
                if (String.IsNullOrEmpty(TableName) || String.IsNullOrEmpty(FieldName))
                {
                    // user didn't specify where to update, don't update anything
                    return null;
                }
                // Writes text by default. If the field name contains "CHECK" in any case, it
                // writes a bool instead: true only for FullTime.
                object value = status == AcaEmployeeStatus.FullTime ? "Full Time" : "Not Full Time";
                if (FieldName.ToUpper().Contains("CHECK"))
                {
                    // user has whats likely to be a checkbox, pass true or false
                    value = status == AcaEmployeeStatus.FullTime;
                }
                return value;
            }


        }

        #region DynamicsCode class area
        public enum DynamicsCodeType
        {
            //this is probably going to need updating, if dynamics gives us more codes
            EmployementGroup,
            Union,
            WorkState,
            EmpClass,
            UnionCode//not a prim field, this is the group codes from the setup
        }

        //exists so we can have a union named after "None", and an empclass named after "None".
        //and when we figure out what union or what emp classes to include when a user runs for Aca
        //we know instantly what class and pay class our string is supposed to be. No guessing.
        public class DynamicsCode
        {
            private string _code;
            public string Code
            {
                get
                {
                    // An empty code reads back as "None". Only an empty string is tested, so a
                    // null code is returned as null.
                    if (_code != "")
                    {
                        return _code;
                    }
                    return "None";
                }
                set
                {
                    _code = value;
                }
            }
            public DynamicsCodeType CodeType;
            public string CompanyID;
            public bool AggregateDynCode; // if true print weird tostring below.

            public DynamicsCode(string code, DynamicsCodeType codeType, string companyID, bool aggregateDynCode)
            {
                Code = code;
                CodeType = codeType;
                CompanyID = companyID;
                AggregateDynCode = aggregateDynCode;
            }

            public override bool Equals(object obj)
            {
                DynamicsCode objCode;
                
                if ((objCode = obj as DynamicsCode) == null)
                    return false;

                if (CodeType != objCode.CodeType)
                    return false;

                // Two codes are equal when their types match and their display text matches. So ""
                // and "None" of the same type are equal, and for an aggregate code the company is
                // part of the comparison.
                return (ToString() == objCode.ToString());
            }

            //with the aggrigate group option. (2 of them w/e)
            public override string ToString()
            {
                // An aggregate code whose company is "~Any~" prints the same way as a
                // non-aggregate code.
                if (AggregateDynCode && CompanyID != "~Any~")
                {
                    //blanks from aggregates in this branch have a "~blank~" codetype set 
                    if (Code == "" || Code == "None")
                    {
                        // Example: a blank aggregate code for company ABC prints as "Blank (ABC)".
                        return string.Format("Blank ({0})", CompanyID);
                    }
                    return string.Format("{0} ({1})", Code, CompanyID);
                }
                if (Code == "" || Code == "None")
                {
                    // Example: a blank Union code prints as "Blank Union".
                    return string.Format("Blank {0}" ,CodeType);
                }

                return Code;
            }

            public override int GetHashCode()
            {
                int hashCode = -453287781;
                // Hashes the same display text and type that Equals compares, so equal codes
                // always get equal hash codes.
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ToString());
                hashCode = hashCode * -1521134295 + CodeType.GetHashCode();
                return hashCode;
            }
        }
        #endregion
    }
}
