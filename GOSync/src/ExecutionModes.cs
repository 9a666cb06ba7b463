/*
 * Declares the two execution modes: Silent and Normal.
 */
namespace GOSync
{
    public enum ExecutionModes
    {
        Silent,
        Normal
    }
}
