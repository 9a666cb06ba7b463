/*
 * Holds one ACA measurement-period group: the work states, unions and employment groups (with
 * "Any" as a wildcard) and the salaried status that select employees. It also holds four AcaPeriod
 * values, whose setters check lengths or units. IsGroupMember matches an employee's attributes
 * against the selector lists, and CompareTo orders groups by work states, then unions, then
 * salaried status; Equals builds on CompareTo. MostRecentlyCompletedMeasurementPeriod,
 * MoveGroupToNextPeriod and MeasurementPeriodSchedule walk the periods through time by rewriting
 * StartDate on the held period objects, chaining measurement, administrative and stability periods
 * end to start. Set MeasurementPeriod before the stability periods so that their unit comparison
 * against it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Syvetix.AffordableCareAct
{
    public class AcaMeasurementPeriodGroup : IComparable<AcaMeasurementPeriodGroup>
    {
        /// <summary>
        /// Backing list, created empty on first read so the getter never returns null; the setter
        /// can still store null, which the next read replaces with a new empty list.
        /// </summary>
        private List<String> _workLocationStates = null;
        public List<String> WorkLocationStates
        {
            get
            {
                if (_workLocationStates == null)
                {
                    _workLocationStates = new List<String>();
                }
                return _workLocationStates;
            }
            set
            {
                _workLocationStates = value;
                // The list passed in is kept, not copied, so if it holds "Any" that same list is
                // cut down to the single entry "Any": ["CA","Any"] becomes ["Any"], and the
                // caller's list shows the change.
                if (_workLocationStates != null && _workLocationStates.Contains("Any"))
                {
                    _workLocationStates.Clear();
                    _workLocationStates.Add("Any");
                }
            }
        }


        /// <summary>
        /// Same lazy creation and "Any" collapse as WorkLocationStates.
        /// </summary>
        private List<String> _unions = null;
        public List<string> Unions
        {
            get 
            {
                if (_unions == null)
                {
                    _unions = new List<String>();
                }
                return _unions; 
            }
            set 
            {
                _unions = value;
                if (_unions != null && _unions.Contains("Any"))
                {
                    _unions.Clear();
                    _unions.Add("Any");
                }
            }
        }

        /// <summary>
        /// Same lazy creation and "Any" collapse as WorkLocationStates; this list feeds
        /// IsGroupMember but not the ordering or the identifier text.
        /// </summary>
        private List<String> _employmentGroups = null;
        public List<string> EmploymentGroups
        {
            get 
            { 
                if (_employmentGroups == null)
                {
                    _employmentGroups = new List<String>();
                }
                return _employmentGroups; 
            }
            set 
            {
                _employmentGroups = value;
                if (_employmentGroups != null && _employmentGroups.Contains("Any"))
                {
                    _employmentGroups.Clear();
                    _employmentGroups.Add("Any");
                }
            }
        }
        
        public AcaSalariedStatus SalariedStatus { get; set; }

        public DayOfWeek FirstDayOfWeek { get; set; }

        public void SetFirstDayOfWeekFromString(String dayOfWeek)
        {
            DayOfWeek result = DayOfWeek.Sunday;
            // Enum parsing is tried first: exact names such as "Monday" and numeric strings such
            // as "1" (Monday) succeed here, and the name match is case-sensitive, so "monday"
            // falls through.
            if (DayOfWeek.TryParse(dayOfWeek, out result))
            {
                FirstDayOfWeek = result;
                return;
            }
            else if ((dayOfWeek = dayOfWeek.Trim().ToLower()) == "monday")
            {
                FirstDayOfWeek = DayOfWeek.Monday;
                return;
            }
            else if (dayOfWeek == "tuesday")
            {
                FirstDayOfWeek = DayOfWeek.Tuesday;
                return;
            }
            else if (dayOfWeek == "wednesday")
            {
                FirstDayOfWeek = DayOfWeek.Wednesday;
                return;
            }
            else if (dayOfWeek == "thursday")
            {
                FirstDayOfWeek = DayOfWeek.Thursday;
                return;
            }
            else if (dayOfWeek == "friday")
            {
                FirstDayOfWeek = DayOfWeek.Friday;
                return;
            }
            else if (dayOfWeek == "saturday")
            {
                FirstDayOfWeek = DayOfWeek.Saturday;
                return;
            }
            else if (dayOfWeek == "sunday")
            {
                FirstDayOfWeek = DayOfWeek.Sunday;
                return;
            }
        }


        private AcaPeriod _measurementPeriod = null;
        public AcaPeriod MeasurementPeriod
        {
            get
            {
                return _measurementPeriod;
            }
            set
            {
                Boolean isLeapYear = false;
                // Steps month by month from the start until a February is reached or the end date
                // is passed, and only that first February is checked for a leap year. For
                // 2024-01-01 to 2024-12-31 the walk reaches 2024-02-01, a leap year, so up to 366
                // days are allowed.
                DateTime tempDate = value.StartDate;
                while (tempDate.Month != 2 && tempDate < value.EndDate)
                {
                    tempDate = tempDate.AddMonths(1);
                }
                if (tempDate.Month == 2 && DateTime.IsLeapYear(tempDate.Year))
                {
                    isLeapYear = true;
                }


                // The bounds are whole days of PeriodLength: under 83 fails as shorter than three
                // months, and over 365 (366 with a leap February) fails. A rejected value leaves
                // the previous period in place, and the exception propagates out of any
                // constructor that set it.
                if (value.PeriodLength.Days < 83)
                {
                    throw new Exception("The measurement period must be greater than or equal to 3 months.");
                }
                else if (value.PeriodLength.Days > 365 + (isLeapYear ? 1 : 0))
                {
                    throw new Exception("The measurement period must be less than or equal to 1 year.");
                }
                else
                {
                    _measurementPeriod = value;
                }
            }
        }

        private AcaPeriod _stabilityPeriodForFullTimeStatus = null;
        public AcaPeriod StabilityPeriodForFullTimeStatus
        {
            get
            {
                return _stabilityPeriodForFullTimeStatus;
            }
            set
            {
                Boolean isLeapYear = false;
                // Same leap-February scan as MeasurementPeriod; here a leap February raises the
                // 168-day minimum to 169.
                DateTime tempDate = value.StartDate;
                while (tempDate.Month != 2 && tempDate < value.EndDate)
                {
                    tempDate = tempDate.AddMonths(1);
                }
                if (tempDate.Month == 2 && DateTime.IsLeapYear(tempDate.Year))
                {
                    isLeapYear = true;
                }

                if (value.PeriodLength.Days < 168 + (isLeapYear ? 1 : 0))
                {
                    throw new Exception("The stability period for full time employees must be greater than or equal to 6 months.");
                }
                else if (MeasurementPeriod != null && value.PeriodUnits < MeasurementPeriod.PeriodUnits)
                {
                    throw new Exception("The stability period for full time employees must be greater than or equal to the Measurement Period.");
                }
                else
                {
                    _stabilityPeriodForFullTimeStatus = value;
                }
            }
        }

        private AcaPeriod _stabilityPeriodForNonFullTimeStatus = null;
        public AcaPeriod StabilityPeriodForNonFullTimeStatus
        {
            get
            {
                return _stabilityPeriodForNonFullTimeStatus;
            }
            set
            {
                // There is no length bound here, only the unit comparison, which is skipped while
                // MeasurementPeriod is null.
                if (MeasurementPeriod != null && value.PeriodUnits < MeasurementPeriod.PeriodUnits)
                {
                    throw new Exception("The stability period for non full time employees must be greater than or equal to the Measurement Period.");
                }
                else
                {
                    _stabilityPeriodForNonFullTimeStatus = value;
                }
            }
        }

        private AcaPeriod _administrativePeriod = null;
        public AcaPeriod AdministrativePeriod
        {
            get
            {
                return _administrativePeriod;
            }
            set
            {
                // The limit applies to the whole period length in days; exactly 90 passes.
                if (value.PeriodLength.Days > 90)
                {
                    throw new Exception("The Administrative Period cannot be greater than 90 days.");
                }
                else
                {
                    _administrativePeriod = value;
                }
            }
        }

        /// <summary>
        /// Each constructor starts this as an empty list; in this class only its Count is read, in
        /// ToString.
        /// </summary>
        public List<AcaEmployee> Employees { get; set; }

        /// <summary>
        /// Leaves all four periods null. MeasurementPeriod must be assigned before
        /// MostRecentlyCompletedMeasurementPeriod is called, and all four before
        /// MoveGroupToNextPeriod or MeasurementPeriodSchedule.
        /// </summary>
        public AcaMeasurementPeriodGroup()
        {
            SalariedStatus = AcaSalariedStatus.Unknown;
            FirstDayOfWeek = DayOfWeek.Sunday;
            Employees = new List<AcaEmployee>();
        }

        public AcaMeasurementPeriodGroup(AcaPeriod measurementPeriod, AcaPeriod stabilityPeriodForFullTimeStatus, AcaPeriod stabilityPeriodForNonFullTimeStatus, AcaPeriod administrativePeriod)
        {
            SalariedStatus = AcaSalariedStatus.Unknown;
            FirstDayOfWeek = DayOfWeek.Sunday;
            Employees = new List<AcaEmployee>();
            // The measurement period is assigned first so that both stability setters can compare
            // their units against it; any setter may throw, which fails construction.
            MeasurementPeriod = measurementPeriod;
            StabilityPeriodForFullTimeStatus = stabilityPeriodForFullTimeStatus;
            StabilityPeriodForNonFullTimeStatus = stabilityPeriodForNonFullTimeStatus;
            AdministrativePeriod = administrativePeriod;
        }

        public AcaMeasurementPeriodGroup(List<string> workLocationStates, List<string> unions, List<String> employmentGroups, AcaSalariedStatus salariedStatus, AcaPeriod measurementPeriod, AcaPeriod stabilityPeriodForFullTimeStatus, AcaPeriod stabilityPeriodForNonFullTimeStatus, AcaPeriod administrativePeriod)
        {
            // Going through the setters applies the "Any" collapse; a null list is stored and
            // later read back as a new empty list.
            WorkLocationStates = workLocationStates;
            Unions = unions;
            EmploymentGroups = employmentGroups;
            SalariedStatus = salariedStatus;
            FirstDayOfWeek = DayOfWeek.Sunday;
            Employees = new List<AcaEmployee>();
            MeasurementPeriod = measurementPeriod;
            StabilityPeriodForFullTimeStatus = stabilityPeriodForFullTimeStatus;
            StabilityPeriodForNonFullTimeStatus = stabilityPeriodForNonFullTimeStatus;
            AdministrativePeriod = administrativePeriod;
        }

        public void AddWorkLocationState(String workState)
        {
            // Adding "Any" wipes the specific states and leaves just "Any". A later specific state
            // is appended after it, for example ["Any","CA"], and IsGroupMember still treats that
            // list as matching everything. Duplicates are skipped with a case-sensitive match.
            if (workState == "Any")
            {
                WorkLocationStates.Clear();
            }
            if (!WorkLocationStates.Contains(workState))
            {
                WorkLocationStates.Add(workState);
            }
        }

        public void AddUnion(String union)
        {
            // Same rules as AddWorkLocationState, applied to unions.
            if (union == "Any")
            {
                Unions.Clear();
            }
            if (!Unions.Contains(union))
            {
                Unions.Add(union);
            }
        }

        public void AddEmploymentGroup(String employmentGroup)
        {
            // Same rules as AddWorkLocationState, applied to employment groups.
            if (employmentGroup == "Any")
            {
                EmploymentGroups.Clear();
            }
            if (!EmploymentGroups.Contains(employmentGroup))
            {
                EmploymentGroups.Add(employmentGroup);
            }
        }

        /// <summary>
        /// Text key of the selector fields in their stored order, with an Unknown salaried status
        /// printed as "Any" and employment groups left out. For example, states ["CA"], unions
        /// ["Any"] and Unknown give S:CA U:'Any' SS:'Any'.
        /// </summary>
        private String UniqueIdentifier
        {
            get
            {
                return String.Format("S:{0} U:'{1}' SS:'{2}'",
                    String.Join(",", WorkLocationStates.ToArray()),
                    String.Join(",", Unions.ToArray()),
                    SalariedStatus == AcaSalariedStatus.Unknown ? "Any" : SalariedStatus.ToString());
            }
        }

        /// <summary>
        /// Appends the employee count and each period's own text, or "Not Set" for a period that is
        /// null.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} E:{1} MP:{2} SPFT:{3} SPNFT:{4} AP:{5}", 
                UniqueIdentifier, 
                Employees.Count,
                MeasurementPeriod == null ? "Not Set" : MeasurementPeriod.ToString(),
                StabilityPeriodForFullTimeStatus == null ? "Not Set" : StabilityPeriodForFullTimeStatus.ToString(),
                StabilityPeriodForNonFullTimeStatus == null ? "Not Set" : StabilityPeriodForNonFullTimeStatus.ToString(),
                AdministrativePeriod == null ? "Not Set" : AdministrativePeriod.ToString());
        }

        public override bool Equals(object obj)
        {
            // Equality means CompareTo returns zero, so only work states, unions and salaried
            // status count; employment groups, periods and employees are ignored.
            if (obj is AcaMeasurementPeriodGroup)
            {
                return CompareTo((AcaMeasurementPeriodGroup)obj) == 0;
            }
            return false;           
        }

        public override int GetHashCode()
        {
            // Hashes the distinct, ordinally sorted states and unions together with the status, so
            // list order doesn't change the hash: ["NV","CA"] and ["CA","NV"] both give S:CA,NV.
            return String.Format("S:{0} U:{1} SS:{2}",
                String.Join(",", WorkLocationStates.Distinct().OrderBy(s => s, StringComparer.Ordinal).ToArray()),
                String.Join(",", Unions.Distinct().OrderBy(s => s, StringComparer.Ordinal).ToArray()),
                SalariedStatus).GetHashCode();
        }

        /// <summary>
        /// All three lists must match. A list holding exactly "Any" (case-sensitive) accepts any
        /// value; otherwise the argument is compared ignoring case. Groups ["Hourly"], unions
        /// ["Any"] and states ["CA","NV"] accept ("hourly", "Local 1", "nv"). An empty list matches
        /// nothing, so the result is then false.
        /// </summary>
        public bool IsGroupMember(String employmentGroup, String union, String workState)
        {
            bool employemntGroupIsMember = EmploymentGroups.Contains("Any") ? true : EmploymentGroups.Select(e => e.ToLower()).ToList().Contains(employmentGroup.ToLower());
            bool unionIsMember = Unions.Contains("Any") ? true : Unions.Select(e => e.ToLower()).ToList().Contains(union.ToLower());
            bool workStateIsMember = WorkLocationStates.Contains("Any") ? true : WorkLocationStates.Select(e => e.ToLower()).ToList().Contains(workState.ToLower());
            return employemntGroupIsMember && unionIsMember && workStateIsMember;
        }

        public AcaPeriod MostRecentlyCompletedMeasurementPeriod()
        {
            // Works on a clone instead of MeasurementPeriod itself.
            AcaPeriod acaPeriod = (AcaPeriod)MeasurementPeriod.Clone();
            if (MeasurementPeriod.EndDate > DateTime.Now)
            {
                do
                {
                    // Moves back one period by adding a day, subtracting PeriodUnits months and
                    // subtracting the day again, which keeps a month-end start at month end. For a
                    // 12-unit period starting 2025-02-28 this gives 2025-03-01, then 2024-03-01,
                    // then 2024-02-29. It repeats until the clone's EndDate is before now.
                    acaPeriod.StartDate = acaPeriod.StartDate.AddDays(1).AddMonths(-1 * acaPeriod.PeriodUnits).AddDays(-1);
                } while (acaPeriod.EndDate >= DateTime.Now);
            }
            else
            {
                // The period has already ended, so this walks forward through back-to-back
                // periods, each starting the day after the previous end. It keeps the last one
                // whose successor has not ended by now; if the very next period is still running,
                // the current measurement period is returned.
                AcaPeriod tempPeriod = (AcaPeriod)MeasurementPeriod.Clone();
                do
                {
                    acaPeriod = (AcaPeriod)tempPeriod.Clone();
                    tempPeriod.StartDate = tempPeriod.EndDate.AddDays(1);
                } while (tempPeriod.EndDate <= DateTime.Now);
            }
            return acaPeriod;
        }

        public Boolean MoveGroupToNextPeriod(DateTime dontShiftPastThisDate)
        {
            // The candidate start is the day after the current measurement end; if that is on or
            // after the cutoff, nothing is changed and false is returned.
            AcaPeriod acaPeriod = (AcaPeriod)MeasurementPeriod.Clone();
            acaPeriod.StartDate = MeasurementPeriod.EndDate.AddDays(1);
            if (acaPeriod.StartDate >= dontShiftPastThisDate)
            {
                return false;
            }
            // Order matters here: the administrative start uses the measurement EndDate just
            // moved, and both stability starts use the administrative EndDate. These writes change
            // StartDate on the held objects, so the property setters' checks don't run.
            MeasurementPeriod.StartDate = MeasurementPeriod.EndDate.AddDays(1);
            AdministrativePeriod.StartDate = MeasurementPeriod.EndDate.AddDays(1);
            StabilityPeriodForFullTimeStatus.StartDate = AdministrativePeriod.EndDate.AddDays(1);
            StabilityPeriodForNonFullTimeStatus.StartDate = AdministrativePeriod.EndDate.AddDays(1);
            return true;
        }

        public DataTable MeasurementPeriodSchedule(DateTime startDate, int scheduleLengthInYears)
        {
            DataTable schedule = new DataTable();
            schedule.Columns.Add("Measurement Period");
            schedule.Columns.Add("Administrative Period");
            schedule.Columns.Add("Full Time Stability Period");
            schedule.Columns.Add("Non-Full Time Stability Period");


            // The window is measured from the first start, and startDate then serves as the loop
            // cursor.
            DateTime endDate = startDate.AddYears(scheduleLengthInYears);

            // The current starts are saved because the loop rewrites the held periods in place,
            // and they are put back once the loop ends.
            DateTime savedMPStartDate = MeasurementPeriod.StartDate;
            DateTime savedAPStartDate = AdministrativePeriod.StartDate;
            DateTime savedSPFTStartDate = StabilityPeriodForFullTimeStatus.StartDate;
            DateTime savedSPNFTStartDate = StabilityPeriodForNonFullTimeStatus.StartDate;


            // Each row chains the measurement period, then the administrative period, then both
            // stability periods starting the day after the administrative end. The next
            // measurement starts where this administrative period starts, so a 12-month period
            // from 2025-01-01 over 2 years yields rows for 2025-01-01 and 2026-01-01. A length of
            // zero or less gives columns but no rows.
            while (startDate < endDate)
            {
                MeasurementPeriod.StartDate = startDate;
                AdministrativePeriod.StartDate = MeasurementPeriod.EndDate.AddDays(1);
                StabilityPeriodForFullTimeStatus.StartDate = AdministrativePeriod.EndDate.AddDays(1);
                StabilityPeriodForNonFullTimeStatus.StartDate = AdministrativePeriod.EndDate.AddDays(1);

                DataRow row = schedule.NewRow();
                row["Measurement Period"] = MeasurementPeriod.ToString();
                row["Administrative Period"] = AdministrativePeriod.ToString();
                row["Full Time Stability Period"] = StabilityPeriodForFullTimeStatus.ToString();
                row["Non-Full Time Stability Period"] = StabilityPeriodForNonFullTimeStatus.ToString();

                schedule.Rows.Add(row);

                startDate = AdministrativePeriod.StartDate;
            }

            MeasurementPeriod.StartDate = savedMPStartDate;
            AdministrativePeriod.StartDate = savedAPStartDate;
            StabilityPeriodForFullTimeStatus.StartDate = savedSPFTStartDate;
            StabilityPeriodForNonFullTimeStatus.StartDate = savedSPNFTStartDate;

            return schedule;
        }

        #region IComparable<AcaMeasurementPeriodGroup> Members

        /// <summary>
        /// The sort key is work states, then unions, then salaried status; employment groups and
        /// periods play no part. Two lists count as the same when their counts match and every
        /// entry of this list appears in the other, compared case-sensitively.
        /// </summary>
        public int CompareTo(AcaMeasurementPeriodGroup other)
        {
            if (WorkLocationStates.Count == other.WorkLocationStates.Count && WorkLocationStates.ToArray().Except(other.WorkLocationStates.ToArray()).Count() == 0)
            {
                if (Unions.Count == other.Unions.Count && Unions.ToArray().Except(other.Unions.ToArray()).Count() == 0)
                {
                    if (SalariedStatus == other.SalariedStatus)
                    {
                        return 0;
                    }
                    else
                    {
                        // The statuses differ, so enum order decides.
                        return SalariedStatus.CompareTo(other.SalariedStatus);
                    }
                }
                else
                {
                    // The unions differ: a list holding "Any" sorts first, then fewer unions sort
                    // first, and equal-sized lists go to CompareSets.
                    if (Unions.Contains("Any"))
                    {
                        return -1;
                    }
                    else if (other.Unions.Contains("Any"))
                    {
                        return 1;
                    }
                    else if (Unions.Count == other.Unions.Count)
                    {
                        return CompareSets(Unions, other.Unions);
                    }
                    else
                    {
                        return Unions.Count.CompareTo(other.Unions.Count);
                    }
                }
            }
            else
            {
                // Same tie-break for differing work states: ["Any"] before ["CA"], ["CA"] before
                // ["CA","NV"], and ["CA","NV"] before ["CA","TX"] by way of CompareSets.
                if (WorkLocationStates.Contains("Any"))
                {
                    return -1;
                }
                else if (other.WorkLocationStates.Contains("Any"))
                {
                    return 1;
                }
                else if (WorkLocationStates.Count == other.WorkLocationStates.Count)
                {
                    return CompareSets(WorkLocationStates, other.WorkLocationStates);
                }
                else
                {
                    return WorkLocationStates.Count.CompareTo(other.WorkLocationStates.Count);
                }
            }
        }

        /// <summary>
        /// Compares de-duplicated, ordinally sorted copies entry by entry and returns the first
        /// nonzero String.CompareOrdinal result, which can be any signed value, not just -1 or 1.
        /// If one list is a prefix of the other, the shorter sorts first. ["NV","CA"] against
        /// ["TX","CA"] sorts to CA,NV and CA,TX and compares N with T, giving a negative result.
        /// </summary>
        private static int CompareSets(List<String> a, List<String> b)
        {
            String[] x = a.Distinct().OrderBy(s => s, StringComparer.Ordinal).ToArray();
            String[] y = b.Distinct().OrderBy(s => s, StringComparer.Ordinal).ToArray();
            for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
            {
                int c = String.CompareOrdinal(x[i], y[i]);
                if (c != 0)
                {
                    return c;
                }
            }
            return x.Length.CompareTo(y.Length);
        }

        #endregion
    }
}
