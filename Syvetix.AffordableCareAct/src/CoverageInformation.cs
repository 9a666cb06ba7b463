/*
 * Models one benefit coverage offering and works out its annual and monthly employee cost from a
 * per-period price and frequency. Coverages are grouped around an employee-only offering.
 * MapThisCoverageToAssociatedCoverages is run over the full set of offerings: it gathers the
 * categories of the other offerings in the same group into a per-instance list and copies the
 * minimum-coverage flags from the employee-only offering. DoesCover then reads that list to answer
 * which family members the group covers. Instances compare, sort and test equality by their code,
 * category, source and plan group fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvetix.TimeTools;

namespace Syvetix.AffordableCareAct
{
    public class CoverageInformation : IComparable<CoverageInformation>
    {
        public CoverageInformation()
        {
        }

        public string Code { get; set; }
        public string Description { get; set; }
        public string PlanGroupID { get; set; }
        public string SourceID { get; set; }

        public DateTime DefaultStartDate { get; set; }
        public DateTime DefaultEndDate { get; set; }

        public decimal DefaultEmployeeCost { get; set; }
        public decimal DefaultEmployerCost { get; set; }

        public AcaFrequency DefaultFrequency { get; set; }
        public int WaitingPeriod { get; set; }
        public bool DeleteOnSave { get; set; }

        public bool IsValidSetup
        {
            get { return EmployeeOnlyGroupCoverage != null; }
        }

        /// <summary>
        /// Multiplies the per-period cost by the periods in a year, falling back to
        /// DefaultEmployeeCost when no cost is passed. For example, Monthly 100 gives 1200, and
        /// Weekly 50 gives 2400 with the flag off (48 weeks) or 2600 with it on (52). Any frequency
        /// not listed here returns the cost unchanged.
        /// </summary>
        public decimal AnnualEmployeeCost(decimal? cost = null)
        {
            if (cost == null)
            {
                cost = DefaultEmployeeCost;
            }

            switch (DefaultFrequency)
            {
                case AcaFrequency.Biweekly:
                    cost = cost*(UseHigherNumberOfWeeksForCalculatingCost ? 26 : 24);
                    break;
                case AcaFrequency.DailyMisc:
                    cost = cost*365;
                    break;
                case AcaFrequency.Monthly:
                    cost = cost*12;
                    break;
                case AcaFrequency.Quarterly:
                    cost = cost*4;
                    break;
                case AcaFrequency.SemiAnnually:
                    cost = cost*2;
                    break;
                case AcaFrequency.SemiMonthly:
                    cost = cost*24;
                    break;
                case AcaFrequency.Weekly:
                    cost = cost*(UseHigherNumberOfWeeksForCalculatingCost ? 52 : 48);
                    break;
            }

            return (decimal)cost;
        }

        public decimal MonthlyDefaultEmployeeCostFromGP
        {
            // Biweekly 100 with the higher week count gives 2600 / 12, about 216.67.
            get { return AnnualEmployeeCost()/12; }
        }

        /// <summary>
        /// Gets/sets the Employee Only offering that corresponds to this coverage offering.
        /// </summary>
        public CoverageInformation EmployeeOnlyGroupCoverage
        {
            // An employee-only coverage is its own group head, so the stored link is ignored for
            // that category.
            get { return Category == CoverageCategory.EmployeeOnly ? this : employeeOnlyGroupCode; }
            set 
            { 
                // A value equal to this coverage on category, code, source and plan group is not
                // stored. A null value is stored, which leaves IsValidSetup false for
                // non-employee-only categories.
                if (!Equals(value))
                    employeeOnlyGroupCode = value;
            }
        }

        public bool DoesCover(CoverageCategory category)
        {
            // Adding the own category first means the list is never empty here, so the
            // EmployeeOnly case answers true.
            AddAssociatedCoverageCategory(Category);
            
            switch (category)
            {
                case CoverageCategory.EmployeeOnly:
                    return AssociatedCoverages.Any();
                // Family coverage also counts as covering children and spouse in the two cases
                // below.
                case CoverageCategory.EmployeeFamily:
                    return AssociatedCoverages.Contains(CoverageCategory.EmployeeFamily);
                case CoverageCategory.EmployeeChildren:
                    return
                        AssociatedCoverages.Any(
                            x => x == CoverageCategory.EmployeeChildren || x == CoverageCategory.EmployeeFamily);
                case CoverageCategory.EmployeeSpouse:
                    return
                        AssociatedCoverages.Any(
                            x => x == CoverageCategory.EmployeeSpouse || x == CoverageCategory.EmployeeFamily);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Distinct categories offered within this coverage's employee-only group. Kept free of
        /// duplicates by AddAssociatedCoverageCategory.
        /// </summary>
        private List<CoverageCategory> _associatedCoverages = new List<CoverageCategory>();

        private void AddAssociatedCoverageCategory(CoverageCategory category)
        {
            if (!_associatedCoverages.Contains(category))
            {
                _associatedCoverages.Add(category);
            }
        }

        /// <summary>
        /// Must run before DoesCover for the answer to include other tiers; otherwise only this
        /// coverage's own category is in the list. Each coverage in allCoverages needs a non-null
        /// EmployeeOnlyGroupCoverage, because the query reads its Code.
        /// </summary>
        public void MapThisCoverageToAssociatedCoverages(IEnumerable<CoverageInformation> allCoverages)
        {
            var relevantEEonlyCoverage = this;
            if (Category != CoverageCategory.EmployeeOnly)
            {
                // The group head is looked up in allCoverages by code, so the flags come from that
                // set's instance rather than from the stored link.
                relevantEEonlyCoverage =
                    allCoverages.FirstOrDefault(x => x.Code == EmployeeOnlyGroupCoverage.Code);
                // Flags are only ever raised, never cleared: a dependent tier provides coverage if
                // it or its employee-only offering does.
                ProvidesMinimumEssentialCoverage = ProvidesMinimumEssentialCoverage ||
                                                   relevantEEonlyCoverage.ProvidesMinimumEssentialCoverage;
                ProvidesMinimumValue = ProvidesMinimumValue || relevantEEonlyCoverage.ProvidesMinimumValue;
            }
            // `x != this` is a reference test, so an equal but separate instance of this coverage
            // is still counted.
            var cov = (from x in allCoverages
                where x.EmployeeOnlyGroupCoverage.Code == relevantEEonlyCoverage.Code && x != this
                select x);

            foreach (var c in cov)
            {
                AddAssociatedCoverageCategory(c.Category);
            }
        }

        /// <summary>
        /// The getter adds this coverage's own category before handing out the live list. Clone
        /// uses the setter to give the copy its own list.
        /// </summary>
        protected List<CoverageCategory> AssociatedCoverages
        {
            get
            {
                AddAssociatedCoverageCategory(Category);
                return _associatedCoverages;
            }
            set 
            {
                _associatedCoverages = value;
            }
        }

        /// <summary>
        /// Gets/sets whether this coverage is a self-insured coverage offering.
        /// </summary>
        public bool IsSelfInsuredCoverage { get; set; }

        /// <summary>
        /// Gets/sets whether we should treat this coverage as spousal coverage is offered for purposes of determining ESC.
        /// </summary>
        public bool IsSpousalOffered { get; set; }

        /// <summary>
        /// Gets/sets whether to use 26 weeks rather than 24.
        /// </summary>
        public bool UseHigherNumberOfWeeksForCalculatingCost { get; set; }

        /// <summary>
        /// Returns if the IRS MEC code should be asigned and if the offering is not considered ESC - expensive or inadequate.
        /// </summary>
        public bool ProvidesMinimumEssentialCoverage
        {
            // Minimum value implies minimum essential coverage, so this reads true whenever
            // ProvidesMinimumValue is true, whatever was set.
            get { return _providesMinimumEssentialCoverage || ProvidesMinimumValue; }
            set { _providesMinimumEssentialCoverage = value; }
        }

        public bool ProvidesMinimumValue { get; set; }

        public CoverageCategory Category { get; set; }

        /// <summary>
        /// Contains the historical price, in EE-only coverage, of this benefit rate.
        /// </summary>
        public Timeline<decimal> HistoricalDefaultEEOnlyPrice { get; set; } = new Timeline<decimal>();

        private CoverageInformation employeeOnlyGroupCode;
        private bool _providesMinimumEssentialCoverage;

        /// <summary>
        /// Coverages that provide minimum value sort first, and ties are broken by code. For
        /// example, an MV coverage compared with a non-MV one returns -1.
        /// </summary>
        public int CompareTo(CoverageInformation obj)
        {
            if (!ProvidesMinimumValue && obj.ProvidesMinimumValue)
                return 1;
            if (ProvidesMinimumValue == obj.ProvidesMinimumValue)
                return Code.ToString().CompareTo(obj.Code.ToString());
            if (ProvidesMinimumValue && !obj.ProvidesMinimumValue)
                return -1;
            return 0;
        }

        /// <summary>
        /// Provides a copy of this object.
        /// </summary>
        public CoverageInformation Clone()
        {
            // The historical price timeline and the employee-only link are shared with the source,
            // while the associated category list is copied.
            return new CoverageInformation
                   {
                       Code = Code,
                       Description = Description,
                       ProvidesMinimumEssentialCoverage = ProvidesMinimumEssentialCoverage,
                       ProvidesMinimumValue = ProvidesMinimumValue,
                       DefaultStartDate = DefaultStartDate,
                       DefaultEndDate = DefaultEndDate,
                       DefaultFrequency = DefaultFrequency,
                       DefaultEmployeeCost = DefaultEmployeeCost,
                       DefaultEmployerCost = DefaultEmployerCost,
                       Category = Category,
                       WaitingPeriod = WaitingPeriod,
                       EmployeeOnlyGroupCoverage = EmployeeOnlyGroupCoverage,
                       SourceID = SourceID,
                       IsSelfInsuredCoverage = IsSelfInsuredCoverage,
                       IsSpousalOffered = IsSpousalOffered,
                       UseHigherNumberOfWeeksForCalculatingCost = UseHigherNumberOfWeeksForCalculatingCost,
                       AssociatedCoverages = new List<CoverageCategory>(AssociatedCoverages),
                       HistoricalDefaultEEOnlyPrice = HistoricalDefaultEEOnlyPrice,
                       PlanGroupID = PlanGroupID
                   };
        }

        public override string ToString()
        {
            return Code;
        }

        public override bool Equals(object obj)
        {
            if (obj is CoverageInformation)
            {
                var coverage = obj as CoverageInformation;
                // Equality uses four fields. GetHashCode uses only three of them, which still
                // gives equal coverages equal hashes.
                return Code == coverage.Code && Category == coverage.Category && SourceID == coverage.SourceID && PlanGroupID == coverage.PlanGroupID;
            }
            return false;
        }

        protected bool Equals(CoverageInformation other)
        {
            if (other == null)
                return false;

            return Category == other.Category && string.Equals(Code, other.Code) && string.Equals(SourceID, other.SourceID) && string.Equals(PlanGroupID, other.PlanGroupID);
        }

        public override int GetHashCode()
        {
            return (int) Category*397 ^ (Code != null ? Code.GetHashCode() : 0) ^ (SourceID != null ? SourceID.GetHashCode() : 0);
        }

        /// <summary>
        /// Null entries sort last. Otherwise coverages sort by code, then by source ID when the
        /// codes match.
        /// </summary>
        public static int SortCompare(CoverageInformation c1, CoverageInformation c2)
        {
            if (c1 == null)
                return 1;
            if (c2 == null)
                return -1;
            if (c1.Code.Equals(c2.Code))
            {
                return c1.SourceID.CompareTo(c2.SourceID);
            }
            return c1.Code.CompareTo(c2.Code);
        }
    }
}
