/*
 * Holds data-transfer types nested in one outer class: company flag holders, an advertisement
 * wrapper and a log record keyed by a build GUID. Only AdInfo has logic. GetByInfo builds a path
 * from an app setting plus an "ad images" subfolder, reads that file into memory and pairs its
 * bytes with a target string and rotation period.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;

namespace TORVORIO.Messaging.Objects {
    public class TORVORIOObjects {

        public class GOTFCInformationDto {

            public bool RegisteredForGOTFC { get; set; }
            public bool HasCompletedGOTFCOnRamp { get; set; }
            public bool EmergencySwitchFeatureFlag { get; set; }
            public bool EmergencySwitchEnabledForThisCompany { get; set; }
            public DateTime EmergencySwitchExpirationDateForThisCompany { get; set; }

        }

        public class TFCAdvertisementsDto {

            public TORVORIOObjects.AdInfo Advertisements { get; set; }

        }

        /// <summary>
        /// Binary serialization includes every public field, so any object put in clientBitmap must
        /// itself be serializable.
        /// </summary>
        [Serializable]
        public class AdInfo {
            public Byte[] imageBytes;
            public string url;
            public int rotationSeconds;
            public object clientBitmap;

            public AdInfo() { 
            }

            public AdInfo(Byte[] imageBytes, string url, int rotationSeconds) {
                this.imageBytes = imageBytes;
                this.url = url;
                this.rotationSeconds = rotationSeconds;
            }

            public static AdInfo GetByInfo(string imagename, string encodedTarget, int rotationSeconds) {
                byte[] buf;
                // The fixed share path is used only when the "Web" key is absent from app
                // settings.
                string strAdDirectory = ConfigurationManager.AppSettings["Web"] ?? "\\\\fileserver.example\\shares\\web";
                string strFilename = strAdDirectory + "\\ad images\\" + imagename;
                if (File.Exists(strFilename)) {
                    using (FileStream fs = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The buffer is sized to the file's length when it is opened.
                        buf = new byte[fs.Length];
                        fs.Read(buf, 0, buf.Length);
                    }
                    return new AdInfo(buf, encodedTarget, rotationSeconds);
                }
                // Returns null when the image file does not exist, so callers must check before
                // use.
                return null;
            }
        }


        public class GSHASHLog
        {
            public System.Guid BuildGUID { get; set; }
            public int ParentCompanyID { get; set; }
            public System.Collections.Generic.Dictionary<String, String> GSHASHDict { get; set; }
            public bool InternalUser { get; set; }
        }

    }
}
