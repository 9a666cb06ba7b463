/*
 * Builds the full paths of the application's four log files by joining a fixed file name onto
 * InvisibleFunctions.AppFilesLocation. Each property repeats the permission check on every read
 * and returns null whenever that check fails.
 */
namespace GOSync
{
    public class LogFilePaths
    {
        public LogFilePaths()
        {
        }

        /// <summary>
        /// Returns the path of "unabridged.log", worked out fresh on each read, so a change in the
        /// location or permissions shows up on the next access.
        /// </summary>
        public static string MASTER_LOG
        {
            get
            {
                if (InvisibleFunctions.HasAppFilesLocationPermissions())
                    return System.IO.Path.Combine(InvisibleFunctions.AppFilesLocation, "unabridged.log");
                else
                    return null;
            }
        }
        public static string SCRIPTS_LOG
        {
            get
            {
                if (InvisibleFunctions.HasAppFilesLocationPermissions())
                    return System.IO.Path.Combine(InvisibleFunctions.AppFilesLocation, "scripts.log");
                else
                    return null;
            }
        }
        public static string ABRIDGED_LOG
        {
            get
            {
                if (InvisibleFunctions.HasAppFilesLocationPermissions())
                    return System.IO.Path.Combine(InvisibleFunctions.AppFilesLocation, "GO.log");
                else
                    return null;
            }
        }

        public static string BULKFILES_LOG
        {
            get
            {
                if (InvisibleFunctions.HasAppFilesLocationPermissions())
                    return System.IO.Path.Combine(InvisibleFunctions.AppFilesLocation, "Bulk.log");
                else
                    return null;
            }
        }
    }
}
