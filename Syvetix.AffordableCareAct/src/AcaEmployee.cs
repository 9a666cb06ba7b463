/*
 * Classifies one employee as full-time or not under a measurement, administrative and stability
 * period scheme, and builds a readable explanation of how that result was reached. Hours are
 * loaded through AddAcaHours or SetAcaHours, and either call marks the result stale. Calculate
 * sorts the hours and walks them to detect breaks in service and find an effective hire date. It
 * then decides whether the employee is new or ongoing, fits the three periods to that, turns the
 * hours into per-week figures and an average, and sets the status. Its results are read afterwards
 * through the properties, Description and AcaCalculationDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Syvetix.AffordableCareAct
{
	/// <summary>
	/// One employee's hours, periods and status. Equality and hashing use EmployeeID only.
	/// </summary>
	public class AcaEmployee
	{
		#region Private Fields
		/// <summary>
		/// Written by the setter and directly by Calculate, which forces it to Unknown when a new
		/// employee is still in an initial period.
		/// </summary>
		private AcaEmployeeStatus _statusForLastMeasurementPeriod;
		private AcaEmployeeType _employeeType;
		/// <summary>
		/// Set by AddAcaHours and SetAcaHours. Cleared once GetAcaHours or Calculate sorts the list
		/// in place.
		/// </summary>
		private bool hoursNeedSorting;
		private AcaPeriod _stabilityPeriod;
		private AcaPeriod _administrativePeriod;
		private AcaPeriod _measurementPeriod;
		private decimal _averageHours;
		private decimal _totalHours;
		/// <summary>
		/// True from early in Calculate until the next AddAcaHours or SetAcaHours call.
		/// CalculatedHireDate and StatusForThisMeasurementPeriod fall back to their input values
		/// while it is false.
		/// </summary>
		private bool _calculated;
		/// <summary>
		/// Set only when an ongoing employee is calculated before the end of the measurement
		/// period. Read by MeasurementPeriodIsInProgress and Description.
		/// </summary>
		private bool _lastTransactionWasInsideMeasurementPeriod;
		/// <summary>
		/// Set together with the Unknown status when the system clock is already past the end of
		/// the measurement period. It selects the longer Unknown message in Description.
		/// </summary>
		private bool _unknownUntilNextPayrollTransaction;
		/// <summary>
		/// Set when the 13-month cap shortens the administrative period. Description then appends a
		/// sentence about it.
		/// </summary>
		private bool _13MonthRuleUsed;
		private bool _isInitialMeasurementPeriod;

		/// <summary>
		/// Saved by Calculate so the MovedToFullTimeGroupEvents getter can use the same break
		/// length that Calculate used.
		/// </summary>
		private AcaEngine.BreakInServiceRule breakInServiceRuleSetting;
		private bool isEducationalEmployee;

		/// <summary>
		/// Pieces of the explanation text. setupCalculationDescriptionVars resets them, Calculate
		/// fills them, and its last step joins them into _acaCalculationDescription.
		/// </summary>
		private string _acaCalculationDescription;
		private string employeeHireDateDescription;
		private string EmployeeBasicTypeDescription;
		private string averageHoursDescription;
		private string measurementPeriodsDescription;
		private string DeterminationDescription;

		/// <summary>
		/// Scratch flag reused by several loops in Calculate. It records whether a loop dropped or
		/// ignored something, so a note can be added to the text.
		/// </summary>
		private bool descriptionFlag;
		/// <summary>
		/// Cleared by the StatusForLastMeasurementPeriod setter. The Description getter rebuilds it
		/// for new and ongoing employees.
		/// </summary>
		private string _description;
		#endregion

		#region Constructor
		public AcaEmployee(string employeeID, DateTime hireDate, AcaEmployeeStatus statusForLastMeasurementPeriod, DateTime dateOfStatusForLastMeasurementPeriod)
		{
			EmployeeID = employeeID;
			HireDate = hireDate;
			// Goes through the property setter, so the cached description is also cleared.
			StatusForLastMeasurementPeriod = statusForLastMeasurementPeriod;
			DateOfStatusForLastMeasurementPeriod = dateOfStatusForLastMeasurementPeriod;
		}
		#endregion

		#region Properties
		public string EmployeeID { get; set; }

		/// <summary>
		/// Defaults to DateTime.MaxValue. The setter drops any value whose year is 1900 or earlier,
		/// such as DateTime.MinValue, and keeps the previous date.
		/// </summary>
		private DateTime _terminatedDate = DateTime.MaxValue;
		public DateTime TerminatedDate
		{
			get
			{
				return _terminatedDate;
			}
			set
			{
				if (value.Year > 1900)
				{
					_terminatedDate = value;
				}
			}
		}
		public DateTime HireDate { get; set; }

		private DateTime _calculatedHireDate = DateTime.MinValue;
		/// <summary>
		/// Returns HireDate until Calculate has run. After that it returns the date Calculate
		/// derived, which can be earlier (hours logged before HireDate) or later (a rehire after a
		/// break).
		/// </summary>
		public DateTime CalculatedHireDate
		{
			get
			{
				if (!_calculated || _calculatedHireDate == DateTime.MinValue)
				{
					return HireDate;
				}
				else
				{
					return _calculatedHireDate;
				}
			}
		}

		public AcaEmployeeStatus StatusForLastMeasurementPeriod
		{
			get
			{
				return _statusForLastMeasurementPeriod;
			}
			set
			{
				// A new previous status can change the message, so the cached description is
				// dropped.
				_description = null;
				_statusForLastMeasurementPeriod = value;


			}
		}
		public DateTime DateOfStatusForLastMeasurementPeriod { get; set; }

		/// <summary>
		/// Only meaningful after Calculate. Before that the getter reports the previous period's
		/// status, so StatusChanged stays false.
		/// </summary>
		private AcaEmployeeStatus _statusForThisMeasurementPeriod = AcaEmployeeStatus.NonFullTime;
		public AcaEmployeeStatus StatusForThisMeasurementPeriod
		{
			get
			{
				if (Calculated)
				{
					return _statusForThisMeasurementPeriod;
				}
				else
				{
					return StatusForLastMeasurementPeriod;
				}
			}
		}
		public virtual bool StatusChanged
		{
			get
			{
				return !(StatusForLastMeasurementPeriod == StatusForThisMeasurementPeriod);
			}
		}
		public AcaEmployeeType EmployeeType
		{
			get
			{
				return _employeeType;
			}
			set
			{
				_employeeType = value;
			}
		}
		#endregion

		#region Methods and Subroutines
		private List<AcaHours> _acaHours = new List<AcaHours>();
		/// <summary>
		/// Appending hours marks the list unsorted and invalidates any earlier calculation.
		/// </summary>
		public void AddAcaHours(AcaHours hours)
		{
			hoursNeedSorting = true;
			_calculated = false;
			_acaHours.Add(hours);
		}
		/// <summary>
		/// Stores the caller's list itself. Pass false for needToSortHours only when the list is
		/// already ordered, because Calculate compares consecutive entries to find gaps.
		/// </summary>
		public void SetAcaHours(List<AcaHours> hours, bool needToSortHours = true)
		{
			hoursNeedSorting = needToSortHours;
			_calculated = false;
			_acaHours = hours;
		}
		/// <summary>
		/// Sorts in place on demand and returns the live list, so changes made by the caller affect
		/// the next calculation.
		/// </summary>
		public List<AcaHours> GetAcaHours()
		{
			if (hoursNeedSorting)
			{
				_acaHours.Sort();
				hoursNeedSorting = false;
			}
			return _acaHours;
		}
		/// <summary>
		/// Returns twelve entries, with index 0 for month 1. Each entry holds the company with the
		/// most summed hours in that month of the given year, or an empty string if there were no
		/// hours. Example: month 3 has company A with 40 hours and company B with 55 hours, so
		/// entry 2 is B. On a tie, the group that appears first in the hours list wins, because the
		/// ordering is stable.
		/// </summary>
		protected List<string> GetReportingCompanies(int year)
		{
			var reportingCompanies = new List<string>();
			for (int i = 1; i <= 12; i++)
			{
				reportingCompanies.Add("");
			}

			if (_acaHours.Any(h => h.Date.Year == year))
			{
				var hoursForYear = _acaHours.Where(h => h.Date.Year == year)
					.GroupBy(g => new
						{
							g.Date.Month,
							g.CompanyID
						})
					.Select(c => new
						{
							CompID = c.Key.CompanyID,
							c.Key.Month,
							TotalHours = c.Sum(h => h.Hours)
						});

				for (int i = 1; i <= 12; i++)
				{
					// Runs the deferred grouping query again for each month.
					var selectedCompanyForMonth =
						hoursForYear.Where(r => r.Month == i)
						            .OrderByDescending(t => t.TotalHours)
						            .FirstOrDefault();

					if (selectedCompanyForMonth != null)
					{
						reportingCompanies[i - 1] = selectedCompanyForMonth.CompID;
					}
				}
			}
			return reportingCompanies;
		}

		public AcaPeriod StabilityPeriod
		{
			get { return _stabilityPeriod; }
			set
			{
				_stabilityPeriod = value;
			}
		}

		public AcaPeriod AdministrativePeriod
		{
			get { return _administrativePeriod; }
			set
			{
				_administrativePeriod = value;
			}
		}

		/// <summary>
		/// MinValue means not yet computed. The getter then derives the value from the current
		/// measurement period.
		/// </summary>
		private DateTime _nextVerificationDate = DateTime.MinValue;
		public DateTime NextVerificationDate
		{
			get
			{
				if (_nextVerificationDate == DateTime.MinValue)
				{
					SetNextVerificationDateFromCurrentMeasurementPeriod(_measurementPeriod);
				}
				return _nextVerificationDate;
			}
			set
			{
				_nextVerificationDate = value;
			}
		}

		/// <summary>
		/// Clones the period, moves the clone's start to the day after the measurement period ends,
		/// and returns the day after the clone's end. The result therefore depends on how the
		/// clone's EndDate follows its new StartDate. A null period leaves the stored date as it
		/// was.
		/// </summary>
		private void SetNextVerificationDateFromCurrentMeasurementPeriod(
			AcaPeriod measurementPeriod)
		{
			if (measurementPeriod != null)
			{
				var adminPeriod = (AcaPeriod) measurementPeriod.Clone();
				adminPeriod.StartDate = measurementPeriod.EndDate.AddDays(1);
				_nextVerificationDate = adminPeriod.EndDate.AddDays(1);
			}
		}

		public AcaPeriod MeasurementPeriod
		{
			get
			{
				return _measurementPeriod;
			}
			set
			{
				_measurementPeriod = value;
			}
		}
		/// <summary>
		/// Rounded to two places. The 30-hour status test in Calculate compares this rounded value,
		/// so an average of 29.996 counts as 30.00 and gives FullTime.
		/// </summary>
		public decimal AverageHours
		{
			get
			{
				return Math.Round(_averageHours, 2);
			}
		}

		/// <summary>
		/// Keyed by the first day of each week. Null until Calculate gets as far as the weekly
		/// loop.
		/// </summary>
		public Dictionary<DateTime,decimal> HoursWorkedPerWeekStarting {
			get; private set;
		}
		/// <summary>
		/// One line per week in the form "date,hours". The date uses MM/dd/yyyy with any dashes
		/// turned into slashes. Needs Calculate to have filled the dictionary first.
		/// </summary>
		public string HoursWorkedPerWeekStartingCsv {
			get
			{
				return string.Join(Environment.NewLine,
					HoursWorkedPerWeekStarting.Select(d =>
						$"{d.Key.ToString("MM/dd/yyyy").Replace('-', '/')},{d.Value:F2}"));
			}
		}

		public decimal TotalHours
		{
			get
			{
				return Math.Round(_totalHours, 2);
			}
		}
		public bool Calculated
		{
			get
			{
				return _calculated;
			}
		}
		public bool MeasurementPeriodIsInProgress
		{
			get
			{
				return _lastTransactionWasInsideMeasurementPeriod;
			}
		}
		public bool IsInitialMeasurementPeriod
		{
			get
			{
				return _isInitialMeasurementPeriod;
			}
		}

		/// <summary>
		/// Works out this employee's periods, weekly hours and status for one standard timeframe as
		/// of calculateAsOfDate. If cancellation stops it early, results from earlier steps are
		/// left in place. breakInServiceRule and educationalEmployee set how long a gap must be
		/// before the employee counts as newly hired.
		/// </summary>
		public void Calculate(AcaPeriod standardMeasurementPeriod,
			AcaPeriod standardAdministrativePeriod,
			AcaPeriod stabilityPeriodForFullTimeStatus,
			AcaPeriod stabilityPeriodForNonFullTimeStatus,
			DayOfWeek firstDayOfWeek,
			DateTime calculateAsOfDate,
			CancellationToken cancellationToken,
			bool startInitialMeasurementAtFirstOfNextMonth = false,
			bool educationalEmployee = false,
			AcaEngine.BreakInServiceRule breakInServiceRule = AcaEngine.BreakInServiceRule.ThirteenWeeks
			)
		{
			breakInServiceRuleSetting = breakInServiceRule;
			isEducationalEmployee = educationalEmployee;

			// Clears the explanation text left by any earlier call.
			setupCalculationDescriptionVars();

			if (hoursNeedSorting)
			{
				_acaHours.Sort();
				hoursNeedSorting = false;
			}
			_lastTransactionWasInsideMeasurementPeriod = false;
			_unknownUntilNextPayrollTransaction = false;
			_13MonthRuleUsed = false;
			// Calculated reads as true from here on, even if a later cancellation check returns
			// before the results are written.
			_calculated = true;

			if (cancellationToken.IsCancellationRequested) return;

			//First, we need to determine true hire date...no, first break is defined as 4 weeks...
			// meaning you have to return after 4 weeks to be considered the same employee
			_calculatedHireDate = HireDate;
			var firstHour = _acaHours.FirstOrDefault();
			// Assumes the list is in chronological order, so the first entry is the earliest. If
			// that entry is before HireDate, it becomes the effective hire date.
			if (firstHour != null && firstHour.Date < _calculatedHireDate)
			{
				//set the calcHireDate to the first date found, the employee
				//may have been hired before the db records started with him/her
				_calculatedHireDate = firstHour.Date;
				employeeHireDateDescription = "HireDate:\t\t" + HireDate.ToShortDateString() +
				                              "\nadjusted hiredate:\t" + CalculatedHireDate.ToShortDateString() +
				                              "\nbecause the first hours the employee worked were before his official hiredate.";
			}

			if (cancellationToken.IsCancellationRequested) return;

			// Uses the standard period here. The NextVerificationDate getter would otherwise use
			// the employee's own period.
			SetNextVerificationDateFromCurrentMeasurementPeriod(
				standardMeasurementPeriod
				);

			// A gap longer than this short limit may still count as a rehire, depending on how
			// long the employee worked before the gap (see below).
			var breakInServiceLimitDays = 28;

			int breakInSeriveDays;
			// Educational employees use 26 weeks (182 days) unless the rule is None. Otherwise
			// TwentySixWeeks means 182 days and ThirteenWeeks means 91 days. Anything else is
			// 365000 days, which no real gap reaches.
			if ((isEducationalEmployee && breakInServiceRuleSetting != AcaEngine.BreakInServiceRule.None) || breakInServiceRuleSetting == AcaEngine.BreakInServiceRule.TwentySixWeeks)
			{
				breakInSeriveDays = 26*7;
			}
			else if (breakInServiceRuleSetting == AcaEngine.BreakInServiceRule.ThirteenWeeks)
			{
				breakInSeriveDays = 13*7;
			}
			else
			{
				breakInSeriveDays = 1000*365;
			}

			AcaHours lastHour = null;
			DateTime firstHourByThisEmployee = DateTime.MinValue;
			if (cancellationToken.IsCancellationRequested) return;

			// Collects, in order, only the hours dated on or before calculateAsOfDate. The period
			// and weekly steps below consume this queue from the front.
			var workedDates = new Queue<AcaHours>();
			foreach (var currentHour in _acaHours)
			{
				//check if it is a break in service in less than 28 days
				if (currentHour.Date == DateTime.MinValue)
				{
					// A MinValue date would produce a huge gap to the next entry, so it is
					// rejected.
					throw new ArgumentOutOfRangeException("If an AcaHour has a MinValue Date, this will incorrectly calculate a break in service.");
				}

				if (cancellationToken.IsCancellationRequested) return;

				// Hours after the as-of date are skipped entirely. They do not update lastHour
				// either.
				if (currentHour.Date <= calculateAsOfDate)
				{
					if (firstHourByThisEmployee == DateTime.MinValue)
					{
						firstHourByThisEmployee = currentHour.Date;
					}
					if (lastHour != null)
					{
						// Example with the 13-week rule (91 days): entries 100 days apart make the
						// employee new, with the later entry as the hire date. If several breaks
						// occur, the last one decides the hire date.
						var timeSinceLastHour = currentHour.Date - lastHour.Date;
						if (timeSinceLastHour.Days > breakInSeriveDays)
						{
							_employeeType = AcaEmployeeType.NewEmployee;
							_calculatedHireDate = currentHour.Date;
							employeeHireDateDescription = "HireDate:\t\t" + HireDate.ToShortDateString() +
							                              "\nadjusted hiredate:\t" + CalculatedHireDate.ToShortDateString() +
							                              "\nbecause the employee was rehired after a break that was longer than 26 weeks.";
							EmployeeBasicTypeDescription += "Employee Type:\t new employee \n\nbecause they are a rehire that has been on break longer than " + (isEducationalEmployee ? "26 weeks (education worker)" : "13") + " weeks";
						}
						else if (timeSinceLastHour.Days > breakInServiceLimitDays)
						{
							// Measured from the first entry on or before the as-of date, and never
							// reset after a break. Example: 20 days worked, then a 35-day gap.
							// That gap exceeds 28 days and is longer than the time worked, so the
							// employee is treated as rehired.
							var timeWorkedBeforeBreak = lastHour.Date - firstHourByThisEmployee;
							if (timeWorkedBeforeBreak.Days < timeSinceLastHour.Days)
							{
								_employeeType = AcaEmployeeType.NewEmployee;
								_calculatedHireDate = currentHour.Date;
								employeeHireDateDescription =
									"HireDate:\t\t" + HireDate.ToShortDateString() +
									"\nadjusted hiredate:\t" + CalculatedHireDate +
									"\nbbecause the employee was rehired after a break longer than 4 weeks and they only worked " + 
									timeWorkedBeforeBreak.Days + " before they had their break."
									;
								EmployeeBasicTypeDescription += "Employee Type:\t new employee \n\nbecause they are a rehire that had a break longer than 4 weeks and they only worked " + timeWorkedBeforeBreak.Days + " before they had their break.";
							}
						}
					}
					workedDates.Enqueue(currentHour);
					lastHour = currentHour;
				}
			}
			
			if (cancellationToken.IsCancellationRequested) return;

			// Comes after the break check. A rehire whose new hire date is still before the
			// standard start is therefore classed as ongoing.
			if (CalculatedHireDate < standardMeasurementPeriod.StartDate)
			{
				_employeeType = AcaEmployeeType.OngoingEmployee;
				EmployeeBasicTypeDescription += "Employee Type:\t ongoing employee \n\nbecause the current measurement period start date is after their hire date.";
			}
			// Only fires when the type still holds the enum's zero value.
			if (EmployeeType == default(AcaEmployeeType))
			{
				_employeeType = AcaEmployeeType.NewEmployee;
				EmployeeBasicTypeDescription += "Employee Type:\t new employee \n\nbecause their calculated hiredate is after the start date of the current measurement period being calculated.";
			}
			AcaPeriod measurementPeriod = null, administrativePeriod = null, stabilityPeriod = null;

			if (cancellationToken.IsCancellationRequested) return;

			if (EmployeeType == AcaEmployeeType.NewEmployee)
			{
				// Drops queued hours from before a rehire, so they are not counted toward the new
				// employee's average.
				while (workedDates.Count > 0 && workedDates.Peek().Date < CalculatedHireDate)
				{
					if (cancellationToken.IsCancellationRequested) return;
					workedDates.Dequeue();
					descriptionFlag = true;
				}
				if (descriptionFlag)
				{
					averageHoursDescription = "We removed any hours that the employee had before his calculated hiredate. " + averageHoursDescription;
				}
				descriptionFlag = false;
				// The initial measurement period has the standard period's shape and starts at the
				// effective hire date. The administrative and stability periods are then placed
				// one after another from its end.
				measurementPeriod = (AcaPeriod)standardMeasurementPeriod.Clone();
				measurementPeriod.StartDate = CalculatedHireDate;

				if (startInitialMeasurementAtFirstOfNextMonth)
				{
					// Always moves to the first of the following month, even when the hire date is
					// already the 1st. Example: a hire on the 15th of month 3 starts measuring on
					// the 1st of month 4.
					measurementPeriod.StartDate = new DateTime(CalculatedHireDate.Year,
						CalculatedHireDate.Month, 1).AddMonths(1);
					this.averageHoursDescription += String.Format("We are starting the intial meaesurement period at the first of the month, which is month number {0}, this is because the option to stat the initial measurement period at the first of the month has been selected",
						CalculatedHireDate.Month);
				}

				administrativePeriod = (AcaPeriod)standardAdministrativePeriod.Clone();
				administrativePeriod.StartDate = measurementPeriod.EndDate.AddDays(1);
				// The previous period's status picks which stability template is used.
				if (StatusForLastMeasurementPeriod == AcaEmployeeStatus.FullTime)
				{
					stabilityPeriod =
						(AcaPeriod) stabilityPeriodForFullTimeStatus.Clone();
				}
				else
				{
					stabilityPeriod =
						(AcaPeriod)stabilityPeriodForNonFullTimeStatus.Clone();
				}
				stabilityPeriod.StartDate = administrativePeriod.EndDate.AddDays(1);
			}
			else
			{
				// The standard period moved to start at its LastPeriodStartDate.
				var lastStandardMeasurementPeriod = (AcaPeriod)standardMeasurementPeriod.Clone();
				lastStandardMeasurementPeriod.StartDate = standardMeasurementPeriod.LastPeriodStartDate;

				if (cancellationToken.IsCancellationRequested) return;

				// An ongoing employee hired after that start, calculated on or before its end,
				// gets an initial period from the hire date. It is kept only if it reaches the end
				// of the standard period. Otherwise it is set to null, and the standard periods
				// apply unchanged.
				if (CalculatedHireDate > lastStandardMeasurementPeriod.StartDate &&
				    calculateAsOfDate <= lastStandardMeasurementPeriod.EndDate)
				{
					measurementPeriod = (AcaPeriod)standardMeasurementPeriod.Clone();
					measurementPeriod.StartDate = CalculatedHireDate;
					if (measurementPeriod.EndDate >= standardMeasurementPeriod.EndDate)
					{
						administrativePeriod = (AcaPeriod)standardAdministrativePeriod.Clone();
						administrativePeriod.StartDate = measurementPeriod.EndDate.AddDays(1);
						if (StatusForLastMeasurementPeriod == AcaEmployeeStatus.FullTime)
						{
							stabilityPeriod =
								(AcaPeriod)stabilityPeriodForFullTimeStatus.Clone();
						}
						else
						{
							stabilityPeriod =
								(AcaPeriod)stabilityPeriodForNonFullTimeStatus.Clone();
						}
						stabilityPeriod.StartDate = administrativePeriod.EndDate.AddDays(1);
					}
					else
					{
						measurementPeriod = null;
					}
				}
			}

			if (cancellationToken.IsCancellationRequested) return;

			AcaPeriod calculatedMeasurementPeriod = null, calculatedAdministrativePeriod = null, calculatedStabilityPeriod = null;
			_isInitialMeasurementPeriod = false;
			if (measurementPeriod != null)
			{
				//check for 13 month rule here
				DateTime plus13Months = CalculatedHireDate.Day != 1
					? new DateTime(CalculatedHireDate.Year, CalculatedHireDate.Month, 1).AddYears(1).AddMonths(2).AddDays(-1)
					: CalculatedHireDate.AddYears(1).AddMonths(1).AddDays(-1);

				var adminEnd13Months = plus13Months;
				// An administrative period running past the cap is cut to end on it. Stability
				// then runs from the next day to the full-time template's end, whatever the
				// previous status was.
				if (administrativePeriod.EndDate > adminEnd13Months)
				{
					administrativePeriod = new AcaPeriodRange(administrativePeriod.StartDate,
					                                          adminEnd13Months);
					stabilityPeriod = new AcaPeriodRange(adminEnd13Months.AddDays(1), stabilityPeriodForFullTimeStatus.EndDate);
					_13MonthRuleUsed = true;
					// If the administrative period already starts after the cap, it shrinks to a
					// single day at its start.
					if (administrativePeriod.StartDate > adminEnd13Months)
					{
						administrativePeriod = new AcaPeriodRange(administrativePeriod.StartDate, administrativePeriod.StartDate);
					}

					measurementPeriodsDescription += "\n\n" + 
						string.Join("\n\n",
							new[]
							{
								"The employee admin period was too long, in order to comply with the ACA 13 months rule we needed to shorten it to",
								"Start Date:\t" + administrativePeriod.StartDate.ToShortDateString() + "\nEnd Date:\t" + administrativePeriod.EndDate.ToShortDateString()
								});
				}

				calculatedMeasurementPeriod = measurementPeriod;
				calculatedAdministrativePeriod = administrativePeriod;
				calculatedStabilityPeriod = stabilityPeriod;
				// Set only on this path. Both the new-employee path and the ongoing-rehire path
				// come through here.
				_isInitialMeasurementPeriod = true;
			}
			else
			{
				// Without an initial period, the standard periods apply directly, with stability
				// chosen by the previous status.
				calculatedMeasurementPeriod = standardMeasurementPeriod;
				calculatedAdministrativePeriod = standardAdministrativePeriod;
				if (StatusForLastMeasurementPeriod == AcaEmployeeStatus.FullTime)
				{
					calculatedStabilityPeriod = stabilityPeriodForFullTimeStatus;
				}
				else
				{
					calculatedStabilityPeriod = stabilityPeriodForNonFullTimeStatus;
				}
			}

			if (cancellationToken.IsCancellationRequested) return;

			HoursWorkedPerWeekStarting = new Dictionary<DateTime, decimal>();
			var weekCount = 0;
			decimal runningHours = 0;
			var dayCount = 0;
			decimal dayHours = 0;

			// Hours are averaged from the first day of the chosen measurement period.
			var currentDate = calculatedMeasurementPeriod.StartDate.Date;

			descriptionFlag = false;
			// Skips hours before the period start, so the day-by-day walk only has to match
			// entries on the current day.
			while (workedDates.Count > 0 && workedDates.Peek().Date < currentDate)
			{
				if (cancellationToken.IsCancellationRequested) return;
				workedDates.Dequeue();
				descriptionFlag = true;
			}
			if (descriptionFlag)
			{
				averageHoursDescription += string.Format(" We only start calculating the hours on first day of the measurement period which is {0}", currentDate);
			}
			descriptionFlag = false;

			// Walks day by day up to whichever comes first, the period end or the as-of date. Each
			// day adds its hours to the current week.
			while (currentDate <= calculatedMeasurementPeriod.EndDate.Date && currentDate <= calculateAsOfDate)
			{
				if (cancellationToken.IsCancellationRequested) return;
				// Only weekdays count toward the divisor unless the period's WorkWeekDuration is
				// 7.
				if (currentDate.DayOfWeek != DayOfWeek.Saturday && currentDate.DayOfWeek != DayOfWeek.Sunday || calculatedMeasurementPeriod.WorkWeekDuration == 7)
				{
					dayCount++;
				}
				bool ignoringDay = false;
				// Entries are matched by calendar day, ignoring any time of day.
				while (workedDates.Count > 0 && workedDates.Peek().Date.Date == currentDate)
				{
					if (cancellationToken.IsCancellationRequested) return;
					var hoursEntry = workedDates.Dequeue();
					// The first IgnoreDay entry on a counted day removes that day from the
					// divisor. Hours already added that day stay, and later entries that day are
					// not added. On an uncounted weekend day, an IgnoreDay entry's hours are
					// simply added.
					if (hoursEntry.IgnoreDay && !ignoringDay)
					{
						if (currentDate.DayOfWeek != DayOfWeek.Saturday && currentDate.DayOfWeek != DayOfWeek.Sunday || calculatedMeasurementPeriod.WorkWeekDuration == 7)
						{
							dayCount--;
							ignoringDay = true;
							descriptionFlag = true;
							continue;
						}
					}
					if (!ignoringDay)
					{
						dayHours = dayHours + hoursEntry.Hours;
					}
				}
				currentDate = currentDate.AddDays(1);
				// After the increment, reaching firstDayOfWeek means the previous day ended a
				// week.
				if (currentDate.DayOfWeek == firstDayOfWeek)
				{
					//end of week / start of new week
					if (dayCount > 0)
					{
						// Scales hours to a full week. Example: WorkWeekDuration 5 with 3 counted
						// days and 24 hours gives 5 / 3 * 24 = 40. The key is seven days back, so
						// a partial first week is keyed before the period start.
						var hoursForWeek =
							(decimal) calculatedMeasurementPeriod.WorkWeekDuration/dayCount*dayHours;
							var startOfWeekDate = currentDate.AddDays(-7);
						HoursWorkedPerWeekStarting.Add(
							startOfWeekDate,
							hoursForWeek);
						weekCount++;
						runningHours += hoursForWeek;
						averageHoursDescription +=
							string.Format(" \ntime worked for week of {0}:",
							              startOfWeekDate.ToShortDateString()).PadRight(38) +
							Math.Round(hoursForWeek, 5);
						if (descriptionFlag)
						{
							averageHoursDescription +=
								"\nClient is using HR, therefore we may attempt to ignore days.";
						}
						descriptionFlag = false;
					}
					dayCount = 0;
					dayHours = 0;
				}
			}

			if (cancellationToken.IsCancellationRequested) return;

			// Records a partial last week, keyed by the last firstDayOfWeek on or before
			// currentDate. This is skipped once 52 weeks have closed, so a day or two past 52 full
			// weeks is not counted.
			if (weekCount < 52 && dayCount > 0)
			{
				//have to account for the last week as well.
				var hoursForWeek =
					(decimal) calculatedMeasurementPeriod.WorkWeekDuration/dayCount*dayHours;
				var endOfMeasDate = currentDate;
				while (endOfMeasDate.DayOfWeek != firstDayOfWeek)
				{
					if (cancellationToken.IsCancellationRequested) return;
					endOfMeasDate = endOfMeasDate.AddDays(-1);
				}
				HoursWorkedPerWeekStarting.Add(endOfMeasDate, hoursForWeek);
				weekCount++;
				runningHours += hoursForWeek;
				averageHoursDescription +=
					string.Format(" \ntime worked for week of {0}:",
					              endOfMeasDate.ToShortDateString()).PadRight(38) +
					Math.Round(hoursForWeek, 5);
			}

			if (cancellationToken.IsCancellationRequested) return;

			// The stored periods are written before the status step, which reads MeasurementPeriod
			// through ReleventMovedToFullTimeGroupInfo.
			_measurementPeriod = calculatedMeasurementPeriod;
			_administrativePeriod = calculatedAdministrativePeriod;
			_stabilityPeriod = calculatedStabilityPeriod;
			_totalHours = runningHours;
			// The plain mean of the weekly figures, or zero when no week was recorded. Example: 52
			// weeks totalling 1612 hours gives an average of 31.
			_averageHours = weekCount == 0
				                ? decimal.Zero
				                : runningHours/weekCount;
			// calc total hours for these weeks
			averageHoursDescription =
				string.Format(
				"the employee worked a total of {0} hours over a period of {1} weeks for an average of {2} hours",
				decimal.Round(runningHours, 3), weekCount, decimal.Round(_averageHours, 3)) + "\n" + averageHoursDescription;

			if (cancellationToken.IsCancellationRequested) return;

			if (EmployeeType == AcaEmployeeType.NewEmployee)
			{
				//if automatic hire group, determine status as such
				var eventInfo = ReleventMovedToFullTimeGroupInfo;
				// A new hire in a full-time group is FullTime straight away. The group's type and
				// class are copied, and all three periods are rebuilt from the later of the move
				// date and the hire date.
				if (eventInfo != null && eventInfo.MemberOfFullTimeNewHireGroup)
				{
					//fill in automatic fulltime group info
					_statusForThisMeasurementPeriod = AcaEmployeeStatus.FullTime;
					EmploymentType = eventInfo.EmploymentType;
					EmployeeClass = eventInfo.EmployeeClass;
					MemberOfAutomaticFullTimeGroup = true;
					// when measurement period ends the month is out for stability period
					var period13MonthStart = eventInfo.MoveEventDate > CalculatedHireDate
						                         ? eventInfo.MoveEventDate
						                         : CalculatedHireDate;

					// measurement period 13 month rule
					_measurementPeriod = new AcaPeriodXDays(period13MonthStart,1);
					// Adds 3 months after the measurement end for a hire on the 1st, and 4 months
					// otherwise, then snaps to the 1st of that month. Example: an end on the 10th
					// of month 2 for a mid-month hire gives the 1st of month 6, so administration
					// ends on the last day of month 5.
					DateTime stabilityPeriodIsOut = _measurementPeriod.EndDate.AddMonths(CalculatedHireDate.Day == 1 ? 3 : 4);
					stabilityPeriodIsOut = new DateTime(stabilityPeriodIsOut.Year,
					                                      stabilityPeriodIsOut.Month, 1);

					// The administrative period never extends past the end already calculated for
					// it.
					if (stabilityPeriodIsOut > _administrativePeriod.EndDate)
					{
						//if the stability month is not complete before the admin period ends, just cut the period
						_administrativePeriod = new AcaPeriodRange(_measurementPeriod.EndDate,
						                                           _administrativePeriod.EndDate);
					}
					else
					{
						_administrativePeriod = new AcaPeriodRange(_measurementPeriod.EndDate,
						                                           stabilityPeriodIsOut.AddDays(-1));
					}
					// Both branches start stability the day after administration ends. The first
					// branch takes its end from a clone moved to that start, and the second takes
					// the template's own end.
					if (_administrativePeriod.EndDate > stabilityPeriodForFullTimeStatus.StartDate)
					{
						//along with admin month, stability month is out
						var clone = (AcaPeriod)stabilityPeriodForFullTimeStatus.Clone();
						clone.StartDate = _administrativePeriod.EndDate.AddDays(1);
						_stabilityPeriod = new AcaPeriodRange(_administrativePeriod.EndDate.AddDays(1), clone.EndDate);
					}
					else
					{
						_stabilityPeriod = new AcaPeriodRange(_administrativePeriod.EndDate.AddDays(1), stabilityPeriodForFullTimeStatus.EndDate);
					}

					DeterminationDescription =
						"This employee is a member of a fulltime class. Therefore he is automatically considered\n\n\tFullTime\n\n" +
						"Their stability period could possibly be very long because it needs to go from 90 days \n" +
						"after the employee's hiredate through to the end of the stability period for the current \n" +
						"measurement period being calculated. Reason being: He won't have a full \n" +
						"measurement period completed by the time the stability period ends.\n";

				}
				else if (MeasurementPeriod.EndDate < calculateAsOfDate &&
				    standardMeasurementPeriod.StartDate <= _measurementPeriod.StartDate &&
				    _measurementPeriod.StartDate < standardMeasurementPeriod.EndDate)
				{
					//new employee, but has completed measurement period and there are no payroll transactions since the end of measurement period
					// that is okay, the hours they worked decides if they are full time and that is valid, additionally, we do not need
					// to check that hours are successive
					//lets check if the measurement period is in progress, hence, not complete
					if (calculateAsOfDate < _measurementPeriod.EndDate)
					{//if in progress, no need to gather any more information
						_statusForThisMeasurementPeriod = AcaEmployeeStatus.Unknown;
					}
					else if (AverageHours >= 30)
					{
						_statusForThisMeasurementPeriod = AcaEmployeeStatus.FullTime;
						DeterminationDescription =
							"This is a new employee who has complete their intial measurement period and has worked more than 30 hours per week on average and therefore is a \n\n\tfulltime employee\n";
					}
					else
					{
						_statusForThisMeasurementPeriod = AcaEmployeeStatus.NonFullTime;
						DeterminationDescription =
							"This is a new employee who has complete their intial measurement period and has worked less than 30 hours per week on average and therefore is a \n\n\tparttime employee\n";
					}
				}
				else
				{
					// Still inside the initial period, so both the previous and current status
					// become Unknown. StatusChanged is then false, and Description reports an
					// incomplete initial period. The field is written directly, so the cached
					// description is not cleared.
					_statusForLastMeasurementPeriod = AcaEmployeeStatus.Unknown;
					_statusForThisMeasurementPeriod = AcaEmployeeStatus.Unknown;
					DeterminationDescription =
						"The employee is \n\n\tunknown\n\nbecause the employee is still in the initial measurement period";
				}
			}
			else if (calculateAsOfDate.Date < calculatedMeasurementPeriod.EndDate)
			{
				// no need to go on if we haven't met the end of the measurement period yet
				_statusForThisMeasurementPeriod = _statusForLastMeasurementPeriod;
				DeterminationDescription = "The employee will be \n\n\t" + _statusForLastMeasurementPeriod + "\n\nbecause this was his status for last measurement period and we haven't finished this one yet";
				// Compares the system clock, not calculateAsOfDate, so the result depends on when
				// the calculation runs.
				if (DateTime.Now > calculatedMeasurementPeriod.EndDate)
				{
					_statusForThisMeasurementPeriod = AcaEmployeeStatus.Unknown;
					_unknownUntilNextPayrollTransaction = true;
					DeterminationDescription = "The employee hasn't worked for a while but is still set to active in the db, so we're going to keep him but set his status to \n\n\tunknown.\n";
				}
				_lastTransactionWasInsideMeasurementPeriod = true;
			}
			else if (AverageHours >= 30)
			{
				_statusForThisMeasurementPeriod = AcaEmployeeStatus.FullTime;
				DeterminationDescription =
					"This is a normal ongoing employee who has worked more than 30 hours per week on average and therefore is a \n\n\tfulltime employee\n";
			}
			else
			{
				_statusForThisMeasurementPeriod = AcaEmployeeStatus.NonFullTime;
				DeterminationDescription =
					"This is a normal ongoing employee who has worked less than 30 hours per week on average and therefore is a \n\n\tparttime employee\n";
			}

			if (cancellationToken.IsCancellationRequested) return;

			// Set last Employee Basic Type description if it has not been set yet.
			// Edge case is where Employee has 26+ weeks of inactivity but is rehired
			// but no payroll transaction was recorded after rehire.
			if (string.IsNullOrEmpty(EmployeeBasicTypeDescription) && EmployeeType == AcaEmployeeType.NewEmployee) {

				EmployeeBasicTypeDescription = "Employee Type:\t new employee \n\nbecause their calculated hiredate is after the start date of the current measurement period being calculated.";

			}

			//calc dates for describing the employee
			measurementPeriodsDescription = string.Join("\n",new string[] {
				"Standard fulltime/ongoing employee Aca Date Ranges for the current timeframe being calculated:" , 
				"measurement period start: \t " + standardMeasurementPeriod.StartDate.ToShortDateString() + " \t end: \t " + standardMeasurementPeriod.EndDate.ToShortDateString(),
				"admin period start: \t\t " + standardAdministrativePeriod.StartDate.ToShortDateString() + " \t end: \t " + standardAdministrativePeriod.EndDate.ToShortDateString(),
				"stability period start:    \t " + stabilityPeriodForFullTimeStatus.StartDate.ToShortDateString() + " \t end: \t " + stabilityPeriodForFullTimeStatus.EndDate.ToShortDateString(),
				"\nAdjusted Date Ranges for this employee:",
				"measurement period start: \t " + _measurementPeriod.StartDate.ToShortDateString() + " \t end: \t " + _measurementPeriod.EndDate.ToShortDateString(),
				"admin period start: \t\t " + _administrativePeriod.StartDate.ToShortDateString() + " \t end: \t " + _administrativePeriod.EndDate.ToShortDateString(),
				"stability period start:    \t " + _stabilityPeriod.StartDate.ToShortDateString() + " \t end: \t " + _stabilityPeriod.EndDate.ToShortDateString(),
			}) + measurementPeriodsDescription;

			if (string.IsNullOrEmpty(employeeHireDateDescription))
				employeeHireDateDescription = "HireDate:\t" + HireDate.ToShortDateString();



			// Each piece is separated by a blank line, in this order: ID, hire date, type,
			// determination, periods, hours.
			_acaCalculationDescription = string.Join("\n\n", new[]{
				"employee ID: " + 	EmployeeID ,	employeeHireDateDescription ,	EmployeeBasicTypeDescription ,	DeterminationDescription ,	measurementPeriodsDescription ,	averageHoursDescription 
			});
		}
		public string AcaCalculationDescription
		{			
			get
			{
				return _acaCalculationDescription;
			}
		}

		/// <summary>
		/// Called at the start of Calculate. DeterminationDescription starts with a generic prefix
		/// that most status branches overwrite.
		/// </summary>
		private void setupCalculationDescriptionVars()
		{
			employeeHireDateDescription = "";
			EmployeeBasicTypeDescription = "";
			averageHoursDescription = "";
			measurementPeriodsDescription = "";
			DeterminationDescription = "Because of the following, the employee was determined to be a ";
			descriptionFlag = false;
		}

		/// <summary>
		/// For new and ongoing employees, the message is rebuilt from the type, status and flags on
		/// every read. Any other type returns the stored or assigned text. The 13-month sentence is
		/// appended to whatever text results.
		/// </summary>
		public string Description
		{
			get
			{
				if (EmployeeType == AcaEmployeeType.OngoingEmployee)
				{
					// Ongoing employees still inside their measurement period get in-progress
					// wording. Unknown status then depends on whether no payroll followed the
					// period.
					if (_lastTransactionWasInsideMeasurementPeriod)
					{
						if (StatusForThisMeasurementPeriod == AcaEmployeeStatus.Unknown)
						{
							_description = string.Format(
								@"The last transaction found for this employee fell within the current measurment period. Their current status is not able to be determined.");
							if (_unknownUntilNextPayrollTransaction)
							{
								_description = string.Format(
									@"The full-time eligibility status of this employee was unable to be determined because there were no acceptable payroll transactions found that occurred after the measurement period. This is typically due to an employee no longer working for the company or the measurement period very recently ended.");
							}
						}
						else
						{
							var statusString = StatusForThisMeasurementPeriod == AcaEmployeeStatus.FullTime
								                   ? "full time"
								                   : "non-full-time";
							_description = string.Format(
								@"This employee was previously determined to be {0}. The last transaction found for this employee fell within the current measurment period. Their status will remain unchanged.",
								statusString);
						}
					}
					else if (StatusChanged && StatusForThisMeasurementPeriod != AcaEmployeeStatus.Unknown)
					{
						if (StatusForThisMeasurementPeriod == AcaEmployeeStatus.FullTime)
						{
							_description =
								@"This employee was determined to be a full-time employee in the most recent measurement period. Health insurance coverage must be offered according to the Affordable Care Act.";
						}
						else
						{
							_description =
								@"This employee was determined to no longer be full-time in the most recent measurement period. They no longer need to be offered health insurance at the end of the current stability period.";
						}
					}
					else if (StatusForThisMeasurementPeriod == AcaEmployeeStatus.FullTime)
					{
						_description =
							@"This employee is currently a full-time employee and was determined to be full time in the most recent measurement period.";
					}
					else // NonFullTime
					{
						_description =
							@"This employee is currently a non-full-time employee and was determined to not be full time in the most recent measurement period.";
					}
				}
				if (EmployeeType == AcaEmployeeType.NewEmployee)
				{
					// Automatic group membership outranks a status change. A new employee who is
					// still Unknown shows the incomplete-initial-period text.
					if (MemberOfAutomaticFullTimeGroup)
					{
						_description = "This new employee was hired and determined to be full-time based on the setup.";
					}
					else if (StatusChanged && StatusForThisMeasurementPeriod != AcaEmployeeStatus.Unknown)
					{
						if (StatusForThisMeasurementPeriod == AcaEmployeeStatus.FullTime)
						{
							_description =
								@"This new employee has completed their initial measurement period and was determined to be full-time. They need to be offered health insurance under the Affordable Care Act.";
						}
						else if (StatusForLastMeasurementPeriod == AcaEmployeeStatus.FullTime)
						{
							_description =
								@"This new employee was determined to no longer be full-time in the most recent measurement period. They no longer need to be offered health insurance at the end of their stability period.";
						}
						else
						{
							_description =
								@"This new employee was determined to be non-full-time in the most recent measurement period. They do not need to be offered health insurance for the current stability period.";
						}
					}
					else
					{
						_description =
							@"This employee is a new hire that has not completed his/her initial measurement period.";
					}
				}
				if (_13MonthRuleUsed)
				{
					_description += " The administrative period was reduced to comply with the IRS  new hire 13 month rule.";
				}
				return _description;
			}
			set
			{
				_description = value;
			}
		}
		#endregion

		/// <summary>
		/// Set to true by Calculate for a new hire whose relevant group event is a full-time
		/// new-hire group. It is also used when a default event is built.
		/// </summary>
		public bool MemberOfAutomaticFullTimeGroup { get; set; }

		private List<MovedToFullTimeGroupInfo> _movedToFullTimeGroupEvents;

		private MovedToFullTimeGroupInfo _releventMovedToFullTimeGroupEvent;
		private DateTime _releventMovedToFullTimeGroupEventCalcStartDate;
		private DateTime _releventMovedToFullTimeGroupEventCalcEndDate;
		/// <summary>
		/// Reading this can change the stored events. If any event predates CalculatedHireDate, the
		/// latest such event may be moved to the hire date, the rest are removed, and the earliest
		/// survivor is moved to the hire date. Later reads then find nothing to change until the
		/// hire date moves. A null or empty list returns a new, unstored single event built from
		/// the hire date and the current class, type and member flag.
		/// </summary>
		public List<MovedToFullTimeGroupInfo> MovedToFullTimeGroupEvents
		{
			get
			{
				if (_movedToFullTimeGroupEvents != null  && _movedToFullTimeGroupEvents.Any())
				{
					//Make sure this is up to date with calculatedHireDate, in case of break in service
					if (_movedToFullTimeGroupEvents.Any(d => d.MoveEventDate < CalculatedHireDate))
					{
						var closestWithoutGoingNegative =
							_movedToFullTimeGroupEvents.Where(d => d.MoveEventDate < CalculatedHireDate)
							                           .OrderByDescending(d => d.MoveEventDate)
							                           .FirstOrDefault();
						if (closestWithoutGoingNegative != null)
						{
							// The same break lengths Calculate uses. Without a break rule the
							// window is 36500 days.
							int daysOvertime = 100*365;
							if ((isEducationalEmployee && breakInServiceRuleSetting != AcaEngine.BreakInServiceRule.None) || breakInServiceRuleSetting == AcaEngine.BreakInServiceRule.TwentySixWeeks)
							{
								daysOvertime = 26*7;
							}
							else if (breakInServiceRuleSetting == AcaEngine.BreakInServiceRule.ThirteenWeeks)
							{
								daysOvertime = 13*7;
							}

							// The latest earlier event moves to the hire date if it falls within
							// the break window, or if it is the only event. Otherwise it is
							// removed with the other earlier events.
							if (closestWithoutGoingNegative.MoveEventDate.AddDays(daysOvertime) >= CalculatedHireDate
								|| _movedToFullTimeGroupEvents.Count == 1)
							{
								closestWithoutGoingNegative.MoveEventDate = CalculatedHireDate;
							}
						}
						_movedToFullTimeGroupEvents.RemoveAll(d => d.MoveEventDate < CalculatedHireDate);
						var closestAfterCalcHire =
							_movedToFullTimeGroupEvents.OrderBy(a => a.MoveEventDate).FirstOrDefault();
						if (closestAfterCalcHire != null)
						{
							closestAfterCalcHire.MoveEventDate = CalculatedHireDate;
						}
					}
				return _movedToFullTimeGroupEvents;
				}
				else
				{
					return new List<MovedToFullTimeGroupInfo>{new MovedToFullTimeGroupInfo(CalculatedHireDate,
						EmployeeClass, EmploymentType, MemberOfAutomaticFullTimeGroup)};
				}
			}
			set
			{
				_movedToFullTimeGroupEvents = value;
			}
		}

		/// <summary>
		/// Cached by the measurement period's start and end dates only. Changes to the events or
		/// the hire date are not seen while those dates stay the same. Needs MeasurementPeriod to
		/// be set.
		/// </summary>
		public MovedToFullTimeGroupInfo ReleventMovedToFullTimeGroupInfo
		{
			get
			{
				if (_releventMovedToFullTimeGroupEventCalcStartDate == MeasurementPeriod.StartDate
					&& _releventMovedToFullTimeGroupEventCalcEndDate == MeasurementPeriod.EndDate)
				{
					return _releventMovedToFullTimeGroupEvent;
				}
				_releventMovedToFullTimeGroupEventCalcStartDate = MeasurementPeriod.StartDate;
				_releventMovedToFullTimeGroupEventCalcEndDate = MeasurementPeriod.EndDate;
				if(MovedToFullTimeGroupEvents==null) return null;
				// A single event is rebuilt from the hire date and the current class and type,
				// keeping only its new-hire-group flag.
				if (MovedToFullTimeGroupEvents.Count == 1)
				{
					_releventMovedToFullTimeGroupEvent = new MovedToFullTimeGroupInfo(
						CalculatedHireDate,
						EmployeeClass,
						EmploymentType,
						MovedToFullTimeGroupEvents[0].MemberOfFullTimeNewHireGroup
						);
				}
				else if (MovedToFullTimeGroupEvents.Any(a => a.MoveEventDate > MeasurementPeriod.StartDate
				                                             && a.MoveEventDate < MeasurementPeriod.EndDate
				                                             && a.MemberOfFullTimeNewHireGroup))
				{//there is a change in the middle of the measurement period (can happen w/ break in service)
					_releventMovedToFullTimeGroupEvent = MovedToFullTimeGroupEvents.Where(
						a => a.MoveEventDate >= MeasurementPeriod.StartDate
						     && a.MoveEventDate <= MeasurementPeriod.EndDate
						     && a.MemberOfFullTimeNewHireGroup)
						.OrderBy(b => b.MoveEventDate).First();
				}
				else if (MovedToFullTimeGroupEvents.Any(a => a.MoveEventDate.Date <= MeasurementPeriod.StartDate))
				{//if the member group status was known before the measurement period, choose the closest one before measurement
					// Otherwise the latest event on or before the period start is chosen. Failing
					// that, the earliest event overall.
					_releventMovedToFullTimeGroupEvent = MovedToFullTimeGroupEvents.Where(a => a.MoveEventDate.Date <= MeasurementPeriod.StartDate)
						.OrderByDescending(b => b.MoveEventDate).First();
				}
				else
				{
					_releventMovedToFullTimeGroupEvent = MovedToFullTimeGroupEvents.OrderBy(b => b.MoveEventDate).First();
				}
				return _releventMovedToFullTimeGroupEvent;
			}
		}

		public SafeHarborGroup SafeHarborGroup { get; set; }

		public AcaSafeHarbor SafeHarborType
		{
			get
			{
				// Falls back to Afford_PovertyLine when no group is assigned or it gives no value.
				return SafeHarborGroup?.SafeHarbor ?? AcaSafeHarbor.Afford_PovertyLine;
			}
		}

		public bool DisqualifiedFromRateOfPaySalarySafeHarbor { get; set; }

		public override string ToString()
		{
			// For example, "E:17 S:FullTime H:31.25". The calculated status is shown once
			// Calculate has run.
			return string.Format(@"E:{0} S:{1} H:{2}", EmployeeID, Calculated?StatusForThisMeasurementPeriod.ToString():StatusForLastMeasurementPeriod.ToString(), AverageHours.ToString("f2"));
		}

		public override bool Equals(object obj)
		{
			if (obj is AcaEmployee)
			{
				return EmployeeID == ((AcaEmployee) obj).EmployeeID;
			}
			// Non-employee objects are compared through their ToString, so a string holding the
			// same ID compares equal from this side.
			return obj != null && EmployeeID == obj.ToString();
		}

		protected bool Equals(AcaEmployee other)
		{
			return string.Equals(EmployeeID, other.EmployeeID);
		}

		public override int GetHashCode()
		{
			// Matches Equals between employees, since both use EmployeeID alone.
			return EmployeeID.GetHashCode();
		}

		/// <summary>
		/// Defaults to "None". Copied from the group event in Calculate and used when a default
		/// event is built.
		/// </summary>
		private string _employmentType = "None";
		public string EmploymentType {
			get
			{
				return _employmentType;
			}
			set
			{
				_employmentType = value;
			}
		}

		private string _employeeClass = "None";
		public string EmployeeClass 
		{
			get
			{
				return _employeeClass;
			}
			set
			{
				_employeeClass = value;
			}
		}
	}
}
