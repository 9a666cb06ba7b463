/*
 * Coverage tiers with fixed values 0 to 3. Each carries a System.ComponentModel Description giving
 * its display label, and EmployeeOnly is the default.
 */
using System.ComponentModel;

namespace Syvetix.AffordableCareAct
{
    public enum CoverageCategory
    {
        [Description("Employee Only")]
        EmployeeOnly = 0,
        [Description("Employee + Spouse")]
        EmployeeSpouse = 1,
        [Description("Employee + Family")]
        EmployeeFamily = 2,
        [Description("Employee + Children")]
        EmployeeChildren = 3
    }
}
