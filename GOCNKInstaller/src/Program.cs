/*
 * Drops a CNK file named GO.CNK into each Dynamics GP installation folder that does not already
 * list Syvetix in its Dynamics.set, and logs every step. Main opens the log first, then builds a
 * candidate folder list from registry-reported install directories followed by fixed Program Files
 * paths. For each existing folder that has a Dynamics.set, IsGP2018R2 checks the registry's
 * recorded install path and version to pick which embedded resource to write. The log folder and
 * version listing come from the Program Files helpers, which create the Syvetix Online folder on
 * demand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using GOCNKInstaller.Properties;
using Syvetix.GSUtils;
using Microsoft.Win32;

namespace GOCNKInstaller {
    class Program {
        /// <summary>
        /// Fixed fallback locations, checked after the registry-derived folders; on a 32-bit system
        /// both special folders can resolve to the same path, so entries may repeat.
        /// </summary>
        private static readonly List<string> commonGPDirectories = new List<string>() {
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft Dynamics", "GP2013"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft Dynamics", "GP2013"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft Dynamics", "GP2015"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft Dynamics", "GP2015"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft Dynamics", "GP2016"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft Dynamics", "GP2016"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft Dynamics", "GP2018"),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft Dynamics", "GP2018"),

        };

        private const string masterLogKey = "MASTER_LOG";

        static void Main(string[] args) {
            // Must run before any other WriteToLog call so that the gathering and search messages
            // land in cnk-install.log.
            OpenLogFiles();

            Logger.WriteToLog("Gathering install directories");
            //get install directories from regkey
            List<string> gpDirectories = InstallUtils.GetPackagesFromCommonRegKeys().Where(p => !string.IsNullOrWhiteSpace(p.installdir)).Select(p => p.installdir).ToList();
            // Duplicates are not removed, so a folder reported by both sources is processed once
            // per occurrence and GO.CNK is rewritten each time.
            gpDirectories.AddRange(commonGPDirectories);


            // Ends true if at least one write succeeded in any folder, even if others failed.
            bool installedCnk = false;
            foreach (string dir in gpDirectories) {
                Logger.WriteToLog("search for install in directory " + dir);
                if (Directory.Exists(dir)) {
                    Logger.WriteToLog("Found GP Installation at " + dir);
                    //look for dynamics.set
                    string setFilePath = Path.Combine(dir, "Dynamics.set");
                    if (File.Exists(setFilePath)) {
                        Logger.WriteToLog("Found Dynamics.set file. Checking for Syvetix Install");
                        string[] lines = File.ReadAllLines(setFilePath);
                        // A line must equal Syvetix exactly, ignoring case only; surrounding
                        // spaces or extra text on the line do not count as a match.
                        if (!lines.Any(f => f.Equals("Syvetix", StringComparison.OrdinalIgnoreCase))) {
                            bool upgradingTo2018R2 = IsGP2018R2(dir);

                            Logger.WriteToLog("Installing CNK file at " + dir);
                            Logger.WriteToLog("We determined we are " + (upgradingTo2018R2 ? string.Empty : "not ") + "installing to a GP2018R2");
                            try {
                                // WriteAllBytes creates or overwrites GO.CNK. A failure here is
                                // logged and the loop moves on to the next folder.
                                File.WriteAllBytes(Path.Combine(dir, "GO.CNK"), upgradingTo2018R2 ? Resources.GO2018R2 : Resources.GOCNKInstallFile);
                                Logger.WriteToLog("CNK file installed");
                                installedCnk = true;
                            } catch (Exception e) {
                                Logger.WriteToLog(e, "Error Installing CNK file. directory: " + dir);
                            }
                        } else {
                            Logger.WriteToLog("Syvetix CNK installation detected. New CNK file will not be installed. directory: " + dir);
                        }
                    } else {
                        Logger.WriteToLog("No Dynamics.set file found. directory: " + dir);
                    }
                } else {
                    Logger.WriteToLog("directory " + dir + " does not exist");
                }
            }
            Logger.WriteToLog(installedCnk ? "CNK Installation Complete." : "Could not complete CNK Installation");
            Logger.WriteToLog("Press any button to Close");
            // Keeps the console window open until a key is pressed.
            Console.ReadKey();
        }


        /// <summary>
        /// check if this is GP2018R2
        /// assumes we are looking for GP2018
        /// </summary>
        private static bool IsGP2018R2(string directory) {
            // Tries the native registry view first, then the Wow6432Node path that 32-bit installs
            // use on 64-bit Windows.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Business Solutions\\Great Plains\\v18.0\\1033\\DEFAULT\\SETUP");
            if (regKey == null) {
                regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Business Solutions\\Great Plains\\v18.0\\1033\\DEFAULT\\SETUP");
            }
            if (regKey == null) {
                return false; //couldn't determine if we are on GP2018 or GP2018R2
            }
            // Disposes the opened key on every return path below.
            using (regKey) {
                object appPathValue = regKey.GetValue("AppPath");
                if (appPathValue == null) {
                    return false;
                }
                string regDirectory = appPathValue.ToString();
                // Only the folder whose path matches AppPath can be confirmed as R2, so any other
                // GP folder gets the non-R2 resource. For example, a registry value of
                // C:\Dynamics\GP2018\ matches C:\dynamics\gp2018 once both are normalized.
                if (NormalizeDirectory(regDirectory) != NormalizeDirectory(directory)) {
                    return false;
                }
                Version versionToCompareTo = new Version("18.0.641.0");
                object versionValue = regKey.GetValue("Version");
                Version currentVersion;
                if (versionValue == null || !Version.TryParse(versionValue.ToString(), out currentVersion)) {
                    return false;
                }
                return currentVersion >= versionToCompareTo;
            }

        }
        private static string NormalizeDirectory(string directory) {
            // Resolves relative parts, drops trailing separators and upper-cases, so comparison
            // ignores case and a trailing slash.
            return Path.GetFullPath(directory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                .ToUpperInvariant();
        }

        private static void OpenLogFiles() {
            // 60 * 24 = 1440 minutes, passed to StartLogging as the purge age.
            int purgeAfterMinutes = 60 * 24;
            Logger.MaxArchives = 5;
            Logger.StartLogging(Path.Combine(AppFilesLocation, "cnk-install.log"), true, purgeAfterMinutes);
            // Runs before DualWrite is switched on at the next line.
            LogAssemblyVersions();
            Logger.DualWrite = true;
        }

        private static string SyvetixFolderLocation {
            get {
                return Path.Combine(ProgramFilesX86Path, "Syvetix Software");
            }
        }
        /// <summary>
        /// Creates the folder on every access if it is missing, so the log path passed to
        /// StartLogging exists.
        /// </summary>
        private static string AppFilesLocation {
            get {
                string appFileslocation = Path.Combine(SyvetixFolderLocation, "Syvetix Online");
                if (!Directory.Exists(appFileslocation)) {
                    Directory.CreateDirectory(appFileslocation);
                }
                return appFileslocation;
            }
        }
        private static string ProgramFilesX86Path {
            get {
                // Prefers the x86 folder, falls back to Program Files.
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86))) {
                    return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                }

                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles))) {
                    return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                }
                // Neither exists (Mono on Linux gives ""): paths then resolve under the working folder, like the GP folders above.
                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
        }


        private static void LogAssemblyVersions() {
            StringBuilder versionBuilder = new StringBuilder();
            versionBuilder.AppendLine("Assembly Versions: ");
            string installFolderPath = Path.Combine(ProgramFilesX86Path, "Syvetix Software", "Syvetix CNK Installer");

            if (Directory.Exists(installFolderPath)) {
                // The test is a suffix match on the upper-cased full path, so a name ending in dll
                // or exe without a dot also passes.
                IEnumerable<string> dlls = Directory.GetFiles(installFolderPath).Where(f => f.ToUpper().EndsWith("DLL") || f.ToUpper().EndsWith("EXE"));
                foreach (string file in dlls) {
                    // A file that cannot be read is logged and skipped, leaving the rest of the
                    // listing intact.
                    try {
                        FileVersionInfo info = FileVersionInfo.GetVersionInfo(file);
                        versionBuilder.AppendLine(Path.GetFileName(info.FileName) + " " + info.FileVersion);

                    } catch (Exception e) {
                        Logger.WriteToLog("Error logging assembly version for " + file + ": " + e.Message);
                    }
                }

            } else {
                Logger.WriteToLog("Error logging assembly version. The following path does not exist: " + installFolderPath);
            }

            // The collected listing is written as one log entry; if the folder is missing it holds
            // only the header line.
            Logger.WriteToLog(versionBuilder.ToString());

        }
    }
}
