/*
 * Supporting types for payroll tax reporting. ProcHis.SetDates must run first: it stores the
 * reporting date, the date range and the quarter bounds in static members, and sets the three
 * 12th-of-month dates that every StateHis reads when AddWeeksWorked is called. Until then the 12th
 * dates stay at DateTime.MaxValue, so no period can match them. Version reads a company's version
 * row and maps it to an add-on package number. PayType annualizes salaried pay from a frequency
 * code. The key classes override GetHashCode and Equals by value so they can act as dictionary
 * keys.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Syvetix.GSUtils;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Configuration;
using TORVORIO.Messaging.Objects;
using System.Linq;

namespace Syvetix
{
	public partial class GreatPlainsIntegration : IIntegration, IDisposable
	{
		#region IIntegration Members

		private partial class ProcHis
		{
			/// <summary>
			/// Collects one employee's activity for the current quarter in one state, built up by
			/// calling AddWeeksWorked once per pay period.
			/// </summary>
			public class StateHis
			{
				private bool w1;
				private bool w2;
				private bool w3;
				private decimal hours;
				/// <summary>
				/// One flag per week of the quarter, counted from FirstOfQuarter. Week index is day
				/// offset divided by 7, so 13 slots cover offsets 0 to 90.
				/// </summary>
				private bool[] weeks = new bool[13];

				public StateHis () {}

				/// <summary>
				/// Counts flagged weeks, so a week touched by several pay periods is counted once.
				/// </summary>
				public int WeeksWorked
				{
					get{
						int cnt = 0;
						foreach (bool b in weeks)
							if (b)
								cnt++;
						return cnt;
					}
				}
				/// <summary>
				/// Hours are capped at 999 whenever they are set. For example, setting 1040.5
				/// stores 999.
				/// </summary>
				public decimal Hours {
					get {
						return hours;
					} set {
						hours = value;
						if (hours>999)
							hours = 999;
					}
				}

				public bool WorkedOn12th1
				{
					get
					{
						return w1;
					}
				}

				public bool WorkedOn12th2
				{
					get
					{
						return w2;
					}
				}

				public bool WorkedOn12th3
				{
					get
					{
						return w3;
					}
				}

				/// <summary>
				/// Marks the 12th-of-month flags and the week slots covered by one pay period.
				/// Periods that end before the quarter starts or begin after it ends are ignored.
				/// </summary>
				public void AddWeeksWorked (DateTime perstart, DateTime perend)
				{
					if (perend<GreatPlainsIntegration.ProcHis.FirstOfQuarter || perstart>GreatPlainsIntegration.ProcHis.EndOfQuarter)
						return;
					// Each 12th counts if it falls within the period, inclusive at both ends. A
					// period from the 5th to the 18th of the quarter's first month sets only w1.
					if (First12th <= perend && First12th>=perstart)
						w1 = true;
					if (Second12th <= perend && Second12th >= perstart)
                        w2 = true;
					if (Third12th <= perend && Third12th >= perstart)
                        w3 = true;

					//Handles negative dates in this function, and no pay periods.
					Int32 startday = (perstart - GreatPlainsIntegration.ProcHis.FirstOfQuarter).Days;
					Int32 endday = (perend - GreatPlainsIntegration.ProcHis.FirstOfQuarter).Days;
					// Offsets before the quarter start are clamped to day 0, so a period that
					// began last quarter marks weeks from week 0.
					if (startday < 0)
						startday = 0;
					if (endday < 0)
						endday = 0;

					Int32 start = startday / 7;				//Setting these as integer division operations, so the remainder goes up to the end of the week.
					Int32 end = endday / 7;

					// A period that ends on day 5 or 6 of a week also marks the next week. For
					// example, days 10 to 19 give start 1, and 19/7 = 2 with remainder 5, so end
					// becomes 3 and weeks 1 to 3 are set.
					if (endday % 7 > 4)
						end++;

					try {
						for (int i = start; i <= end; i++)
						{
							// Offsets past the last slot, from a period that runs beyond the
							// quarter end, are skipped rather than written.
							if(i<=weeks.Length-1)
								weeks[i] = true;
						}
					} catch (Exception ex) {
						ex.ToString (); // just for debugging
					}
				}
			}

            /// <summary>
            /// Shared by all StateHis instances and set only by SetDates. Until then they hold
            /// MaxValue.
            /// </summary>
            static DateTime First12th = DateTime.MaxValue;
            static DateTime Second12th = DateTime.MaxValue;
            static DateTime Third12th = DateTime.MaxValue;

			/// <summary>
			/// Returns the share of a pay period's weekdays that fall inside [rangebeg, rangeend].
			/// A period wholly inside the range returns 1 without counting.
			/// </summary>
			private decimal GetPercentInRange (DateTime perstart, DateTime perend, DateTime rangebeg, DateTime rangeend) {
				if (perstart>= rangebeg && perend<=rangeend)
					return 1;

				#region deterime business days in and out of period
				int bizdaysin = 0;
				int bizdaysout = 0;
				int bizdaysbefore = 0;				
				DateTime curdate = perstart;
				TimeSpan span = perend - perstart;
				// Walks from perstart through perend, so with midnight dates the day perend itself
				// is counted. Weekend days are only stepped over. For example, a
				// Monday-to-Monday span of 14 days whose range ends on the first Friday counts 5
				// weekdays in and 6 out, giving 5/11.
				for (int i=0; i<=span.TotalDays; i++) {
					if (curdate.DayOfWeek==DayOfWeek.Sunday || curdate.DayOfWeek==DayOfWeek.Saturday)
						curdate = curdate.AddDays(1);
					else {
						if (curdate<rangebeg) {
							bizdaysbefore++;
						} else if (curdate>rangeend) { 
							bizdaysout++;
						} else {
							bizdaysin++;
						}
						curdate = curdate.AddDays(1);
					}
				}
				#endregion

				// A period with no weekdays, such as a weekend-only or zero-length one, returns 0
				// instead of dividing by zero.
				if (bizdaysbefore + bizdaysin + bizdaysout > 0)
					return (decimal)bizdaysin/(decimal)(bizdaysbefore + bizdaysin + bizdaysout);
				return 0;
			}

			public decimal PayRate
			{
				get
				{
					return payrate;
				}
			}

			public string PayFrequency {
				get {
					return payfreq;
				}
			}

			public decimal HoursYTD
			{
				get
				{
					return hoursytd;
				}
			}

			public decimal HoursDR
			{
				get
				{
					return hoursdr;
				}
			}

			public decimal WagesYTD
			{
				get
				{
					return wagesytd;
				}
			}

			public decimal WagesDR
			{
				get
				{
					return wagesdr;
				}
			}

			public decimal WagesLA
			{
				get
				{
					return wagesLA;
				}
			}

			public decimal HoursLA
			{
				get
				{
					return hoursLA;
				}
			}

			public int PieceworkTransactions {
				get {
					return pieceworkTransactions;
				}
			}


			public decimal ExcludedYTD
			{
				get
				{
					return excludedytd;
				}
			}

			public decimal ExcludedDR
			{
				get
				{
					return excludeddr;
				}
			}

			public decimal EligibleYTD
			{
				get
				{
					return eligibleytd;
				}
			}

			public decimal EligibleDR
			{
				get
				{
					return eligibledr;
				}
			}

			public DateTime FirstDeduction {
				get {
					return firstded;
				}
			}

            /// <summary>
            /// Returns the stored PayType as is, or null when none has been set.
            /// </summary>
            public PayType MostRecentSalaryInfoInDateRange
            {
                get
                {
                    if (mostRecentSalaryInfoInDateRange != null)
                    {
                        return mostRecentSalaryInfoInDateRange;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            /// <summary>
            /// Sets the shared quarter state. The reporting date is moved forward a month at a
            /// time, each time pushed to its month's last day, until the month is 3, 6, 9 or 12.
            /// For example, November 5 becomes December 5, then December 31, so Quarter is 4,
            /// FirstOfQuarter is October 1, and the 12ths are October 12, November 12 and December
            /// 12.
            /// </summary>
            public static void SetDates(DateTime reportingdate, DateTime begdr, DateTime enddr)
            {
                ReportingDate = reportingdate;

                // A date already in a quarter-end month skips this loop and is then pushed to its
                // month's last day for EndOfQuarter.
                while (reportingdate.Month % 3 != 0) {
					reportingdate = reportingdate.AddMonths (1);

					while (reportingdate.Day < DateTime.DaysInMonth (reportingdate.Year, reportingdate.Month))
						reportingdate = reportingdate.AddDays (1);
				}

				while (reportingdate.Day < DateTime.DaysInMonth (reportingdate.Year, reportingdate.Month))
					reportingdate = reportingdate.AddDays (1);

				Quarter = reportingdate.Month / 3;
				BeginDateRange = begdr;
				EndDateRange = enddr;

				EndOfQuarter = reportingdate;

				FirstOfQuarter = new DateTime (EndOfQuarter.Year, EndOfQuarter.AddMonths (-2).Month, 1);
				
				//Initialized 12ths.
				First12th = new DateTime(EndOfQuarter.Year, EndOfQuarter.AddMonths(-2).Month, 12);
				Second12th = new DateTime(EndOfQuarter.Year, EndOfQuarter.AddMonths(-1).Month, 12);
				Third12th = new DateTime(EndOfQuarter.Year, EndOfQuarter.Month, 12);
			}
		}

		#region boilerplate code
		/// <summary>
		/// Holds the version numbers read for one company. Any failure during the read is
		/// swallowed, leaving major, minor and build at 0.
		/// </summary>
		public class Version
		{
			string edition = "Professional";
			int major;
			int minor;
			int type;
			int build;

			public Version(int compid, SqlConnection sysCon, string edition)
			{
				try {
					this.edition = edition;
					GSSqlDataReader tdvreader;
					SqlCommand tdvcmd;

					// CommandTimeout 0 lets the query run with no time limit. Only the first
					// matching row is used.
					tdvcmd = new SqlCommand("SELECT versionMajor, versionMinor, versionBuild"
						+ " FROM DU000020"
						+ " WHERE companyID = @companyID", sysCon){CommandTimeout = 0};
					tdvcmd.Parameters.AddWithValue("@companyID", compid);
					tdvreader = (GSSqlDataReader)tdvcmd.ExecuteReader();

					if (tdvreader.Read()) {
						major = tdvreader.GetShort("versionMajor");
						minor = tdvreader.GetShort("versionMinor");
						build = tdvreader.GetShort("versionBuild");					
					} 

					tdvreader.Close();
				} catch {}
			}

			public override string ToString()
			{
				// Formats as major.minor.build, for example "12.0.3".
				return major.ToString() + "." + minor.ToString() + "." + build.ToString();
			}
			
			public int Major
			{
				get
				{
					return major;
				}
			}

			public int Minor
			{
				get
				{
					return minor;
				}
			}

			public int Type
			{
				get
				{
					return type;
				}
			}

			public int Build
			{
				get
				{
					return build;
				}
			}

            //Check GP version to find correct package number for All Modules Add On reference.
			public string GetPackNum()
			{
				if (major == 14)
                    return "77";
                else if (major == 12)
                    return "76";
				else if (major == 11)
                    return edition == "Professional" ? "75" : "74";
				else if (major == 10)
                    return edition == "Professional" ? "67" : "66";
				else if (major == 9)
					return edition == "Professional" ? "52" : "51";
				else if (major == 8)
					return edition == "Professional" ? "44" : "43";
				else if (major == 7 && minor == 5)
					return edition == "Professional" ? "38" : "37";
				else
					return "-69";
			}
		}

		public class Map401k
		{
			public string Bank;
			public string MDSField;

			public Map401k(string bank, string mdsfield)
			{
				this.Bank = bank;
				this.MDSField = mdsfield;
			}
		}

		public class OwnerInfo
		{
			public decimal Percentage;
			public string FamilyCode;

			public OwnerInfo(decimal percentage, string familycode)
			{
				this.Percentage = percentage;
				this.FamilyCode = familycode;
			}
		}

		/// <summary>
		/// Describes one pay code's rate and frequency, with an optional SUTA state and pay factor.
		/// </summary>
		public class PayType
		{
			//int paytype
			// 2 = Salary
			// other = hourly

			public int PayTypeID;
			public int BasePayUnitPeriod;
			public decimal BasePayUnitAmount;
			public int PayUnitPeriod;
			public decimal PayAmountPerPayPeriod;
			/// <summary>
			/// Stays null unless the pay type ID is 6 or 7. Otherwise PayFactor reports 1.
			/// </summary>
			private decimal? payFactor = null;

            public string SutaState;

			public bool SubjectToSuta;
			
			public decimal PayFactor
			{
				get
				{
					return payFactor.HasValue ? payFactor.Value : 1;
				}
			}

			/// <summary>
			/// The two shorter constructors leave PayAmountPerPayPeriod and BasePayUnitPeriod at 0,
			/// so AnnualizedSalary takes its base-pay branch with base period 0.
			/// </summary>
			public PayType(bool subsuta, decimal payrate, int paytypeid, int payunitperiod)
			{
				SubjectToSuta = subsuta;
				BasePayUnitAmount = payrate;
				PayTypeID = paytypeid;
				PayUnitPeriod = payunitperiod;
				SutaState = "";
			}

			public PayType(bool subsuta, decimal payrate, int paytypeid, int payunitperiod, string sutastate)
			{
				SubjectToSuta = subsuta;
				BasePayUnitAmount = payrate;
				PayTypeID = paytypeid;
				PayUnitPeriod = payunitperiod;
				SutaState = sutastate;
			}

			public PayType (bool subsuta, decimal basePayUnitAmount, int paytypeid, int payunitperiod, string sutastate, decimal payFactor, int payFrequency)
            {
                SubjectToSuta = subsuta;
                BasePayUnitAmount = basePayUnitAmount;
				PayTypeID = paytypeid;
                PayUnitPeriod = payunitperiod;
                SutaState = sutastate;
				if(paytypeid==6 || paytypeid==7)
                    this.payFactor = payFactor;
            }

			public PayType (bool subsuta, decimal basePayUnitAmount, int paytypeid, int payunitperiod, string sutastate, decimal payFactor, decimal payAmountPerPayPeriod, int BasePayUnitPeriod)
			{
				SubjectToSuta = subsuta;
				BasePayUnitAmount = basePayUnitAmount;
				this.BasePayUnitPeriod = BasePayUnitPeriod;
				PayAmountPerPayPeriod = payAmountPerPayPeriod;
				PayTypeID = paytypeid;
				PayUnitPeriod = payunitperiod;
				SutaState = sutastate;
				if(paytypeid==6 || paytypeid==7)
					this.payFactor = payFactor;
			}

            /// <summary>
            /// Yearly pay for salaried types (ID 2) only; other types give null. A positive
            /// per-period amount times its pay-frequency multiplier takes priority, so 2000 paid
            /// biweekly gives 52000. Otherwise the base unit amount is scaled by its base period. A
            /// frequency missing from the tables gives a multiplier of 0, and the result is null.
            /// </summary>
            public decimal? AnnualizedSalary
            {
                get 
                {
                    if(this.PayTypeID != 2)
                    {
                        return null;
                    }

					if(this.PayAmountPerPayPeriod>0)
					{
						int multiplier = GetTransactionToAnnualConversionMultiplierFromPayFrequency(this.PayUnitPeriodToFrequency);
						if(multiplier > 0)
						{
							return PayAmountPerPayPeriod*multiplier;
						}
                        return null;
                    }
					else
					{
						int multiplier = GetBasePayToAnnualConversionMultiplierFromPayFrequency(this.BasePayPeriod);
						if(multiplier > 0)
						{
							return this.BasePayUnitAmount*multiplier;
						}
                        return null;
					}
                }
            }

            /// <summary>
            /// Returns periods per year. Daily uses 260, which is 52 weeks of 5 days. Unlisted
            /// values return 0, which callers treat as unknown.
            /// </summary>
            private int GetBasePayToAnnualConversionMultiplierFromPayFrequency(Syvetix.GSUtils.GreatPlains.Frequency payFreq)
            {
                switch (payFreq)
				{
					case Syvetix.GSUtils.GreatPlains.Frequency.Weekly:
						return 52;
					case Syvetix.GSUtils.GreatPlains.Frequency.Biweekly:
						return 26;
					case Syvetix.GSUtils.GreatPlains.Frequency.Semi_Monthly:
						return 24;
					case Syvetix.GSUtils.GreatPlains.Frequency.Monthly:
						return 12;
					case Syvetix.GSUtils.GreatPlains.Frequency.Quarterly:
						return 4;
					case Syvetix.GSUtils.GreatPlains.Frequency.Semi_Annual:
						return 2;
					case Syvetix.GSUtils.GreatPlains.Frequency.Annual:
						return 1;
					case Syvetix.GSUtils.GreatPlains.Frequency.Daily:
						return 260;
				}

                return 0;
            } 

			private int GetTransactionToAnnualConversionMultiplierFromPayFrequency(Syvetix.GSUtils.GreatPlains.Frequency payFreq)
			{
				switch (payFreq)
				{
					case Syvetix.GSUtils.GreatPlains.Frequency.Weekly:
						return 52;
					case Syvetix.GSUtils.GreatPlains.Frequency.Biweekly:
						return 26;
					case Syvetix.GSUtils.GreatPlains.Frequency.Semi_Monthly:
						return 24;
					case Syvetix.GSUtils.GreatPlains.Frequency.Monthly:
						return 12;
					case Syvetix.GSUtils.GreatPlains.Frequency.Quarterly:
						return 4;
					case Syvetix.GSUtils.GreatPlains.Frequency.Semi_Annual:
						return 2;
					case Syvetix.GSUtils.GreatPlains.Frequency.Annual:
						return 1;
					case Syvetix.GSUtils.GreatPlains.Frequency.Daily:
						return 260;
				}

				return 0;
			}
			
			public Syvetix.GSUtils.GreatPlains.Frequency PayUnitPeriodToFrequency
			{
				get
				{
					// Casts the stored int directly, so PayUnitPeriod must hold a Frequency enum
					// value.
					return (Syvetix.GSUtils.GreatPlains.Frequency)PayUnitPeriod;
				}
			}

			public Syvetix.GSUtils.GreatPlains.Frequency BasePayPeriod
			{
				get
				{
					return (Syvetix.GSUtils.GreatPlains.Frequency)BasePayUnitPeriod;
				}
			}

			public Syvetix.GSUtils.GreatPlains.PayType Type
			{
				get
				{
					return (Syvetix.GSUtils.GreatPlains.PayType)this.PayTypeID;
				}
			}

			override public string ToString()
			{
				// For example: "Salary Biweekly ($2,000.00) [Subject To Suta]"; the currency
				// format follows the current culture.
				return this.Type.ToString() + " " + this.PayUnitPeriodToFrequency.ToString() + " (" + this.BasePayUnitAmount.ToString("c") + ")" + (this.SubjectToSuta ? " [Subject To Suta]" : "");
			}
		}

		/// <summary>
		/// Key for one employee's pay code within a company. Equality compares all three fields
		/// separately, so a hash match from the concatenation alone does not make two keys equal.
		/// </summary>
		public class PayTypeKey
		{
			public string EmpID;
			public string CompID;
			public string PayCode;

			public PayTypeKey(string comp, string emp, string paycode)
			{
				this.CompID = comp;
				this.EmpID = emp;
				this.PayCode = paycode;
			}

			public override int GetHashCode()
			{
				return (CompID + EmpID + PayCode).GetHashCode();
			}

			public override bool Equals(object other)
			{
				PayTypeKey k = (PayTypeKey)other;
				return k.EmpID == this.EmpID && k.CompID == this.CompID && k.PayCode == this.PayCode;
			}

			public override string ToString()
			{
				return CompID + ", " + EmpID + ", " + PayCode;
			}
		}

		/// <summary>
		/// Key pairing a payroll code with a pay record type, compared by both fields.
		/// </summary>
		public class NJDedKey
		{
			public string PayrollCode;
			public int PayRecType;

			public NJDedKey(string payrollcode, int payrectype)
			{
				PayrollCode = payrollcode;
				PayRecType = payrectype;
			}

			public override int GetHashCode()
			{
				return (PayrollCode + PayRecType.ToString()).GetHashCode();
			}

			public override bool Equals(object other)
			{
				NJDedKey k = (NJDedKey)other;
				return k.PayrollCode == PayrollCode && k.PayRecType == PayRecType;
			}
		}

		/// <summary>
		/// Key pairing a bank with a payroll code for the 401k map, compared by both fields.
		/// </summary>
		public class Darwin401kMapKey
		{
			public string Bank;
			public string PayrollCode;

			public Darwin401kMapKey(string bank, string paycode)
			{
				Bank = bank;
				PayrollCode = paycode;
			}

			public override int GetHashCode()
			{
				return (PayrollCode + Bank).GetHashCode();
			}

			public override bool Equals(object other)
			{
				Darwin401kMapKey k = (Darwin401kMapKey)other;
				return k.PayrollCode == PayrollCode && k.Bank == Bank;
			}
		}

		public class OtherDedMap
		{
			public string Type;
			public string GSCode;
			public string DeductionAmount;
			public string MunicipalityCode;

			public OtherDedMap(string type, string gscode, string dedamount, string municpalitycode)
			{
				Type = type;
				GSCode = gscode;
				DeductionAmount = dedamount;
				MunicipalityCode = municpalitycode;
			}
		}

		/// <summary>
		/// Key for an employee in one state. The "~" separator keeps pairs such as ("A1","B") and
		/// ("A","1B") from hashing the same string. Equals returns false for other object types.
		/// </summary>
		public class EmpStateKey
		{
			public string EmployeeID;
			public string State;

			public EmpStateKey(string empid, string state)
			{
				EmployeeID = empid;
				State = state;
			}

			public override int GetHashCode()
			{
				return (EmployeeID + "~" + State).GetHashCode();
			}

			public override bool Equals(object other)
			{
				if (other is EmpStateKey)
				{
					EmpStateKey k = (EmpStateKey)other;
					return k.State == State && k.EmployeeID == EmployeeID;
				}
				return false;
			}
		}

		/// <summary>
		/// Reporting values for one employee's 401k record.
		/// </summary>
		public class DarwinEmployeeInfo
		{
			public DateTime ReHireDate = DateTime.MinValue;
			public DateTime FirstEligibleDate = DateTime.MinValue;
			public bool HighlyCompensatedIndicator = false;
			public bool KeyEmployeeIndicator = false;
			public DateTime MatchEligibleDate = DateTime.MinValue;
            public string HighlyCompensatedDesc = "";
            
            /// <summary>
            /// Dates at DateTime.MinValue are treated as unset and keep the defaults. For highcomp
            /// 1, a description containing "5%" gives code "1" and any other gives "2". Only a
            /// trimmed value of exactly "Y" sets the key employee flag; null gives false.
            /// </summary>
            public DarwinEmployeeInfo(DateTime tw401khiredate, int highcomp, string highcompdesc, DateTime userdefdate1, DateTime matcheligible, string keyemp)
			{
				if (tw401khiredate > DateTime.MinValue)
				{
					this.FirstEligibleDate = tw401khiredate;
				}
				if (userdefdate1 > DateTime.MinValue)
				{
					this.ReHireDate = userdefdate1;
				}
				if (highcomp == 1)
				{
					this.HighlyCompensatedIndicator = true;
					this.HighlyCompensatedDesc = highcompdesc != null && highcompdesc.IndexOf("5%") != -1 ? "1" : "2";
				}
				this.MatchEligibleDate = matcheligible;
				this.KeyEmployeeIndicator = keyemp != null && String.Compare(keyemp.Trim(), "Y") == 0 ? true : false;
			}
		}

		/// <summary>
		/// Key for a state and locality tax.
		/// </summary>
		public class LocalKey
		{
			public string State;
			public string Local;
			private string _municipality;
			public string LocalityName;
			public Syvetix.GSUtils.GreatPlains.LocalTaxType TaxType;
			public string GSTaxType;
			public QuaraNo.ZalsaNex.GSLocalTaxCodeMappingForReporting GSLocalTaxCodeMapping = null;

			/// <summary>
			/// When a reporting mapping is attached and the state is not OH, PA, IN or IA, the
			/// mapped code replaces the stored municipality.
			/// </summary>
			public string Municipality
			{
				get
				{
					// Hashing and equality read this property. Attaching GSLocalTaxCodeMapping to
					// a key already held in a hashed collection changes its hash, so attach the
					// mapping before inserting the key.
					if (GSLocalTaxCodeMapping != null && /* these are hard-coded and we already extracted the mapped code from LocalInfo */ State != "OH" && State != "PA" && State != "IN" && State != "IA")
					{
						return GSLocalTaxCodeMapping.GSLocalTaxCode;
					}
					else
					{
						return _municipality;
					}
				}
				set
				{
					_municipality = value;
				}
			}

			public LocalKey(string state, string local, string munic)
				: this(state, local, munic, "", default(Syvetix.GSUtils.GreatPlains.LocalTaxType))
			{
			}

			public LocalKey(string state, string local, string munic, string localityName, Syvetix.GSUtils.GreatPlains.LocalTaxType taxType)
			{
				this.State = state;
				this.Local = local;
				this._municipality = munic;
				this.LocalityName = localityName;
				this.TaxType = taxType;
			}

			/// <summary>
			/// Only this constructor turns a null GSTaxType into ""; the others leave it null, and
			/// Equals treats null and "" as different.
			/// </summary>
			public LocalKey(string state, string local, string munic, string localityName, Syvetix.GSUtils.GreatPlains.LocalTaxType gpTaxType, string gsTaxType)
			{
				this.State = state;
				this.Local = local;
				this._municipality = munic;
				this.LocalityName = localityName;
				this.TaxType = gpTaxType;
				this.GSTaxType = gsTaxType == null ? "" : gsTaxType;
			}

			public override int GetHashCode()
			{
				return (State + "~" + Local + "~" + Municipality + "~" + this.GSTaxType).GetHashCode();
			}

			public override bool Equals(object other)
			{
				LocalKey k = (LocalKey)other;
				return k.State == State && k.Local == Local && k.Municipality == Municipality && k.GSTaxType == this.GSTaxType;
			}
		}

        /// <summary>
        /// A start and end date pair with no checks on their order.
        /// </summary>
        public class DateRange
        {
			public DateTime StartDate;
			public DateTime EndDate;

            public DateRange(DateTime startdate, DateTime enddate)
            {
                this.StartDate = startdate;
                this.EndDate = enddate;
            }
        }

		#endregion

		#endregion


	}
}
