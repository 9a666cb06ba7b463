/*
 * Converts sync configuration in both directions between GOWizState/SyncSettings objects and a
 * flat string dictionary keyed by names such as "GOWizState.domain". ToCloudDictionary writes
 * scalars as strings, lists and maps as JSON through JavaScriptSerializer, and dates in round-trip
 * "o" form. It writes the selected data source and its settings as BinaryFormatter bytes,
 * compressed with the selected certificate's ParentCompanyID and Base64-encoded. ToWizardState and
 * ToSyncSettings read the same keys back, skipping null values and unknown keys. ToWizardState
 * updates and returns the state it is given, so a key missing from the dictionary leaves that
 * state's value as it was.
 */
using GOSync;
using QuaraNo;
using QuaraNo.GOSyncWebSecureService;
using Syvetix.GSUtils;
using IGOConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.Script.Serialization;

namespace Syvetix.Sync
{
    public static class CloudSettingsMapper
    {
        /// <summary>
        /// Builds a new SyncSettings from the three SyncSettings.* keys and attaches the given
        /// state as OldState. A value that does not parse as a bool is skipped, since continue and
        /// break both move on to the next pair, so that flag stays false. For example, UploadLogs =
        /// "yes" leaves UploadLogs false.
        /// </summary>
        public static SyncSettings ToSyncSettings(Dictionary<string, string> settings, GOWizState state)
        {
            SyncSettings retSettings = new SyncSettings();
            retSettings.OldState = state;

            foreach (var keyValue in settings)
                if (keyValue.Value != null)
                {
                    bool boolTmp = false;
                    switch (keyValue.Key)
                    {
                        case "SyncSettings.DoManualSync":
                            boolTmp = false;
                            if (!bool.TryParse(keyValue.Value, out boolTmp))
                                continue;
                            retSettings.DoManualSync = boolTmp;
                            break;
                        case "SyncSettings.UploadLogs":
                            boolTmp = false;
                            if (!bool.TryParse(keyValue.Value, out boolTmp))
                                continue;
                            retSettings.UploadLogs = boolTmp;
                            break;
                        case "SyncSettings.UploadData":
                            boolTmp = false;
                            if (bool.TryParse(keyValue.Value, out boolTmp))
                                retSettings.UploadData = boolTmp;
                            break;
                    }
                }

            return retSettings;
        }

        /// <summary>
        /// Applies each non-null entry to the given state in one pass and returns that same
        /// instance. Scalars use bool/int/DateTime.Parse, so a malformed value throws out of the
        /// method and leaves the state partly updated; lists and maps come from JSON. RegKey is the
        /// second key tried when decompressing the binary blobs, used when the selected
        /// certificate's ParentCompanyID fails or no certificate is selected.
        /// </summary>
        public static GOWizState ToWizardState(Dictionary<string, string> settings, GOWizState state, String RegKey)
        {
            // The recorded type names are only tested for presence: a blob is decoded only when
            // its type-name key is in the dictionary, and ToCloudDictionary writes that key beside
            // every blob.
            string selectedDataSourceType = null;
            var key1 = "GOWizState.selectedDataSource.GetType().FullName";
            if (settings.ContainsKey(key1))
                selectedDataSourceType = settings[key1];
            string selectedDataSourceSettingsType = null;
            var key2 = "GOWizState.selectedDataSourceSettings.GetType().FullName";
            if (settings.ContainsKey(key2))
                selectedDataSourceSettingsType = settings[key2];

            JavaScriptSerializer jss = new JavaScriptSerializer();
            var bf = new BinaryFormatter();
            // The binder limits deserialization to the types TypeConverter allows. Any other type
            // in a blob throws, and the blob cases below catch and log that.
            bf.Binder = new TypeConverter();

            bool isAuto = settings.ContainsKey("GOWizState.AutomaticSyncMachines") && settings["GOWizState.AutomaticSyncMachines"] != null;
            bool isScheh = settings.ContainsKey("GOWizState.ScheduledSyncMachines") && settings["GOWizState.ScheduledSyncMachines"] != null;
            String SystemCatalogName = null;
            foreach (var keyValue in settings)
                if (keyValue.Value != null)
                    switch (keyValue.Key)
                    {
                        case "GOWizState.ScheduledSyncMachines":
                            if (isScheh)
                            {
                                state.ScheduledSyncMachines = jss.Deserialize<List<string>>(keyValue.Value);
                                // Except on SYNC01, DoScheduledSyncs is set by whether this
                                // machine's name is in the list, compared upper-case with null
                                // entries treated as empty. The GOWizState.DoScheduledSyncs and
                                // GOWizState.scheduledSync cases also set this flag without
                                // condition, so whichever of the three keys is enumerated last
                                // wins.
                                if (Environment.MachineName.ToUpper() != "SYNC01")
                                    state.DoScheduledSyncs = state.ScheduledSyncMachines.Any(ssm => (ssm ?? "").ToUpper() == Environment.MachineName.ToUpper());
                                }
                                break;
                        case "GOWizState.AutomaticSyncMachines":
                            if (isAuto)
                            {
                                state.AutomaticSyncMachines = jss.Deserialize<List<string>>(keyValue.Value);
                                // Except on SYNC01, DoAutomaticSyncs is set by whether this
                                // machine is in the list. For example, on machine ws-01 a list of
                                // ["WS-01"] sets it true and ["B"] sets it false.
                                if (Environment.MachineName.ToUpper() != "SYNC01")
                                    state.DoAutomaticSyncs = state.AutomaticSyncMachines.Any(ssm => (ssm ?? "").ToUpper() == Environment.MachineName.ToUpper());
                                }
                            break;
                        case "GOWizState.AbleToDoSilentSyncBasedOnWizardPage":
                            // bool.Parse accepts only "True" or "False" in any case, with
                            // surrounding whitespace allowed. Anything else throws FormatException
                            // and stops the whole mapping.
                            state.AbleToDoSilentSyncBasedOnWizardPage = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.accountingPackage":
                            state.accountingPackage = keyValue.Value;
                            break;
                        case "GOWizState.activeSyncs":
                            // JSON is read with JavaScriptSerializer: the text "null" yields a
                            // null list, and malformed JSON throws out of the method.
                            state.activeSyncs = jss.Deserialize<List<ActiveSyncInfo>>(keyValue.Value);
                            break;
                        case "GOWizState.AdministratorContactIDs":
                            state.AdministratorContactIDs = jss.Deserialize<List<int>>(keyValue.Value);
                            break;
                        case "GOWizState.AlreadyAcceptedEULA":
                            state.AlreadyAcceptedEULA = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.AutoSyncDailyTime":
                            // Parses the round-trip ("o") text that ToCloudDictionary writes for
                            // this field.
                            state.AutoSyncDailyTime = DateTime.Parse(keyValue.Value);
                            break;
                        case "GOWizState.CurrentlySyncingTheirCompanyID":
                            state.CurrentlySyncingTheirCompanyID = keyValue.Value;
                            break;
                        case "GOWizState.CurretlySyncingSyncIds":
                            state.CurretlySyncingSyncIds = jss.Deserialize<List<int>>(keyValue.Value);
                            break;
                        case "GOWizState.DoAutomaticSyncs":
                            // The stored flag is used only while no machine list is set, whether
                            // by this pass or on the incoming state, or on SYNC01. The outcome
                            // therefore does not depend on key order: the list case overwrites the
                            // flag when it runs later, and this case skips when the list came
                            // first.
                            if (state.AutomaticSyncMachines == null || Environment.MachineName.ToUpper() == "SYNC01")
                                state.DoAutomaticSyncs = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.domain":
                            state.domain = keyValue.Value;
                            break;
                        case "GOWizState.DoNotAskToReplaceW2s":
                            state.DoNotAskToReplaceW2s = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.DontShowAutoSyncScreen":
                            state.DontShowAutoSyncScreen = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.DoScheduledSyncs":
                            state.DoScheduledSyncs = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.DownSyncErrors":
                            state.DownSyncErrors = jss.Deserialize<List<DownsyncErrorResult>>(keyValue.Value);
                            break;
                        case "GOWizState.EmailOnSyncContactIDs":
                            state.EmailOnSyncContactIDs = jss.Deserialize<List<int>>(keyValue.Value);
                            break;
                        case "GOWizState.ErrorInfo":
                            state.ErrorInfo = keyValue.Value;
                            break;
                        case "GOWizState.hasDownsyncErrors":
                            state.hasDownsyncErrors = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.hasErrors":
                            state.hasErrors = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.HasInstalledToStartUpFolder":
                            state.HasInstalledToStartUpFolder = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.IntegratedSecurity":
                            state.IntegratedSecurity = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.IsBinaryStream":
                            state.IsBinaryStream = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.IsComplexSync":
                            state.IsComplexSync = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.isManualStartUp":
                            state.isManualStartUp = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.IsManyToOne":
                            state.IsManyToOne = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.IsOneToMany":
                            state.IsOneToMany = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.LastLongLookAtData":
                            state.LastLongLookAtData = DateTime.Parse(keyValue.Value);
                            break;
                        case "GOWizState.minutesAfterPostToSync":
                            // int.Parse throws on non-numeric or out-of-range text, which stops
                            // the mapping just as the bool cases do.
                            state.minutesAfterPostToSync = int.Parse(keyValue.Value);
                            break;
                        case "GOWizState.ModulesToSync":
                            state.ModulesToSync = jss.Deserialize<List<string>>(keyValue.Value);
                            break;
                        case "GOWizState.ParentCompanyID":
                            state.ParentCompanyID = int.Parse(keyValue.Value);
                            break;
                        case "GOWizState.password":
                            state.password = keyValue.Value;
                            break;
                        case "GOWizState.proxyAddress":
                            state.proxyAddress = keyValue.Value;
                            break;
                        case "GOWizState.RegistrationKey":
                            state.RegistrationKey = keyValue.Value;
                            break;
                        case "GOWizState.scheduledDaysToSync":
                            state.scheduledDaysToSync = jss.Deserialize<List<string>>(keyValue.Value);
                            break;
                        case "GOWizState.scheduledSync":
                            // ToCloudDictionary writes only GOWizState.DoScheduledSyncs, so this
                            // other key for the same flag is read here but never produced in this
                            // file.
                            state.DoScheduledSyncs = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.scheduledSyncTime":
                            // ToCloudDictionary stores this time as UTC, and converting to local
                            // gives back this machine's wall-clock time. For example, 14:00 UTC
                            // becomes 09:00 at UTC-5.
                            state.scheduledSyncTime = DateTime.Parse(keyValue.Value).ToLocalTime();
                            break;
                        case "GOWizState.ScheduledSyncEnabled":
                            bool scheduledSyncEnabled;
                            // Unlike most flags here, an unparsable value becomes false instead of
                            // throwing.
                            if (!bool.TryParse(keyValue.Value, out scheduledSyncEnabled))
                                scheduledSyncEnabled = false;
                            state.ScheduledSyncEnabled = scheduledSyncEnabled;
                            break;
                        case "GOWizState.selectedDataSource":
                            if (selectedDataSourceType != null)
                            {
                                // Base64 decoding sits outside the try blocks, so malformed text
                                // throws FormatException out of the method. The bytes are tried
                                // first with the selected certificate's ParentCompanyID, the key
                                // ToCloudDictionary uses, and then with RegKey. If both fail the
                                // error is only logged and selectedDataSource keeps its previous
                                // value.
                                var bytes = Convert.FromBase64String(keyValue.Value);
                                try//try new cert
                                {
                                    // With no selected certificate this member access throws,
                                    // which also leads to the RegKey attempt.
                                    bytes = Crypto.DecompressToBytes(bytes, CertManager.Instance.SelectedCert.ParentCompanyID);
                                    using (var memStream = new System.IO.MemoryStream(bytes))
                                        state.selectedDataSource = (IGOConnectorDataSource)bf.Deserialize(memStream);
                                }
                                catch (Exception)
                                {
                                    try //try old way
                                    {
                                        bytes = Crypto.DecompressToBytes(bytes, RegKey);
                                        using (var memStream = new System.IO.MemoryStream(bytes))
                                            state.selectedDataSource = (IGOConnectorDataSource)bf.Deserialize(memStream);
                                    }
                                    catch (Exception)
                                    {
                                        // Both attempts failed; the exception is dropped and
                                        // mapping continues with the next key.
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "We errored decrypting the SelectedDataSource");
                                    }
                                }
                            }
                            break;
                        case "GOWizState.SelectedDataSourceName":
                            state.SelectedDataSourceName = keyValue.Value;
                            break;
                        case "GOWizState.selectedDataSourceSettings":
                            if (selectedDataSourceSettingsType != null)
                            {
                                // Decodes the settings object with the same two-key sequence as
                                // selectedDataSource.
                                var bytes = Convert.FromBase64String(keyValue.Value);
                                try//try new cert
                                {
                                    bytes = Crypto.DecompressToBytes(bytes, CertManager.Instance.SelectedCert.ParentCompanyID);
                                    using (var memStream = new System.IO.MemoryStream(bytes))
                                        state.selectedDataSourceSettings = (IGOConnectorDataSourceSettings)bf.Deserialize(memStream);
                                }
                                catch (Exception)
                                {
                                    try //try old way
                                    {
                                        bytes = Crypto.DecompressToBytes(bytes, RegKey);
                                        using (var memStream = new System.IO.MemoryStream(bytes))
                                            state.selectedDataSourceSettings = (IGOConnectorDataSourceSettings)bf.Deserialize(memStream);
                                    }
                                    catch (Exception)
                                    {
                                        MultiLogger.WriteToLog("ABRIDGED_LOG", "We errored decrypting the SelectedDataSourceSettings");
                                    }
                                }
                            }
                            break;
                        case "GOWizState.showCancelSyncPage":
                            state.showCancelSyncPage = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.showSpecialTaxMapping":
                            state.showSpecialTaxMapping = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.SyncingW2s":
                            state.SyncingW2s = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.UserChooseToSyncSomethingOnScreen":
                            state.UserChooseToSyncSomethingOnScreen = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.userName":
                            state.userName = keyValue.Value;
                            break;
                        case "GPSystemCatalogName":
                            // Kept in a local so it can be copied into the settings object after
                            // the loop, once selectedDataSourceSettings has had its chance to be
                            // set.
                            SystemCatalogName = keyValue.Value;
                            state.GPSystemCatalogName = keyValue.Value;
                            break;
                        case "IncludeDealer":
                            state.IncludeDealer = bool.Parse(keyValue.Value);
                            break;
                        case "GOWizState.CompanyLastLongLookAtData":
                            // Mono's JavaScriptSerializer refuses "null" (a state not yet auto-synced), which .NET reads as null
                            var CompanyLastLookAtData = keyValue.Value == "null" ? null : jss.Deserialize<Dictionary<string, DateTime>>(keyValue.Value);
                            if (CompanyLastLookAtData == null)
                                CompanyLastLookAtData = new Dictionary<string, DateTime>();

                            // The keys are copied to a list first, because assigning values while
                            // enumerating the dictionary's own key collection would invalidate the
                            // enumerator.
                            foreach (var key in CompanyLastLookAtData.Keys.ToList())
                            {
                                // Each stored time is marked as UTC and shifted to local time, so
                                // 12:00 UTC reads as 14:00 at UTC+2.
                                CompanyLastLookAtData[key] = DateTime.SpecifyKind(CompanyLastLookAtData[key], DateTimeKind.Utc);
                                CompanyLastLookAtData[key] = CompanyLastLookAtData[key].ToLocalTime();
                            }
                            state.CompanyLastLongLookAtData = CompanyLastLookAtData;
                            break;
                        case "GOWizState.LocalTimeZone":
                            if (!string.IsNullOrEmpty(keyValue.Value))
                                try
                                {
                                    // An unknown or malformed zone id throws and is ignored,
                                    // leaving localTimeZone unchanged.
                                    state.localTimeZone = TimeZoneInfo.FindSystemTimeZoneById(keyValue.Value);
                                }
                                catch
                                {
                                }
                            break;
                    }

            //This needs to be the last thing we do after all set
            FieldInfo scscn = null;
            // Runs after the loop because the catalog name may be enumerated before the settings
            // blob. The name is copied by reflection into a public field called SystemCatalogName
            // when the settings object's runtime type has one; other settings types are left
            // alone.
            if (state.selectedDataSourceSettings != null && !string.IsNullOrEmpty(SystemCatalogName))
            {
                scscn = state.selectedDataSourceSettings.GetType().GetField("SystemCatalogName");
                if (scscn != null)
                    scscn.SetValue(state.selectedDataSourceSettings, SystemCatalogName);
            }

            // Returns the same instance that was passed in, now updated.
            return state;
        }

        /// <summary>
        /// Overload without SyncSettings, so none of the SyncSettings.* keys are written.
        /// </summary>
        public static Dictionary<string, string> ToCloudDictionary(GOWizState state)
        {
            return ToCloudDictionary(state, null);
        }

        /// <summary>
        /// Flattens the state, and the SyncSettings if given, into the key/value form that
        /// ToWizardState and ToSyncSettings read. It also changes the state itself: the machine
        /// lists are created if null, and this machine's name is added or removed to match
        /// DoAutomaticSyncs and DoScheduledSyncs. Null string fields are stored as null values,
        /// which ToWizardState skips; null lists are left out entirely.
        /// </summary>
        public static Dictionary<string, string> ToCloudDictionary(GOWizState state, SyncSettings otherSettings)
        {
            JavaScriptSerializer jss = new JavaScriptSerializer();
            var bf = new BinaryFormatter();

            Dictionary<string, string> dicPairs = new Dictionary<string, string>();

            if (otherSettings != null)
            {
                dicPairs["SyncSettings.DoManualSync"] = otherSettings.DoManualSync.ToString();
                dicPairs["SyncSettings.UploadLogs"] = otherSettings.UploadLogs.ToString();
                dicPairs["SyncSettings.UploadData"] = otherSettings.UploadData.ToString();
            }

            dicPairs["GPSystemCatalogName"] = state.GPSystemCatalogName;
            dicPairs["GOWizState.AbleToDoSilentSyncBasedOnWizardPage"] = state.AbleToDoSilentSyncBasedOnWizardPage.ToString();
            dicPairs["GOWizState.accountingPackage"] = state.accountingPackage;
            if (state.activeSyncs != null)
                dicPairs["GOWizState.activeSyncs"] = jss.Serialize(state.activeSyncs);
            if (state.AdministratorContactIDs != null)
                dicPairs["GOWizState.AdministratorContactIDs"] = jss.Serialize(state.AdministratorContactIDs);
            dicPairs["GOWizState.AlreadyAcceptedEULA"] = state.AlreadyAcceptedEULA.ToString();
            // The round-trip format keeps the DateTime's kind and full precision, so
            // DateTime.Parse in ToWizardState reads back the same value.
            dicPairs["GOWizState.AutoSyncDailyTime"] = state.AutoSyncDailyTime.ToString("o");
            dicPairs["GOWizState.CurrentlySyncingTheirCompanyID"] = state.CurrentlySyncingTheirCompanyID;
            if (state.CurretlySyncingSyncIds != null)
                dicPairs["GOWizState.CurretlySyncingSyncIds"] = jss.Serialize(state.CurretlySyncingSyncIds);
            dicPairs["GOWizState.DoAutomaticSyncs"] = state.DoAutomaticSyncs.ToString();
            if (state.AutomaticSyncMachines == null)
                state.AutomaticSyncMachines = new List<string>();
            // When automatic sync is on, this machine's upper-case name is added if no entry
            // matches it case-insensitively; when off, the name is removed. Removal matches only
            // an entry stored exactly in upper case, which is how it is added. For example, on
            // ws-01 with the flag off, ["WS-01","B"] becomes ["B"].
            if (state.DoAutomaticSyncs)
            {
                if (!state.AutomaticSyncMachines.Select(ssm => (ssm ?? "").ToUpper()).Contains(Environment.MachineName.ToUpper()))
                    state.AutomaticSyncMachines.Add(Environment.MachineName.ToUpper());
            }
            else if (state.AutomaticSyncMachines.Contains(Environment.MachineName.ToUpper()))
                state.AutomaticSyncMachines.Remove(Environment.MachineName.ToUpper());
            if (state.AutomaticSyncMachines != null)
                dicPairs["GOWizState.AutomaticSyncMachines"] = jss.Serialize(state.AutomaticSyncMachines.Distinct().ToList());

            dicPairs["GOWizState.domain"] = state.domain;
            dicPairs["GOWizState.DoNotAskToReplaceW2s"] = state.DoNotAskToReplaceW2s.ToString();
            dicPairs["GOWizState.DontShowAutoSyncScreen"] = state.DontShowAutoSyncScreen.ToString();
            dicPairs["GOWizState.DoScheduledSyncs"] = state.DoScheduledSyncs.ToString();
            dicPairs["GOWizState.ScheduledSyncEnabled"] = state.ScheduledSyncEnabled.ToString();
            if (state.ScheduledSyncMachines == null)
                state.ScheduledSyncMachines = new List<string>();
            // Applies the same add/remove rule as the automatic list, driven by DoScheduledSyncs.
            if (state.DoScheduledSyncs)
            {
                if (!state.ScheduledSyncMachines.Select(ssm => (ssm ?? "").ToUpper()).Contains(Environment.MachineName.ToUpper()))
                    state.ScheduledSyncMachines.Add(Environment.MachineName.ToUpper());
            }
            else if (state.ScheduledSyncMachines.Contains(Environment.MachineName.ToUpper()))
                state.ScheduledSyncMachines.Remove(Environment.MachineName.ToUpper());
            if (state.ScheduledSyncMachines != null)
                dicPairs["GOWizState.ScheduledSyncMachines"] = jss.Serialize(state.ScheduledSyncMachines.Distinct().ToList());

            if (state.DownSyncErrors != null)
                dicPairs["GOWizState.DownSyncErrors"] = jss.Serialize(state.DownSyncErrors);
            if (state.EmailOnSyncContactIDs != null)
                dicPairs["GOWizState.EmailOnSyncContactIDs"] = jss.Serialize(state.EmailOnSyncContactIDs);
            dicPairs["GOWizState.ErrorInfo"] = state.ErrorInfo;
            dicPairs["GOWizState.hasDownsyncErrors"] = state.hasDownsyncErrors.ToString();
            dicPairs["GOWizState.hasErrors"] = state.hasErrors.ToString();
            dicPairs["GOWizState.HasInstalledToStartUpFolder"] = state.HasInstalledToStartUpFolder.ToString();
            dicPairs["GOWizState.IntegratedSecurity"] = state.IntegratedSecurity.ToString();
            dicPairs["GOWizState.IsBinaryStream"] = state.IsBinaryStream.ToString();
            dicPairs["GOWizState.IsComplexSync"] = state.IsComplexSync.ToString();
            dicPairs["GOWizState.isManualStartUp"] = state.isManualStartUp.ToString();
            dicPairs["GOWizState.IsManyToOne"] = state.IsManyToOne.ToString();
            dicPairs["GOWizState.IsOneToMany"] = state.IsOneToMany.ToString();
            dicPairs["GOWizState.LastLongLookAtData"] = state.LastLongLookAtData.ToString("o");
            // Written even when null: JavaScriptSerializer then produces "null", which
            // ToWizardState turns into an empty dictionary.
            dicPairs["GOWizState.CompanyLastLongLookAtData"] = jss.Serialize(state.CompanyLastLongLookAtData);
            dicPairs["GOWizState.minutesAfterPostToSync"] = state.minutesAfterPostToSync.ToString();
            if (state.ModulesToSync != null)
                dicPairs["GOWizState.ModulesToSync"] = jss.Serialize(state.ModulesToSync);
            dicPairs["GOWizState.ParentCompanyID"] = state.ParentCompanyID.ToString();
            dicPairs["GOWizState.password"] = state.password;
            dicPairs["GOWizState.proxyAddress"] = state.proxyAddress;
            dicPairs["GOWizState.RegistrationKey"] = state.RegistrationKey;
            if (state.scheduledDaysToSync != null)
                dicPairs["GOWizState.scheduledDaysToSync"] = jss.Serialize(state.scheduledDaysToSync);
            // The time is treated as local whatever its kind and stored as UTC; ToWizardState
            // converts it back with ToLocalTime.
            dicPairs["GOWizState.scheduledSyncTime"] = DateTime.SpecifyKind(state.scheduledSyncTime, DateTimeKind.Local).ToUniversalTime().ToString("o"); //ISO 8601 so WCF is ok with it

            // The data source is serialized with BinaryFormatter, compressed with the selected
            // certificate's ParentCompanyID and Base64-encoded. A selected certificate is needed
            // here, since a null one throws on member access. The runtime type name is stored
            // beside the blob because ToWizardState decodes the blob only when that key exists.
            if (state.selectedDataSource != null)
            {
                String temp = null;
                using (var ms = new System.IO.MemoryStream())
                {
                    bf.Serialize(ms, state.selectedDataSource);
                    temp = Convert.ToBase64String(Crypto.CompressToBytes(ms.ToArray(), CertManager.Instance.SelectedCert.ParentCompanyID));
                }
                dicPairs["GOWizState.selectedDataSource.GetType().FullName"] = state.selectedDataSource.GetType().FullName;
                dicPairs["GOWizState.selectedDataSource"] = temp;
                // ToWizardState has no case for the INTERNAL.* company ID arrays and ignores them
                // when reading.
                if (state.selectedDataSource.TheirCompaniesToAutoSync != null)
                    dicPairs["INTERNAL.AutoCompanyIDs"] = jss.Serialize(state.selectedDataSource.TheirCompaniesToAutoSync.Select(tc => tc.TheirCompanyID).ToArray());
                if (state.selectedDataSource.TheirCompaniesToSilentSync != null)
                    dicPairs["INTERNAL.SilentCompanyIDs"] = jss.Serialize(state.selectedDataSource.TheirCompaniesToSilentSync.Select(tc => tc.TheirCompanyID).ToArray());
            }
            dicPairs["GOWizState.SelectedDataSourceName"] = state.SelectedDataSourceName;
            if (state.selectedDataSourceSettings != null)
            {
                String temp = null;
                using (var ms = new System.IO.MemoryStream())
                {
                    bf.Serialize(ms, state.selectedDataSourceSettings);
                    temp = Convert.ToBase64String(Crypto.CompressToBytes(ms.ToArray(), CertManager.Instance.SelectedCert.ParentCompanyID));
                }
                dicPairs["GOWizState.selectedDataSourceSettings.GetType().FullName"] = state.selectedDataSourceSettings.GetType().FullName;
                dicPairs["GOWizState.selectedDataSourceSettings"] = temp;
                // GetCurrentlySyncingCompanyIDs is called once for the null check and again for
                // the values.
                if (state.selectedDataSourceSettings.GetCurrentlySyncingCompanyIDs() != null)
                    dicPairs["INTERNAL.SyncingCompanyIDs"] = jss.Serialize(state.selectedDataSourceSettings.GetCurrentlySyncingCompanyIDs().Select(tc => tc.TheirCompanyID).ToArray());
            }
            dicPairs["GOWizState.showCancelSyncPage"] = state.showCancelSyncPage.ToString();
            dicPairs["GOWizState.showSpecialTaxMapping"] = state.showSpecialTaxMapping.ToString();
            dicPairs["GOWizState.SyncingW2s"] = state.SyncingW2s.ToString(); dicPairs["GOWizState.UserChooseToSyncSomethingOnScreen"] = state.UserChooseToSyncSomethingOnScreen.ToString();
            dicPairs["GOWizState.userName"] = state.userName;
            dicPairs["IncludeDealer"] = state.IncludeDealer.ToString();
            // Records this machine's time zone id, which ToWizardState resolves with
            // FindSystemTimeZoneById when loading.
            dicPairs["GOWizState.LocalTimeZone"] = TimeZoneInfo.Local.Id;

            return dicPairs;
        }
    }
}
