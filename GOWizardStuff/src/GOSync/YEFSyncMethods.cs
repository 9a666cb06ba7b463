using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Syvetix.GSUtils;

namespace GOSync
{
    public static class YEFSyncMethods
    {
        // one line per formset sent up: pcid|tcid|year|formType|importId|DMFImportStates
        public static string YEFImportsPath
        {
            get { return Path.Combine(InvisibleFunctions.AppFilesLocation, "YEFImports.txt"); }
        }

        public static bool NeedsNewFormset(int year, string tcid, int pcid, string formType, bool isBinaryStream)
        {
            string key = string.Join("|", pcid, tcid, year, formType) + "|";
            bool needed = !File.Exists(YEFImportsPath) || !File.ReadAllLines(YEFImportsPath)
                .Any(l => l.StartsWith(key) && !l.EndsWith("|" + DMFImportStates.Failed));
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("NeedsNewFormset {0}{1}: {2}", key, isBinaryStream ? " (binary stream)" : "", needed));
            return needed;
        }

        public static int SendUpYEFInformation(int pcid, string tcid, string companyName, string phone, int year, Syvetix.MagDataSet mds, List<int> adminContactIDs, List<int> emailContactIDs, string formType)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Sending up the {0} {1} formset for {2} ({3}, {4})", year, formType, tcid, companyName, phone));
            ElreNo.GOSyncWebServiceHandler.SetDMFWorkspaceOfflineForFormType(tcid, year, formType);
            int importId = ElreNo.GOSyncWebServiceHandler.StartSyncWithSource3(tcid, tcid, Environment.MachineName, Environment.UserName,
                typeof(YEFSyncMethods).Assembly.GetName().Version.ToString(), companyName, "", InvisibleFunctions.WizState?.accountingPackage, "DMF", false);
            DMFImportStates importState = DMFImportStates.Failed;
            try
            {
                byte[] data;
                using (MemoryStream ms = new MemoryStream())
                {
                    mds.WriteXml(ms, XmlWriteMode.WriteSchema);
                    data = Crypto.CompressToBytes(ms.ToArray(), pcid);
                }
                ElreNo.GOSyncWebServiceHandler.UploadSyncDataFile(importId, data, string.Format("{0}_{1}_{2}.xml", formType, year, tcid), true, formType);
                if (adminContactIDs != null && adminContactIDs.Count > 0)
                    ElreNo.GOSyncWebServiceHandler.AddNewGOAdmins(importId, adminContactIDs.Union(emailContactIDs ?? new List<int>()).ToArray());
                ElreNo.GOSyncWebServiceHandler.SendSyncCompleteMessage(importId);
                importState = DMFImportStates.Pending;
            }
            finally
            {
                File.AppendAllLines(YEFImportsPath, new[] { string.Join("|", pcid, tcid, year, formType, importId, importState) });
            }
            return importId;
        }
    }
}
