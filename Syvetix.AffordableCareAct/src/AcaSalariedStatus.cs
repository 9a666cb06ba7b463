/*
 * Salaried status with explicit values; Unknown (0) is the default.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaSalariedStatus
    {
        Unknown=0,
        Salary=1,
        Hourly=2
    }
}
