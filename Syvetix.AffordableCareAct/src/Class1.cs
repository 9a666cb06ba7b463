/*
 * Defines four independent value types: a per-month full-time flag table for one year, a dated and
 * ordered hours record, a wage-and-pay-type value whose + operator merges two months into one, and
 * a holder for a move date with employee class and type. None of these types calls another.
 * AcaMonthlyEligibilityBreakdown is filled by repeated SetMonthlyStatusDetail calls whose effects
 * accumulate. The same month can end up true or false depending on the order of calls, because a
 * later clear can undo an earlier set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace Syvetix.AffordableCareAct
{
    public class MovedToFullTimeGroupInfo
    {
        public MovedToFullTimeGroupInfo(DateTime moveEvent, string employeeClass, string employmentType, bool memberOfFullTimeNewHireGroup)
        {
            MoveEventDate = moveEvent;
            MemberOfFullTimeNewHireGroup = memberOfFullTimeNewHireGroup;
            EmployeeClass = employeeClass;
            EmploymentType = employmentType;
        }

        public DateTime MoveEventDate;
        public bool MemberOfFullTimeNewHireGroup;

        public string EmployeeClass { get; set; }
        public string EmploymentType { get; set; }
    }

    /// <summary>
    /// Assumes the first measurement period for an employee always starts at the beginning of a Calendar Month.
    /// </summary>
    public class AcaMonthlyEligibilityBreakdown
    {
        public int Year { get; set; }

        /// <summary>
        /// False only while all twelve flags are still false, which is the state the constructor
        /// leaves.
        /// </summary>
        public bool WasFullTimeThisYear { get { return FullYearFullTimeStatus.Any((x) => x); } }

        /// <summary>
        /// Index 0 is January and 11 is December; the constructor adds all twelve entries, so
        /// indexing by Month - 1 is always in range.
        /// </summary>
        public List<bool> FullYearFullTimeStatus { get; } = new List<bool>();

        public AcaMonthlyEligibilityBreakdown(int year)
        {
            Year = year;
            for (int i = 0; i < 12; ++i)
                FullYearFullTimeStatus.Add(false);
        }

        /// <summary>
        /// Ignores ranges lying wholly outside Year. Touched months have a full-time status ORed
        /// in, so a non-full-time call never clears a month already set; only the lastDayWorked
        /// test clears one.
        /// </summary>
        public void SetMonthlyStatusDetail(DateTime rangeStart, DateTime rangeEnd, AcaEmployeeStatus status, DateTime lastDayWorked)
        {

            if (rangeEnd.Year < this.Year) return;
            if (rangeStart.Year > this.Year) return;

            bool setMonthToFalse = false;

            // Walks monthly steps from rangeStart, reusing the parameter, while the step is before
            // rangeEnd. AddMonths clamps to the month's last day, so Jan 31 steps to Feb 28 and
            // then Mar 28.
            for (; rangeStart < rangeEnd; rangeStart = rangeStart.AddMonths(1))
            {

                if (rangeStart.Year == this.Year)
                {
                    FullYearFullTimeStatus[rangeStart.Month - 1] = status == AcaEmployeeStatus.FullTime || FullYearFullTimeStatus[rangeStart.Month - 1];
                    // Once a step date falls after a last day worked within Year, that month is
                    // forced false, and the flag stops the rangeEnd month below from being set.
                    if (lastDayWorked.Year == this.Year && lastDayWorked < rangeStart)
                    {
                        setMonthToFalse = true;
                        FullYearFullTimeStatus[rangeStart.Month - 1] = false;
                    }
                }
            }

            // After the loop, rangeStart is the first step on or after rangeEnd, so this covers
            // rangeEnd's own month, which the loop misses. Example: Jan 15 to Mar 10 as full-time
            // sets January and February in the loop, stops at Mar 15, then sets March here.
            if (!setMonthToFalse && rangeStart.Year == this.Year)
            {
                FullYearFullTimeStatus[rangeEnd.Month - 1] = status == AcaEmployeeStatus.FullTime || FullYearFullTimeStatus[rangeEnd.Month - 1];
            }

        }

    }

    /// <summary>
    /// Sorts by Date, then IgnoreDay, then HoursType, then Hours. Equals relies on this ordering,
    /// and CompanyID takes no part in either.
    /// </summary>
    public class AcaHours: IComparable<AcaHours>
    {
        public AcaHours(DateTime date, bool ignoreDay, AcaHoursType hoursType, decimal hours)
        {
            this.Date = date;
            this.IgnoreDay = ignoreDay;
            this.HoursType = hoursType;
            this.Hours = hours;
        }

        public DateTime Date { get; set; }

        public bool IgnoreDay { get; set; }

        public AcaHoursType HoursType { get; set; }

        public decimal Hours { get; set; }

        public string CompanyID { get; set; }

        public override string ToString()
        {
            return string.Format("D:{0} HT:{1} H:{2}{3}", Date.ToShortDateString(), HoursType.ToString(), Hours.ToString("f2"), (IgnoreDay ? " Ignore Day" : ""));
        }

        public override bool Equals(object obj)
        {
            if (obj is AcaHours)
            {
                return CompareTo((AcaHours)obj) == 0;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Instances equal under CompareTo share a date, type and value, so they format to the
            // same text and hash alike.
            return ToString().GetHashCode();
        }

        public int CompareTo(AcaHours other)
        {
            if (this.Date == other.Date)
            {
                if (this.IgnoreDay == other.IgnoreDay)
                {
                    if (this.HoursType == other.HoursType)
                    {
                        return Hours.CompareTo(other.Hours);
                    }
                    return HoursType.CompareTo(other.HoursType);
                }
                else
                {
                    // Negating the bool comparison puts entries with IgnoreDay true ahead of those
                    // without it on the same date.
                    return IgnoreDay.CompareTo(other.IgnoreDay) * -1;
                }
            }
            else
            {
                return Date.CompareTo(other.Date);
            }
        }
    }

    public class MonthlyWage
    {
        public enum PayType
        {
            Hourly = 1,
            Salary = 2,
            Unknown = 3
        }

        public decimal Wages { get; set; }
        public PayType EmployeePayType { get; set; }

        public MonthlyWage()
        {
            Wages = 0.0M;
            EmployeePayType = PayType.Unknown;
        }

        public MonthlyWage(decimal wages, PayType payType)
        {
            this.Wages = wages;
            this.EmployeePayType = payType;
        }

        public override bool Equals(object obj)
        {
            var b = obj as MonthlyWage;
            if (b == null) { return false; }

            // Both fields must match; a non-MonthlyWage or null argument gives false.
            return this.EmployeePayType == b.EmployeePayType && this.Wages == b.Wages;
        }

        public override int GetHashCode()
        {
            int hashCode = -1361733277;
            hashCode = hashCode * -1521134295 + Wages.GetHashCode();
            hashCode = hashCode * -1521134295 + EmployeePayType.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Picks a result rather than adding: salary wins over hourly, either known type wins over
        /// Unknown, and two of the same known type keep the lower wage. In mixed cases an operand
        /// instance itself is returned.
        /// </summary>
        public static MonthlyWage operator +(MonthlyWage month1, MonthlyWage month2)
        {
            switch (month1.EmployeePayType)
            {
                case PayType.Hourly:
                    switch (month2.EmployeePayType)
                    {
                        case PayType.Hourly:
                            // Example: Hourly 1200 + Hourly 900 gives a new Hourly 900.
                            return new MonthlyWage(Math.Min(month1.Wages, month2.Wages), PayType.Hourly);
                        case PayType.Salary:
                            return month2;
                        case PayType.Unknown:
                        default:
                            return month1;
                    }
                case PayType.Salary:
                    switch (month2.EmployeePayType)
                    {
                        case PayType.Salary:
                            return new MonthlyWage(Math.Min(month1.Wages, month2.Wages), PayType.Salary);
                        case PayType.Hourly:
                        case PayType.Unknown:
                        default:
                            return month1;
                    }
                default:
                    // An Unknown month1 always yields month2, whatever its type.
                    return month2;
            }
        }

        public override string ToString()
        {
            return "Wage: " + Wages.ToString() + ", PayType: " + EmployeePayType.ToString();
        }
    }
}
