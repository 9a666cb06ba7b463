using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using ElreNo;
using GOSync;
using GOSync.WizardPages;
using ICSharpCode.SharpZipLib.Zip;
using IGOConnector;
using QuaraNo;
using Syvetix.WizardControl;
using Syvetix.WizardControl.WizardFactories;
using XLS_GOConnector;
using Xunit;

namespace Syvetix.Tests.XLS
{
    /// <summary>
    /// Runs stubs/use-standin.sh and the service stand-in as its own process (as the program meets it), with its
    /// sample column definitions and those below.
    /// </summary>
    public class XLSStandInFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "xls-standin-" + Guid.NewGuid().ToString("N"));
        readonly string root;
        readonly Process standIn;

        public XLSStandInFixture()
        {
            root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root);
            Setup("");
            string data = Path.Combine(root, "stubs", "ServiceStandIn", "data");
            foreach (string f in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(Folder, f.Substring(data.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            File.AppendAllLines(Path.Combine(Folder, "columns.tsv"), XLSSyncTests.Columns);
            standIn = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(root, "out", "ServiceStandIn.exe") + "\" \"" + Folder + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            while (standIn.StandardOutput.ReadLine() != "ready") { }
            new Thread(() => { string line; while ((line = standIn.StandardOutput.ReadLine()) != null) Console.WriteLine(line); }) { IsBackground = true }.Start();
            AppDataCache.UserAppData.LastChannel = "Local";
            GOSyncWebServiceHandler.ResetGOSyncWebService();
        }

        void Setup(string args)
        {
            using (Process setup = Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "stubs", "use-standin.sh") + args) { UseShellExecute = false }))
                setup.WaitForExit();
        }

        public void Dispose()
        {
            standIn.Kill();
            standIn.WaitForExit();
            Directory.Delete(Folder, true);
            Setup(" --off");
        }
    }

    /// <summary>A folder of data files synced through the wizard's and the silent modes' own calls to the service stand-in.</summary>
    public class XLSSyncTests : IClassFixture<XLSStandInFixture>, IDisposable
    {
        readonly XLSStandInFixture fx;
        readonly string folder = Path.Combine(Path.GetTempPath(), "xls-sync-" + Guid.NewGuid().ToString("N"));
        readonly string company = "X" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();

        // the tables XLSConnector.ValidateConnection requires in a folder
        static readonly string[] RequiredTables = { "BenefitDetailBase", "Company", "DeductionDetailBase", "EmployeeDirectDepositHistory", "EarningsDetailBase", "Employees", "PayRecordsBase", "TaxDetailBase", "TimeOffCodes", "TimeOffValues" };

        internal static readonly string[] Columns =
        {
            "EmployeeDirectDepositInfo\tEmployeeID\tstring\t\t1\t0\t1", "EmployeeDirectDepositInfo\tAccountNumber\tstring\t\t2\t0\t1", "EmployeeDirectDepositInfo\tAmount\tdecimal\t\t3\t0\t0",
            "EmployeeDirectDepositInfo\tCompanyID\tstring\t\t4\t0\t0", "EmployeeDirectDepositInfo\tSyncID\tint\t\t5\t1\t0",
        };

        public XLSSyncTests(XLSStandInFixture fx)
        {
            this.fx = fx;
            // the install folder, where a failed validation writes Errors.htm
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software", "Connector"));
        }

        public void Dispose()
        {
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        void WriteFolder(params string[] earnings)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "Company.csv"), new[] { "CompanyName,Address1,Address2,City,State,Zip,Phone,CompanyID,EIN", "Acme Inc,1 Main,,Akron,OH,44301,555-0101," + company + ",12-3456789" });
            File.WriteAllLines(Path.Combine(folder, "DirectDepositInfo.csv"), new[] { "EmployeeID,AccountNumber,Amount", "E1,\"0012,345\",\"1,640.00\"" });
            File.WriteAllLines(Path.Combine(folder, "EarningsDetailBase.tab"), new[] { "EmployeeID\tCheckNumber\tCheckDate\tCode\tPayRate\tUnitsToPay\tIsVoided" }.Concat(earnings));
            // the other tables a folder must hold, each with its required columns and no rows
            foreach (var table in File.ReadAllLines(Path.Combine(fx.Folder, "columns.tsv")).Select(l => l.Split('\t')).Where(c => c.Length == 7 && c[5] == "0" && c[1] != "CompanyID").GroupBy(c => c[0]))
                if (RequiredTables.Except(new[] { "Company", "EarningsDetailBase" }).Contains(table.Key))
                    File.WriteAllText(Path.Combine(folder, table.Key + ".csv"), string.Join(",", table.Select(c => c[1])) + Environment.NewLine);
        }

        XLSConnector Connector()
        {
            var connector = new XLSConnector();
            var settings = (XLSConnectorSettings)connector.DataSourceSettings;
            settings.FileDirectory = folder;
            settings.SetCurrentlySyncingCompanies(new List<TheirCompany> { new GenericTheirCompany("", company, "Acme Inc", "555-0101", "12-3456789") });
            return connector;
        }

        /// <summary>The factory's own routes, begun at the page it hands out after SelectDataSource.</summary>
        class FromDataSourceSelected : IWizardFactory
        {
            readonly GOSyncWizFactory factory = new GOSyncWizFactory();
            public FromDataSourceSelected(GOWizState state) { factory.SetState(state); }
            public WizardState GetState() { return ((IWizardFactory)factory).GetState(); }
            public WizardPage GetFirst() { return factory.GetNext("SelectDataSource"); }
            public WizardPage GetNext(string id) { return factory.GetNext(id); }
        }

        /// <summary>Clicks Start on the wizard's ComplexSync page, shown in a window, and gives the page the wizard then shows.</summary>
        static WizardPage WizardSync(XLSConnector connector, out WizardControl.WizardControl wizard)
        {
            var state = new GOWizState { IsComplexSync = true, selectedDataSource = connector, AdministratorContactIDs = new List<int>(), EmailOnSyncContactIDs = new List<int>() };
            wizard = new WizardControl.WizardControl { Dock = DockStyle.Fill };
            var form = new Form();
            form.Controls.Add(wizard);
            form.Show();
            wizard.Init(new FromDataSourceSelected(state));
            Assert.IsType<ComplexSync>(wizard.Controls.OfType<Panel>().First().Controls[0]);
            wizard.ClickNextButton();
            return (WizardPage)wizard.Controls.OfType<Panel>().First().Controls[0];
        }

        /// <summary>
        /// Saves a state whose data source is this folder and runs the silent modes' TrySilentSync on it as loaded back,
        /// behind a company certificate of the stand-in's parent company.
        /// </summary>
        static void SilentSync(XLSConnector connector)
        {
            // the program finds its connectors by "*connector*.dll" beside it: a lower-case link, as run-gosync.sh lays out
            using (Process ln = Process.Start("ln", "-sf \"" + typeof(XLSConnector).Assembly.Location + "\" \"" + Path.Combine(Path.GetDirectoryName(typeof(InvisibleFunctions).Assembly.Location), "xls_goconnector.dll") + "\""))
                ln.WaitForExit();
            // the status is checked every 30 seconds; the stand-in moves a step at each check
            typeof(InvisibleFunctions).Assembly.GetType("GOSync.PaycheckSyncMethods").GetField("checkTheStatusEveryXSeconds", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
            try
            {
                using (new Syvetix.Tests.GOSync.ServiceCertificate(4242))
                {
                    InvisibleFunctions.ManageInstalledCertificates(StoreLocation.CurrentUser, CertManager.ProductName.GOSync, X509KeyStorageFlags.UserKeySet);
                    new GOWizState { ParentCompanyID = 4242, RegistrationKey = "KEY4242", SelectedDataSourceName = connector.DataSourceName, selectedDataSourceSettings = connector.DataSourceSettings,
                        AbleToDoSilentSyncBasedOnWizardPage = true, AdministratorContactIDs = new List<int>(), EmailOnSyncContactIDs = new List<int>() }.SaveState();
                    typeof(InvisibleFunctions).GetField("ppState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    InvisibleFunctions.TrySilentSync(InvisibleFunctions.GetWizStateFromCloudOrFile());
                }
            }
            finally
            {
                CertManager.Instance.ClearSelectedCert();
                InvisibleFunctions.IsSilentSync = false;
            }
        }

        string SessionFolder()
        {
            return Directory.GetDirectories(Path.Combine(fx.Folder, "sessions")).Where(d => File.ReadAllText(Path.Combine(d, "session.ini")).Contains("=" + company)).OrderBy(d => int.Parse(Path.GetFileName(d))).Last();
        }

        static string Unzip(string file)
        {
            using (var zip = new ZipInputStream(File.OpenRead(file)))
            {
                zip.GetNextEntry();
                return new StreamReader(zip).ReadToEnd();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GoodFolderIsUploadedAsZippedTabFiles(bool silent)
        {
            WriteFolder("E1\t1001\t01/15/2026\tREG\t20.50\t80\t", "E2\t1002\t01/15/2026\tREG\t18\t80\t1");
            var connector = Connector();
            if (silent)
                SilentSync(connector);
            else
            {
                WizardControl.WizardControl wizard;
                Assert.IsType<SyncResult>(WizardSync(connector, out wizard));
                Assert.True(wizard.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Finish").Enabled);
            }
            Assert.Equal("Finished", File.ReadAllLines(Path.Combine(SessionFolder(), "session.ini")).Single(l => l.StartsWith("Status=")).Substring(7));
            string session = SessionFolder(), id = Path.GetFileName(session);
            Assert.Equal(new[] { "BenefitDetailBase", "DeductionDetailBase", "EarningsDetailBase", "EmployeeDirectDepositHistory", "EmployeeDirectDepositInfo", "Employees", "PayRecordsBase", "TaxDetailBase", "TimeOffCodes", "TimeOffValues" }.Select(t => id + "_" + t + "_0.dat"), Directory.GetFiles(Path.Combine(session, "uploads")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(new[] { "E1\t1001\t01/15/2026\tREG\t20.50\t80\t0\t" + company + "\t" + id + "\t1", "E2\t1002\t01/15/2026\tREG\t18\t80\t1\t" + company + "\t" + id + "\t2" },
                Unzip(Path.Combine(session, "uploads", id + "_EarningsDetailBase_0.dat")).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal("E1\t0012,345\t1,640.00\t" + company + "\t" + id, Unzip(Path.Combine(session, "uploads", id + "_EmployeeDirectDepositInfo_0.dat")).Trim());
        }

        [Theory]
        [InlineData("E1\t1001\t01/15/2026\tREG\tabc\t80\t", "A decimal was expected")]
        [InlineData("E1\t1001\t01/15/2026\t\t20.50\t80\t", null)]
        [InlineData("E2\t1002\t01/15/2026\tREG\t18\t80\t1", "Duplicate data has been detected in your EarningsDetailBase file. The duplicate key value is (EmployeeID~CheckNumber~Code),(E2~1002~REG).")]
        public void BadFolderIsReportedAndNotUploaded(string badRow, string message)
        {
            WriteFolder("E2\t1002\t01/15/2026\tREG\t18\t80\t1", badRow);
            if (message == null)
            {
                File.WriteAllLines(Path.Combine(folder, "EarningsDetailBase.tab"), File.ReadAllLines(Path.Combine(folder, "EarningsDetailBase.tab")).Select(l => string.Join("\t", l.Split('\t').Where((v, i) => i != 3))));
                message = "You are missing a required Data Column (Code) in your excel workbook.";
            }
            var connector = Connector();
            WizardControl.WizardControl wizard;
            Assert.IsType<ComplexSync>(WizardSync(connector, out wizard));
            Assert.Contains(((XLSConnectorSettings)connector.DataSourceSettings).errorList, e => e.Message.Contains(message) && e.TableName == "EarningsDetailBase");
            Assert.True(connector.ComplexSync.Controls.OfType<LinkLabel>().ToArray()[(int)errorLinkLabelType.potential].Visible);
            Assert.Contains(message, File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\Errors.htm")));
            Assert.False(Directory.Exists(Path.Combine(SessionFolder(), "uploads")));
        }

        [Theory]
        [InlineData(false, "", null)]
        [InlineData(false, "TimeOffCodes TimeOffValues", "You are missing the following required files: TimeOffCodes, TimeOffValues")]
        [InlineData(true, "", null)]
        public void SelectedFolderMustHoldEveryTable(bool perCompanyFolders, string left, string expected)
        {
            Directory.CreateDirectory(Path.Combine(folder, perCompanyFolders ? "North" : ""));
            foreach (string table in RequiredTables)
                if (!left.Contains(table) && !perCompanyFolders)
                    File.WriteAllText(Path.Combine(folder, table + (table.StartsWith("T") ? ".tab" : ".csv")), "");
            Assert.Equal(expected, Connector().ValidateConnection());
        }
    }
}
