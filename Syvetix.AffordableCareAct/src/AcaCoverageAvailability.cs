/*
 * Coverage availability states numbered from 1, so the default value 0 is not a named member. A
 * second, zero-based enum lists coverage breakdown categories.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaCoverageAvailability
    {
        NoCoverageRequired = 1,

        CoverageNotOffered = 2, /*full-time employee*/
        ExpectCoverageNotToBeOffered = 3,/*new full-time employee expected*/

        NoCoverageRequiredButOffered = 4,

        CoverageOffered = 5,/*full-time employee*/
        ExpectCoverageToBeOffered = 6,/*new full-time employee expected*/
        
    }

    public enum AcaCoverageBreakdownCategory
    {
        MinimumEssentialCoverageSelf = 0,
        MinimumEssentialCoverageDependents = 1,
        MinimumEssentialCoverageSpouse = 2,
        MinimumValue = 3,
        AffordableMinimumValue = 4
    }
}
