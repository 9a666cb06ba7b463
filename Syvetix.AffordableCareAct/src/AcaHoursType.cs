/*
 * Kinds of hours; with no explicit values, Salary is 0 and is the default.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaHoursType
    {
        Salary,
        Hourly,
        Vacation,
        Holiday,
        Sick,
        Disability,
        Severance,
        FMLA,
        JuryDuty,
        MilitaryDuty,
        TeacherSummerBreak,
        LeaveOfAbsense,
        Other
    }

}
