/*
 * The integration's remaining members: the error list, phone/zip splitting, the lookup hashes
 * (pay types from UPR00400, 401k percents from UPR00500/UPR00600, and the mappings a host stores
 * in GSHASH: NJDeductions, OtherDeductions, ReportingUnitMapType/ReportingUnits, PCNSJobs,
 * LocalTaxes, 401kDeductions/401kBenefits as "field:field;..." lists), the company rows built
 * from GSHASH values, and the per-employee history accumulators: ProcHis (transaction history,
 * UPR30300), ProcHisHead (year-to-date history by month, UPR30301) and WorkSiteHist (CES).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Syvetix.GSUtils;

namespace Syvetix
{
	public partial class GreatPlainsIntegration : IIntegration, IDisposable
	{
		static List<string> IntegrationErrors = new List<string>();

		public void Dispose()
		{
			MagData = null;
		}

		/// <summary>Splits "555-123-4567 x89" style GP phones (14 digits: 10 number, 4 extension) into number and extension.</summary>
		private string[] SplitPhone(string phone)
		{
			string digits = "";
			foreach (char c in phone ?? "")
				if (char.IsDigit(c)) digits += c;
			if (digits.Length > 10)
				return new string[] { digits.Substring(0, 10), digits.Substring(10).TrimStart('0') };
			return new string[] { digits, "" };
		}

		/// <summary>Splits a zip into the 5-digit code and the 4-digit extension.</summary>
		private string[] SplitZip(string zip)
		{
			string rest, ext;
			MathUtils.ParseZip((zip ?? "").Trim(), out rest, out ext);
			return new string[] { rest, ext };
		}

		private IEnumerable<string[]> InfoEntries(string key)
		{
			if (otherinfo[key] == null) yield break;
			foreach (string entry in otherinfo[key].ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				yield return entry.Split(':');
		}

		private void HashFillPayType()
		{
			paycodes.Clear();
			paytypes.Clear();
			try
			{
				string sql = "SELECT p.EMPLOYID, p.PAYRCORD, p.PAYTYPE, p.PAYRTAMT, p.PAYUNPER, p.PAYPEROD, p.PAYPRPRD, p.PAYFACTR, p.SBJTSUTA, p.SUTASTAT"
					+ (binaryStream ? ", bs.BSSI_Facility_ID FROM UPR00400 p LEFT JOIN B3980200 bs ON bs.EMPLOYID = p.EMPLOYID" : " FROM UPR00400 p");
				using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
				using (GSSqlDataReader dr = (GSSqlDataReader)new SqlCommand(sql, conn) { CommandTimeout = COMMANDTIMEOUT }.ExecuteReader())
				{
					while (dr.Read())
					{
						string emp = dr.GetString("EMPLOYID"), code = dr.GetString("PAYRCORD");
						if (!paycodes.Contains(code)) paycodes.Add(code);
						string comp = binaryStream && dr.GetString("BSSI_Facility_ID").Length > 0 ? dr.GetString("BSSI_Facility_ID") : companyID;
						paytypes[new PayTypeKey(comp, emp, code)] = new PayType(dr.GetInt("SBJTSUTA") == 1, dr.GetDecimal("PAYRTAMT"), dr.GetInt("PAYTYPE"), dr.GetInt("PAYPEROD"), dr.GetString("SUTASTAT").Trim(), dr.GetDecimal("PAYFACTR"), dr.GetDecimal("PAYPRPRD"), dr.GetInt("PAYUNPER"));
					}
				}
			}
			catch (Exception ex)
			{
				IntegrationErrors.Add("There was a error reading from the SQL table UPR00400 (Employee Pay Codes). Error: " + ex.Message);
			}
		}

		private void HashFillNJDeds()
		{
			njdeds.Clear();
			foreach (string[] e in InfoEntries("NJDeductions"))
				if (e.Length >= 3) njdeds[new NJDedKey(e[0], Convert.ToInt32(e[1]))] = e[2];
		}

		private void HashFillOtherDeds()
		{
			otherdeds.Clear();
			foreach (string[] e in InfoEntries("OtherDeductions"))
				if (e.Length >= 4) otherdeds[new NJDedKey(e[0], Convert.ToInt32(e[1]))] = new OtherDedMap(e[2], e[3], e.Length > 4 ? e[4] : "QuarterlyDeduction", e.Length > 5 ? e[5] : "");
		}

		private void HashFillReportingUnitMap()
		{
			mapReportingUnits.Clear();
			if (otherinfo["ReportingUnitMapType"] != null && otherinfo["ReportingUnitMapType"].ToString().Length > 0)
				reportingUnitMapType = otherinfo["ReportingUnitMapType"].ToString();
			foreach (string[] e in InfoEntries("ReportingUnits"))
				if (e.Length >= 2) mapReportingUnits[e[0]] = e[1];
		}

		/// <summary>GP local tax code to LocalKey ("code:state:local:municipality:name").</summary>
		private void HashFillLocalMap()
		{
			maplocals.Clear();
			foreach (string[] e in InfoEntries("LocalTaxes"))
				if (e.Length >= 4) maplocals[e[0]] = new LocalKey(e[1], e[2], e[3], e.Length > 4 ? e[4] : "", GreatPlains.LocalTaxType.Resident);
		}

		private void FillPCNSJobs()
		{
			pcnsJobs.Clear();
			foreach (string[] e in InfoEntries("PCNSJobs"))
				pcnsJobs.Add(e[0]);
		}

		private void HashFillPercent401ks(string mdsField, string payrollCode, string type)
		{
			string sql = type == "Deduction" ? "SELECT EMPLOYID, DEDNPRCT_1 AS PCT FROM UPR00500 WHERE DEDUCTON = @code AND INACTIVE = 0"
				: "SELECT EMPLOYID, BNFPRCNT_1 AS PCT FROM UPR00600 WHERE BENEFIT = @code AND INACTIVE = 0";
			try
			{
				using (SqlConnection conn = GreatPlains.GetSqlConnection(sqlserver, companyID, userid, password))
				{
					SqlCommand cmd = new SqlCommand(sql, conn);
					cmd.Parameters.AddWithValue("@code", payrollCode);
					using (GSSqlDataReader dr = (GSSqlDataReader)cmd.ExecuteReader())
					{
						while (dr.Read())
							if (dr.GetDecimal("PCT") != 0) percent401ks[dr.GetString("EMPLOYID") + "~" + mdsField] = dr.GetDecimal("PCT");
					}
				}
			}
			catch (Exception ex)
			{
				IntegrationErrors.Add("Error reading 401k percentages for " + payrollCode + ". Error: " + ex.Message);
			}
		}

		/// <summary>Adds one row for this company to table, taking every column GSHASH holds a value for.</summary>
		private void FillCompanyRowFromInfo(DataTableEx table)
		{
			DataRow row = table.NewRow();
			foreach (DataColumn col in table.Columns)
				if (otherinfo[col.ColumnName] != null && otherinfo[col.ColumnName].ToString().Length > 0)
					row[col] = otherinfo[col.ColumnName];
			row["CompanyID"] = companyID;
			try
			{
				table.AddRow(row);
			}
			catch (Exception ex)
			{
				IntegrationErrors.Add("Error adding " + table.TableName + " for " + companyID + ". Error: " + ex.Message);
			}
		}

		private void FillCompany940Info() { FillCompanyRowFromInfo(MagData.Company940); }
		private void FillCompanyNewHireInfo() { FillCompanyRowFromInfo(MagData.CompanyNewHire); }
		private void FillCompanySSNVInfo() { FillCompanyRowFromInfo(MagData.CompanySSNVInfo); }
		private void FillCompanyEEOInfo() { FillCompanyRowFromInfo(MagData.CompanyEEOInfo); }

		/// <summary>401k plan: the deduction/benefit codes per bank ("code:bank:field") and the owners.</summary>
		private void FillCompany401kInfo()
		{
			FillCompanyRowFromInfo(MagData.CompanyContribution401k);
			mapD401k.Clear(); mapB401k.Clear(); banks.Clear();
			deductionin = Fill401kMap("401kDeductions", mapD401k);
			benefitin = Fill401kMap("401kBenefits", mapB401k);
			FillOwnersHash();
		}

		private string Fill401kMap(string key, Hashtable map)
		{
			List<string> codes = new List<string>();
			foreach (string[] e in InfoEntries(key))
			{
				if (e.Length < 3) continue;
				map[e[0]] = new Map401k(e[1], e[2]);
				if (!banks.Contains(e[1])) banks.Add(e[1]);
				codes.Add(SqlUtils.SqlPrep(e[0]));
			}
			return string.Join(",", codes.ToArray());
		}

		private class EmployeeAddressWorksite
		{
			public string EmployeeID, Address1, Address2, City, State, Zip, ZipExtension;
			public string HomePSDCode { get; set; }

			public EmployeeAddressWorksite(GSSqlDataReader dr)
			{
				EmployeeID = dr.GetString("EMPLOYID");
				Address1 = dr.GetString("ADDRESS1").Trim();
				Address2 = dr.GetString("ADDRESS2").Trim();
				City = dr.GetString("CITY").Trim();
				State = dr.GetString("STATE").Trim();
				MathUtils.ParseZip(dr.GetString("ZIPCODE").Trim(), out Zip, out ZipExtension);
				HomePSDCode = "";
			}
		}

		private partial class ProcHis
		{
			public static DateTime ReportingDate, BeginDateRange, EndDateRange, FirstOfQuarter, EndOfQuarter;
			public static int Quarter;

			private Hashtable mapD401k, mapB401k, otherinfo;
			private bool calcSalaryHours;
			private decimal payrate, hoursytd, hoursdr, wagesytd, wagesdr, wagesLA, hoursLA, excludedytd, excludeddr, eligibleytd, eligibledr;
			private string payfreq = "";
			private int pieceworkTransactions;
			private DateTime firstded = DateTime.MaxValue;
			private PayType mostRecentSalaryInfoInDateRange;
			private DateTime mostRecentSalaryDate = DateTime.MinValue;

			public Hashtable States = new Hashtable();
			public Hashtable D401kDR = new Hashtable(), D401kYTD = new Hashtable(), B401kDR = new Hashtable(), B401kYTD = new Hashtable();

			public ProcHis(Hashtable mapD401k, Hashtable mapB401k, bool calcSalaryHours, Hashtable otherinfo)
			{
				this.mapD401k = mapD401k;
				this.mapB401k = mapB401k;
				this.calcSalaryHours = calcSalaryHours;
				this.otherinfo = otherinfo;
			}

			private static void Add(Hashtable h, string key, decimal amount)
			{
				h[key] = (h[key] == null ? 0m : (decimal)h[key]) + amount;
			}

			/// <summary>Adds one UPR30300 line: pay codes to wages/hours and the SUTA state's weeks, 401k deductions and benefits to their codes.</summary>
			public void AddHistoryRow(GSSqlDataReader dr, string companyId, Hashtable paytypes, DateRange pcns, DateTime firstDed)
			{
				int type = dr.GetInt("PYRLRTYP");
				string code = dr.GetString("PAYROLCD");
				decimal amount = dr.GetDecimal("UPRTRXAM"), hours = dr.GetDecimal("UNTSTOPY");
				DateTime chekdate = dr.GetDate("CHEKDATE"), begin = dr.GetDate("TRXBEGDT"), end = dr.GetDate("TRXENDDT");
				bool inRange = chekdate >= BeginDateRange && chekdate <= EndDateRange;
				bool inQuarter = chekdate >= FirstOfQuarter && chekdate <= EndOfQuarter;
				if (type == 1)
				{
					PayType pt = (PayType)paytypes[new PayTypeKey(companyId, dr.GetString("EMPLOYID"), code)];
					if (pt != null && pt.PayTypeID == 2 && calcSalaryHours && hours == 0 && end >= begin)
						hours = 40m * ((end - begin).Days + 1) / 7m;
					if (pt != null && pt.PayTypeID == 3) pieceworkTransactions++;
					wagesytd += amount; hoursytd += hours; eligibleytd += amount;
					if (inRange)
					{
						wagesdr += amount; hoursdr += hours; eligibledr += amount;
						payrate = dr.GetDecimal("PAYRATE");
						if (pt != null) payfreq = pt.PayUnitPeriodToFrequency.ToString();
						if (pt != null && pt.PayTypeID == 2 && chekdate >= mostRecentSalaryDate)
						{
							mostRecentSalaryInfoInDateRange = pt;
							mostRecentSalaryDate = chekdate;
						}
					}
					string state = dr.GetString("SUTASTAT").Trim();
					if (inQuarter && state.Length > 0)
					{
						if (state == "LA") { wagesLA += amount; hoursLA += hours; }
						if (!States.ContainsKey(state)) States.Add(state, new StateHis());
						StateHis sh = (StateHis)States[state];
						sh.AddWeeksWorked(begin, end);
						sh.Hours += hours;
					}
				}
				else if ((type == 2 && mapD401k.ContainsKey(code)) || (type == 3 && mapB401k.ContainsKey(code)))
				{
					Add(type == 2 ? D401kYTD : B401kYTD, code, amount);
					if (inRange) Add(type == 2 ? D401kDR : B401kDR, code, amount);
					if (amount != 0 && chekdate < firstded) firstded = firstDed > DateTime.MinValue ? firstDed : chekdate;
				}
			}
		}

		/// <summary>One employee's UPR30301 rows: months of the quarter, of the year to date and the reporting month.</summary>
		internal class ProcHisHead
		{
			public bool IncludeHoursWithZeroWages;
			public Hashtable States = new Hashtable();
			public Hashtable StateOthers = new Hashtable();
			public Hashtable Locals = new Hashtable();
			public List<OtherDedHisHead> OtherDeds = new List<OtherDedHisHead>();
			public decimal Hours, Tips;

			private static decimal Sum(GSSqlDataReader dr, string column, int fromMonth, int toMonth)
			{
				decimal total = 0;
				for (int m = fromMonth; m <= toMonth; m++) total += dr.GetDecimal(column + "_" + m);
				return total;
			}

			private static int FirstQuarterMonth { get { return (ProcHis.Quarter - 1) * 3 + 1; } }
			private static int LastMonth { get { return ProcHis.EndOfQuarter.Month; } }

			public void AddHistoryHeadRow(GSSqlDataReader dr, string companyId, Hashtable maplocals, Hashtable njdeds, Hashtable paytypes, Hashtable otherdeds, bool nonProfit, Dictionary<NonProfitAdjustmentKey, decimal> adjustments)
			{
				int type = dr.GetInt("PYRLRTYP");
				string code = dr.GetString("PAYROLCD").Trim();
				decimal annual = Sum(dr, "MTDWAGES", 1, LastMonth), quarter = Sum(dr, "MTDWAGES", FirstQuarterMonth, LastMonth);
				if (type == 1)
				{
					decimal hours = Sum(dr, "MTDHOURS", FirstQuarterMonth, LastMonth);
					if (quarter != 0 || IncludeHoursWithZeroWages) Hours += hours;
					PayType pt = (PayType)paytypes[new PayTypeKey(companyId, dr.GetString("EMPLOYID"), dr.GetString("PAYROLCD"))];
					if (pt != null && (pt.PayTypeID == 14 || pt.PayTypeID == 15)) Tips += quarter;
				}
				else if (type == 4 && code.Length > 0)
				{
					if (!States.ContainsKey(code)) States.Add(code, new StateHisHead(null, false, null));
					((StateHisHead)States[code]).Add(dr, code == "CA" && nonProfit, adjustments);
				}
				else if (type == 5 && maplocals.Contains(code))
				{
					LocalKey lk = (LocalKey)maplocals[code];
					if (!Locals.ContainsKey(lk)) Locals.Add(lk, new LocalHisHead());
					LocalHisHead l = (LocalHisHead)Locals[lk];
					int month = ProcHis.ReportingDate.Month;
					l.MonthlyWages += Sum(dr, "LCTXBLWG", month, month); l.MonthlyTaxWithheld += Sum(dr, "MTDWAGES", month, month);
					l.QuarterlyWages += Sum(dr, "LCTXBLWG", FirstQuarterMonth, LastMonth); l.QuarterlyTaxWithheld += quarter;
					l.AnnualWages += Sum(dr, "LCTXBLWG", 1, LastMonth); l.AnnualTaxWithheld += annual;
				}
				NJDedKey key = new NJDedKey(dr.GetString("PAYROLCD"), type);
				if (njdeds.Contains(key))
				{
					if (!StateOthers.Contains("NJ")) StateOthers.Add("NJ", new StateOther());
					StateOther so = (StateOther)StateOthers["NJ"];
					switch ((string)njdeds[key])
					{
						case "StateW2MiscMoney1": so.StateW2MiscMoney1 += annual; break;
						case "StateW2MiscMoney2": so.StateW2MiscMoney2 += annual; break;
						case "StateW2MiscMoney3": so.StateW2MiscMoney3 += annual; break;
						case "Split":
							so.StateW2MiscMoney1 += annual * 0.4594594594594594594594594595m;
							so.StateW2MiscMoney2 += annual * 0.5405405405405405405405405405m;
							break;
					}
				}
				if (otherdeds.Contains(key))
				{
					OtherDedMap map = (OtherDedMap)otherdeds[key];
					OtherDeds.Add(new OtherDedHisHead { Type = map.Type, OtherDed = map.GSCode, MunicipalityCode = map.MunicipalityCode, DeductionAmount = map.DeductionAmount, QuarterlyDeduction = quarter, AnnualDeduction = annual });
				}
			}

			public class StateHisHead
			{
				public decimal QuarterlyWages, QuarterlyTaxWithheld, AnnualWages, AnnualTaxWithheld, QuarterlySutaWages, AnnualSutaWages;

				public StateHisHead(GSSqlDataReader dr, bool nonProfit, Dictionary<NonProfitAdjustmentKey, decimal> adjustments)
				{
					if (dr != null) Add(dr, nonProfit, adjustments);
				}

				/// <summary>State rows carry taxable wages (STXBLWGS), tax (MTDWAGES) and gross wages (GROSWAGS); non-profit CA gross wages take the month's adjustment.</summary>
				public void Add(GSSqlDataReader dr, bool nonProfit, Dictionary<NonProfitAdjustmentKey, decimal> adjustments)
				{
					string emp = dr.GetString("EMPLOYID");
					for (int m = 1; m <= LastMonth; m++)
					{
						decimal gross = dr.GetDecimal("GROSWAGS_" + m);
						NonProfitAdjustmentKey k = new NonProfitAdjustmentKey(emp, m);
						if (nonProfit && adjustments != null && adjustments.ContainsKey(k)) gross += adjustments[k];
						AnnualWages += dr.GetDecimal("STXBLWGS_" + m); AnnualTaxWithheld += dr.GetDecimal("MTDWAGES_" + m); AnnualSutaWages += gross;
						if (m >= FirstQuarterMonth)
						{
							QuarterlyWages += dr.GetDecimal("STXBLWGS_" + m); QuarterlyTaxWithheld += dr.GetDecimal("MTDWAGES_" + m); QuarterlySutaWages += gross;
						}
					}
				}
			}

			public class StateOther
			{
				public decimal StateW2MiscMoney1, StateW2MiscMoney2, StateW2MiscMoney3;
			}

			public class LocalHisHead
			{
				public decimal MonthlyWages, MonthlyTaxWithheld, QuarterlyWages, QuarterlyTaxWithheld, AnnualWages, AnnualTaxWithheld;
			}

			public class OtherDedHisHead
			{
				public string Type, OtherDed, MunicipalityCode, DeductionAmount;
				public decimal QuarterlyDeduction, AnnualDeduction;
			}
		}

		/// <summary>BLS CES counts for one worksite over the pay periods that include the 12th of the reporting month.</summary>
		private class WorkSiteHist
		{
			private List<string> all = new List<string>(), pcns = new List<string>();
			public decimal PreviousMonthsEarnings { get; set; }
			public DateTime StartDate = DateTime.MaxValue, EndDate = DateTime.MinValue, CommissionsStartDate = DateTime.MinValue, CommissionsEndDate = DateTime.MinValue;
			public int AllEmployees { get { return all.Count; } }
			public int PCNSEmployees { get { return pcns.Count; } }
			public int AllFemaleEmployees;
			public decimal AllEmployeesHours, AllEmployeesOvertimeHours, AllEmployeesPayroll, AllEmployeesCommissions;
			public decimal PCNSEmployeesHours, PCNSEmployeesOvertimeHours, PCNSEmployeesPayroll, PCNSEmployeesCommissions;

			public void AddCurrentEmployeeStatistics(string companyId, DateTime reportingDate, Hashtable paytypes, GSSqlDataReader dr, bool calcSalaryHours, List<string> pcnsJobs)
			{
				DateTime twelfth = new DateTime(reportingDate.Year, reportingDate.Month, 12);
				DateTime begin = dr.GetDate("TRXBEGDT"), end = dr.GetDate("TRXENDDT");
				if (dr.GetInt("PYRLRTYP") != 1 || begin > twelfth || end < twelfth) return;
				string emp = dr.GetString("EMPLOYID");
				PayType pt = (PayType)paytypes[new PayTypeKey(companyId, emp, dr.GetString("PAYROLCD"))];
				int paytype = pt == null ? 1 : pt.PayTypeID;
				decimal amount = dr.GetDecimal("UPRTRXAM"), hours = dr.GetDecimal("UNTSTOPY");
				if (paytype == 2 && calcSalaryHours && hours == 0) hours = 40m * ((end - begin).Days + 1) / 7m;
				bool isPcns = pcnsJobs.Contains(dr.GetString("JOBTITLE"));
				if (!all.Contains(emp))
				{
					all.Add(emp);
					if (dr.GetInt("GENDER") == 2) AllFemaleEmployees++;
				}
				if (isPcns && !pcns.Contains(emp)) pcns.Add(emp);
				if (begin < StartDate) StartDate = begin;
				if (end > EndDate) EndDate = end;
				if (paytype == 4)
				{
					AllEmployeesCommissions += amount;
					if (isPcns) PCNSEmployeesCommissions += amount;
					if (CommissionsStartDate == DateTime.MinValue || begin < CommissionsStartDate) CommissionsStartDate = begin;
					if (end > CommissionsEndDate) CommissionsEndDate = end;
					return;
				}
				bool overtime = paytype == 6 || paytype == 7;
				AllEmployeesPayroll += amount; AllEmployeesHours += hours;
				if (overtime) AllEmployeesOvertimeHours += hours;
				if (isPcns)
				{
					PCNSEmployeesPayroll += amount; PCNSEmployeesHours += hours;
					if (overtime) PCNSEmployeesOvertimeHours += hours;
				}
			}
		}
	}
}
