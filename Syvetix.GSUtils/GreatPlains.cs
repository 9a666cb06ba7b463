using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Syvetix.GSUtils
{
	/// <summary>An error whose message can be shown to the user as is.</summary>
	public class UserFriendlyException : Exception
	{
		public UserFriendlyException(string message) : base(message) { }
		public UserFriendlyException(string message, Exception inner) : base(message, inner) { }
	}

	public static class MathUtils
	{
		/// <summary>Splits "12345-6789" (or "123456789") into the 5-digit zip and its extension.</summary>
		public static void ParseZip(string zip, out string rest, out string ext)
		{
			string z = (zip ?? "").Trim();
			string digits = z.Replace("-", "").Replace(" ", "");
			if (digits.Length == 9 && !z.Contains(" ") && IsDigits(digits))
			{
				rest = digits.Substring(0, 5);
				ext = digits.Substring(5);
				return;
			}
			int dash = z.IndexOf('-');
			rest = dash < 0 ? z : z.Substring(0, dash).Trim();
			ext = dash < 0 ? "" : z.Substring(dash + 1).Trim();
		}

		private static bool IsDigits(string s)
		{
			foreach (char c in s)
				if (!char.IsDigit(c))
					return false;
			return true;
		}
	}

	/// <summary>Pennsylvania Act 32 (earned income tax collected by tax collection districts) helpers.</summary>
	public static class Act32Utils
	{
		/// <summary>Value stored under key in the company's GSACT32HASH table; null when the table or key is missing.</summary>
		public static string GetValueFromAct32Hash(string key, SqlConnection con)
		{
			using (var cmd = new SqlCommand("IF OBJECT_ID('GSACT32HASH') IS NOT NULL SELECT [VALUE] FROM GSACT32HASH WHERE [KEY] = @key", con))
			{
				cmd.Parameters.AddWithValue("@key", key);
				object o = cmd.ExecuteScalar();
				return o == null || o == DBNull.Value ? null : o.ToString().Trim();
			}
		}

		/// <summary>A PA earned income tax outside Philadelphia (which keeps its own wage tax) is reported under Act 32.</summary>
		public static bool IsAct32(string state, string reportingJurisdiction, string taxType)
		{
			return state == "PA" && reportingJurisdiction != "US-PA-Philadelphia" && (taxType ?? "").ToLower().Contains("earned income");
		}
	}

	/// <summary>Dynamics GP helpers and the GP code values the integrations cast to.</summary>
	public static class GreatPlains
	{
		/// <summary>GP pay period codes (1 = Weekly ... 8 = Daily/Miscellaneous).</summary>
		public enum Frequency { Weekly = 1, Biweekly, Semi_Monthly, Monthly, Quarterly, Semi_Annual, Annual, Daily }

		/// <summary>GP pay type codes (UPR40600.PAYTYPE).</summary>
		public enum PayType { Hourly = 1, Salary, Piecework, Commission, Business_Expense, Overtime, Double_Time, Vacation, Sick, Holiday, Pension, Other, Earned_Income_Credit, Charged_Tips, Reported_Tips, Minimum_Wage_Balance }

		/// <summary>GP local tax types (UPR41400.TAXTYPE).</summary>
		public enum LocalTaxType { None = 0, Resident = 1, NonResident = 2 }

		/// <summary>GP employment types (UPR00100.EMPLOYMENTTYPE).</summary>
		public enum EmploymentType { Full_Time_Regular = 1, Full_Time_Temp, Part_Time_Regular, Part_Time_Temp, Intern, Other }

		/// <summary>An opened connection to a GP company database (Windows login when user is empty).</summary>
		public static SqlConnection GetSqlConnection(string server, string database, string user, string password)
		{
			var b = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = database };
			if (string.IsNullOrEmpty(user))
				b.IntegratedSecurity = true;
			else
			{
				b.UserID = user;
				b.Password = password;
			}
			var con = new SqlConnection(b.ConnectionString);
			con.Open();
			return con;
		}

		/// <summary>Name of the GP system database of company database db: SY00100.DBNAME (GP 2013+), else DYNAMICS.</summary>
		public static string GetSystemDB(string db, SqlConnection con)
		{
			using (var cmd = new SqlCommand("IF OBJECT_ID(QUOTENAME(@db) + '..SY00100') IS NOT NULL EXEC('SELECT TOP 1 RTRIM(DBNAME) FROM ' + QUOTENAME(@db) + '..SY00100')", con))
			{
				cmd.Parameters.AddWithValue("@db", db);
				object o = cmd.ExecuteScalar();
				string name = o == null || o == DBNull.Value ? "" : o.ToString();
				return name.Length > 0 ? name : "DYNAMICS";
			}
		}

		/// <summary>
		/// Form 941 figures of one quarter for the employees of one group (department, division,
		/// location or class in UPR00100), from the unvoided checks in UPR30100 (tips from its
		/// FICASS_/FICAMed_TipsPay_Run columns where the GP version has them). Social security and
		/// Medicare liability use the combined employee+employer rates (12.4% and 2.9%). Advance EIC
		/// payments ended in 2011, so AdvancedEICPayments stays 0.
		/// </summary>
		public class Calculate941
		{
			public enum Split941InfoOn { Department, Division, Location, EmployeeClass }

			private const decimal SocialSecurityRate = 0.124m, MedicareRate = 0.029m;

			public int Total941Employees;
			public decimal Total941Wages, Total941IncomeTaxWithheld, TaxableSocialSecurityWages, TaxableSocialSecurityTips, TaxableMedicareWagesTips, AdvancedEICPayments;
			public decimal FirstMonthLiability, SecondMonthLiability, ThirdMonthLiability;
			/// <summary>Liability per day of each month of the quarter, indexed 1..31.</summary>
			public decimal[] DailyLiabilityMonth1 = new decimal[32], DailyLiabilityMonth2 = new decimal[32], DailyLiabilityMonth3 = new decimal[32];
			/// <summary>True when a single day's liability reached $100,000 (the one-day rule that makes a depositor semiweekly).</summary>
			public bool FilingScheduleB;

			/// <param name="includeLiabilities">fill the monthly/daily liabilities (and FilingScheduleB)</param>
			/// <param name="roundToCents">round each total to cents</param>
			/// <param name="employeeID">one employee only; "" for all</param>
			public Calculate941(SqlConnection con, int quarter, int year, bool includeLiabilities, ProgressBar prog, bool roundToCents, string employeeID, string[] groupValues, Split941InfoOn splitOn)
			{
				DateTime start = new DateTime(year, quarter * 3 - 2, 1);
				string column = splitOn == Split941InfoOn.Division ? "DIVISIONCODE_I" : splitOn == Split941InfoOn.Location ? "LOCATNID" : splitOn == Split941InfoOn.EmployeeClass ? "EMPLCLAS" : "DEPRTMNT";
				using (var cmd = new SqlCommand())
				{
					cmd.Connection = con;
					var names = new List<string>();
					for (int i = 0; i < groupValues.Length; i++)
					{
						names.Add("@g" + i);
						cmd.Parameters.AddWithValue("@g" + i, groupValues[i]);
					}
					cmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'UPR30100' AND COLUMN_NAME = 'FICAMed_TipsPay_Run'";
					string tips = (int)cmd.ExecuteScalar() > 0 ? "chk.FICASS_TipsPay_Run, chk.FICAMed_TipsPay_Run" : "CAST(0 AS numeric(19,5)), CAST(0 AS numeric(19,5))";
					cmd.CommandText = "SELECT chk.EMPLOYID, chk.CHEKDATE, chk.GRWGPRN, chk.FDWDGPRN, chk.FICASSWP, chk.FICAMWGP, " + tips + " FROM UPR30100 chk JOIN UPR00100 emp ON emp.EMPLOYID = chk.EMPLOYID"
						+ " WHERE chk.VOIDED = 0 AND chk.CHEKDATE >= @start AND chk.CHEKDATE < @end"
						+ " AND RTRIM(emp." + column + ") IN (" + (names.Count == 0 ? "NULL" : string.Join(",", names)) + ")"
						+ (string.IsNullOrEmpty(employeeID) ? "" : " AND chk.EMPLOYID = @emp");
					cmd.Parameters.AddWithValue("@start", start);
					cmd.Parameters.AddWithValue("@end", start.AddMonths(3));
					if (!string.IsNullOrEmpty(employeeID))
						cmd.Parameters.AddWithValue("@emp", employeeID);
					var employees = new HashSet<string>();
					using (SqlDataReader r = cmd.ExecuteReader())
					{
						while (r.Read())
						{
							employees.Add(r.GetString(0).Trim());
							DateTime date = r.GetDateTime(1);
							decimal wages = r.GetDecimal(2), fed = r.GetDecimal(3), ss = r.GetDecimal(4), ssTips = r.GetDecimal(6), med = r.GetDecimal(5) + r.GetDecimal(7);
							Total941Wages += wages;
							Total941IncomeTaxWithheld += fed;
							TaxableSocialSecurityWages += ss;
							TaxableSocialSecurityTips += ssTips;
							TaxableMedicareWagesTips += med;
							if (includeLiabilities)
							{
								decimal liability = fed + (ss + ssTips) * SocialSecurityRate + med * MedicareRate;
								int month = (date.Year - start.Year) * 12 + date.Month - start.Month;
								(month == 0 ? DailyLiabilityMonth1 : month == 1 ? DailyLiabilityMonth2 : DailyLiabilityMonth3)[date.Day] += liability;
							}
							if (prog != null && prog.Value < prog.Maximum)
								prog.Value++;
						}
					}
					Total941Employees = employees.Count;
				}
				if (roundToCents)
				{
					Total941Wages = Math.Round(Total941Wages, 2);
					Total941IncomeTaxWithheld = Math.Round(Total941IncomeTaxWithheld, 2);
					TaxableSocialSecurityWages = Math.Round(TaxableSocialSecurityWages, 2);
					TaxableSocialSecurityTips = Math.Round(TaxableSocialSecurityTips, 2);
					TaxableMedicareWagesTips = Math.Round(TaxableMedicareWagesTips, 2);
					foreach (decimal[] m in new[] { DailyLiabilityMonth1, DailyLiabilityMonth2, DailyLiabilityMonth3 })
						for (int d = 1; d < m.Length; d++)
							m[d] = Math.Round(m[d], 2);
				}
				foreach (decimal[] m in new[] { DailyLiabilityMonth1, DailyLiabilityMonth2, DailyLiabilityMonth3 })
					for (int d = 1; d < m.Length; d++)
						FilingScheduleB |= m[d] >= 100000m;
				FirstMonthLiability = Sum(DailyLiabilityMonth1);
				SecondMonthLiability = Sum(DailyLiabilityMonth2);
				ThirdMonthLiability = Sum(DailyLiabilityMonth3);
			}

			private static decimal Sum(decimal[] days)
			{
				decimal t = 0;
				foreach (decimal d in days)
					t += d;
				return t;
			}
		}
	}
}
