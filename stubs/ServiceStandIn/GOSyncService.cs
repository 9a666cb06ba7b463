// Stand-in for the outside GOSync web service (not part of the product): the operations of QuaraNo's
// GOSyncWebServiceSoap contract that the program calls, working on the stand-in's data folder.
// The registration key check is a licence check: every key and every sign-in is refused.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using QuaraNo.GOSyncWebSecureService;

namespace ServiceStandIn
{
    public class GOSyncService
    {
        readonly DataFolder data;
        readonly Dictionary<int, SyncSession> sessions = new Dictionary<int, SyncSession>();

        public GOSyncService(DataFolder data)
        {
            this.data = data;
            foreach (string dir in Directory.GetDirectories(data.PathOf("sessions")))
            {
                int id;
                if (int.TryParse(Path.GetFileName(dir), out id))
                    sessions[id] = new SyncSession(id, dir);
            }
        }

        SyncSession Session(int syncID)
        {
            lock (sessions)
            {
                SyncSession s;
                if (!sessions.TryGetValue(syncID, out s))
                    throw new ArgumentException("No sync session " + syncID);
                return s;
            }
        }

        SyncSession[] SessionsOf(string theirCompanyID, params string[] statuses)
        {
            lock (sessions)
                return sessions.Values.Where(s => s.TheirCompanyID == theirCompanyID && (statuses.Length == 0 || statuses.Contains(s.Status))).OrderByDescending(s => s.ID).ToArray();
        }

        // Registration, sign-in and parent company settings
        public int GetParentCompanyID(string regKey)
        {
            data.Record("RegistrationKeyRefused", regKey);
            return -1;
        }

        public bool IsRegistrationExpired(int parentCompanyID)
        {
            return true;
        }

        public string GetCompanyName(int parentCompanyID)
        {
            return null;
        }

        public ContactAuthResponse ValidateMySyvetixUserLogin(string userName, string password)
        {
            data.Record("SignInRefused", userName);
            return new ContactAuthResponse { Authenticated = false };
        }

        public bool GetIsInMaintainenceMode() { return data.Flag("MaintenanceMode"); }
        public bool IsCombinedCompanies() { return data.Flag("CombinedCompanies"); }
        public bool IsMultiCompany() { return data.Flag("MultiCompany"); }
        public bool IsBinaryStream() { return data.Flag("BinaryStream"); }
        public bool GetClientSyncsBegBals() { return data.Flag("ClientSyncsBegBals"); }
        public string[] WorkspaceModuleAccess2() { return data.List("Modules"); }
        public string[] GetSpecialTaxCodes() { return data.List("SpecialTaxCodes"); }

        public bool IsFeatureEnabledForChildCompany(string TheirCompanyID, string Feature)
        {
            string[] features = data.List("Features");
            return features.Contains(Feature) || features.Contains(TheirCompanyID + ":" + Feature);
        }

        public int[] GetValidPayHistoryYears(string theirCompanyID)
        {
            return data.List("PayHistoryYears").Select(int.Parse).ToArray();
        }

        // Cloud sync settings, kept per parent company (the one this data folder serves, service.ini ParentCompanyID) and machine
        string CloudSettingsFile(string machineName)
        {
            return data.PathOf("cloud-settings", data.Setting("ParentCompanyID") ?? "0", (machineName ?? "").ToUpperInvariant() + ".tsv");
        }

        public bool DoesParentCompanyHaveCloudSyncSettings()
        {
            string folder = Path.GetDirectoryName(CloudSettingsFile(""));
            return Directory.Exists(folder) && Directory.GetFiles(folder, "*.tsv").Length > 0;
        }

        public COR_GetParentCompanySettingsResult[] GetParentCompanyCloudSyncSettings2(string machineName)
        {
            string file = CloudSettingsFile(machineName);
            return data.Table("cloud-settings", data.Setting("ParentCompanyID") ?? "0", Path.GetFileName(file)).Select(r => new COR_GetParentCompanySettingsResult { SettingKey = r["SettingKey"], SettingValue = r["SettingValue"] }).ToArray();
        }

        /// <summary>A setting sent without a value (null) is not kept, so it reads back as null, not as an empty text.</summary>
        public void SaveParentCompanyCloudSyncSettings2(string machineName, COR_GetParentCompanySettingsResult[] cloudSettings)
        {
            string file = CloudSettingsFile(machineName);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "SettingKey\tSettingValue" + Environment.NewLine + string.Concat((cloudSettings ?? new COR_GetParentCompanySettingsResult[0]).Where(c => c.SettingValue != null).Select(c => DataFolder.Line(c.SettingKey, c.SettingValue))));
        }

        // Year-end forms: the ACA flag and the price per form come from service.ini, offline marks are recorded
        public bool IsACAClient() { return data.Flag("ACAClient"); }

        public decimal GetYEFUploadPricePerForm(int uploadYear)
        {
            string price = data.Setting("YEFPricePerForm" + uploadYear) ?? data.Setting("YEFPricePerForm");
            return price == null ? 0m : decimal.Parse(price, CultureInfo.InvariantCulture);
        }

        public void SetDMFWorkspaceOfflineForFormType(string theirCompanyID, int year, string FormTypeID)
        {
            data.Append("TheirCompanyID\tYear\tFormType\tTime", DataFolder.Line(theirCompanyID, year, FormTypeID, DateTime.Now.ToString("s")), "dmf-offline.tsv");
        }

        // Workspaces (one per their company)
        Dictionary<string, string> Workspace(string theirCompanyID)
        {
            return data.Table("workspaces.tsv").FirstOrDefault(w => w["TheirCompanyID"] == theirCompanyID);
        }

        public void CreateWorkspaceIfNotExists(string theirCompanyID, string theirCompanyName, string theirCompanyEIN)
        {
            lock (data)
                if (Workspace(theirCompanyID) == null)
                    data.Append("WorkspaceID\tTheirCompanyID\tName\tEIN\tCreated", DataFolder.Line(data.Table("workspaces.tsv").Count + 1, theirCompanyID, theirCompanyName, theirCompanyEIN, DateTimeOffset.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture)), "workspaces.tsv");
        }

        public bool IsSyncable(string theirCompanyID)
        {
            return Workspace(theirCompanyID) != null && !data.Flag("MaintenanceMode");
        }

        public EINConflict[] CheckForDuplicateEINs(string[] theirCompanies, string[] EINs, string[] companyNames)
        {
            var conflicts = new List<EINConflict>();
            for (int i = 0; i < theirCompanies.Length; i++)
                foreach (var w in data.Table("workspaces.tsv").Where(w => w["EIN"] == EINs[i] && w["TheirCompanyID"] != theirCompanies[i]))
                    conflicts.Add(new EINConflict { EIN = EINs[i], TheirCompanID = theirCompanies[i], ConflictTheirCompanyID = w["TheirCompanyID"], Admin = Admins(w["TheirCompanyID"]), CreateDate = w["Created"], WorkspaceID = int.Parse(w["WorkspaceID"]) });
            return conflicts.ToArray();
        }

        string Admins(string theirCompanyID)
        {
            string ids = SessionsOf(theirCompanyID).Select(s => s["Admins"]).FirstOrDefault(a => !string.IsNullOrEmpty(a)) ?? "";
            return string.Join(", ", data.Table("contacts.tsv").Where(c => ids.Split(',').Contains(c["ContactID"])).Select(c => c["Name"]));
        }

        public void SetAdditionalTenantInfo(string theirCompanyID, string companyName, string address1, string address2, string address3, string city, string state, string zip)
        {
            data.Record("TenantInfo", theirCompanyID, companyName, address1, address2, address3, city, state, zip);
        }

        public void SetAdditionalTenantInfo3(string theirCompanyID, string companyName, string address1, string address2, string address3, string city, string state, string zip, string contactName, string theirCompanyEIN, string phone, bool isManyToOne)
        {
            data.Record("TenantInfo", theirCompanyID, companyName, address1, address2, address3, city, state, zip, contactName, theirCompanyEIN, phone, isManyToOne);
        }

        public string ImportLocalMappings(gslMap[] mappingToImport, string theirCompanyID)
        {
            foreach (gslMap m in mappingToImport)
                data.Append("GPLocalTax\tGSLocalTax", DataFolder.Line(m.GPLocalTax, m.GSLocalTax), "localmappings", theirCompanyID + ".tsv");
            var w = Workspace(theirCompanyID);
            return w != null ? w["Name"] : theirCompanyID;
        }

        // Sync sessions
        public int StartSyncWithSource(string theirCompanyID, string downloadCompanyIDFilter, string machineName, string userName, string productVersion, string theirCompanyName, string theirCompanyEIN, string syncSource)
        {
            return StartSyncWithSource3(theirCompanyID, downloadCompanyIDFilter, machineName, userName, productVersion, theirCompanyName, theirCompanyEIN, syncSource, "", false);
        }

        public int StartSyncWithSource3(string theirCompanyID, string downloadCompanyID, string machineName, string userName, string connectorVersion, string theirCompanyName, string theirCompanyEIN, string accountingPackage, string syncType, bool syncPhotos)
        {
            SyncSession s;
            lock (sessions)
            {
                int id = sessions.Count == 0 ? 1 : sessions.Keys.Max() + 1;
                sessions[id] = s = new SyncSession(id, data.PathOf("sessions", id.ToString()));
            }
            s["TheirCompanyID"] = theirCompanyID;
            s["DownloadCompanyID"] = downloadCompanyID;
            s["MachineName"] = machineName;
            s["UserName"] = userName;
            s["ConnectorVersion"] = connectorVersion;
            s["CompanyName"] = theirCompanyName;
            s["EIN"] = theirCompanyEIN;
            s["Source"] = accountingPackage;
            s["SyncType"] = syncType;
            s["SyncPhotos"] = syncPhotos.ToString();
            s.Move(SyncSession.Started, "started by " + userName + " on " + machineName);
            return s.ID;
        }

        public ActiveSyncInfo[] GetActiveSyncInfo(string TheirCompanyID)
        {
            return SessionsOf(TheirCompanyID).Where(s => s.Active).Select(s => new ActiveSyncInfo { SyncID = s.ID, RunAsIdentity = s["UserName"], MachineName = s["MachineName"] }).ToArray();
        }

        public bool IsParentCompanySyncing()
        {
            lock (sessions)
                return sessions.Values.Any(s => s.Active);
        }

        public void AddNewGOAdmins(int SyncID, int[] ContactIDs)
        {
            SyncSession s = Session(SyncID);
            s["Admins"] = string.Join(",", ContactIDs);
            s.Save();
        }

        public void SetPayStubVisibilityOption(int syncID, int stubVisibilityOption)
        {
            SyncSession s = Session(syncID);
            s["PayStubVisibilityOption"] = stubVisibilityOption.ToString();
            s.Save();
        }

        public void UploadSyncDataFile(int syncid, byte[] dataFile, string friendlyname, bool encrypted, string destinationTable)
        {
            SyncSession s = Session(syncid);
            string name = Path.GetFileName(friendlyname);
            Directory.CreateDirectory(s.UploadFolder);
            File.WriteAllBytes(Path.Combine(s.UploadFolder, name), dataFile);
            data.Append("File\tTable\tEncrypted\tBytes", DataFolder.Line(name, destinationTable, encrypted, dataFile.Length), "sessions", syncid.ToString(), "uploads.tsv");
            if (s.Status == SyncSession.Started)
                s.Move(SyncSession.Submitted, "first file " + name);
        }

        /// <summary>An uploaded data table is kept with the session like an uploaded file (DataSet XML, as sent).</summary>
        public void UploadDataTable(int syncID, DataTable dataTable, bool compressedDataTable, string toTable, ColumnMap[] columnMapping)
        {
            SyncSession s = Session(syncID);
            Directory.CreateDirectory(s.UploadFolder);
            string name = toTable + "_" + DateTime.Now.Ticks + ".xml";
            using (var ds = new DataSet("upload"))
            {
                ds.Tables.Add(dataTable);
                ds.WriteXml(Path.Combine(s.UploadFolder, name), XmlWriteMode.WriteSchema);
            }
            data.Append("File\tTable\tEncrypted\tBytes", DataFolder.Line(name, toTable, compressedDataTable, new FileInfo(Path.Combine(s.UploadFolder, name)).Length), "sessions", syncID.ToString(), "uploads.tsv");
            if (columnMapping != null)
                foreach (ColumnMap m in columnMapping)
                    data.Append("Table\tFromColumn\tToColumn", DataFolder.Line(toTable, m.FromColumn, m.ToColumn), "sessions", syncID.ToString(), "column-maps.tsv");
            if (s.Status == SyncSession.Started)
                s.Move(SyncSession.Submitted, "first table " + toTable);
        }

        public void QueueSyncFromTORVORIO(string theirCompanyID)
        {
            foreach (SyncSession s in SessionsOf(theirCompanyID, SyncSession.Started, SyncSession.Submitted).Take(1))
                s.Move(SyncSession.QueuedForSync, "queued by the client");
        }

        /// <summary>Each look at a queued session does the next step of the service's work on it.</summary>
        public string GetSyncSessionStatus(int syncID)
        {
            SyncSession s = Session(syncID);
            lock (s)
            {
                switch (s.Status)
                {
                    case SyncSession.QueuedForSync:
                        s.Move(SyncSession.ProcessingToSync, "checking the uploaded files");
                        break;
                    case SyncSession.ProcessingToSync:
                        int errors = Validate(s);
                        s.Move(errors == 0 ? SyncSession.QueuedForLive : SyncSession.ValidationFailed, errors + " validation errors");
                        break;
                    case SyncSession.QueuedForLive:
                        s.Move(SyncSession.ProcessingToLive, "loading rows");
                        break;
                    case SyncSession.ProcessingToLive:
                        s.Move(SyncSession.WaitingForDownload, LoadToLive(s) + " rows loaded");
                        break;
                }
                return s.Status;
            }
        }

        IEnumerable<KeyValuePair<string, string[]>> UploadedRows(SyncSession s)
        {
            foreach (var u in data.Table("sessions", s.ID.ToString(), "uploads.tsv").Where(u => u["File"].EndsWith(".dat", StringComparison.OrdinalIgnoreCase)))
            {
                string text;
                using (var zip = new ZipArchive(File.OpenRead(Path.Combine(s.UploadFolder, u["File"])), ZipArchiveMode.Read))
                using (var r = new StreamReader(zip.Entries[0].Open(), Encoding.UTF8))
                    text = r.ReadToEnd();
                foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                    yield return new KeyValuePair<string, string[]>(u["Table"], line.Split('\t'));
            }
        }

        int Validate(SyncSession s)
        {
            var errors = new List<string>();
            try
            {
                foreach (var row in UploadedRows(s))
                {
                    var cols = Columns(row.Key);
                    if (cols.Count == 0)
                        errors.Add(DataFolder.Line("", "", "Error", "No column definitions for table " + row.Key));
                    else if (cols.Count != row.Value.Length)
                    {
                        int e = cols.FindIndex(c => c.ColumnName == "EmployeeID");
                        errors.Add(DataFolder.Line(e >= 0 && e < row.Value.Length ? row.Value[e] : "", "", "Error", string.Format("{0}: a row has {1} values, the table has {2} columns", row.Key, row.Value.Length, cols.Count)));
                    }
                }
            }
            catch (InvalidDataException ex)
            {
                errors.Add(DataFolder.Line("", "", "Error", "Unreadable upload: " + ex.Message));
            }
            foreach (string e in errors.Distinct())
                data.Append("EmployeeID\tCheckNumber\tSeverity\tMessage", e, "sessions", s.ID.ToString(), "validation.tsv");
            return errors.Count;
        }

        int LoadToLive(SyncSession s)
        {
            int n = 0;
            foreach (var row in UploadedRows(s))
            {
                data.Append(string.Join("\t", Columns(row.Key).Select(c => c.ColumnName)), string.Join("\t", row.Value) + Environment.NewLine, "live", s.TheirCompanyID, row.Key + ".tsv");
                n++;
            }
            return n;
        }

        public SyncValidationError[] GetSyncValidationErrors(string theirCompanyID, int syncID)
        {
            return data.Table("sessions", syncID.ToString(), "validation.tsv").Select(e => new SyncValidationError { EmployeeID = e["EmployeeID"], CheckNumber = e["CheckNumber"], Severity = e["Severity"], Message = e["Message"] }).ToArray();
        }

        public void StartDownloadSync2(string theirCompanyID, int[] contactIDsToNotify, string SyncKey)
        {
            foreach (SyncSession s in SessionsOf(theirCompanyID, SyncSession.WaitingForDownload).Take(1))
            {
                s["NotifyContacts"] = string.Join(",", contactIDsToNotify ?? new int[0]);
                s["DownloadStarted"] = DateTime.Now.ToString("s");
                s.Save();
            }
        }

        public void UpdateWaitingForDownloadBit(string theirCompanyID, int syncID, string[] successfullyDownloadedTables)
        {
            foreach (string table in successfullyDownloadedTables)
            {
                string queued = data.PathOf("outbound", theirCompanyID, table + ".tsv");
                if (File.Exists(queued))
                {
                    string done = data.PathOf("sessions", syncID.ToString(), "downloaded", table + ".tsv");
                    Directory.CreateDirectory(Path.GetDirectoryName(done));
                    File.Copy(queued, done, true);
                    File.Delete(queued);
                }
            }
        }

        public void FinishSync(string theirCompanyID, string SyncKey)
        {
            foreach (SyncSession s in SessionsOf(theirCompanyID, SyncSession.WaitingForDownload).Take(1))
                s.Move(SyncSession.Finished, "finished by the client");
        }

        public void FinishSync2(string theirCompanyID, bool sendErrorReport, OutboundTable[] outboundTable, string SyncKey)
        {
            foreach (SyncSession s in SessionsOf(theirCompanyID, SyncSession.WaitingForDownload).Take(1))
            {
                s["DownloadedTables"] = string.Join(",", outboundTable ?? new OutboundTable[0]);
                s["DownsyncSucceeded"] = sendErrorReport.ToString();
                s.Move(SyncSession.Finished, "finished by the client");
            }
        }

        void Cancel(IEnumerable<SyncSession> which, string why)
        {
            foreach (SyncSession s in which.Where(s => s.Active))
            {
                s["CancelReason"] = why;
                s.Move(SyncSession.Canceled, why);
                data.Record("Canceled", s.ID, s.TheirCompanyID, why);
            }
        }

        public void CancelSyncDueToUser(string currentlySyncingTheirCompanyID) { Cancel(SessionsOf(currentlySyncingTheirCompanyID), "user"); }
        public void CancelSyncDueToUser2(int syncID) { Cancel(new[] { Session(syncID) }, "user"); }
        public void CancelSyncOnApplicationExit(string currentlySyncingTheirCompanyID) { Cancel(SessionsOf(currentlySyncingTheirCompanyID), "application exit"); }
        public void CancelSyncOnErrorsWithException(string theirCompanyID, string message)
        {
            data.Record("ClientError", theirCompanyID, message);
            Cancel(SessionsOf(theirCompanyID), "error: " + message);
        }

        public void PostSyncWorkspaceUpdate2() { data.Record("PostSyncWorkspaceUpdate"); }
        public void SendSyncCompleteMessage(int syncID) { data.Record("SyncCompleteMessage", syncID, Session(syncID)["NotifyContacts"]); }

        public void LogAndEmailNewEmployeeConflicts(NewEmployeeConflicts conflicts)
        {
            foreach (EmployeeConflict c in conflicts.EmployeeConflicts ?? new EmployeeConflict[0])
                data.Append("EmployeeID\tFirstName\tLastName\tSSN\tDateOfBirth", DataFolder.Line(c.EmployeeID, c.ExistingEmployeeFirstName, c.ExistingEmployeeLastName, c.ExistingEmployeeSSN, c.ExistingEmployeeDateOfBirth.ToString("d", CultureInfo.InvariantCulture)), "sessions", conflicts.SyncID.ToString(), "employee-conflicts.tsv");
        }

        public void ReportTimesheetBatchComplete(string theirCompanyID, int syncID, int batchID, string errorsJson, string batchStatus)
        {
            data.Append("BatchID\tStatus\tErrors", DataFolder.Line(batchID, batchStatus, errorsJson), "sessions", syncID.ToString(), "timesheet-batches.tsv");
        }

        // Column definitions and queued downloads
        List<SyncColumnInfoWithKeys> Columns(string table = null)
        {
            return data.Table("columns.tsv").Where(c => table == null || c["TableName"] == table).Select(c => new SyncColumnInfoWithKeys
            {
                TableName = c["TableName"], ColumnName = c["ColumnName"], DataType = c["DataType"], DefaultValue = c["DefaultValue"],
                OrdinalPosition = int.Parse(c["OrdinalPosition"]), UseDefault = c["UseDefault"] == "1", IsKeyColumn = c["IsKey"] == "1"
            }).ToList();
        }

        public SyncColumnInfoWithKeys[] GetSyncColumnInfosWithKeys(int syncID)
        {
            Session(syncID);
            return Columns().ToArray();
        }

        public byte[] GetSyncColumnInfosJson(int syncID)
        {
            Session(syncID);
            var infos = Columns().Select(c => new { c.TableName, c.ColumnName, c.DataType, c.DefaultValue, c.OrdinalPosition, c.UseDefault });
            return Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(infos));
        }

        List<Dictionary<string, string>> Queued(int syncID, OutboundTable table)
        {
            return data.Table("outbound", Session(syncID).TheirCompanyID, table + ".tsv");
        }

        public int GetTotalRowsForDownload(int syncID, OutboundTable fromTable)
        {
            return Queued(syncID, fromTable).Count;
        }

        public DataTable DownloadDataTablePaged(int syncID, OutboundTable fromTable, int pageNumber, int pageSize, string SyncKey)
        {
            var rows = Queued(syncID, fromTable);
            var page = new DataTable(fromTable.ToString());
            foreach (string col in rows.Count > 0 ? rows[0].Keys : Enumerable.Empty<string>())
                page.Columns.Add(col);
            foreach (var r in rows.Skip(pageNumber * pageSize).Take(pageSize))
                page.Rows.Add(r.Values.Cast<object>().ToArray());
            var zipped = new MemoryStream();
            using (var ds = new DataSet("compressed"))
            using (var gz = new GZipStream(zipped, CompressionMode.Compress))
            {
                ds.Tables.Add(page);
                ds.WriteXml(gz, XmlWriteMode.WriteSchema);
            }
            var result = new DataTable(fromTable + "Page");
            result.Columns.Add("CompressedData", typeof(byte[]));
            result.Rows.Add(zipped.ToArray());
            result.Rows.Add(DBNull.Value);
            return result;
        }

        public DownsyncErrorResult[] GetDownSyncErrorInfo(string tcid, OutboundTable[] outboundTable, int syncid, string SyncKey)
        {
            var tables = (outboundTable ?? new OutboundTable[0]).Select(t => t.ToString()).ToList();
            return data.Table("outbound", tcid, "downsync-errors.tsv").Where(e => tables.Contains(e["Table"])).Select(e => new DownsyncErrorResult
            {
                EmployeeID = e["EmployeeID"], Module = e["Module"], ChangeType = e["ChangeType"], Administrator = e["Administrator"],
                ReviewedDate = DateTime.Parse(e["ReviewedDate"], CultureInfo.InvariantCulture)
            }).ToArray();
        }

        public bool AreThereTimesheetsToDownsync(string theirCompanyID)
        {
            return data.Table("outbound", theirCompanyID, OutboundTable.OutboundTimesheetEntries + ".tsv").Count > 0;
        }
    }
}
