/*
 * Filter choices for coverage status lists; AllEmployees is 0 and the others follow as 1 through
 * 10.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaShortCoverageStatusForFilter
    {
        AllEmployees = 0,
        FullyCovered,
        NoCoverage,
        InadequateCoverage,
        NoDependentCoverage,
        NonFullTimeSelfInsCovered,
        NoCoverageRequired,
        NoAffordableCoverage,
        NoMinimumValue,
        NoMinimumEssentialCoverage,
        NotOfferedButEligible
    }
}
