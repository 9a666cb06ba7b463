/*
 * Employee type; Unknown is 0 and the other members follow as 1 and 2.
 */
namespace Syvetix.AffordableCareAct
{
    public enum AcaEmployeeType
    {
        Unknown=0,
        NewEmployee,
        OngoingEmployee,
    }
}
