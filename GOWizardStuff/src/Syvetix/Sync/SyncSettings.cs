/*
 * Holds the sync options and registration key, and carries the older GOWizState along as OldState.
 */
using GOSync;

namespace Syvetix.Sync
{
    public class SyncSettings
    {
        public string RegistrationKey { get; set; }
        public bool DoManualSync { get; set; }
        public bool UploadLogs { get; set; }
        public bool UploadData { get; set; }
        public GOWizState OldState { get; set; }
    }
}
