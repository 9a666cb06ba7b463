using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.AffordableCareAct
{
    /// <summary>
    /// The coverages offered to an employee for a year, and the monthly coverage status they give.
    /// Setting <see cref="FullYearMonthlyBreakdown"/> applies <see cref="Coverages"/> to it (against
    /// <see cref="MaximumAffordablePrice"/>) and fills <see cref="CompleteCoverageStatus"/>.
    /// </summary>
    public class EmployeeCoverageCollection
    {
        private static readonly DateTime NoEndDate = new DateTime(1900, 1, 1);
        private AcaEmployeeCoverageMonthlyBreakdowns fullYearMonthlyBreakdown;

        public int Year { get; set; } = DateTime.Now.Year;
        public List<EmployeeCoverageInformation> Coverages { get; set; } = new List<EmployeeCoverageInformation>();
        public List<AcaCoverageStatus> CompleteCoverageStatus { get; set; } = new List<AcaCoverageStatus>();
        public string[] CompanyReportingCoverageByMonth { get; set; }
        public decimal MaximumAffordablePrice { get; set; }
        public int DaysAfterHireOffered { get; set; } = -1;
        public bool PreLimitedNonAssessOffered { get; set; }

        public AcaEmployeeCoverageMonthlyBreakdowns FullYearMonthlyBreakdown
        {
            get { return fullYearMonthlyBreakdown; }
            set
            {
                fullYearMonthlyBreakdown = value;
                if (value == null) { return; }
                Year = value.EligibilityBreakdown.Year;
                value.ApplyCoverages(Coverages, LowestEmployeeCostPerMonthThatProvidesMinimumValue, MaximumAffordablePrice);
                CompleteCoverageStatus = value.Statuses();
            }
        }

        public bool WasNonFullTimeEnrolledInSelfInsuredCoverage
        {
            get { return FullYearMonthlyBreakdown != null && FullYearMonthlyBreakdown.NonFullTimeEnrolledInSelfInsuredMec.Any(x => x); }
        }

        /// <summary>
        /// For each month of <see cref="Year"/>, the lowest monthly employee-only cost of the active minimum value coverages (0 when none).
        /// </summary>
        public decimal[] LowestEmployeeCostPerMonthThatProvidesMinimumValue
        {
            get
            {
                return Enumerable.Range(0, 12).Select(i => Coverages.Where(c => c.Coverage.ProvidesMinimumValue && IsActiveInMonth(c, Year, i))
                    .Select(c => MonthlyEmployeeOnlyCost(c, new DateTime(Year, i + 1, 1))).DefaultIfEmpty(0m).Min()).ToArray();
            }
        }

        /// <summary>
        /// The employee-only price in force on the date: the plan's historical price, else the coverage's own cost
        /// for an employee-only coverage, else the employee-only plan's default cost.
        /// </summary>
        private static decimal MonthlyEmployeeOnlyCost(EmployeeCoverageInformation c, DateTime date)
        {
            var employeeOnly = c.Coverage.EmployeeOnlyGroupCoverage ?? c.Coverage;
            if (employeeOnly.HistoricalDefaultEEOnlyPrice != null && employeeOnly.HistoricalDefaultEEOnlyPrice.HasRange(date))
            {
                return employeeOnly.HistoricalDefaultEEOnlyPrice.Get(date);
            }
            return c.CoverageCategory == CoverageCategory.EmployeeOnly ? c.MonthlyEmployeeCost : employeeOnly.MonthlyDefaultEmployeeCostFromGP;
        }

        internal static bool IsActiveInMonth(EmployeeCoverageInformation c, int year, int monthIndex)
        {
            var monthStart = new DateTime(year, monthIndex + 1, 1);
            return c.Active && c.CoverageStartDate < monthStart.AddMonths(1) && (c.CoverageEndDate == NoEndDate || c.CoverageEndDate >= monthStart);
        }

        public EmployeeCoverageCollection Clone()
        {
            return new EmployeeCoverageCollection
            {
                Year = Year,
                Coverages = Coverages.Select(c => c.Clone()).ToList(),
                CompleteCoverageStatus = CompleteCoverageStatus.ToList(),
                fullYearMonthlyBreakdown = fullYearMonthlyBreakdown,
                CompanyReportingCoverageByMonth = CompanyReportingCoverageByMonth,
                MaximumAffordablePrice = MaximumAffordablePrice,
                DaysAfterHireOffered = DaysAfterHireOffered,
                PreLimitedNonAssessOffered = PreLimitedNonAssessOffered
            };
        }
    }
}
