/*
 * Two enrollment outcomes; Enrolled is 0, so it is the default value.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaCoverageEnrollmentOption
    {
        Enrolled = 0,
        Waived = 1
    }
}
