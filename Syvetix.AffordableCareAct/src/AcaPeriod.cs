/*
 * Models inclusive date ranges whose last day is worked out from StartDate and a unit count: pay
 * periods, months, days, or a fixed end date. Each subclass supplies two calculations: EndDate
 * counts forward from the start, and GetStartDateFromEndDate counts back from a given end.
 * LastPeriodStartDate uses the backward one to find the period just before this one. Nothing is
 * cached, so changing StartDate or the units changes EndDate, ToString and PeriodLength right
 * away. Clone copies the start, the units and WorkWeekDuration into a new instance of the same
 * subclass.
 */
using System;
using System.Linq;

namespace Syvetix.AffordableCareAct
{
    /// <summary>
    /// A date range used for measurement, administrative and stability periods.
    /// The end date is derived from the start date and the period units of each subclass.
    /// </summary>
    public abstract class AcaPeriod : ICloneable
    {
        /// <summary>
        /// Inclusive: this is the last day that still belongs to the period, and it is recomputed
        /// on every read.
        /// </summary>
        public abstract DateTime EndDate { get; }
        /// <summary>
        /// For every subclass except AcaPeriodRange, setting this also moves EndDate, because
        /// EndDate is derived from it.
        /// </summary>
        public DateTime StartDate { get; set; }
        //this is a number we plus or minus from EndDate for the most part. tied to GetStartDateFromEndDate()
        public abstract int PeriodUnits { get; set; }

        /// <summary>
        /// Works in the opposite direction to EndDate: from an inclusive end date, it returns the
        /// first day of a period with the same units that ends on that date.
        /// </summary>
        public abstract DateTime GetStartDateFromEndDate(DateTime endDate);

        public abstract object Clone();

        /// <summary>
        /// Because EndDate is inclusive, this span is one day shorter than the number of days
        /// covered. For example, 2 weekly pay periods from Jan 1 end on Jan 14, which gives 13
        /// days.
        /// </summary>
        public virtual TimeSpan PeriodLength
        {
            get
            {
                return EndDate - StartDate;
            }
        }
        //start date of the period directly before this one.
        public DateTime LastPeriodStartDate
        {
            get
            {
                // MinValue means no value was set. In that case the previous period is computed as
                // the one ending on the day before StartDate. Example: 12 months from Jan 1 2024
                // steps back from Dec 31 2023 to Jan 1 2023.
                if (this._lastPeriodStartDate == DateTime.MinValue)
                {
                    return GetStartDateFromEndDate(this.StartDate.AddDays(-1));
                }
                return this._lastPeriodStartDate; 
            }
            set
            {
                this._lastPeriodStartDate = value;
            }
        }        

        private DateTime _lastPeriodStartDate = DateTime.MinValue; 

        public override string ToString()
        {
            return string.Format("{0}-{1}", StartDate.ToShortDateString(), EndDate.ToShortDateString());
        }        
        //just a helper method for the very end of aca for setting aca rdsets
        public string ToZeroPaddedString()
        {
            // The fixed MM/dd/yyyy format pads single digits with zeros in every culture, whereas
            // ToShortDateString follows the current culture.
            return string.Format("{0}-{1}", StartDate.ToString("MM/dd/yyyy"), EndDate.ToString("MM/dd/yyyy"));
        }

        /// <summary>
        /// Defaults to 7. In this file it is only stored and copied by each Clone; no date
        /// calculation here reads it.
        /// </summary>
        private int _workWeekDuration = 7;
        public virtual int WorkWeekDuration
        {
            get
            {
                return this._workWeekDuration;
            }
            set
            {
                this._workWeekDuration = value;
            }
        }
    }

    /// <summary>
    /// A length counted in whole pay periods of 7 days (weekly) or 14 days (biweekly).
    /// </summary>
    public class AcaPeriodByPayPeriods : AcaPeriod
    {
        public AcaPeriodByPayPeriods(DateTime startDate, AcaFrequency payFrequency, int payPeriods)
        {
            this.StartDate = startDate;
            this.PayFrequency = payFrequency;
            this.PayPeriods = payPeriods;
        }

        public AcaFrequency PayFrequency { get; set; }

        public int PayPeriods { get; set; }

        public override DateTime GetStartDateFromEndDate(DateTime endDate)
        {
            if (this.PayFrequency == AcaFrequency.Weekly)
            {
                // Example: an end of Jan 14 with 2 weekly periods goes back 14 days to Dec 31,
                // then forward one day to Jan 1.
                return endDate.AddDays(-7 * this.PayPeriods).AddDays(1);
            }
            else if (this.PayFrequency == AcaFrequency.Biweekly)
            {
                return endDate.AddDays(-14 * this.PayPeriods).AddDays(1);
            }

            // Only Weekly and Biweekly are handled; any other frequency throws here.
            throw new Exception("Encountered a Aca Pay Frequency that is not valid.");
        }

        public override DateTime EndDate
        {
            get
            {
                DateTime start = this.StartDate;
                if (this.PayFrequency == AcaFrequency.Weekly)
                {
                    // Example: a start of Jan 1 with 2 weekly periods gives Jan 15, minus one day,
                    // so the period ends on Jan 14.
                    return start.AddDays(7 * this.PayPeriods).AddDays(-1);
                }
                else if (this.PayFrequency == AcaFrequency.Biweekly)
                {
                    return start.AddDays(14 * this.PayPeriods).AddDays(-1);
                }

                // Because of this, ToString and PeriodLength also throw for a frequency other than
                // Weekly or Biweekly.
                throw new Exception("Encountered a Aca Pay Frequency that is not valid.");
            }
        }

        public override int PeriodUnits
        {
            get
            {
                return this.PayPeriods;
            }
            set
            {
                this.PayPeriods = value;
            }
        }

        public override object Clone()
        {
            return new AcaPeriodByPayPeriods(this.StartDate, this.PayFrequency, this.PayPeriods) { WorkWeekDuration = this.WorkWeekDuration };
        }
    }

    /// <summary>
    /// A length counted in calendar months.
    /// </summary>
    public class AcaPeriodByMonths : AcaPeriod
    {
        public AcaPeriodByMonths(DateTime startDate, int months)
        {
            this.StartDate = startDate;
            this.Months = months;
        }

        public int Months { get; set; }

        public override int PeriodUnits
        {
            get
            {
                return this.Months;
            }
            set
            {
                this.Months = value;
            }
        }

        public override DateTime GetStartDateFromEndDate(DateTime endDate)
        {
            // Example: an end of Dec 31 2024 with 12 months goes back to Dec 31 2023, then forward
            // one day to Jan 1 2024.
            return endDate.AddMonths(-1 * this.Months).AddDays(1);
        }

        public override DateTime EndDate
        {
            get
            {
                DateTime start = this.StartDate;
                // The code shifts forward one day before adding months and back two days after.
                // Example: Jan 1 2024 with 12 months becomes Jan 2 2024, then Jan 2 2025, then Dec
                // 31 2024.
                start = start.AddDays(1);
                start = start.AddMonths(this.Months);
                return start.AddDays(-2);
            }
        }

        public override object Clone()
        {
            return new AcaPeriodByMonths(this.StartDate, this.Months) { WorkWeekDuration = this.WorkWeekDuration };
        }
    }

    /// <summary>
    /// Ends on the last day of the month reached by counting Days days from StartDate.
    /// </summary>
    public class AcaPeriodEndOfMonthAfterXDays : AcaPeriod
    {
        public AcaPeriodEndOfMonthAfterXDays(DateTime startDate, int days)
        {
            this.StartDate = startDate;
            this.Days = days;
        }

        public int Days { get; set; }

        public override int PeriodUnits
        {
            get
            {
                return this.Days;
            }
            set
            {
                this.Days = value;
            }
        }

        public override DateTime GetStartDateFromEndDate(DateTime endDate)
        {
            // Steps back by Days only and does not snap to a month boundary. Example: an end of
            // Jun 30 with 90 days goes back to Apr 1, plus one day, so the start is Apr 2.
            return endDate.AddDays(-1 * this.Days).AddDays(1);
        }

        public override DateTime EndDate
        {
            get
            {
                DateTime end = this.StartDate.AddDays(this.Days);
                // Example: Mar 15 plus 90 days is Jun 13, so the period ends on Jun 30.
                return new DateTime(end.Year, end.Month, DateTime.DaysInMonth(end.Year, end.Month));
            }
        }

        public override object Clone()
        {
            return new AcaPeriodEndOfMonthAfterXDays(this.StartDate, this.Days) { WorkWeekDuration = this.WorkWeekDuration };
        }
    }

    /// <summary>
    /// The same rule as the base class, but the end falls on the first day of the following month.
    /// </summary>
    public class AcaPeriodFirstOfMonthAfterXDays : AcaPeriodEndOfMonthAfterXDays
    {
        public AcaPeriodFirstOfMonthAfterXDays(DateTime startDate, int days) : base(startDate, days) { }

        public override DateTime EndDate
        {
            get
            {
                // Example: a base end of Jun 30 becomes Jul 1.
                return base.EndDate.AddDays(1);
            }
        }

        public override DateTime GetStartDateFromEndDate(DateTime endDate)
        {
            return endDate.AddDays(-1 * this.Days).AddDays(1);
        }

        public override object Clone()
        {
            return new AcaPeriodFirstOfMonthAfterXDays(this.StartDate, this.Days) { WorkWeekDuration = this.WorkWeekDuration };
        } 
    }

    /// <summary>
    /// Exactly Days days long, counting StartDate as the first day.
    /// </summary>
    public class AcaPeriodXDays : AcaPeriod
    {
        public AcaPeriodXDays(DateTime startDate, int days)
        {
            this.StartDate = startDate;
            this.Days = days;
        }

        public int Days { get; set; }

        public override int PeriodUnits
        {
            get
            {
                return this.Days;
            }
            set
            {
                this.Days = value;
            }
        }

        public override DateTime GetStartDateFromEndDate(DateTime endDate)
        {
            return endDate.AddDays(-1 * this.Days).AddDays(1);
        }

        public override DateTime EndDate
        {
            get
            {
                // Example: Jan 1 with 30 days ends on Jan 30.
                return this.StartDate.AddDays(this.Days).AddDays(-1);
            }
        }

        public override object Clone()
        {
            return new AcaPeriodXDays(this.StartDate, this.Days) { WorkWeekDuration = this.WorkWeekDuration };
        }
    }

    /// <summary>
    /// A range with an explicit end date rather than one derived from a unit count.
    /// </summary>
    public class AcaPeriodRange : AcaPeriod
    {
        /// <summary>
        /// The end is stored, not derived. It changes only when PeriodUnits is set, so changing
        /// StartDate alone leaves the end where it was.
        /// </summary>
        private DateTime endDate;

        public AcaPeriodRange(DateTime startDate, DateTime endDate)
        {
            this.StartDate = startDate;
            this.endDate = endDate;
        }

        public int Days { get; set; }

        public override int PeriodUnits
        {
            get
            {
                // Counts the days from the stored dates, inclusive of both ends; the Days property
                // is not read here. Example: Jan 1 to Jan 31 gives 31.
                return (this.endDate - this.StartDate).Days + 1;
            }
            set
            {
                this.Days = value;
                // Moves the end so that the range covers value days from the current StartDate.
                // Example: Jan 1 with 10 ends on Jan 10.
                this.endDate = this.StartDate.AddDays(value - 1);
            }
        }

        public override DateTime GetStartDateFromEndDate(DateTime endDate)
        {
            // Uses the current inclusive day count, so the previous range has the same length as
            // this one.
            return endDate.AddDays(-1 * this.PeriodUnits).AddDays(1);
        }

        public override DateTime EndDate
        {
            get
            {
                return this.endDate;
            }
        }

        public override object Clone()
        {
            // Passes the stored end date; the Days property is not carried into the copy.
            return new AcaPeriodRange(this.StartDate, this.EndDate) { WorkWeekDuration = this.WorkWeekDuration };
        }
    }
}
