// Stand-in for outside services (not part of the product): one sync session of the stand-in GOSync web
// service, kept as sessions/<id>/session.ini with its uploaded files beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ServiceStandIn
{
    public class SyncSession
    {
        public const string Started = "Started", Submitted = "Submitted", QueuedForSync = "QueuedForSync", ProcessingToSync = "ProcessingToSync",
            ValidationFailed = "ValidationFailed", QueuedForLive = "QueuedForLive", ProcessingToLive = "ProcessingToLive",
            WaitingForDownload = "WaitingForDownload", Finished = "Finished", Canceled = "Canceled";

        public readonly int ID;
        public readonly string Folder;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public SyncSession(int id, string folder)
        {
            ID = id;
            Folder = folder;
            string file = Path.Combine(folder, "session.ini");
            if (File.Exists(file))
                foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
                    values[p[0]] = p[1];
        }

        public string this[string name]
        {
            get { string v; return values.TryGetValue(name, out v) ? v : null; }
            set { values[name] = (value ?? "").Replace('\n', ' ').Replace('\r', ' '); }
        }

        public string Status { get { return this["Status"]; } }
        public string TheirCompanyID { get { return this["TheirCompanyID"]; } }
        public bool Active { get { return Status != Finished && Status != Canceled && Status != ValidationFailed; } }

        public void Move(string status, string why)
        {
            this["Status"] = status;
            this["History"] = (this["History"] == null ? "" : this["History"] + ",") + status;
            Save();
            Console.WriteLine("sync {0} ({1}): {2} - {3}", ID, TheirCompanyID, status, why);
        }

        public void Save()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(Path.Combine(Folder, "session.ini"), values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public string UploadFolder { get { return Path.Combine(Folder, "uploads"); } }
    }
}
