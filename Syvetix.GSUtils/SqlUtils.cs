using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Syvetix
{
	/// <summary>Small ADO.NET helpers. The connection passed in must already be open.</summary>
	public static class SqlUtils
	{
		/// <summary>The "empty" date Dynamics GP stores (1900-01-01).</summary>
		public static readonly DateTime DateMinValue = new DateTime(1900, 1, 1);

		/// <summary>value as a quoted T-SQL literal ('O''Brien', '20190331 00:00:00').</summary>
		public static string SqlPrep(object value)
		{
			string s = value is DateTime ? ((DateTime)value).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
			return "'" + (s ?? "").Replace("'", "''") + "'";
		}

		/// <summary>A query counting the rows sql returns (a trailing ORDER BY is dropped).</summary>
		public static string GetCountSql(string sql)
		{
			string inner = Regex.Replace(sql, @"\s+ORDER\s+BY\s+[^()']*$", "", RegexOptions.IgnoreCase);
			return "SELECT COUNT(*) FROM (" + inner + ") AS CountQuery";
		}

		public static object ExecuteScalar(string sql, SqlConnection con)
		{
			using (var cmd = new SqlCommand(sql, con))
				return cmd.ExecuteScalar();
		}

		public static int ExecuteScalarInt(string sql, SqlConnection con)
		{
			using (var cmd = new SqlCommand(sql, con))
				return ExecuteScalarInt(cmd);
		}

		public static int ExecuteScalarInt(SqlCommand cmd)
		{
			object o = cmd.ExecuteScalar();
			return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
		}

		/// <summary>First column of the first row as text; null when there is no row or it is NULL.</summary>
		public static string ExecuteScalarString(string sql, SqlConnection con)
		{
			object o = ExecuteScalar(sql, con);
			return o == null || o == DBNull.Value ? null : Convert.ToString(o, CultureInfo.InvariantCulture);
		}

		/// <summary>Like ExecuteScalarString, but "" instead of null.</summary>
		public static string ExecuteAndGetString(string sql, SqlConnection con)
		{
			return ExecuteScalarString(sql, con) ?? "";
		}

		public static int ExecuteNonQuery(string sql, SqlConnection con)
		{
			using (var cmd = new SqlCommand(sql, con))
				return cmd.ExecuteNonQuery();
		}

		public static DataTable ExecuteReader(string sql, SqlConnection con)
		{
			var dt = new DataTable();
			using (var da = new SqlDataAdapter(sql, con))
				da.Fill(dt);
			return dt;
		}

		public static GSSqlDataReader GetReader(string sql, SqlConnection con)
		{
			using (var cmd = new SqlCommand(sql, con))
				return new GSSqlDataReader(cmd.ExecuteReader());
		}

		/// <summary>Opens a SQL-login connection to server/catalog.</summary>
		public static SqlConnection GetNewConnection(string server, string catalog, string user, string password)
		{
			var b = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = catalog, UserID = user, Password = password };
			var con = new SqlConnection(b.ConnectionString);
			con.Open();
			return con;
		}

		/// <summary>A log line naming the caller, the command text and its parameter values.</summary>
		public static string GetSqlFriendlyInfoFromSqlCommand(SqlCommand cmd, string typeName, string methodName)
		{
			var sb = new StringBuilder();
			sb.Append(typeName).Append('.').Append(methodName).Append(" SQL: ").Append(cmd.CommandText);
			foreach (SqlParameter p in cmd.Parameters)
				sb.Append(Environment.NewLine).Append(p.ParameterName).Append(" = ").Append(p.Value == null || p.Value == DBNull.Value ? "NULL" : Convert.ToString(p.Value, CultureInfo.InvariantCulture));
			return sb.ToString();
		}
	}

	/// <summary>SqlUtils under the name Syvetix.AffordableCareAct uses.</summary>
	public static class SqlUtils2
	{
		public static int ExecuteScalarInt(string sql, SqlConnection con)
		{
			return SqlUtils.ExecuteScalarInt(sql, con);
		}

		public static string ExecuteScalarString(string sql, SqlConnection con)
		{
			return SqlUtils.ExecuteScalarString(sql, con);
		}
	}

	/// <summary>
	/// A SqlDataReader whose getters never throw on NULL: text gives "", numbers 0, dates
	/// DateTime.MinValue, bools false; numeric getters also convert between column types.
	/// </summary>
	public class GSSqlDataReader : IDisposable
	{
		private readonly System.Data.Common.DbDataReader reader;

		public GSSqlDataReader(System.Data.Common.DbDataReader reader)
		{
			this.reader = reader;
		}

		public static explicit operator GSSqlDataReader(SqlDataReader reader)
		{
			return new GSSqlDataReader(reader);
		}

		public object this[string name] { get { return reader[name]; } }
		public int FieldCount { get { return reader.FieldCount; } }
		public bool Read() { return reader.Read(); }
		public void Close() { reader.Close(); }
		public void Dispose() { reader.Dispose(); }
		public string GetName(int i) { return reader.GetName(i); }

		private static bool IsNull(object o) { return o == null || o == DBNull.Value; }

		public string GetString(int i) { return IsNull(reader[i]) ? "" : Convert.ToString(reader[i], CultureInfo.InvariantCulture); }
		public string GetString(string name) { return GetString(reader.GetOrdinal(name)); }
		public decimal GetDecimal(int i) { return IsNull(reader[i]) ? 0m : Convert.ToDecimal(reader[i], CultureInfo.InvariantCulture); }
		public decimal GetDecimal(string name) { return GetDecimal(reader.GetOrdinal(name)); }
		/// <summary>With round set, the value is rounded to cents.</summary>
		public decimal GetDecimal(string name, bool round) { return round ? Math.Round(GetDecimal(name), 2, MidpointRounding.AwayFromZero) : GetDecimal(name); }
		public int GetInt(int i) { return IsNull(reader[i]) ? 0 : Convert.ToInt32(reader[i], CultureInfo.InvariantCulture); }
		public int GetInt(string name) { return GetInt(reader.GetOrdinal(name)); }
		private short GetShort(int i) { return IsNull(reader[i]) ? (short)0 : Convert.ToInt16(reader[i], CultureInfo.InvariantCulture); }
		public short GetShort(string name) { return GetShort(reader.GetOrdinal(name)); }
		private byte GetByte(int i) { return IsNull(reader[i]) ? (byte)0 : Convert.ToByte(reader[i], CultureInfo.InvariantCulture); }
		public byte GetByte(string name) { return GetByte(reader.GetOrdinal(name)); }
		private double GetDouble(int i) { return IsNull(reader[i]) ? 0d : Convert.ToDouble(reader[i], CultureInfo.InvariantCulture); }
		public double GetDouble(string name) { return GetDouble(reader.GetOrdinal(name)); }
		public DateTime GetDate(int i) { return IsNull(reader[i]) ? DateTime.MinValue : Convert.ToDateTime(reader[i], CultureInfo.InvariantCulture); }
		public DateTime GetDate(string name) { return GetDate(reader.GetOrdinal(name)); }

		private bool GetBool(int i)
		{
			object o = reader[i];
			if (IsNull(o))
				return false;
			string s = o as string;
			if (s != null)
				return s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
			return Convert.ToBoolean(o, CultureInfo.InvariantCulture);
		}

		public bool GetBool(string name) { return GetBool(reader.GetOrdinal(name)); }
	}
}

namespace SqlUtils2
{
	/// <summary>GSSqlDataReader under the name Syvetix.AffordableCareAct uses (GetDateTime is its GetDate).</summary>
	public class GSSqlDataReader2 : Syvetix.GSSqlDataReader
	{
		public GSSqlDataReader2(System.Data.SqlClient.SqlDataReader reader) : base(reader)
		{
		}

		public static explicit operator GSSqlDataReader2(System.Data.SqlClient.SqlDataReader reader)
		{
			return new GSSqlDataReader2(reader);
		}

		public DateTime GetDateTime(string name) { return GetDate(name); }
	}
}
