/*
 * Detects which Dynamics SL release a database belongs to and exposes the result as a pack number
 * and version string pair through two read-only properties. The constructor starts from a default
 * pair. It then runs three schema probes in order against the given SQL Server database, and each
 * later match overwrites the earlier result. Finally, the file version of an executable two
 * folders above the running application can override all of them. Database failures abort
 * construction with a wrapped exception, while failures in the executable check are only logged.
 */
using System;
using Syvetix.GSUtils;

namespace Syvetix
{
    public class SolVersion
    {
        /// <summary>
        /// Both fields are set only inside the constructor, so the pair stays fixed for the
        /// object's lifetime.
        /// </summary>
        private string packNum;
        private string version;

        public SolVersion(string connectionString)
        {
            try
            {
                 
                // These defaults remain only when W2EmpName exists and none of the later probes
                // match.
                packNum ="36";
                version ="5.0";

                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    conn.Open();
                    // One command object serves every probe; only CommandText changes between the
                    // calls to ExecuteScalar.
                    using (System.Data.SqlClient.SqlCommand gsConnectionCmd = conn.CreateCommand())
                    {
                        gsConnectionCmd.CommandType = System.Data.CommandType.Text;
                        gsConnectionCmd.CommandText = "SELECT COUNT(*) FROM sysobjects WHERE name='W2EmpName'";

                        // COUNT(*) comes back as an int, so the direct cast holds. A missing
                        // W2EmpName object drops the result to the older pair.
                        if (((int)gsConnectionCmd.ExecuteScalar()) == 0)
                        {
                            packNum = "35";
                            version = "4.5";
                        }

                        // The probes run from oldest to newest, and each later match overwrites
                        // the earlier one. For example, a database where both column probes match
                        // ends at 403/7.0.
                        string versionCheckSql = @"SELECT COUNT(*) FROm syscolumns c JOIN sysobjects o ON o.id=c.id WHERE o.name='WrkSUTAG' AND c.name='StateTaxId' and c.length=20";

                        gsConnectionCmd.CommandText = versionCheckSql;

                        if (((int)gsConnectionCmd.ExecuteScalar()) > 0)
                        {
                            packNum = "42";
                            version = "6.0";
                        }

                        gsConnectionCmd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'WRKSUTAD' AND COLUMN_NAME = 'EmployeeName'";
                        if (((int)gsConnectionCmd.ExecuteScalar()) > 0)
                        {
                            packNum = "403";
                            version = "7.0";
                        }

                        try
                        {
                            Syvetix.GSUtils.Logger.WriteToLog("Trying to read SL version from the exe itself.");
                            // The executable check runs after the schema probes and overrides them
                            // only when the major version is 8 or 9. Any other major version, or a
                            // missing file, keeps the schema result.
                            System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);

                            // The path is taken two levels above the executable's own folder. With
                            // an executable at C:\A\B\C\app.exe, the folder is C:\A\B\C and the
                            // lookup is C:\A\MSDynamicssl.exe. If either Parent is null near the
                            // drive root, the exception is caught below.
                            string solDynFile = System.IO.Path.Combine(fi.Directory.Parent.Parent.FullName, "MSDynamicssl.exe");

                            if (System.IO.File.Exists(solDynFile))
                            {
                                System.Diagnostics.FileVersionInfo defFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(solDynFile);

                                if (defFileVersionInfo.FileMajorPart == 8)
                                {
                                    packNum = "406";
                                    version = "2011";
                                }
                                else if (defFileVersionInfo.FileMajorPart == 9)
                                {
                                    packNum = "408";
                                    version = "2015";
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure here is only logged, so the schema-derived values stand.
                            Syvetix.GSUtils.Logger.WriteToLog("Error trying to check the dynamics exe for file version info...", e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Syvetix.GSUtils.Logger.WriteToLog("Unable to determind Dynamics SL version.", e);
                // Any failure in opening the connection or running a probe is logged and rethrown
                // wrapped, so no instance is returned.
                throw new Exception("Unable to determine the version of Dynamics SL.", e);
            }
        }

        public string PackNum
        {
            get { return packNum; }
        }

        public string Version
        {
            get { return version; }
        }


    }
}
