/*
 * Drives one product update from a dialog: it finds the needed updates, asks for a database
 * password when they include SQL, clears the way by stopping a service or closing apps, applies
 * the updates and then renames the downloaded ".upd" files over the live ones. The lookup runs on
 * a worker thread while the UI thread pumps messages. NewLoad sets up the buttons from
 * neededUpdates, the Update Now click builds scon, and GetUpdates applies updates and calls
 * FinalizeUpdates. If apps are still open at that point, a timer and a window-destruction hook
 * re-run FinalizeUpdates until the renames can happen. A borderless form is the silent path: Load
 * runs GetUpdates directly with no user steps.
 */
using System;
using System.Drawing;
namespace Syvetix.DalvoBex
{
	/// <summary>
	/// Works in two modes chosen by FormBorderStyle: the designer sets FixedSingle (interactive),
	/// and only a caller that sets None before Load gets the hidden, unattended path.
	/// </summary>
	public class DalvoBex : System.Windows.Forms.Form
    {
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button bUpdateLater;
		/// <summary>
		/// Product being updated; supplies the update lookup, the apps or service name to close,
		/// and the directories scanned for ".upd" files.
		/// </summary>
		public ISupportedProductInfo info;
		private System.Windows.Forms.Button bUpdate;
		private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Label updatelab;
		private System.Windows.Forms.PictureBox panscroll;
		private System.Windows.Forms.ProgressBar pbUpdates;
		/// <summary>
		/// Parsed from the constructor string; forced skips the password prompt and kills apps
		/// without asking, and silentcheck waits for the Check for Updates click.
		/// </summary>
		public Syvetix.GSUtils.SilentModes silentMode;
		private System.Collections.ArrayList toupdate = new System.Collections.ArrayList();
		private System.Windows.Forms.TextBox txtPass;
		private System.Windows.Forms.Button bCheck;
		private System.Windows.Forms.CheckBox ckRemember;
		/// <summary>
		/// Stays null unless bUpdate_Click_1 opens a connection, and is passed as-is to
		/// ApplyUpdates.
		/// </summary>
		private System.Data.SqlClient.SqlConnection scon;
		private string servername;
		private string catname;
		/// <summary>
		/// Written by ActuallyGetUpdates on the worker thread and read by NewLoad and GetUpdates
		/// only after CheckForUpdates has returned.
		/// </summary>
		public Syvetix.GSUtils.UpdateCollection neededUpdates;
		/// <summary>
		/// Null until FinalizeUpdates has to wait for open apps; GetUpdates reads a non-null value
		/// as "finalization deferred".
		/// </summary>
		private System.Timers.Timer RenameTimer;
		/// <summary>
		/// Set to true only after DoRenames has run inside FinalizeUpdates.
		/// </summary>
		public bool finalizefinished = false;

		public DalvoBex(ISupportedProductInfo info, string silentmode)
		{
			InitializeComponent();
			this.info = info;
            // Matching ignores case, and a string that names no SilentModes value makes Enum.Parse
            // throw, so the form is never built.
            silentMode = (Syvetix.GSUtils.SilentModes)Enum.Parse(typeof(Syvetix.GSUtils.SilentModes), silentmode, true);
		}
        
		public DalvoBex(ISupportedProductInfo info, string silentmode, string servername, string catname) : this(info, silentmode)
		{
			// The literal "empty" stands for no value, so a caller that cannot pass null still
			// ends up with a null server or catalog name.
			if (servername == "empty")
				servername = null;

			if (catname == "empty")
				catname = null;

			this.servername = servername; 
			this.catname = catname;
		}

		/// <summary>
		/// Returns only after the lookup thread ends; calling DoEvents in the wait loop keeps the
		/// form painting and responsive in the meantime.
		/// </summary>
		public void CheckForUpdates()
		{
			Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG","Checking " + info.ProductName + " for Updates");
			updatelab.Text = "Checking " + info.ProductName + " for possible updates...";
			panscroll.Visible = true;
			Refresh();
			System.Windows.Forms.Application.DoEvents();
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			bClose.Visible = true;
			bUpdate.Visible = false;
			bUpdateLater.Visible = false;
			System.Windows.Forms.Application.DoEvents();
			// The lookup runs off the UI thread, so GetNeededUpdates must not touch controls.
			System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(ActuallyGetUpdates));
			t.Start();
			while (t.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}

		private void ActuallyGetUpdates()
		{
			try
			{
				// An exception here is logged and swallowed, which leaves neededUpdates at its
				// previous value.
				neededUpdates = info.GetNeededUpdates(catname);
			}
			catch (Exception e)
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", e,"Error getting needed updates from the " + info.ToString() + " update info class.");
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// bUpdateLater and bClose share the point (263,99), and pbUpdates and txtPass share
		/// (8,63), so the code shows only one control of each pair at a time through Visible. The
		/// form's MouseDown and MouseMove are wired to the drag handlers.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DalvoBex));
            this.updatelab = new System.Windows.Forms.Label();
            this.bUpdateLater = new System.Windows.Forms.Button();
            this.bUpdate = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.panscroll = new System.Windows.Forms.PictureBox();
            this.pbUpdates = new System.Windows.Forms.ProgressBar();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.bCheck = new System.Windows.Forms.Button();
            this.ckRemember = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.panscroll)).BeginInit();
            this.SuspendLayout();
            // 
            // updatelab
            // 
            this.updatelab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.updatelab.Location = new System.Drawing.Point(7, 3);
            this.updatelab.Name = "updatelab";
            this.updatelab.Size = new System.Drawing.Size(351, 41);
            this.updatelab.TabIndex = 5;
            this.updatelab.Text = "Syvetix is checking your system for updates.";
            // 
            // bUpdateLater
            // 
            this.bUpdateLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bUpdateLater.BackColor = System.Drawing.Color.FromArgb(((byte)(145)), ((byte)(175)), ((byte)(208)));
            this.bUpdateLater.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bUpdateLater.ForeColor = System.Drawing.Color.Black;
            this.bUpdateLater.Location = new System.Drawing.Point(263, 99);
            this.bUpdateLater.Name = "bUpdateLater";
            this.bUpdateLater.Size = new System.Drawing.Size(88, 23);
            this.bUpdateLater.TabIndex = 8;
            this.bUpdateLater.Text = "Update Later";
            this.bUpdateLater.UseVisualStyleBackColor = false;
            this.bUpdateLater.Click += new System.EventHandler(this.bUpdateLater_Click);
            // 
            // bUpdate
            // 
            this.bUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bUpdate.BackColor = System.Drawing.Color.FromArgb(((byte)(145)), ((byte)(175)), ((byte)(208)));
            this.bUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bUpdate.ForeColor = System.Drawing.Color.Black;
            this.bUpdate.Location = new System.Drawing.Point(167, 99);
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.Size = new System.Drawing.Size(88, 23);
            this.bUpdate.TabIndex = 6;
            this.bUpdate.Text = "Update Now";
            this.bUpdate.UseVisualStyleBackColor = false;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click_1);
            // 
            // bClose
            // 
            this.bClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bClose.BackColor = System.Drawing.Color.FromArgb(((byte)(145)), ((byte)(175)), ((byte)(208)));
            this.bClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bClose.ForeColor = System.Drawing.Color.Black;
            this.bClose.Location = new System.Drawing.Point(263, 99);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(88, 23);
            this.bClose.TabIndex = 7;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = false;
            this.bClose.Click += new System.EventHandler(this.bClose_Click_1);
            // 
            // panscroll
            // 
            this.panscroll.Image = ((System.Drawing.Image)(resources.GetObject("panscroll.Image")));
            this.panscroll.Location = new System.Drawing.Point(16, 63);
            this.panscroll.Name = "panscroll";
            this.panscroll.Size = new System.Drawing.Size(123, 25);
            this.panscroll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.panscroll.TabIndex = 9;
            this.panscroll.TabStop = false;
            // 
            // pbUpdates
            // 
            this.pbUpdates.Location = new System.Drawing.Point(8, 63);
            this.pbUpdates.Name = "pbUpdates";
            this.pbUpdates.Size = new System.Drawing.Size(280, 16);
            this.pbUpdates.TabIndex = 11;
            this.pbUpdates.Visible = false;
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(8, 63);
            this.txtPass.Name = "txtPass";
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new System.Drawing.Size(100, 20);
            this.txtPass.TabIndex = 12;
            this.txtPass.Visible = false;
            // 
            // bCheck
            // 
            this.bCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCheck.BackColor = System.Drawing.Color.FromArgb(((byte)(145)), ((byte)(175)), ((byte)(208)));
            this.bCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bCheck.ForeColor = System.Drawing.Color.Black;
            this.bCheck.Location = new System.Drawing.Point(255, 99);
            this.bCheck.Name = "bCheck";
            this.bCheck.Size = new System.Drawing.Size(99, 23);
            this.bCheck.TabIndex = 13;
            this.bCheck.Text = "Check for Updates";
            this.bCheck.UseVisualStyleBackColor = false;
            this.bCheck.Visible = false;
            this.bCheck.Click += new System.EventHandler(this.bCheck_Click);
            // 
            // ckRemember
            // 
            this.ckRemember.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckRemember.Location = new System.Drawing.Point(116, 61);
            this.ckRemember.Name = "ckRemember";
            this.ckRemember.Size = new System.Drawing.Size(160, 24);
            this.ckRemember.TabIndex = 14;
            this.ckRemember.Text = "Remember this Password";
            this.ckRemember.Visible = false;
            // 
            // DalvoBex
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(361, 131);
            this.ControlBox = false;
            this.Controls.Add(this.ckRemember);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.pbUpdates);
            this.Controls.Add(this.panscroll);
            this.Controls.Add(this.updatelab);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.bUpdateLater);
            this.Controls.Add(this.bCheck);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DalvoBex";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Syvetix Auto Update";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DalvoBex_Closing);
            this.Load += new System.EventHandler(this.Updater_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.paninner_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.paninner_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.panscroll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private void Updater_Load(object sender, System.EventArgs e)
		{
			// Silent path: the window is hidden and GetUpdates runs at once, with no Update Now
			// click and no password step.
			if (FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
			{
				//this is a silent update
				SendToBack();
				this.Visible = false;
				this.updatelab.Visible = false;
				this.bClose.Visible = false;
				this.bUpdateLater.Visible = false;
				this.bUpdate.Visible = false;
				this.Hide();
				GetUpdates();

                // Only in forced mode, the StartOnFinish program is launched with its StartUpArgs
                // when no process runs under its file name without extension; for example,
                // "C:\\App\\prog.exe" is looked up as "prog".
                if ((silentMode == Syvetix.GSUtils.SilentModes.forced)
                    && (info.StartOnFinish != null)
                    && (System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(MainClass.info.StartOnFinish)).Length == 0))
                {
                    try
                    {
                        if (MainClass.info.StartUpArgs == null)
                            System.Diagnostics.Process.Start(MainClass.info.StartOnFinish);
                        else
                            System.Diagnostics.Process.Start(MainClass.info.StartOnFinish, MainClass.info.StartUpArgs);
                    }
                    catch (Exception ex)
                    {
                        Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", ex, "could not start requested application with a startonfinish of " + MainClass.info.StartOnFinish);
                    }
                }
                
                Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Location");
				// Puts the form off screen at (-50,-50) after the silent run.
				this.Location = new Point(-50, -50);
                Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Return");
			}
			else
			{
				System.Windows.Forms.Application.DoEvents();
				TopMost = true;
				System.Windows.Forms.Application.DoEvents();

				// silentcheck waits for a click on bCheck, which calls NewLoad; every other
				// interactive mode runs the check right away.
				if (silentMode == Syvetix.GSUtils.SilentModes.silentcheck)
				{
					bCheck.Visible = true;
					bUpdate.Visible = false;
					bUpdateLater.Visible = false;
					panscroll.Visible = false;
					updatelab.Text = "Syvetix can check your system for possible updates.  Click the 'Check for Updates' button to begin.";
					bCheck.Focus();
					bCheck.Select();
				}
				else
					NewLoad();
			}
		}

		private void bCheck_Click(object sender, System.EventArgs e)
		{
			NewLoad();
		}

		public void NewLoad()
		{
			// A list that is already filled is reused, so the lookup runs once per form.
			if (neededUpdates == null)
				CheckForUpdates();

			bCheck.Visible = false;

			if (neededUpdates == null)
				ShowError("Updates could not be checked for " + info.ProductName + ".");
			else if (neededUpdates.Count == 0)
			{
				updatelab.Text = info.ProductName + " is already fully updated.";
				bClose.Visible = true;
				bUpdate.Visible = false;
				bUpdateLater.Visible = false;
			}
			else
			{
				if (neededUpdates.Count == 1)
				{
					updatelab.Text = neededUpdates.Count + " update has been found for " + info.ProductName;
				}
				else
				{
					updatelab.Text = neededUpdates.Count + " updates have been found for " + info.ProductName;
				}
				bClose.Visible = false;
				bUpdate.Visible = true;
				bUpdateLater.Visible = true;
				
				// SQL updates need a connection, so every mode except forced asks for the sa
				// password; without a catalog name the Update Now button stays visible but only an
				// error is shown.
				if (neededUpdates.HasSQL && silentMode != Syvetix.GSUtils.SilentModes.forced)
				{
					if (catname == null)
					{
                        ShowError("Updates can not be applied because a connection to your database could not be made.");
						Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG","No Servername provided; can't make a SQL connection.");
					}
					else
					{
						txtPass.Visible = true;
						updatelab.Text = updatelab.Text + ".  Please provide the sa password for the '" + servername + "' database.";

						// When the password comes from GSUSettings, ckRemember stays hidden, so
						// bUpdate_Click_1 leaves that stored setting unchanged.
						if (!String.IsNullOrEmpty(GSUSettings.UpdaterPassword))
						{
							txtPass.Text = GSUSettings.UpdaterPassword;
							ckRemember.Checked = true;
						}
						else
						{
							try
							{
								// CreateSubKey opens the key under HKEY_CURRENT_USER, or creates
								// it if it is missing. A stored value is passed through
								// Crypto.CryptIt before it fills the box.
								Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Syvetix");
								ckRemember.Visible = true;
								string pwd = (string)k.GetValue("UpdaterPassword");
								if ((pwd != null) && (pwd.Trim().Length > 0))
								{
									txtPass.Text = Syvetix.GSUtils.Crypto.CryptIt(pwd);
									ckRemember.Checked = true;
								}
							}
							catch (Exception e)
							{
								Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", e, "Couldn't remember the updater password.");
							}
						}
					}
				}
			}

			panscroll.Visible = false;
			Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Called from the Update Now click or from the silent Load. The order is: free the files
		/// (stop the service or close apps), apply, then finalize.
		/// </summary>
		public void GetUpdates()
		{
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			bUpdate.Enabled = false;
			bUpdateLater.Enabled = false;
			System.Windows.Forms.Application.DoEvents();
			Refresh();
			System.Windows.Forms.Application.DoEvents();

			// A service is stopped outright, with no prompt, whatever the mode.
			if (info.ProductType == SupportedProductType.Service)
			{
                StopService(info);
            }
			else if (!neededUpdates.AllUpdatesTransparent)
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "I have some non-transparent updates; checking for applications that need to be closed.");
				CloseApps c = new CloseApps(info.GetAppsToClose(),neededUpdates.HasCNK);
				if (c.HasApps)
				{
					if (silentMode == Syvetix.GSUtils.SilentModes.forced)
					{
						Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "We're in forced silent mode. Shutting down applications before update");
						c.KillApps();
					}
					else
					{
						c.ShowDialog();
						// Cancelling the close-apps dialog ends the whole run before anything is
						// applied.
						if (c.cancelled)
						{
							Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "The user chose to not close down all the applications and cancel the updates.");
							Close();
							return;
						}
						else
							Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "The user was shown the closeapps window and closed all necessary apps; updating will continue.");
					}
				}
			}


			pbUpdates.Visible = true;
			try
			{
				// scon is null here unless a password step took place; pbUpdates and updatelab are
				// passed in for progress display.
				Syvetix.GSUtils.Transmit.ApplyUpdates(neededUpdates,false, pbUpdates,updatelab,scon);

				updatelab.Text = "Finalizing Updates";
				System.Windows.Forms.Application.DoEvents();
				FinalizeUpdates();

				// FinalizeUpdates creates RenameTimer only when open apps blocked the renames, so
				// a null timer here means finalization already finished.
				if (RenameTimer == null)
				{
					updatelab.Text = "The Update Process has completed successfully.";
					updatelab.ForeColor = System.Drawing.Color.FromArgb(0,120,59);
				}
				else
				{
					ShowError("The Update Process could not be finalized.");
				}
				Cursor = System.Windows.Forms.Cursors.Default;
				bClose.Visible = true;
				bUpdate.Visible = false;
				bUpdateLater.Visible = false;
			}
			catch (Exception e)
			{
				// Applying failed after the service was stopped, so it is restarted before the
				// error is reported.
				if (info.ProductType == SupportedProductType.Service)
				{
                    StartService(info);
                }

				pbUpdates.Visible = false;
				TopMost = false;
				updatelab.Text = "The update process encountered errors.";
				bClose.Enabled = true;

				if (silentMode != Syvetix.GSUtils.SilentModes.forced)
				{
					// An error whose message contains "expired" is shown to the user word for
					// word; any other error gets a general message.
					if (e.Message.IndexOf("expired") == -1)
					{
						ShowError("IxleVex failed to properly apply updates to your system.");
						Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Unknown Get Updates Error", e);
					}
					else
					{
						ShowError(e.Message);
						Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Get Updates expired error", e);
					}
				}
				
				// Unattended modes close the window on failure; the interactive mode leaves it
				// open with only Close visible.
				if ((silentMode == Syvetix.GSUtils.SilentModes.forced) || (silentMode == Syvetix.GSUtils.SilentModes.yes))
					Close();

				bUpdateLater.Visible = false;
				bUpdate.Visible = false;
				bClose.Visible = true;

				Cursor = System.Windows.Forms.Cursors.Default;
                Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Application.DoEvents");
                System.Windows.Forms.Application.DoEvents();
                Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Return");
                return;
            }
            System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// The first entry of GetAppsToClose is taken as the service name. Stop is skipped if the
		/// service is already stopped or stopping, and the wait is capped at one minute.
		/// </summary>
		private static void StopService(ISupportedProductInfo info)
		{
			try
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "I'm updating a service. Attempting to stop service name " + info.GetAppsToClose()[0]);
				System.ServiceProcess.ServiceController s = new System.ServiceProcess.ServiceController(info.GetAppsToClose()[0]);
                string svcstatus = s.Status.ToString();
                if (s.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Stopped) || s.Status.Equals(System.ServiceProcess.ServiceControllerStatus.StopPending))
                {
                    // do nothing.
                }
                else
                {
                    s.Stop();
                }
				// A timeout throws, which is caught and only logged below, so GetUpdates carries
				// on even if the service has not stopped.
				s.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, new System.TimeSpan(0, 1, 0));
				s.Refresh();
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Waited up to 1 minute for the service to stop. Its current status is: "+ s.Status.ToString());

			}
			catch (Exception e)
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Error trying to stop the service for updates:", e);
			}
		}

		/// <summary>
		/// Runs once from GetUpdates, and again from RenameTimer_Elapsed or Hooking_CBTEvent for as
		/// long as apps keep the renames blocked.
		/// </summary>
		public void FinalizeUpdates()
		{
		    Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Entering " + System.Reflection.MethodBase.GetCurrentMethod().Name);

            CloseApps c = null;
            var apps = info.GetAppsToClose();
            // CloseApps is built only when there are apps to check or a CNK update exists; if c
            // stays null, the code goes straight to the renames.
            if (apps.Length > 0 || neededUpdates.HasCNK)
                c = new CloseApps(apps, neededUpdates.HasCNK);

            Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Finished closing apps for " + info.ProductName);
            
			if ((info.ProductType == SupportedProductType.Application) && (c?.HasApps==true))	// doesn't matter if it's a service, we should never get here if its a service since we just hard-stopped the service.
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Could not finalize because apps were open.");
				// The null check makes sure the timer and hook start only once, however many
				// retries run.
				if (RenameTimer == null)
				{
					RenameTimer = new System.Timers.Timer();
					// 180000 ms is three minutes; this is a fallback, since the hook already
					// triggers retries when windows close.
					RenameTimer.Interval = 180000;	// doesn't matter really, we start hooking so we'll tell whenever stuff closes anyway.
					RenameTimer.Elapsed += new System.Timers.ElapsedEventHandler(RenameTimer_Elapsed);
					RenameTimer.AutoReset = true;
					// Elapsed runs on this form's thread, since FinalizeUpdates touches its controls.
					RenameTimer.SynchronizingObject = this;
					RenameTimer.Start();
					Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Started the finalize timer successfully.");
					StartHooking();
				}
			}
			else
			{
				try
				{
					DoRenames();		// actually rename everything.
					RenameTimer?.Stop();
					Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Finalization completed successfully.");
					updatelab.Text = "The Update Process has completed successfully.";
					updatelab.ForeColor = System.Drawing.Color.FromArgb(0,120,59);
					finalizefinished = true;

					 // Restarting the service and closing the window happen only on the silent
					 // path; the interactive path leaves both to the user.
					 if (FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
					{
						if (info.ProductType == SupportedProductType.Service)
						{
							StartService(info);
						}
						Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Automatically closing the updates window after finalization.");
						Close();
					}
				}
				catch (Exception e)
				{
					ShowError("Error while finalizing updates");
					Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Error while Finalizing updates: " + e);
				}
			}
        }

		private static void StartService(ISupportedProductInfo info)
		{
			Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "I'm going to try to re-start the service now that my updates are finished.");
			try
			{
				System.ServiceProcess.ServiceController s = new System.ServiceProcess.ServiceController(info.GetAppsToClose()[0]);
                string svcstatus = s.Status.ToString();
                // Start is called only from Stopped or StopPending, so a service that is already
                // running is left alone.
                if (s.Status.Equals(System.ServiceProcess.ServiceControllerStatus.Stopped) ||
                    s.Status.Equals(System.ServiceProcess.ServiceControllerStatus.StopPending))
                {
                    s.Start();
                }
            }
			catch (Exception e)
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Error trying to restart the service after updates:", e);
			}
		}

		private void StartHooking()
		{
			// Win32 Hooking work-around to see if a file has been closed.
			try
			{
				// Registers a CBT hook for this form's window handle; CBTEvent then reports window
				// destruction to Hooking_CBTEvent.
				bool res = Syvetix.GSUtils.Hooking.StartCBTHook((int)this.Handle,0,true);
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG","Attempted to hook into Win32 destruction messages.  Success?" + res);
				Syvetix.GSUtils.Hooking.CBTEvent += new Syvetix.GSUtils.Hooking.CBTEventHandler(Hooking_CBTEvent);
			}
			catch (Exception ex)
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", ex, "Error while trying to start hooking.");
			}
		}
		
		protected override void WndProc(ref System.Windows.Forms.Message m) 
		{
			try
			{
				// Every message goes to the hook helper before normal handling. An exception is
				// logged and not rethrown, so it never leaves the message loop.
				Syvetix.GSUtils.Hooking.HandleFormWndProc(ref m);
				base.WndProc(ref m);
			}
			catch (Exception e)
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG",e,"WndProc (hooking?) error.");
			}
		}
		
		private void DoRenames()
		{
			Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "I'm gonna try to finalize by renaming everything");
            // Null entries from GetUpdateDirs are skipped.
            foreach (string dir in info.GetUpdateDirs())
            {
                if (dir == null) continue;

                foreach (var f in System.IO.Directory.GetFiles(dir, "*.upd"))
                {
                    try
                    {
                        // Cutting the last four characters removes ".upd"; for example,
                        // "C:\\App\\core.dll.upd" becomes "C:\\App\\core.dll", which is deleted
                        // first if it exists.
                        var newname = f.Substring(0, f.Length - 4);
                        if (System.IO.File.Exists(newname))
                            System.IO.File.Delete(newname);
                        System.IO.File.Move(f, newname);
                    }
                    catch (Exception e)
                    {
                        // A failure on one file is logged, and the loop moves on to the other
                        // files.
                        Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Error while renaming a file from upd.  File was : " + f, e);
                    }
                }
            }
		}

		private void ShowError(string err)
		{
			updatelab.ForeColor = System.Drawing.Color.Red;
			updatelab.Text = err;
		}

		private void bClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private System.Drawing.Point lastpoint;

		/// <summary>
		/// Stores where the mouse went down, relative to the form, as the reference for dragging.
		/// </summary>
		private void paninner_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lastpoint = new System.Drawing.Point(e.X, e.Y);
		}

		private void paninner_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The form moves by the cursor's offset from that point. Pressing at (10,10) and
				// moving to (15,12) gives differences of -5 and -2, so the form moves 5 right and
				// 2 down.
				int dif_x = lastpoint.X - e.X;
				int dif_y = lastpoint.Y - e.Y;

				Location = new Point(Location.X - dif_x, Location.Y - dif_y);
			}
		}

		private void bDetails_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://www.vendor.example/propto/versioninfo/default.aspx");
			}
			catch (Exception ex)
			{
				ex.ToString();
				// do nothing.
			}
			Close();
		}

		private void bUpdateLater_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void bClose_Click_1(object sender, System.EventArgs e)
		{
			Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "User clicked to close the updater window.");
			Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", "Start on finish is " + MainClass.info.StartOnFinish);
			// The program is launched without StartUpArgs and only if no process with its file
			// name is running; the window then closes either way.
			if ((MainClass.info.StartOnFinish != null) && (System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(MainClass.info.StartOnFinish)).Length == 0))
			{
				try
				{
					System.Diagnostics.Process.Start(MainClass.info.StartOnFinish);
				}
				catch (Exception ex)
				{
					Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", ex, "could not start requested application with a startonfinish of " + MainClass.info.StartOnFinish);
				}
			}
			Close();
		}

		private void bUpdate_Click_1(object sender, System.EventArgs e)
		{
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			System.Windows.Forms.Application.DoEvents();
			// A visible password box means SQL updates are pending, so a connection must open
			// before any update is applied.
			if (txtPass.Visible)
			{
				if (ckRemember.Visible)
				{
					// Clearing the box saves an empty string, so an unchecked box forgets the
					// stored password.
					GSUSettings.UpdaterPassword = (ckRemember.Checked ? txtPass.Text : "");
				}

				try
				{
					scon = SqlUtils.GetNewConnection(servername, catname, "sa",txtPass.Text);
				}
				catch (Exception es)
				{
					Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", es, "Error while getting a new SQL connection. Probably bad password.  Servername: " + servername + ", catname: " + catname);
				}

				// If the connection fails, the dialog stays on the password step so the user can
				// try again; GetUpdates is not called.
				if (scon == null)
				{
					ShowError("A SQL connection could not be made.  Please retry your sa password.");
					Cursor = System.Windows.Forms.Cursors.Default;
					return;
				}
			}

			updatelab.ForeColor = System.Drawing.Color.Black;
			txtPass.Visible = false;
			ckRemember.Visible = false;
			GetUpdates();
		}

		/// <summary>
		/// Runs every three minutes with AutoReset on the form's thread, until the renames succeed.
		/// </summary>
		private void RenameTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG","Timer elapsed; checking to finalize again.");
			FinalizeUpdates();
		}

		private void Hooking_CBTEvent(Syvetix.GSUtils.CbtHookAction action, IntPtr window)
		{
			if (action == Syvetix.GSUtils.CbtHookAction.WindowDestroyed)
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG","Something closed; checking to finalize again.");
				// Waits two seconds after a window is destroyed so its process has time to exit
				// before FinalizeUpdates checks again.
				System.Threading.Thread.Sleep(2000);
				FinalizeUpdates();
			}
		}

		private void DalvoBex_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Removes the hook registered by StartHooking for this window handle; errors are
				// logged so closing is never blocked.
				Syvetix.GSUtils.Hooking.ClearHook((int)this.Handle);
			}
			catch (Exception ex)
			{
				Syvetix.GSUtils.MultiLogger.WriteToLog("MASTER_LOG", ex, "Error while clearing hook.");
			}
		}
	}
}
