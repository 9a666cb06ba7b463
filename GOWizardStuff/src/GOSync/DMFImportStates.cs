/*
 * Lists the three states a DMF import can be in: pending, successful or failed.
 */
using QuaraNo.GOSyncWebSecureService;
using System.Runtime.Serialization.Formatters.Binary;

namespace GOSync
{
    public enum DMFImportStates
    {
        Pending,
        Successful,
        Failed
    }
}
