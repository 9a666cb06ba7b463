/*
 * Hosts the setup wizard and the tray icon menu, and moves the window between hidden in the tray
 * and shown. Init must run after construction: it connects the wizard control to the factory,
 * settles the shared GOWizState (from the factory, else from the cloud-or-file copy) and, outside
 * ClickOnce, rewrites the scheduled-task command file. Nearly every handler reads or writes that
 * one ppState and calls SaveState after changing it, so its flags carry over between runs.
 * MainForm_Shown uses the launch context to decide whether to stay hidden, flag a W2 sync, or run
 * a scheduled sync and close. FormClosing reports the sync mode on standard output and asks the
 * service to cancel a running sync. Errors are caught in each handler and logged rather than
 * shown.
 */
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using Syvetix.WizardControl.WizardFactories;
using QuaraNo;
using ElreNo;
using System;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Policy;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Linq;
namespace GOSync
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Wizard state shared by every handler; it is set in Init and saved with SaveState
        /// whenever a handler changes it.
        /// </summary>
        GOWizState ppState;
        private IWizardFactory wf;
        public WizardControl wControl;
        NotifyIcon trayicon;
        private ContextMenuStrip trayContext;
        private ToolStripMenuItem miShow;
        private ToolStripMenuItem miOptions;
        private ToolStripMenuItem miQuit;
        private ToolStripMenuItem miSyncAuto;
        private ToolStripMenuItem uploadDataToolStripMenuItem;
        private ToolStripMenuItem uploadLogsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Checked by FormClosing to let a close complete; miQuit_Click and the scheduled-sync path
        /// in MainForm_Shown set it before calling Close.
        /// </summary>
        private bool reallyClose = false;
        private IContainer components = null;
        public MainForm()
        {
            try
            {
                // A failure in designer setup is only logged, so the form may still be constructed
                // with some controls missing; Init is still required afterwards.
                InitializeComponent();
                InvisibleFunctions.mainForm = this;
                InvisibleFunctions.TrayIcon = trayicon;
            }
            catch (Exception e)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception initializing the mainform components", e);
            }


        }
        /// <summary>
        /// Returns the same NotifyIcon field as TrayIcon.
        /// </summary>
        public NotifyIcon taskIcon
        {
            get
            {
                return trayicon;
            }
        }
        /// <summary>
        /// Must be called once after the constructor and before the handlers run, because ppState
        /// stays null until this assigns it and almost every handler dereferences it. The steps run
        /// in order: set up the wizard control, resolve the state, record the startup-folder flag,
        /// then write the command file.
        /// </summary>
        public void Init(IWizardFactory wf)
        {
            try
            {
                this.wf = wf;
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Calling wControl init");
                // The wizard control is initialized from the factory, and its help and quit
                // options are turned off.
                this.wControl.Init(wf);
                this.wControl.LookLikeLTM();

                this.wControl.HelpAvailable = false;
                this.wControl.AllowQuit = false;
                this.wControl.DefaultThumbnailOrientation = global::Syvetix.WizardControl.Orientation.Horizontal;
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Getting state from factory");

                // A non-null factory state wins and is handed back through SetState, so the wizard
                // pages and this form share one instance; both casts assume a GOSyncWizFactory
                // holding a GOWizState.
                WizardState state = wf.GetState();
                if (state != null)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "wState is not null, casting to ppState");
                    ppState = (GOWizState)state;
                    GOSyncWizFactory gowf = (GOSyncWizFactory)wf;
                    gowf.SetState(ppState);


                }
                else
                {
                    // Read it from our cloud setting if there is one //
                    try
                    {
                        state = InvisibleFunctions.GetWizStateFromCloudOrFile();
                        // The as-cast leaves ppState null if the loaded state is not a GOWizState,
                        // and control then falls through to the factory retry below.
                        ppState = state as GOWizState;
                    }
                    catch (Exception exf)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error getting wizard state from file", exf);
                    }
                }
                // Last fallback, used when the cloud or file copy did not produce a GOWizState.
                if (ppState == null)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "ppState is null from file, getting it from the wizfactory");
                    ppState = (GOWizState)wf.GetState();

                }

                try
                {

                    // Any startup-folder entry is removed first and the check runs afterwards, so
                    // HasInstalledToStartUpFolder reflects what is actually on disk after the
                    // removal.
                    InvisibleFunctions.CheckForAndRemoveStartupFile();
                    ppState.HasInstalledToStartUpFolder = InvisibleFunctions.CheckForStartupFile();

                }
                catch (Exception startupEx)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Exception when removing from startup.  Exeception: {startupEx}");
                }


                // Runs only for installs not launched through ClickOnce; ClickOnce deployments
                // skip the command file entirely.
                if (!IsNetworkDeployed())
                {
                    string appFilesLoc = InvisibleFunctions.AppFilesLocation;
                    string cmdFileLoc = InvisibleFunctions.GetScheduledTaskCommandFileLocation();


                    if (!System.IO.Directory.Exists(appFilesLoc))
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "creating the autosync document path");
                        System.IO.Directory.CreateDirectory(appFilesLoc);

                    }
                    // The old command file is deleted so the new content fully replaces it.
                    if (System.IO.File.Exists(cmdFileLoc))
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"deleting the exsisting autosync.cmd file");
                        System.IO.File.Delete(cmdFileLoc);
                    }
                    // The install directory comes from the updater's record. If that record can't
                    // be read, the empty string makes Path.Combine return just "GOSync.exe", a
                    // bare relative name.
                    string appFiles = GetFieldDataFromXML("Connector", "Directory");


                    string install = System.IO.Path.Combine(appFiles, "GOSync.exe");
                    // Example: with directory C:\App the file holds "C:\App\GOSync.exe"
                    // -scheduled. The quotes keep paths that contain spaces intact.
                    string actualCmd = $"\"{install}\" {"-scheduled"}";

                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Updating AutoSync.cmd with:\r\n{actualCmd}");
                    
                    // Passing false opens the file for overwrite rather than append.
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(cmdFileLoc, false);
                    sw.Write(actualCmd);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error initializing the Mainform", ex);
            }
        }

        /// <summary>
        /// Looks up one value for an application in the updater's fileVersions.xml under Program
        /// Files. Storage/Applications holds one child per application, matched on its AppName
        /// text, and elementName names the child whose text is returned. Returns "" when the file
        /// is missing or on any read error.
        /// </summary>
        private static string GetFieldDataFromXML(string appName, string elementName)
        {
            XDocument storageDoc;
            string elementval;
            try
            {
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Syvetix Software\\GOSyncUpdater\\fileVersions.xml"))
                {
                    storageDoc = XDocument.Load(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Syvetix Software\\GOSyncUpdater\\fileVersions.xml");

                    // Single throws when no entry matches, or when more than one does. Element
                    // returns null for an absent child, so .Value then throws. All of these land
                    // in the catch below and produce "".
                    elementval = storageDoc.Element("Storage").Element("Applications")
                        .Elements()
                        .Where(appinfos => appinfos.Element("AppName").Value == appName)
                        .Select(appinfos => appinfos.Element(elementName).Value)
                        .Single();
                    return elementval == null ? "" : elementval;
                }
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception reading xml for the updater", ex);
            }
            return "";
        }

        public NotifyIcon TrayIcon
        {
            get
            {
                return trayicon;
            }
        }

        /// <summary>
        /// Setting the window to minimized also runs MainForm_Resize, which saves state and hides
        /// the form. The wizard is then reset so it starts over, state is saved again, and shutdown
        /// is handed to InvisibleFunctions.
        /// </summary>
        private void wControl_OnWizardQuit(object sender, WizardButton lastbutton)
        {

            this.WindowState = FormWindowState.Minimized;
            wControl.Reset();

            ppState.SaveState();

            InvisibleFunctions.CloseApplication(null);
        }

        /// <summary>
        /// Runs for every close and marks silent syncing as allowed by the wizard page. A real close
        /// (Quit, the scheduled path, Application.Exit or Windows shutting down) saves state, hides
        /// the tray icon so no stale icon remains, writes one status line to standard output and
        /// asks the service to cancel any running sync; the window's close button sends it to the tray.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                ppState.AbleToDoSilentSyncBasedOnWizardPage = true;
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Hiding the form...");

                if (reallyClose || e.CloseReason == System.Windows.Forms.CloseReason.WindowsShutDown || e.CloseReason == System.Windows.Forms.CloseReason.ApplicationExitCall)
                {


                    ppState.SaveState();
                    this.taskIcon.Visible = false;
                    if (ppState.DoAutomaticSyncs)
                    {
                        // Example output: start|Connector|<registration key>~autosync~<current
                        // time>, scheduled|Connector|scheduled|<time> or manual|Connector|manual.
                        // Automatic takes priority over scheduled when both flags are set.
                        Console.WriteLine($"start|Connector|{this.ppState.RegistrationKey}~autosync~{DateTime.Now}");
                    }
                    else if(ppState.DoScheduledSyncs)
                    {
                        Console.WriteLine($"scheduled|Connector|scheduled|{ppState.scheduledSyncTime}");
                    }
                    else
                    {
                        Console.WriteLine($"manual|Connector|manual");
                    }
                    try { 
                        // A cancel is sent only when a parent company is known and a certificate
                        // is selected. A failure is expected when nothing was syncing, so it is
                        // logged and the close carries on.
                        if (ppState.ParentCompanyID != 0 && CertManager.Instance.SelectedCert != null)
                        {
                            ElreNo.GOSyncWebServiceHandler.CancelSyncDueToUser(ppState.CurrentlySyncingTheirCompanyID);
                        }
                    }
                    catch(Exception exS)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error canceling sync. It is possible that there was no sync to be canceled and that is why this errored.", exS);
                    }
                }
                else
                {
                    e.Cancel = true;
                    this.WindowState = FormWindowState.Minimized;
                }



            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error closing/hiding Mainform", ex);
            }
        }

        /// <summary>
        /// Minimizing means "send to tray": state is saved and the form hidden, so only the tray
        /// icon remains. Any other size change shows the form again.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Trying to minimize the form..");
                    this.ppState.SaveState();
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Saved the state actually calling hide now...");
                    this.Hide();
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Form should be hidden..");
                }
                else
                {

                    base.Show();
                }
                
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error resizing the Mainform", ex);
            }

        }

        /// <summary>
        /// Restores the form from the tray. A minimized or maximized window is made visible and set
        /// back to Normal; a window that is already Normal is just brought to the front.
        /// </summary>
        private void trayicon_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                base.Show();
                if (this.WindowState != FormWindowState.Normal)
                {
                    this.Visible = true;

                    this.WindowState = FormWindowState.Normal;
                    this.Refresh();
                }
                else
                {
                    this.BringToFront();
                }
                
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error showing the Mainform after double clicking the trayicon", ex);

            }
        }

        private void trayicon_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the checkmark from state each time the menu opens. If the value differs,
        /// ToolStripMenuItem raises CheckedChanged, so miSyncAuto_CheckedChanged runs and saves
        /// state.
        /// </summary>
        private void trayContext_Opening(object sender, CancelEventArgs e)
        {
            if (ppState != null)
            {
                miSyncAuto.Checked = ppState.DoAutomaticSyncs;
            }
        }

        /// <summary>
        /// Behaves the same as double-clicking the tray icon.
        /// </summary>
        private void miShow_Click(object sender, EventArgs e)
        {
            trayicon_DoubleClick(null, null);
        }

        /// <summary>
        /// Asks for confirmation only while a parent-company sync is running; answering No abandons
        /// the quit. Service errors are logged and do not block quitting, and even an unexpected
        /// error still ends in Close.
        /// </summary>
        private void miQuit_Click(object sender, EventArgs e)
        {
            try
            {
                if (ppState.DoAutomaticSyncs)
                {

                }
                try
                {
                    if (ElreNo.GOSyncWebServiceHandler.IsParentCompanySyncing())
                    {
                        if (System.Windows.Forms.DialogResult.No == MessageBox.Show("There is currently a sync in progress. Quiting the application now will cancel the sync. Are you sure you wish to quit?", "Confirm Quit", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            return;
                        }
                    }
                    // Also reached without asking the user, whenever no parent-company sync was
                    // reported as running.
                    ElreNo.GOSyncWebServiceHandler.CancelSyncOnApplicationExit(ppState.CurrentlySyncingTheirCompanyID);
                }
                catch(Exception er)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error Quiting from the menu item option. Logging then moving on. More Info: ", er);

                }

                reallyClose = true;
                Close();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error Quiting from the menu item option. More Info: ", ex);
                
                Close();
            }

        }

        /// <summary>
        /// Applies the tray checkbox to state. Turning auto sync on starts silent syncing unless
        /// isManualStartUp is set. Turning it off stops silent syncing and clears
        /// HasInstalledToStartUpFolder. State is saved at the end in both cases.
        /// </summary>
        private void miSyncAuto_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ppState.DoAutomaticSyncs = miSyncAuto.Checked;
                if (ppState.DoAutomaticSyncs)
                {
                    if (!ppState.isManualStartUp)
                    {
                        InvisibleFunctions.TurnOnSilentSyncing(ppState);

                    }
                    if (!ppState.HasInstalledToStartUpFolder)
                    {
                        try
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Client selected to autosync from the menut icon. I am adding startup file to startup folder");
                        }
                        catch (Exception ex)
                        {
                            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Exception checking for first run. Moving on...", ex);
                        }
                    }
                }
                else
                {
                    InvisibleFunctions.TurnOffSilentSyncing();
                    try
                    {
                        ppState.HasInstalledToStartUpFolder = false;
                    }
                    catch(Exception ex)
                    {
                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error removing startup file...", ex);
                    }
                }
                ppState.SaveState();
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error when changing the AutoSync Status", ex);
            }
        }
        /// <summary>
        /// The single object parameter fits a thread-pool or timer callback.
        /// </summary>
        private void HideFormOnStartUp(object state)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "We are starting up and we should be hiding the form so lets do that...");
            try
            {
                // Waits 1.5 seconds before hiding the form.
                System.Threading.Thread.Sleep(1500);
                // WinForms controls may only be touched from the thread that created them, so a
                // call from another thread is marshalled through Invoke.
                if (this.InvokeRequired)
                {
                    MethodInvoker d = new MethodInvoker(this.Hide);
                    this.Invoke(d);
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Form should be hidden by the hide form invoke");
                }
                else
                {
                    this.Hide();
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Form should be hidden by calling the hide method");
                }
                System.Threading.Thread.CurrentThread.Abort();
                
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error Hiding Form on StartUp", ex);
            }
        }

        /// <summary>
        /// Gives InvisibleFunctions the upload-data and auto-sync menu items so code outside this
        /// form can change them.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                InvisibleFunctions.UploadDataMenuIcon = uploadDataToolStripMenuItem;
                InvisibleFunctions.SilentSyncMenuItem = miSyncAuto;
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error loading Mainform", ex);
            }
        }

        /// <summary>
        /// Reads version details through ClickOnce. CurrentDeployment throws
        /// InvalidDeploymentException when the app was not network deployed; that exception is
        /// logged to the master log and nothing is shown. aboutToolStripMenuItem_Click reads the
        /// same facts from the assembly file instead.
        /// </summary>
        private void miAbout_Click(object sender, EventArgs e)
        {
            try
            {
                string installDirectory = ApplicationDeployment.CurrentDeployment.DataDirectory;
                string version = "v" + ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                string appFilesLocation = InvisibleFunctions.AppFilesLocation;
                string dataSourceName = ppState.selectedDataSource?.DataSourceName ?? "Not Available";
                string integrationVersion = InvisibleFunctions.GetIntegrationVersion(ppState.selectedDataSource) ?? "Not Available";
                AboutScreen form = new AboutScreen(installDirectory, version, appFilesLocation, dataSourceName, integrationVersion);
                form.Show();
            }
            catch (global::System.Deployment.Application.InvalidDeploymentException deployEx)
            {
                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Running in debug. No biggie here...", deployEx);
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error loading the about screen", ex);
            }
        }

        /// <summary>
        /// A balloon with the error icon opens the support contact dialog modally. Any other
        /// balloon opens the service website in the default browser through the shell.
        /// </summary>
        private void trayicon_BalloonTipClicked(object sender, EventArgs e)
        {
            MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Tray Icon Balloon Clicked");
            try
            {
                
                if (this.trayicon.BalloonTipIcon == System.Windows.Forms.ToolTipIcon.Error)
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Showing SupportContactInfo");
                    GSSupportContactInfo info = new GSSupportContactInfo();
                    info.ShowDialog();
                }
                else
                {
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Showing syncportal.example");
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    // UseShellExecute lets the shell open a web address with the registered
                    // browser instead of treating it as an executable.
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.FileName = "https://www.syncportal.example";
                    process.Start();
                }
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error on tray icon balloon click", ex);
            }
        }

        private void uploadLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Differs from uploadDataToolStripMenuItem_Click only in passing false rather than
                // true as the first argument.
                UploadForm upload = new UploadForm(false, ppState, false);
                upload.DoWorkAndClose();
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error Uploading Logs", ex);
            }
        }

        private void uploadDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                UploadForm upload = new UploadForm(true, ppState, false);
                upload.DoWorkAndClose();
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error Uploading Data", ex);
            }
        }

        /// <summary>
        /// Works without ClickOnce. The install directory is the folder of the running assembly,
        /// and the version is its file version with a "v" prefix, e.g. v1.2.3.4.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string installDirectory;
                string assemblyLocation = Assembly.GetExecutingAssembly().Location;
                installDirectory = Path.GetDirectoryName(assemblyLocation);
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "InstallDirectory: " + installDirectory);
                string version = "v" + FileVersionInfo.GetVersionInfo(assemblyLocation).FileVersion;
                string appFilesLocation = InvisibleFunctions.AppFilesLocation;



                // A null data source shows "Not Available" instead of throwing, and so does a null
                // integration version.
                string dataSourceName = ppState.selectedDataSource == null ? "Not Available" : ppState.selectedDataSource.DataSourceName;
                string integrationVersion = InvisibleFunctions.GetIntegrationVersion(ppState.selectedDataSource) ?? "Not Available";
                AboutScreen form = new AboutScreen(installDirectory, version, appFilesLocation, dataSourceName, integrationVersion);
                form.Show();
            }
            catch (Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error loading the about screen", ex);
            }
        }

        /// <summary>
        /// False where System.Deployment has no ClickOnce (Mono); the lookup sits in its own method so
        /// that only it fails to load there.
        /// </summary>
        private static bool IsNetworkDeployed()
        {
            try
            {
                return NetworkDeployed();
            }
            catch (Exception)
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool NetworkDeployed()
        {
            return ApplicationDeployment.IsNetworkDeployed;
        }

        /// <summary>
        /// Decides on first show whether to stay hidden, mark a W2 sync or run a scheduled sync.
        /// SyncingW2s is cleared first, so it is true only when this launch asks for it.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Checking if we should hide the form");
                if (ppState != null)
                {
                    ppState.SyncingW2s = false;
                }
                // We need to check if we're supposed to hide ourselves
                if (InvisibleFunctions.IsStartup)
                {
                    // Its a startup. Hide the form
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"This is a windows startup. Hiding the mainform...");
                    // InvisibleFunctions reports a startup launch, so the form stays hidden in the
                    // tray.
                    this.Hide();
                    MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"We called hide on the form from the MainForm_Shown eventhandler");
                    return;
                }
                else if (AppDomain.CurrentDomain.SetupInformation.ActivationArguments != null &&
                        AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData != null &&
                        AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData.Length > 0)
                {
                    // The first activation-data entry is split at '?', and only a query part
                    // containing "startup" is examined further.
                    string s = AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData[0];
                    string[] parts = s.Split('?');
                    if (parts.Length < 2)
                    {

                    }
                    else if (parts[1] != null && parts[1].ToLower().Contains("startup"))
                    {
                        // Example: query "startup=scheduled" splits into "startup" and
                        // "scheduled". Only the value is then tested for "startup", "w2" and
                        // "scheduled", ignoring case and matching substrings, so one value can
                        // match several.
                        string[] argz = parts[1].Split('=');
                        if (argz.Length < 2)
                        {
                            // Well, clickonce is being weird and didnt break the arguement apart how we expected it to.
                        }
                        else if (argz[1] != null)
                        {
                            bool start = argz[1].Trim().ToLower().Contains("startup");
                            bool w2s = argz[1].Trim().ToLower().Contains("w2");
                            bool scheduled = argz[1].Trim().ToLower().Contains("scheduled");
                            // A startup value hides the form and returns before the W2 and
                            // scheduled checks run.
                            if (start)
                            {
                                // Its a startup. Hide the form
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Argument: {parts[1]}");
                                this.Hide();
                                return;
                            }
                            if(w2s)
                            {
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Looks like the TORVORIO opened us up. Must be for W2s");
                                ppState.SyncingW2s = true;
                            }
                            if(scheduled)
                            {
                                // Time for the scheduled sync. Go ahead and hide this and move on.
                                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "The scheduled task has started us. Its sync time...");
                                this.Hide();
                                ppState.AbleToDoSilentSyncBasedOnWizardPage = true;
                                // Today's English weekday name as DayOfWeek.ToString gives it,
                                // e.g. Tuesday, must be in scheduledDaysToSync. On any other day
                                // no sync is attempted, but the close below still happens.
                                if (ppState.scheduledDaysToSync.Contains(DateTime.Now.DayOfWeek.ToString()))
                                {
                                    try
                                    {
                                        InvisibleFunctions.TrySilentSync(ppState);
                                    }
                                    catch (Exception exsync)
                                    {
                                        MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error silent syncing from scheduled task", exsync);
                                    }
                                }
                                // Setting reallyClose first lets FormClosing complete the close
                                // and report the sync mode.
                                reallyClose = true;
                                this.Close();
                                return;
                            }
                        }
                    }
                }
                // Normal launch: the form is shown, restored to Normal and repainted.
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Doesn't look like a startup. Normalizing WindowState");
                base.Show();
                this.Visible = true;
                this.WindowState = FormWindowState.Normal;
                this.Refresh();

                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"WindowState Normalized");
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error while trying to figure out if i should hide.", ex);

            }
        }

        /// <summary>
        /// When the closed balloon had the error icon, a flag held by InvisibleFunctions records
        /// that the user dismissed a failed-sync balloon.
        /// </summary>
        private void trayicon_BalloonTipClosed(object sender, EventArgs e)
        {
            try
            {
                if (this.trayicon.BalloonTipIcon == System.Windows.Forms.ToolTipIcon.Error)
                {
                    InvisibleFunctions.ClientClosedFailedSyncBalloon = true;
                }
            }
            catch(Exception ex)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, $"Error after client closed failed sync tray icon balloon", ex);
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
