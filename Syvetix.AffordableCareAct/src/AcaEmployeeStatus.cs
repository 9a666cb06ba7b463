/*
 * Employment status; Description attributes give display text for two members, and Unknown is 0.
 */
using System.ComponentModel;

namespace Syvetix.AffordableCareAct
{
    public enum AcaEmployeeStatus
    {
        Unknown = 0,
        [Description("Non Full-Time")]
        NonFullTime,
        [Description("Full-Time")]
        FullTime,
        NotEmployed
    }
}
