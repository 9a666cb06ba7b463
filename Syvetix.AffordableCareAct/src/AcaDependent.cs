/*
 * Holds one dependent of an employee and moves it between an in-memory object and SQL Server
 * tables. A row read through GSSqlDataReader2 fills an instance. SaveToDynamics inserts a new
 * dependent into GS_AcaDependents and, when a UPR00111 table exists, mirrors it there.
 * UpdateDependent rewrites both copies, keyed by DependentID locally and by employee plus
 * dependent number in UPR00111. SaveAcaInfoForReporting derives twelve monthly coverage flags for
 * one year, then replaces that year's GS_Aca1095Dependents row. Throughout, a date in the year
 * 1900 stands for a missing or open-ended date.
 */
using SqlUtils2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace Syvetix.AffordableCareAct
{
    /// <summary>
    /// Identity for equality and hashing is DependentID alone, so two unsaved instances that both
    /// still hold ID 0 compare equal.
    /// </summary>
    public class AcaDependent
    {
        public int DependentID { get; set; }
        public string RelativeEmployeeID { get; set; }
        public string SourceID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string SocialSecurityNumber { get; set; }
        /// <summary>
        /// Joins first and last name with one space and leaves the middle name out; a null part
        /// becomes empty, so FirstName "A" with a null LastName gives "A ".
        /// </summary>
        public string FullName { get { return this.FirstName + " " + this.LastName; } }
        public bool Active { get; set; }
        /// <summary>
        /// Sequence number of the dependent within its employee, used with the employee ID as the
        /// row key in UPR00111; SaveToDynamics assigns new dependents negative numbers.
        /// </summary>
        public int DependentNumber { get; set; }
        public DateTime BirthDate { get; set; }
        public string Gender { get; set; }
        public Relationships Relationship { get; set; }
        public string HomePhone { get; set; }
        public string WorkPhone { get; set; }
        public string WorkPhoneExt { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public bool FullTimeStudent { get; set; }
        public DateTime CoverageStart { get; set; }
        public DateTime CoverageEnd { get; set; }

        /// <summary>
        /// Starts every date at 1900-01-01, the value the SQL in this class treats as "no date", so
        /// a fresh dependent has an open-ended coverage range.
        /// </summary>
        public AcaDependent()
        {
            this.CoverageStart = new DateTime(1900, 1, 1);
            this.CoverageEnd = new DateTime(1900, 1, 1);
            this.BirthDate = new DateTime(1900, 1, 1);
            this.Active = true;
            this.DependentNumber = 0;
        }
        /// <summary>
        /// Reads the current row of the reader; CoverageStart, CoverageEnd and SourceID are not
        /// read here and keep their type defaults, not the 1900 dates the other constructor sets.
        /// </summary>
        public AcaDependent(GSSqlDataReader2 dynamicsReader)
        {
            this.DependentID = dynamicsReader.GetInt("DependentID");
            this.RelativeEmployeeID = dynamicsReader.GetString("EmployeeID");
            this.DependentNumber = dynamicsReader.GetInt("DependentNumber");
            this.Active = dynamicsReader.GetBool("Active");
            this.FirstName = dynamicsReader.GetString("FirstName");
            this.LastName = dynamicsReader.GetString("LastName");
            this.MiddleName = dynamicsReader.GetString("MiddleName");
            this.SocialSecurityNumber = dynamicsReader.GetString("SocialSecurityNumber");
            this.BirthDate = dynamicsReader.GetDateTime("BirthDate");
            this.Gender = dynamicsReader.GetString("Gender");
            this.Relationship = Relationships.None;
            Relationships relationship = Relationships.None;
            // Relationship is stored as the enum name, matching how UpdateDependent and
            // SaveToDynamics write it; any text TryParse cannot match, including an empty column,
            // leaves Relationship as None.
            if (Enum.TryParse<Relationships>(dynamicsReader.GetString("Relationship"), out relationship))
            {
                this.Relationship = relationship;
            }
            this.HomePhone = dynamicsReader.GetString("HomePhone");
            this.WorkPhone = dynamicsReader.GetString("WorkPhone");
            this.WorkPhoneExt = dynamicsReader.GetString("WorkPhoneExt");
            this.Address1 = dynamicsReader.GetString("Address1");
            this.Address2 = dynamicsReader.GetString("Address2");
            this.Address3 = dynamicsReader.GetString("Address3");
            this.City = dynamicsReader.GetString("City");
            this.State = dynamicsReader.GetString("State");
            this.ZipCode = dynamicsReader.GetString("ZipCode");
            this.FullTimeStudent = dynamicsReader.GetBool("FullTimeStudent");
        }

        public override bool Equals(object obj)
        {
            var data = obj as AcaDependent;
            return data != null
                   && this.DependentID == data.DependentID;
        }

        public override int GetHashCode()
        {
            // Hashes only DependentID so the hash agrees with Equals; changing Equals to compare
            // more fields needs the same fields added here.
            var hashCode = 97934290;
            hashCode = hashCode * -1521134295 + this.DependentID.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Plain holder of one dependent's coverage range, using the same 1900-01-01 defaults for
        /// unset dates.
        /// </summary>
        public class DependantCoverageState
        {
            public int DepID;
            public DateTime startDate = new DateTime(1900, 1, 1);
            public DateTime endDate = new DateTime(1900, 1, 1);
            public bool covered;
            public string ToSQLString()
            {
                // Inlines the values straight into the statement text with a NULL second column;
                // the dates are rendered with DateTime's current-culture format, so the text the
                // database receives depends on the machine's culture settings.
                return $"INSERT INTO GS_AcaDependentCoverages VALUES ({DepID}, NULL, '{startDate}', '{endDate}')";
            }
        }

        /// <summary>
        /// Expects con to be open already, since it never opens it. It first rewrites the
        /// GS_AcaDependents row with the same DependentID; EmployeeID and DependentNumber are not
        /// changed there because the second update uses them as its key.
        /// </summary>
        public void UpdateDependent(SqlConnection con)
        {
            using (SqlCommand cmd = new SqlCommand("", con))
            {
                cmd.CommandText = @"UPDATE [dbo].[GS_AcaDependents]
                                     SET [FirstName] = @FirstName
                                        ,[Active] = @Active
                                        ,[LastName] = @LastName
                                        ,[MiddleName] = @MiddleName
                                        ,[SocialSecurityNumber] = @SocialSecurityNumber
                                        ,[BirthDate] = @BirthDate
                                        ,[Gender] = @Gender
                                        ,[Relationship] = @Relationship
                                        ,[HomePhone] = @HomePhone
                                        ,[WorkPhone] = @WorkPhone
                                        ,[WorkPhoneExt] = @WorkPhoneExt
                                        ,[Address1] = @Address1
                                        ,[Address2] = @Address2
                                        ,[Address3] = @Address3
                                        ,[City] = @City
                                        ,[State] = @State
                                        ,[ZipCode] = @ZipCode
                                        ,[FullTimeStudent] = @FullTimeStudent
                                          WHERE DependentID = @DependentID";

                cmd.Parameters.AddWithValue("@DependentID", this.DependentID);
                cmd.Parameters.AddWithValue("@Active", this.Active);
                cmd.Parameters.AddWithValue("@FirstName", this.FirstName ?? "");
                cmd.Parameters.AddWithValue("@LastName", this.LastName ?? "");
                cmd.Parameters.AddWithValue("@MiddleName", this.MiddleName ?? ""); 
                cmd.Parameters.AddWithValue("@SocialSecurityNumber", this.SocialSecurityNumber ?? "");
                // Rebuilds the date from year, month and day so any time of day is dropped before
                // it is stored.
                cmd.Parameters.AddWithValue("@BirthDate", new DateTime(this.BirthDate.Year, this.BirthDate.Month, this.BirthDate.Day));
                cmd.Parameters.AddWithValue("@Gender", this.Gender ?? "");
                cmd.Parameters.AddWithValue("@Relationship", (this.Relationship.ToString() ?? ""));
                cmd.Parameters.AddWithValue("@HomePhone", this.HomePhone ?? "");
                cmd.Parameters.AddWithValue("@WorkPhone", this.WorkPhone ?? "");
                cmd.Parameters.AddWithValue("@WorkPhoneExt", this.WorkPhoneExt ?? "");
                cmd.Parameters.AddWithValue("@Address1", this.Address1 ?? "");
                cmd.Parameters.AddWithValue("@Address2", this.Address2 ?? "");
                cmd.Parameters.AddWithValue("@Address3", this.Address3 ?? "");
                cmd.Parameters.AddWithValue("@City", this.City ?? "");
                cmd.Parameters.AddWithValue("@State", this.State ?? "");
                cmd.Parameters.AddWithValue("@ZipCode", this.ZipCode ?? "");
                cmd.Parameters.AddWithValue("@FullTimeStudent", this.FullTimeStudent);
                cmd.ExecuteNonQuery();

                // The command still carries the parameters from the first update; they are simply
                // ignored by this query. When no UPR00111 table exists the method ends after the
                // local update.
                cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UPR00111'";
                if ((int)(cmd.ExecuteScalar()) == 0)
                {
                    return;
                }

                // Translates the enum into the numeric codes the UPR00111 RELATIONSHIP column
                // holds; None and any value not listed fall to 6, the same code as Other.
                int rel = 6;
                switch (this.Relationship)
                {
                    case Relationships.Spouse:
                        rel = 1;
                        break;
                    case Relationships.Child:
                        rel = 2;
                        break;
                    case Relationships.Parent:
                        rel = 3;
                        break;
                    case Relationships.Sibling:
                        rel = 4;
                        break;
                    case Relationships.Guardian:
                        rel = 5;
                        break;
                    case Relationships.Other:
                        rel = 6;
                        break;
                    case Relationships.Self:
                        rel = 7;
                        break;
                    default:
                        rel = 6;
                        break;
                }

                // Reuses @FirstName, @LastName, @SocialSecurityNumber and @BirthDate from the
                // first update's parameter set, so those must not be cleared between the two
                // statements.
                cmd.CommandText = @"UPDATE UPR00111 SET 
RELATIONSHIP = @gpRelationship,
FRSTNAME = @FirstName,  
LASTNAME = @LastName, 
DEPENDENTSSN = @SocialSecurityNumber,  
BRTHDATE = @BirthDate 
    WHERE EMPLOYID = @empID and SEQNUMBR = @dependentNumber
";
                cmd.Parameters.AddWithValue("@gpRelationship", rel);
                cmd.Parameters.AddWithValue("@empID", this.RelativeEmployeeID);
                cmd.Parameters.AddWithValue("@dependentNumber", this.DependentNumber);
                cmd.ExecuteNonQuery();
            }
        }



        /// <summary>
        /// Builds the reporting row for coverages.Year: a month is flagged only when the
        /// dependent's own coverage dates reach that month and the employee also has a matching
        /// enrolled, self-insured coverage that month. Opens con if it is not open.
        /// </summary>
        public void SaveAcaInfoForReporting(SqlConnection con, EmployeeCoverageCollection coverages, bool usePayrollVsHR)
        {
            int year = coverages.Year;
            // Index 0 is January and index 11 is December; all months start uncovered.
            List<bool> covered = new List<bool>();
            for(int i = 0; i < 12; i ++)
            {
                covered.Add(false);
            }
            if(con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            using (SqlCommand cmd = new SqlCommand("", con))
            {
                cmd.Parameters.Clear();
                // Prefers user-edited coverage rows: when any row in
                // GS_AcaCoveredIndividualUserEdit overlaps the year for this dependent, only those
                // rows are used, otherwise the GS_AcaDependentCoverages rows are. A start or end
                // year of 1900 is replaced by @Year, so that side of the range never excludes the
                // row.
                cmd.CommandText = @"
IF EXISTS (
select CoverageStartDate as StartDate, CoverageEndDate as EndDate from GS_AcaCoveredIndividualUserEdit
WHERE @Year between CASE WHEN YEAR(CoverageStartDate) = 1900 then @Year ELSE YEAR(CoverageStartDate) END 
AND CASE WHEN YEAR(CoverageEndDate) = 1900 then @Year ELSE YEAR(CoverageEndDate) END
AND DependentID = @depid
)
BEGIN
select CoverageStartDate as StartDate, CoverageEndDate as EndDate from GS_AcaCoveredIndividualUserEdit
WHERE @Year between CASE WHEN YEAR(CoverageStartDate) = 1900 then @Year ELSE YEAR(CoverageStartDate) END 
AND CASE WHEN YEAR(CoverageEndDate) = 1900 then @Year ELSE YEAR(CoverageEndDate) END
AND DependentID = @depid
END

ELSE

BEGIN
SELECT CoverageStartDate as StartDate, CoverageEndDate as EndDate from GS_AcaDependentCoverages WHERE @Year 
between CASE WHEN YEAR(CoverageStartDate) = 1900 then @Year ELSE YEAR(CoverageStartDate) END 
AND CASE WHEN YEAR(CoverageEndDate) = 1900 then @Year ELSE YEAR(CoverageEndDate) END
AND DependentID = @depid
END
";
                cmd.Parameters.Add("@Year", System.Data.SqlDbType.Int).Value = year;
                cmd.Parameters.AddWithValue("@depid", this.DependentID);
                DateTime covStartDate = DateTime.MinValue;
                DateTime covEndDate = DateTime.MinValue;
                using (GSSqlDataReader2 covReader = (GSSqlDataReader2)cmd.ExecuteReader())
                {
                    // Several coverage rows are combined: each one can only turn months on, never
                    // off.
                    while (covReader.Read())
                    {
                        covStartDate = covReader.GetDateTime("StartDate");
                        covEndDate = covReader.GetDateTime("EndDate");
                        if(covEndDate.Year == 1900)
                        {
                            // Example with year 2023: an end date of 1900-01-01 becomes 1900 plus
                            // 124 years, i.e. 2024-01-01, which lets the loop below run through
                            // December 2023.
                            covEndDate = covEndDate.AddYears((year - 1900) + 1); // if we don't have an end date it means the person is still on the depednet, and thus still under coverage.
                        }
                        if(covEndDate.Year < year)
                        {
                            // Leaving here skips the delete and insert below, so any existing
                            // GS_Aca1095Dependents row for this dependent and year stays as it
                            // was.
                            return;
                        }
                        if(covStartDate.Year > year)
                        {
                            return;
                        }
                        if(covStartDate.Year < year)
                        {
                            // Clamps the start to January 1 so the month loop does not step
                            // through earlier years.
                            covStartDate = new DateTime(year, 1, 1);
                        }
                        // Steps one month at a time from the start date while it is before the
                        // end; e.g. 2023-03-15 to 2023-07-10 marks March through June, and July is
                        // added by the check below.
                        while (covStartDate < covEndDate)
                        {
                            if (covStartDate.Year == year)
                            {
                                covered[covStartDate.Month - 1] = true;
                            }
                            covStartDate = covStartDate.AddMonths(1);
                        }

                        // The end month is marked whenever the end falls in the year, even when it
                        // ends on its first day, so a range ending 2023-07-01 still flags July.
                        if (covEndDate.Year == year) covered[covEndDate.Month - 1] = true; // need to mark the end date as well, so that the months comming off show.
                    }
                    covReader.Close();
                }                

                cmd.Parameters.Clear();
                // Removing the old row first keeps at most one row per dependent and year, because
                // the insert below always adds a new one.
                cmd.CommandText = "DELETE FROM GS_Aca1095Dependents WHERE AcaDependentID = @dependentID AND [Year] = @year";
                cmd.Parameters.AddWithValue("@year", year);
                cmd.Parameters.AddWithValue("@dependentID", this.DependentID);
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // Column names and parameter names are kept in two parallel lists in the same
                // order so the INSERT built at the end pairs each column with its value.
                List<string> ColumnNames = new List<string>();
                List<string> ColumnVariables = new List<string>();
                ColumnNames.Add("AcaDependentID");
                ColumnVariables.Add("@AcaDependentID");
                cmd.Parameters.AddWithValue("@AcaDependentID", this.DependentID);
                ColumnNames.Add("EmployeeID");
                ColumnVariables.Add("@EmployeeID");
                cmd.Parameters.AddWithValue("@EmployeeID", this.RelativeEmployeeID);
                ColumnNames.Add("DependentNumber");
                ColumnVariables.Add("@DependentNumber");
                cmd.Parameters.AddWithValue("@DependentNumber", this.DependentNumber);
                ColumnNames.Add("FirstName");
                ColumnVariables.Add("@FirstName");
                // Unlike the save and update methods, null name and other text fields are passed
                // without the empty-string fallback.
                cmd.Parameters.AddWithValue("@FirstName", this.FirstName);
                ColumnNames.Add("MiddleName");
                ColumnVariables.Add("@MiddleName");
                cmd.Parameters.AddWithValue("@MiddleName", this.MiddleName);
                ColumnNames.Add("LastName");
                ColumnVariables.Add("@LastName");
                cmd.Parameters.AddWithValue("@LastName", this.LastName);
                ColumnNames.Add("SocialSecurityNumber");
                ColumnVariables.Add("@SocialSecurityNumber");
                cmd.Parameters.AddWithValue("@SocialSecurityNumber", this.SocialSecurityNumber);
                ColumnNames.Add("BirthDate");
                ColumnVariables.Add("@BirthDate");
                cmd.Parameters.AddWithValue("@BirthDate", this.BirthDate);
                ColumnNames.Add("Gender");
                ColumnVariables.Add("@Gender");
                cmd.Parameters.AddWithValue("@Gender", this.Gender);
                ColumnNames.Add("Relationship");
                ColumnVariables.Add("@Relationship");
                cmd.Parameters.AddWithValue("@Relationship", this.Relationship.ToString());
                ColumnNames.Add("Year");
                ColumnVariables.Add("@Year");
                cmd.Parameters.AddWithValue("@Year", year);

                // Adds Month1Covered through Month12Covered; each is false unless the dependent's
                // dates flagged that month in covered.
                for(int i = 0; i < 12; i++)
                {
                    ColumnNames.Add($"Month{i+1}Covered");
                    ColumnVariables.Add($"@Month{i+1}Covered");
                    bool isCovered = false;
                    if(covered[i] == true)
                    {
                        // An employee coverage counts for month i+1 when it is enrolled and
                        // self-insured, starts on or before the month's last day, ends on or after
                        // its first day or has the 1900 no-end date, and its category fits:
                        // children coverage for a Child, spouse coverage for a Spouse, family
                        // coverage for any relationship. For February 2024 the window is Feb 1 to
                        // Feb 29.
                        isCovered = coverages.Coverages.Any(c => (c.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled && c.Coverage.IsSelfInsuredCoverage) &&
                                                                 c.CoverageStartDate <= new DateTime(year, i+1, 1).AddMonths(1).AddDays(-1) && 
                                                                 (c.CoverageEndDate >= new DateTime(year, i+1, 1) || c.CoverageEndDate == new DateTime(1900,1,1)) && // We need to account for those without end dates
                                                                (
                                                                    (this.Relationship == Relationships.Child && c.CoverageCategory == CoverageCategory.EmployeeChildren)
                                                                    || (this.Relationship == Relationships.Spouse && c.CoverageCategory == CoverageCategory.EmployeeSpouse)
                                                                    || (c.CoverageCategory == CoverageCategory.EmployeeFamily)
                                                                )
                                                                );
                    }
                    cmd.Parameters.Add($"@Month{i+1}Covered", System.Data.SqlDbType.Bit).Value = isCovered;

                }

                // Joins the two lists with commas into one INSERT covering the 11 fixed columns
                // and the 12 month columns.
                cmd.CommandText = $"INSERT INTO GS_Aca1095Dependents ({ String.Join(",", ColumnNames.ToArray()) }) VALUES ({ String.Join(",", ColumnVariables.ToArray()) })";

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts this dependent as a new row and stores the identity value it gets in
        /// DependentID; requires RelativeEmployeeID and opens con if needed.
        /// </summary>
        public void SaveToDynamics(SqlConnection con)
        {
            if (string.IsNullOrEmpty(this.RelativeEmployeeID))
            {
                throw new Exception("Cannot save a dependent without a relative EmployeeID");
            }

            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }
            using (SqlCommand cmd = new SqlCommand("", con))
            {
                // New dependents get negative numbers counting down from -2: with no rows for the
                // employee the query yields -1 and the number becomes -2; with a lowest number of
                // -3 it becomes -4; when the lowest existing number is zero or positive it stays
                // -2.
                this.DependentNumber = -2;
                cmd.CommandText = @"SELECT ISNULL(MIN(DependentNumber), -1) FROM GS_AcaDependents WHERE EmployeeID = @employeeID";
                cmd.Parameters.AddWithValue("@employeeID", this.RelativeEmployeeID);
                object minNumberObj = cmd.ExecuteScalar();
                if(minNumberObj != null)
                {
                    int minNumber = (int)minNumberObj;
                    if(minNumber < 0)
                    {
                        this.DependentNumber = minNumber - 1;
                    }
                }
                cmd.Parameters.Clear();
                cmd.CommandText = @"INSERT INTO [dbo].[GS_AcaDependents]
           ([EmployeeID]
           ,[DependentNumber]
           ,[Active]
           ,[FirstName]
           ,[LastName]
           ,[MiddleName]
           ,[SocialSecurityNumber]
           ,[BirthDate]
           ,[Gender]
           ,[Relationship]
           ,[HomePhone]
           ,[WorkPhone]
           ,[WorkPhoneExt]
           ,[Address1]
           ,[Address2]
           ,[Address3]
           ,[City]
           ,[State]
           ,[ZipCode]
           ,[FullTimeStudent])
     VALUES
           (@EmployeeID
           ,@DependentNumber
           ,@Active
           ,@FirstName
           ,@LastName
           ,@MiddleName
           ,@SocialSecurityNumber
           ,@BirthDate
           ,@Gender
           ,@Relationship
           ,@HomePhone
           ,@WorkPhone
           ,@WorkPhoneExt
           ,@Address1
           ,@Address2
           ,@Address3
           ,@City
           ,@State
           ,@ZipCode
           ,@FullTimeStudent); SELECT @@IDENTITY;";
                cmd.Parameters.AddWithValue("@EmployeeID", this.RelativeEmployeeID);
                cmd.Parameters.AddWithValue("@DependentNumber", this.DependentNumber);
                cmd.Parameters.AddWithValue("@Active", this.Active);
                cmd.Parameters.AddWithValue("@FirstName", this.FirstName ?? "");
                cmd.Parameters.AddWithValue("@LastName", this.LastName ?? "");
                cmd.Parameters.AddWithValue("@MiddleName", this.MiddleName ?? "");
                cmd.Parameters.AddWithValue("@SocialSecurityNumber", this.SocialSecurityNumber ?? "");
                cmd.Parameters.AddWithValue("@BirthDate", new DateTime(this.BirthDate.Year, this.BirthDate.Month, this.BirthDate.Day));
                cmd.Parameters.AddWithValue("@Gender", this.Gender ?? "");
                cmd.Parameters.AddWithValue("@Relationship", (this.Relationship.ToString() ?? ""));
                cmd.Parameters.AddWithValue("@HomePhone", this.HomePhone ?? "");
                cmd.Parameters.AddWithValue("@WorkPhone", this.WorkPhone ?? "");
                cmd.Parameters.AddWithValue("@WorkPhoneExt", this.WorkPhoneExt ?? "");
                cmd.Parameters.AddWithValue("@Address1", this.Address1 ?? "");
                cmd.Parameters.AddWithValue("@Address2", this.Address2 ?? "");
                cmd.Parameters.AddWithValue("@Address3", this.Address3 ?? "");
                cmd.Parameters.AddWithValue("@City", this.City ?? "");
                cmd.Parameters.AddWithValue("@State", this.State ?? "");
                cmd.Parameters.AddWithValue("@ZipCode", this.ZipCode ?? "");
                cmd.Parameters.AddWithValue("@FullTimeStudent", this.FullTimeStudent);
                int newId = 0;
                // Reads the identity returned by SELECT @@IDENTITY; if the value cannot be parsed
                // as an int, DependentID is set to 0.
                int.TryParse(cmd.ExecuteScalar().ToString(), out newId);
                this.DependentID = newId;
                // The insert's parameters stay attached and are reused by the UPR00111 insert
                // below; when that table does not exist the method stops after the local insert.
                cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UPR00111'";
                if((int)(cmd.ExecuteScalar()) == 0)
                {
                    return;
                }

                int rel = 6;
                switch (this.Relationship)
                {
                    case Relationships.Spouse:
                        rel = 1;
                        break;
                    case Relationships.Child:
                        rel = 2;
                        break;
                    case Relationships.Parent:
                        rel = 3;
                        break;
                    case Relationships.Sibling:
                        rel = 4;
                        break;
                    case Relationships.Guardian:
                        rel = 5;
                        break;
                    case Relationships.Other:
                        rel = 6;
                        break;
                    case Relationships.Self:
                        rel = 7;
                        break;
                    default:
                        rel = 6;
                        break;
                }
                // Only the exact text "Male" maps to 1; any other value, including null, empty or
                // a different letter case, maps to 2.
                int gpGender = this.Gender == "Male" ? 1 : 2;

                cmd.CommandText = @"INSERT INTO UPR00111 (EMPLOYID, SEQNUMBR, RELATIONSHIP, COMMENTSTR20, 
FRSTNAME, MIDDLEINITIAL, LASTNAME, DEPENDENTSSN, GENDER, BRTHDATE, 
HOMEPHONE, WORKPHONE, EXTENSION, ADDRESS1, ADDRESS2,CITY,STATE,ZIPCODE,FLTMSTDNTCB)
     VALUES
           (@EmployeeID
           ,@DependentNumber
            ,@gpRelationship
           ,'DPI'
           ,@FirstName
           ,@MiddleName
            ,@LastName
           ,@SocialSecurityNumber
            ,@gpGender
           ,@BirthDate
           ,@HomePhone
           ,@WorkPhone
           ,@WorkPhoneExt
           ,@Address1
           ,@Address2
           ,@City
           ,@State
           ,@ZipCode
           ,@FullTimeStudent)
";
                // Overwrites the already added @MiddleName with just its first character for the
                // UPR00111 row; this has to come after the first insert so GS_AcaDependents keeps
                // the full middle name.
                cmd.Parameters["@MiddleName"].Value = string.IsNullOrEmpty(this.MiddleName) ? "" : this.MiddleName.Substring(0, 1);
                cmd.Parameters.AddWithValue("@gpRelationship", rel);
                cmd.Parameters.AddWithValue("@gpGender", gpGender);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Comparison for sorting: null entries go last, a Spouse goes first, and the rest are
        /// ordered by the text of their relationship name, so Child comes before Parent.
        /// </summary>
        public static int SortCompare(AcaDependent d1, AcaDependent d2)
        {
            if(d1 == null)
            {
                return 1;
            }
            if(d2 == null)
            {
                return -1;
            }
            if(d1.Relationship == Relationships.Spouse)
            {
                return -1;
            }
            if(d2.Relationship == Relationships.Spouse)
            {
                return 1;
            }

            return d1.Relationship.ToString().CompareTo(d2.Relationship.ToString());
        }
        public override string ToString()
        {
            // Left-aligns the full name in at least 4 characters and the relationship and short
            // birth date in at least 50 each, producing fixed-width text for column-like output.
            return $"{this.FullName,-4} {this.Relationship,-50} {this.BirthDate.ToShortDateString(),-50}";
        }
    }
}
