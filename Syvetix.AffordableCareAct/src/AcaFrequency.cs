/*
 * Frequency choices; None is 0 and the rest count up from 1 in listed order.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaFrequency
    {
        None=0,
        Weekly,
        Biweekly,
        SemiMonthly,
        Monthly,
        Quarterly,
        SemiAnnually,
        Annually,
        DailyMisc
    }
}
