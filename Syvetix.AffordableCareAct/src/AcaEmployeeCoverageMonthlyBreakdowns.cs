using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvetix.AffordableCareAct
{
    /// <summary>
    /// Month-by-month availability of one category of coverage for the year of an eligibility breakdown.
    /// </summary>
    public class AcaCoverageBreakdown
    {
        public AcaCoverageBreakdown(AcaCoverageBreakdownCategory category, AcaCoverageAvailability[] availabilityByMonth)
        {
            Category = category;
            AvailabilityByMonth = availabilityByMonth;
        }

        public AcaCoverageBreakdownCategory Category { get; }

        public AcaCoverageAvailability[] AvailabilityByMonth { get; }

        public AcaCoverageStatus GetStatusForMonth(int monthIndex)
        {
            switch (AvailabilityByMonth[monthIndex])
            {
                case AcaCoverageAvailability.NoCoverageRequired:
                    return AcaCoverageStatus.NoCoverageRequired;
                case AcaCoverageAvailability.NoCoverageRequiredButOffered:
                    return AcaCoverageStatus.NoCoverageRequiredButOffered;
                case AcaCoverageAvailability.CoverageOffered:
                case AcaCoverageAvailability.ExpectCoverageToBeOffered:
                    return AcaCoverageStatus.FullyCovered;
            }
            switch (Category)
            {
                case AcaCoverageBreakdownCategory.MinimumEssentialCoverageSelf:
                    return AcaCoverageStatus.SelfNotCovered;
                case AcaCoverageBreakdownCategory.MinimumEssentialCoverageDependents:
                    return AcaCoverageStatus.DependentsNotCovered;
                case AcaCoverageBreakdownCategory.MinimumEssentialCoverageSpouse:
                    return AcaCoverageStatus.SpouseNotCovered;
                case AcaCoverageBreakdownCategory.MinimumValue:
                    return AcaCoverageStatus.NoMinimumValueOffered;
                default:
                    return AcaCoverageStatus.NoAffordableOffered;
            }
        }
    }

    /// <summary>
    /// An employee's coverage for each month of a year: what had to be offered (from the full-time status
    /// and hire date) and, once coverages are applied, what was offered and enrolled in.
    /// </summary>
    public class AcaEmployeeCoverageMonthlyBreakdowns
    {
        private readonly AcaCoverageAvailability[] required = new AcaCoverageAvailability[12];

        /// <param name="expectedFullTime">Months from hire that are not full-time yet are expected to be (full-time by default group).</param>
        public AcaEmployeeCoverageMonthlyBreakdowns(AcaMonthlyEligibilityBreakdown eligibilityBreakdown, bool expectedFullTime, DateTime hireDate)
        {
            EligibilityBreakdown = eligibilityBreakdown;
            HireDate = hireDate;
            for (int i = 0; i < 12; i++)
            {
                bool employed = hireDate < new DateTime(eligibilityBreakdown.Year, i + 1, 1).AddMonths(1);
                bool fullTime = employed && eligibilityBreakdown.FullYearFullTimeStatus[i];
                required[i] = fullTime ? AcaCoverageAvailability.CoverageNotOffered
                    : employed && expectedFullTime ? AcaCoverageAvailability.ExpectCoverageNotToBeOffered : AcaCoverageAvailability.NoCoverageRequired;
                SafeHarborMonthlyBreakdown[i] = !employed ? AcaSafeHarbor.NotEmployed : required[i] == AcaCoverageAvailability.NoCoverageRequired ? AcaSafeHarbor.NotFullTime : AcaSafeHarbor.None;
            }
            MinimumEssentialCoverageSelfBreakdown = NewBreakdown(AcaCoverageBreakdownCategory.MinimumEssentialCoverageSelf);
            MinimumEssentialCoverageDependentsBreakdown = NewBreakdown(AcaCoverageBreakdownCategory.MinimumEssentialCoverageDependents);
            MinimumEssentialCoverageSpouseBreakdown = NewBreakdown(AcaCoverageBreakdownCategory.MinimumEssentialCoverageSpouse);
            MinimumValueBreakdown = NewBreakdown(AcaCoverageBreakdownCategory.MinimumValue);
            AffordableMinimumValueBreakdown = NewBreakdown(AcaCoverageBreakdownCategory.AffordableMinimumValue);
            SafeHarborCoverageAvailabilityBreakdown = AffordableMinimumValueBreakdown.AvailabilityByMonth.ToList();
        }

        private AcaCoverageBreakdown NewBreakdown(AcaCoverageBreakdownCategory category)
        {
            return new AcaCoverageBreakdown(category, (AcaCoverageAvailability[])required.Clone());
        }

        public AcaMonthlyEligibilityBreakdown EligibilityBreakdown { get; }
        public DateTime HireDate { get; }

        public AcaCoverageBreakdown MinimumEssentialCoverageSelfBreakdown { get; }
        public AcaCoverageBreakdown MinimumEssentialCoverageDependentsBreakdown { get; }
        public AcaCoverageBreakdown MinimumEssentialCoverageSpouseBreakdown { get; }
        public AcaCoverageBreakdown MinimumValueBreakdown { get; }
        public AcaCoverageBreakdown AffordableMinimumValueBreakdown { get; }

        public bool[] EnrolledInMecBreakdown { get; } = new bool[12];
        public bool[] NonFullTimeEnrolledInSelfInsuredMec { get; } = new bool[12];
        public bool[] SpousalCoverageOffered { get; } = new bool[12];
        public AcaSafeHarbor[] SafeHarborMonthlyBreakdown { get; } = new AcaSafeHarbor[12];
        public List<AcaCoverageAvailability> SafeHarborCoverageAvailabilityBreakdown { get; set; }

        /// <summary>
        /// Marks, month by month, what the active coverages offer and whether the employee enrolled in them.
        /// Minimum value coverage is affordable when its lowest monthly employee-only cost is within maximumAffordablePrice.
        /// </summary>
        internal void ApplyCoverages(List<EmployeeCoverageInformation> coverages, decimal[] lowestMinimumValueCost, decimal maximumAffordablePrice)
        {
            int year = EligibilityBreakdown.Year;
            for (int i = 0; i < 12; i++)
            {
                var offered = coverages.Where(c => EmployeeCoverageCollection.IsActiveInMonth(c, year, i) && c.Coverage.ProvidesMinimumEssentialCoverage).ToList();
                bool minimumValue = offered.Any(c => c.Coverage.ProvidesMinimumValue);
                Offer(MinimumEssentialCoverageSelfBreakdown, i, offered.Any());
                Offer(MinimumEssentialCoverageDependentsBreakdown, i, offered.Any(c => c.Coverage.DoesCover(CoverageCategory.EmployeeChildren)));
                Offer(MinimumEssentialCoverageSpouseBreakdown, i, offered.Any(c => c.Coverage.DoesCover(CoverageCategory.EmployeeSpouse)));
                Offer(MinimumValueBreakdown, i, minimumValue);
                Offer(AffordableMinimumValueBreakdown, i, minimumValue && lowestMinimumValueCost[i] <= maximumAffordablePrice);
                SpousalCoverageOffered[i] = offered.Any(c => c.Coverage.IsSpousalOffered);
                EnrolledInMecBreakdown[i] = offered.Any(c => c.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled);
                NonFullTimeEnrolledInSelfInsuredMec[i] = !EligibilityBreakdown.FullYearFullTimeStatus[i]
                    && offered.Any(c => c.EnrollmentOption == AcaCoverageEnrollmentOption.Enrolled && c.Coverage.IsSelfInsuredCoverage);
            }
            SafeHarborCoverageAvailabilityBreakdown = AffordableMinimumValueBreakdown.AvailabilityByMonth.ToList();
        }

        private void Offer(AcaCoverageBreakdown breakdown, int monthIndex, bool offered)
        {
            var availability = required[monthIndex];
            if (offered)
            {
                availability = availability == AcaCoverageAvailability.NoCoverageRequired ? AcaCoverageAvailability.NoCoverageRequiredButOffered
                    : availability == AcaCoverageAvailability.ExpectCoverageNotToBeOffered ? AcaCoverageAvailability.ExpectCoverageToBeOffered : AcaCoverageAvailability.CoverageOffered;
            }
            breakdown.AvailabilityByMonth[monthIndex] = availability;
        }

        /// <summary>
        /// Every status any category has in any month.
        /// </summary>
        internal List<AcaCoverageStatus> Statuses()
        {
            var categories = new[] { MinimumEssentialCoverageSelfBreakdown, MinimumEssentialCoverageDependentsBreakdown, MinimumEssentialCoverageSpouseBreakdown, MinimumValueBreakdown, AffordableMinimumValueBreakdown };
            return categories.SelectMany(b => Enumerable.Range(0, 12).Select(b.GetStatusForMonth)).Distinct().ToList();
        }
    }
}
