/*
 * Safe-harbor choices with None at 0; SafeHarborGroup.SafeHarborDescription gives text for only
 * the three Afford_ members.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaSafeHarbor
    {
        None = 0,
        Afford_W2,
        Afford_RateOfPay,
        Afford_PovertyLine,
        NotEmployed,
        NotFullTime,
        LimitedNonAssessment,
        Multiemployer,
        TransitionRelief,
        OfferedButTerminated,
        OfferedJanuary2015
    }
}
