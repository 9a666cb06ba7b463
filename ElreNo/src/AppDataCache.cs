/*
 * Loads and saves a small XML settings object kept in a "Connector" folder under the user's
 * roaming application data. The UserAppData property loads it on first access. Before loading, the
 * code makes sure the folder exists and the file has content, writing defaults when it does not.
 * Reads and writes both retry through Polly, and a file that cannot be parsed is deleted and
 * rewritten from the in-memory object. The update methods change only memory, so callers must call
 * SaveUserAppData to keep the values.
 */
using Syvetix.GSUtils;
using Polly;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElreNo
{
    public static class AppDataCache
    {
        private static string ConnectorAppDataPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Connector");
        private static string ConnectorAppDataXMLPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Connector\\Settings.xml");
        private static AppData _UserAppData;
        public static AppData UserAppData
        {
            get
            {
                // The file is read only once, and later reads return the cached object even if the
                // file changes on disk.
                if (_UserAppData == null)
                {
                    GetUserAppData();
                }
                return _UserAppData;
            }
        }

        private static void GetUserAppData()
        {
            MultiLogger.WriteToLog("ABRIDGED_LOG", "Getting User App Data at " + ConnectorAppDataPath);
            if (!Directory.Exists(ConnectorAppDataPath))
            {
                Directory.CreateDirectory(ConnectorAppDataPath);
            }

            if (!File.Exists(ConnectorAppDataXMLPath))
            {
                SaveUserAppData();
            }
            else // Check for Zero Byte
            {
                FileInfo dt = new FileInfo(ConnectorAppDataXMLPath);
                // A zero-length file has no root element and would fail to deserialize, so
                // defaults are written to it first.
                if (dt.Length == 0)
                {
                    SaveUserAppData();
                }
            }
            
            XmlSerializer serializer = new XmlSerializer(typeof(ElreNo.AppData));
            // One first attempt plus up to 10 retries with 5 seconds between them, so a lasting
            // failure waits about 50 seconds before the last exception reaches the caller.
            Policy
                .Handle<Exception>()
                .WaitAndRetry(10, attempt => TimeSpan.FromSeconds(5), // Retries 10 times with a 5 second wait
                    (exception, waittime) => //Do after each failed try
                    {
                        // XmlSerializer reports malformed XML as InvalidOperationException; the
                        // rewrite stores the current in-memory object, which on a first load is a
                        // new default AppData.
                        if(exception is InvalidOperationException) // Handling the Serialization XML Format to wipe the Settings File
                        {
                            File.Delete(ConnectorAppDataXMLPath);
                            SaveUserAppData();
                        }
                    }
                )
                .Execute(() =>
                {
                    // OpenOrCreate turns a file removed since the checks above into an empty file,
                    // whose parse failure then triggers the rewrite.
                    using (FileStream fs = new FileStream(ConnectorAppDataXMLPath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read))
                    {
                        _UserAppData = (AppData)serializer.Deserialize(fs);
                    }
                }
            );

        }

        public static void SaveUserAppData()
        {
            // Called before any load, this writes a default AppData over whatever file exists.
            if (_UserAppData == null)
            {
                _UserAppData = new AppData();
            }
            XmlSerializer serializer = new XmlSerializer(typeof(ElreNo.AppData));
            Policy
                .Handle<Exception>()
                .WaitAndRetry(10, attempt => TimeSpan.FromSeconds(5), // Retries 10 times with a 5 second wait
                    (exception, waittime) => //Do after each failed try
                    {
                        if (exception is InvalidOperationException) // Handling the Serialization XML Format to wipe the Settings File
                        {
                            File.Delete(ConnectorAppDataXMLPath);
                            SaveUserAppData();
                        }
                    }
                )
                .Execute(() =>
                {
                    // Create truncates any existing file, so the whole object is rewritten each
                    // time.
                    using (FileStream fs = new FileStream(ConnectorAppDataXMLPath, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        serializer.Serialize(fs, _UserAppData);
                    }
                }
            );
        }

        /// <summary>
        /// Reading UserAppData here may trigger the first load, and the new value reaches disk only
        /// on the next SaveUserAppData.
        /// </summary>
        public static void UpdateLastPCID(int PCID)
        {
            UserAppData.LastPCID = PCID;
        }

        public static void UpdateLastSerialNumber(string SerialNumber)
        {
            UserAppData.LastSerialNumber = SerialNumber;
        }
    }

    [Serializable]
    public class AppData
    {
        public int LastPCID;
        public string LastSerialNumber;
        [OptionalField]
        public string LastChannel = "Live";

        [OnDeserializing]
        private void SetLastChannelDefault(StreamingContext sc)
        {
            LastChannel = "Live";
        }
    }
}
