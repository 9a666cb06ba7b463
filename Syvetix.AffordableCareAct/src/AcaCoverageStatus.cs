/*
 * Coverage status outcomes with explicit values 0 through 8; SelfNotCovered, at 0, is what an
 * unset field holds.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaCoverageStatus
    {
        SelfNotCovered = 0,
        DependentsNotCovered = 1,
        SpouseNotCovered = 2,
        NoMinimumValueOffered = 3,
        NoAffordableOffered = 4,
        FullyCovered = 5,
        NoCoverageRequired = 6,
        NoCoverageRequiredButOffered = 7,
        NonFullTimeSelfInsuredCoverage = 8
    }
}
