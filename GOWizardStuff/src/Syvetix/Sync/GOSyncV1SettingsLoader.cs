/*
 * Loads settings from the older WizState.bin file in the application files folder through the
 * ISettingsLoader contract. HasSettings must run first, because it deserializes the file into a
 * static GOWizState that Load and CreateCertFromRegIfNeeded then read. Before that, Load throws on
 * the null state and CreateCertFromRegIfNeeded skips creating a cert.
 */
using GOSync;
using QuaraNo;
using Syvetix.GSUtils;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Syvetix.Sync
{
    public class GOSyncV1SettingsLoader : ISettingsLoader
    {
        /// <summary>
        /// Shared by every instance and set only by HasSettings.
        /// </summary>
        static GOWizState wState;

        public static string GOSyncV1SettingsPath
        {
            get
            {
                return Path.Combine(InvisibleFunctions.AppFilesLocation, "WizState.bin");
            }
        }

        /// <summary>
        /// Wraps the loaded state in a new SyncSettings. Returns that for SyncSettings, the state
        /// itself for GOWizState, and default(T) for any other type.
        /// </summary>
        public T Load<T>()
        {
            SyncSettings v2Settings = new SyncSettings 
            { 
                RegistrationKey = wState.RegistrationKey,
                OldState = wState
            };

            if (typeof(T) == typeof(SyncSettings))
                return (T)(object)v2Settings;
            else if (typeof(T) == typeof(GOWizState))
                return (T)(object)v2Settings.OldState;

            return default(T);
        }
        public void Save(SyncSettings settings)
        {
            settings.OldState.SaveState();
        }
        public bool HasSettings()
        {
            if (System.IO.File.Exists(GOSyncV1SettingsPath))//check for the old file location of the file handle
            {
                var fileBytes = System.IO.File.ReadAllBytes(GOSyncV1SettingsPath);
                MemoryStream memStream = new MemoryStream(fileBytes, 0, fileBytes.Length);
                var bf = new BinaryFormatter();
                bf.Binder = new TypeConverter();
                // The as cast gives null when the file holds some other allowed type, and the
                // method still returns true in that case.
                wState = bf.Deserialize(memStream) as GOWizState;//Note to everyone in life - this is a recycled variable so beware
                return true;
            }
            return false;
        }

        public void CreateCertFromRegIfNeeded()
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Checking to see if I need to Create a Cert");
            // A cert is created only when a state is loaded, no cert is selected, no installed
            // user cert matches the state's ParentCompanyID, and a registration key exists.
            // Whatever happens here, the method throws unless a cert is selected afterwards.
            if (wState != null && CertManager.Instance.SelectedCert == null)
                if (!CertManager.GetInstalledUserCerts().Any(i => i.ParentCompanyID == wState.ParentCompanyID)//Make sure it has not been installed in the OS certs
                    && !String.IsNullOrWhiteSpace(wState.RegistrationKey))//We have a reg key to make the cert from
                {
                    MultiLogger.WriteToLog("ABRIDGED_LOG", "I need to Create a Cert");
                    InvisibleFunctions.CreateCertFromRegKey(wState.RegistrationKey);
                }

            if (CertManager.Instance.SelectedCert == null)
                throw new Exception("I wasn't able to find or create a Cert");
        }

    }
}
