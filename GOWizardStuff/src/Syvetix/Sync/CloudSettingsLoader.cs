using GOSync;
using QuaraNo;
using QuaraNo.GOSyncWebSecureService;
using Syvetix.GSUtils;
using System;
using System.Linq;

namespace Syvetix.Sync
{
    public class CloudSettingsLoader : ISettingsLoader
    {
        static string loadInfoRegKey;
        GOSyncV1SettingsLoader v1Loader = new GOSyncV1SettingsLoader();

        public static string GetPasswordFromLoadInfo()
        {
            if (!String.IsNullOrEmpty(loadInfoRegKey))
                return loadInfoRegKey;
            GOSyncV1SettingsLoader v1 = new GOSyncV1SettingsLoader();
            return v1.HasSettings() ? v1.Load<SyncSettings>().RegistrationKey : null;
        }

        public bool TryInitLoadInfoFromRegKey(string regKey)
        {
            if (String.IsNullOrWhiteSpace(regKey))
                return false;
            loadInfoRegKey = regKey;
            return true;
        }

        public T Load<T>()
        {
            return Load<T>(new GOWizState());
        }

        public T Load<T>(GOWizState state)
        {
            var settings = ElreNo.GOSyncWebServiceHandler.GetParentCompanyCloudSyncSettings2(Environment.MachineName)
                .Where(s => s.SettingKey != null).GroupBy(s => s.SettingKey).ToDictionary(g => g.Key, g => g.Last().SettingValue);
            GOWizState wizState = CloudSettingsMapper.ToWizardState(settings, state, GetPasswordFromLoadInfo());
            if (typeof(T) == typeof(SyncSettings))
                return (T)(object)CloudSettingsMapper.ToSyncSettings(settings, wizState);
            else if (typeof(T) == typeof(GOWizState))
                return (T)(object)wizState;
            return default(T);
        }

        public void Save(SyncSettings settings)
        {
            CreateCertFromRegIfNeeded();
            var cloudSettings = CloudSettingsMapper.ToCloudDictionary(settings.OldState, settings)
                .Select(kv => new COR_GetParentCompanySettingsResult { SettingKey = kv.Key, SettingValue = kv.Value }).ToArray();
            ElreNo.GOSyncWebServiceHandler.SaveParentCompanyCloudSyncSettings2(Environment.MachineName, cloudSettings);
        }

        public bool HasSettings()
        {
            try
            {
                CreateCertFromRegIfNeeded();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog("ABRIDGED_LOG", "No Cert to ask for cloud settings with", ex);
                return false;
            }
            return ElreNo.GOSyncWebServiceHandler.DoesParentCompanyHaveCloudSyncSettings();
        }

        public void CreateCertFromRegIfNeeded()
        {
            if (CertManager.Instance.SelectedCert != null)
                return;
            if (!String.IsNullOrWhiteSpace(loadInfoRegKey))
                InvisibleFunctions.CreateCertFromRegKey(loadInfoRegKey);
            else if (v1Loader.HasSettings())
                v1Loader.CreateCertFromRegIfNeeded();
            if (CertManager.Instance.SelectedCert == null)
                throw new Exception("I wasn't able to find or create a Cert");
        }
    }
}
