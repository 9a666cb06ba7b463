/*
 * Builds SQL text for ACA eligibility settings, measurement groups and cached eligibility
 * statuses, and reads or writes single name/value rows in GS_AcaEligibilitySettings. The query
 * builders only return strings, and in one case fill a parameter collection, so the caller runs
 * them. The setting helpers take a SqlConnection, open it if needed and leave it open. Setters
 * replace a setting by deleting rows that match the name and inserting a new one in one
 * transaction, and the int getter parses the stored text back.
 */
using System;
using System.Data;
using System.Data.SqlClient;

// ReSharper disable once CheckNamespace
namespace Syvetix.AffordableCareAct
{
    public class CommonAcaSql
    {
        public static string GetFullTimeNewHireEmployeeClassesSql() => @"SELECT * FROM GS_AcaEligibilitySettings where Name = 'FullTimeEmployeeClasses'";

        public static string GetFullTimeNewHireEmploymentTypeSql() => @"SELECT * FROM GS_AcaEligibilitySettings where Name = 'FullTimeEmploymentType'";

        public static string GetDynamicsUpdateLocationSql() => @"SELECT * FROM GS_AcaEligibilitySettings where Name = 'DynamicsUpdateLocation'";

        /// <summary>
        /// Returns the statistics that are used to determine the determinationPeriod and the stabilityPeriod.
        /// </summary>
        /// <param name="parameters">If we are using an aggregate group it is filled with the query parameters, otherwise null.</param>
        /// <param name="group">The aggregate group in use, if any. Otherwise null.</param>
        public static string GetMeasurementGroupSetupSql(SqlParameterCollection parameters = null, DynamicsAcaAggregateGroup group = null)
        {
            // Both arguments must be non-null to get the aggregate query; if either is null, the
            // non-aggregate query is returned.
            if (group != null && parameters != null)
            {
                // Clearing first leaves @AggGroupID as the only parameter, matching the returned
                // text.
                parameters.Clear();
                parameters.Add("@AggGroupID", SqlDbType.Int).Value = group.AggGroupID;
                // The database name is bracketed with any ] doubled, so a name like a]b becomes
                // [a]]b], and it is used as a three-part name to reach that database's
                // GS_AcaAggMeasurementGroups.
                return $"SELECT * from GS_AcaMeasurementGroups g JOIN GS_AcaMeasurementGroupValues v on v.GroupID = g.GroupID JOIN [{group.DynamicsSystemDatabase?.Replace("]", "]]")}]..GS_AcaAggMeasurementGroups agg on agg.AggMeasurementGroupID = g.AggMeasurementGroupID WHERE agg.AggGroupID = @AggGroupID";
            }
            // Only groups with no aggregate link, meaning AggMeasurementGroupID NULL or 0, are
            // selected here.
            return "SELECT g.*, gv.ValueCategory, gv.Value FROM GS_AcaMeasurementGroups g JOIN GS_AcaMeasurementGroupValues gv on gv.GroupID = g.GroupID WHERE AggMeasurementGroupID IS NULL OR AggMeasurementGroupID = 0";
        }


        /// <summary>
        /// The derived table gives, per EmployeeID and GroupID pair, the latest UpdatedDate as
        /// UserUpdatedDate, and each active row carries it. Inner joins drop statuses with no
        /// matching group or UPR00100 row.
        /// </summary>
        public static string GetCachedEmployeeEligibilityStatusesSql() => @"SELECT r.*, updatedDate.UserUpdatedDate, emp.STRTDATE as HireDate, emp.BENADJDATE as ReHireDate FROM GS_AcaEligibilityStatuses r JOIN 
                (select MAX(UpdatedDate) as UserUpdatedDate, EmployeeID, GroupID from GS_AcaEligibilityStatuses group by EmployeeID, GroupID) updatedDate on updatedDate.EmployeeID = r.EmployeeID and updatedDate.GroupID = r.GroupID
                JOIN GS_AcaMeasurementGroups g on g.GroupID = r.GroupID 
                JOIN UPR00100 emp on emp.EMPLOYID = r.EmployeeID WHERE r.ActiveResult = 1";

        public static void SetBoolFromDBACASettings(SqlConnection con, string name, bool value)
        {
            // An empty or null name is ignored without touching the connection.
            if (string.IsNullOrEmpty(name))
                return;
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            try
            {
                // If a command throws, the using disposes the uncommitted transaction, which rolls
                // back the delete.
                using (var tx = con.BeginTransaction())
                using (var cmd = new SqlCommand("", con, tx))
                {
                    cmd.CommandText = @"DELETE FROM GS_AcaEligibilitySettings WHERE [Name] like @name";
                    cmd.Parameters.AddWithValue("@name", name.Trim());
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = @"INSERT INTO GS_AcaEligibilitySettings ([Name],[Value]) VALUES (@name, @value)";
                    // The second command re-adds @name, so the collection is cleared to avoid
                    // declaring it twice.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@name", name);
                    // bool.ToString stores True or False as text.
                    cmd.Parameters.AddWithValue("@value", value.ToString());
                    cmd.ExecuteNonQuery();
                    tx.Commit();
                }
            }
            catch
            {
                throw;
            }
        }

        public static int? GetIntFromDBACASettings(SqlConnection con, string name)
        {
            // Returns null for an empty name, for a stored Value that does not parse as an int, or
            // when the query throws, since the catch swallows every exception.
            if (string.IsNullOrEmpty(name)) return null;
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            try
            {
                // Single quotes are doubled inside the literal, so a'b becomes 'a''b'.
                if (int.TryParse(SqlUtils2.ExecuteScalarString(
                    $"select [Value] from GS_AcaEligibilitySettings WHERE [Name] = '{name.Replace("'", "''")}'", con),
                    out var retVal))
                {
                    return retVal;
                }
                return null;
            }
            catch
            {
                //no-op
            }
            return null;
        }


        public static void SetIntFromDBACASettings(SqlConnection con, string name, int value)
        {
            if (string.IsNullOrEmpty(name))
                return;
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            try
            {
                using (var tx = con.BeginTransaction())
                using (var cmd = new SqlCommand("", con, tx))
                {
                    cmd.CommandText = @"DELETE FROM GS_AcaEligibilitySettings WHERE [Name] like @name";
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = @"INSERT INTO GS_AcaEligibilitySettings ([Name],[Value]) VALUES (@name, @value)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@name", name);
                    // int.ToString stores decimal text, e.g. 90 as 90, which
                    // GetIntFromDBACASettings parses back.
                    cmd.Parameters.AddWithValue("@value", value.ToString());
                    cmd.ExecuteNonQuery();
                    tx.Commit();
                }
            }
            catch
            {
                throw;
            }
        }


    }
}
