/*
 * Runs the manual payroll sync step of a wizard as a WinForms page. WizSetupPage caches the wizard
 * state in goState, restores the W-2 choice and fills the tax-year list from the selected data
 * source. WizPerformPageAction calls RunSync only for a manual sync, and on success clicks Next
 * itself. WizLeavingPage then lets forward navigation through only when syncSucceeded is true.
 * RunSync runs the whole sync on the UI thread, pumping messages with Application.DoEvents.
 * btnCancelSync does two jobs: it cancels a running sync, or under the caption "Refresh" it
 * reloads the year list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.WizardControl;
using IGOConnector;
using Application = System.Windows.Forms.Application;

namespace GOSync
{
	/// <summary>
	/// Wizard page whose methods share goState and syncSucceeded, so WizSetupPage must run before
	/// the other overrides and handlers read goState.
	/// </summary>
	public class Sync : WizardPage
	{
		private readonly Point titleOrigPos;
		/// <summary>
		/// Set only by RunSync and returned by WizLeavingPage for forward moves; it keeps its value
		/// across later visits to the page.
		/// </summary>
		private bool syncSucceeded;
		/// <summary>
		/// Cached cast of the wizard's State, assigned in WizSetupPage; the link handler and
		/// WizLeavingPage dereference it without a null check.
		/// </summary>
		private GOWizState goState;

		private const string paycheckOnlyPricing = "$2.50 per employee for the next 12 months of paystubs.";
		private const string paycheckAndW2Pricing = "$0.30 per W-2. Paystubs for 2009 will be uploaded at no-charge.";

		private const string DefaultTitle = "Synchronizing pay history information between {DataSourceName} and SyvetixOnline.com.";

		public Sync()
		{
			InitializeComponent();
			NotifyOnBackwards = true;
			// Captured after InitializeComponent because labTitle only exists once the designer
			// code has run.
			titleOrigPos = new Point(labTitle.Left, labTitle.Top);
		}

		public override void WizSetupPage(NavigationDirection nd)
		{
			try
			{
				llResetReplaceW2Option.Visible = !(goState?.IsBinaryStream ?? false);
				labTitle.Text = DefaultTitle;

				// After a successful sync the bar sits at Maximum, so the success text stays;
				// after a failure the bars are reset to 0, so the error text is cleared on the
				// next visit.
				if (pbSingleTheirIDSyncProgress != null && pbSingleTheirIDSyncProgress.Value == 0)
				{
					labDone.Text = "";
				}

				// A State that is not a GOWizState throws here, and the catch at the end logs it
				// with the rest of setup skipped.
				goState = (GOWizState)State;
				llResetReplaceW2Option.Visible = !this.goState.IsBinaryStream;

				//replace {DataSourceName} with the actual name:
				labTitle.Text = labTitle.Text.Replace("{DataSourceName}", this.goState.SelectedDataSourceName);

				// The reset link shows only when W-2 replace prompts are turned off and the source
				// is not a binary stream; this assignment overrides the two earlier ones.
				llResetReplaceW2Option.Visible = !this.goState.IsBinaryStream && this.goState.DoNotAskToReplaceW2s;

				//NO LONGER SHOW THE CHECKBOXES.
				this.ckSyncPaychecks.Checked = true;
				// The handler is detached while the saved W-2 choice is restored, so setting
				// Checked does not raise the "No W-2 Data Found" box before the year list is
				// rebuilt.
				this.ckSyncW2s.CheckedChanged -= new System.EventHandler(this.ckSyncW2s_CheckedChanged_1);
				this.ckSyncW2s.Checked = this.goState.SyncingW2s;
				this.ckSyncW2s.CheckedChanged += new System.EventHandler(this.ckSyncW2s_CheckedChanged_1);
				cbYear.Visible = false;
				if (ckSyncW2s.Checked)
				{
					cbYear.Visible = true;
				}
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Paychecks only selected: " + this.ckSyncPaychecks.Checked);

				//Only show/allow selection of a year if they are available for the data source being used
				cbYear.Items.Clear();
				List<int> ints = new List<int>();

				ints = goState.selectedDataSource.GetValidYearsForW2Data(goState.selectedDataSource.TheirCompaniesToSync);

				// Reverses the order the data source returned, and the first remaining entry is
				// the one preselected below.
				ints.Reverse();
				//Don't show the current tax year before 12/15/XXXX
				DateTime now = DateTime.Now;
				// Example: with years Y-2, Y-1 and Y, where Y is the current year, and today
				// before the cutoff date built from the current year, Y is dropped and Y-1 becomes
				// the first item.
				if ((now.CompareTo(new DateTime(DateTime.Now.Year, 12, 15)) == -1) && (ints.Contains(now.Year)))
				{
					ints.Remove(now.Year);
				}
				foreach (int i in ints)
				{
					cbYear.Items.Add(i);
				}

				//hide that bad boy
				btnCancelSync.Visible = false;
				// With no years, the prompt and the Refresh caption appear only if W-2 syncing is
				// chosen; a paystub-only sync goes ahead with an empty list.
				if (cbYear.Items.Count > 0)
				{
					cbYear.SelectedIndex = 0;
				}
				else if (ckSyncW2s.Checked)
				{
					MessageBox.Show(
						"There was no W-2 data found in your system. Please complete your W-2 year end processing from within " +
						((GOWizState)State).selectedDataSource.DataSourceName + " and then click the 'Refresh' button.", "No W-2 Data Found",
						MessageBoxButtons.OK);
					this.btnCancelSync.Text = "Refresh";
					this.btnCancelSync.Visible = true;
					this.btnCancelSync.Enabled = true;
				}
				// Reset on every visit; RunSync sets it back to true only after a sync that
				// completes.
				goState.AbleToDoSilentSyncBasedOnWizardPage = false;
				WizButtonsEnablePrev();
				WizButtonsEnableNext();
			}
			catch (Exception ex)
			{
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error setting up Sync wiz page", ex);
			}
		}


		public override void WizPerformPageAction(NavigationDirection nd)
		{
			base.WizPerformPageAction(nd);
			// For any other kind of sync this does nothing, so syncSucceeded keeps its earlier
			// value.
			if (goState.IsManualSync)
			{
				syncSucceeded = RunSync();
				if (syncSucceeded)
				{
					// Moving on goes through WizLeavingPage, which now returns true.
					WizardControl.ClickNextButton();
				}
			}
		}

		public override bool WizLeavingPage(NavigationDirection nd)
		{
			//if you are hitting the back button then there is no problem
			if (nd == NavigationDirection.Back)
			{
				return true;
			}

			//don't sync silent during this user initiated sync:
			InvisibleFunctions.IsSilentSync = false;

			//make sure all the menus get switched back to sync everything:
			InvisibleFunctions.lastLongLookAtData = DateTime.Now;
			goState.LastLongLookAtData = DateTime.Now;
			try
			{
				goState.SaveState();
			}
			catch (Exception ex)
			{
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Problem saving the state:",ex);
			}
			// Forward moves are blocked until RunSync has succeeded.
			return syncSucceeded;
		}

		/// <summary>
		/// Returns true only when the sync and the final SaveState finish without throwing. Each
		/// catch shows the error in red, winds the progress bars down and returns false, and the
		/// finally block then restores the cursor and the buttons.
		/// </summary>
		bool RunSync()
		{
			DateTime nowDate = DateTime.Now;
			// One timestamp is shared by the static field, the state and each company entry below,
			// so all of them match.
			InvisibleFunctions.lastLongLookAtData = goState.LastLongLookAtData = nowDate;
			try {
				foreach (IGOConnector.TheirCompany tc in goState.selectedDataSource.TheirCompaniesToSync){
					// Keyed by TheirCompanyID; a failure here is logged and the sync still goes
					// ahead.
					goState.CompanyLastLongLookAtData[tc.TheirCompanyID] = nowDate;
				}
			} catch (Exception ex) {
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Problem updating the CompanyLastLongLookAtData:",ex);
			}
			try
			{
				// Saved before the sync starts, so the new timestamps persist even if the sync
				// fails.
				goState.SaveState();
			}
			catch (Exception ex)
			{
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Problem saving the state:",ex);
			}
			MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Client is doing a manual sync");

			try
			{
				//let the UploadForm code know its okay to open the message windows:
				goState.UserChooseToSyncSomethingOnScreen = true;

				WizButtonsDisableNext();
				WizButtonsDisablePrev();
				this.Cursor = Cursors.WaitCursor;
				this.btnCancelSync.Text = "Cancel Sync";
				this.btnCancelSync.Visible = true;
				this.btnCancelSync.Enabled = true;
				
				//this was hidding some errors:
				Application.DoEvents();
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Finished setting gui options");

				int year = 0;

				//Sync just paychecks for now. this is hard coded to be true.
				bool syncjustPaychecks = true;

				// Anything this throws lands in the same catch blocks as a sync failure.
				InvisibleFunctions.CheckIsSyncAble(goState, goState.selectedDataSource);
				MultiLogger.WriteToLog("ABRIDGED_LOG", "Calling perform sync");
				
				//this is because this code puts the error messages into goState, errr, sometimes
				goState.DownSyncErrors.Clear();
				goState.hasDownsyncErrors = false;
				
				// The progress bars, labels, picture box and cancel button go to the sync so it
				// can report progress and see cancellation.
				InvisibleFunctions.PerformSync(goState, goState.selectedDataSource, syncjustPaychecks, goState.SyncingW2s, year, pbSingleTheirIDSyncProgress, pbMulitpleTheirIDsProgress, labTotalProg, labIndividualProg, pictureBox1, btnCancelSync);

				MultiLogger.WriteToLog("ABRIDGED_LOG", "Finished perform sync");
				goState.showCancelSyncPage = false;
				labIndividualProg.Text = "";
				labTotalProg.Text = "";
				labDone.ForeColor = Color.Black;
				// Filling both bars also keeps labDone from being cleared on the next
				// WizSetupPage.
				pbSingleTheirIDSyncProgress.Value = pbSingleTheirIDSyncProgress.Maximum;
				pbMulitpleTheirIDsProgress.Value = pbMulitpleTheirIDsProgress.Maximum;
				Application.DoEvents();
				labDone.Text = "Synchronization has completed successfully.";
				btnCancelSync.Visible = false;
				Application.DoEvents();

				//since we did a good manual sync, we can assume that we can do a silent sync in the future, if needed.
				goState.AbleToDoSilentSyncBasedOnWizardPage = true;
				// If this save throws, the general catch turns the sync into a failure.
				goState.SaveState();
				return true;
			}
			catch (PPSyncException ppSyncEx)
			{
				labDone.Text = ppSyncEx.UserFriendlyErrorMessage;
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG,
									   "Sync failure from wizardpage\r\nFriendly Message: " + ppSyncEx.UserFriendlyErrorMessage, ppSyncEx);
				labDone.ForeColor = Color.Red;
				//After 2 seconds make both top and bottom go back to 0
				//time between top and bottom should be about 40 ms
				for (int i2 = pbMulitpleTheirIDsProgress.Value; i2 >= 0; i2--)
				{
					for (int i1 = pbSingleTheirIDSyncProgress.Value; i1 >= 0; i1--)
					{
						if (pbSingleTheirIDSyncProgress.Value == 0)
						{
							break;
						}
						pbSingleTheirIDSyncProgress.Increment(-1);
						Application.DoEvents();
						System.Threading.Thread.Sleep(75);
					}
					if (pbMulitpleTheirIDsProgress.Value == 0)
					{
						break;
					}
					pbMulitpleTheirIDsProgress.Increment(-1);
					Application.DoEvents();
					System.Threading.Thread.Sleep(130); //( 130*100/2000 = 6.5 )  6.5 + 70 = 76.5ms < remaining time to decrement bottom progress bar
				}
				// The chained assignment sets Value to 0 and then Minimum to 0.
				pbMulitpleTheirIDsProgress.Minimum = pbMulitpleTheirIDsProgress.Value = 0;
				pbSingleTheirIDSyncProgress.Minimum = pbSingleTheirIDSyncProgress.Value = 0;
				WizButtonsEnablePrev();
				// The finally block runs after this and enables Next again.
				WizButtonsDisableNext();

				return false;
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "SoapExceptionCaught while trying to sync", ex);
				labDone.Text = ex.Message;
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Sync failure from wizardpage\r\nFriendly Message: " + ex.Message, ex);
				labDone.ForeColor = Color.Red;
				//After 2 seconds make both top and bottom go back to 0
				//time between top and bottom should be about 40 ms
				for (int i2 = pbMulitpleTheirIDsProgress.Value; i2 >= 0; i2--)
				{
					for (int i1 = pbSingleTheirIDSyncProgress.Value; i1 >= 0; i1--)
					{
						if (pbSingleTheirIDSyncProgress.Value == 0)
						{
							break;
						}
						pbSingleTheirIDSyncProgress.Increment(-1);
						Application.DoEvents();
						System.Threading.Thread.Sleep(75);
					}
					if (pbMulitpleTheirIDsProgress.Value == 0)
					{
						break;
					}
					pbMulitpleTheirIDsProgress.Increment(-1);
					Application.DoEvents();
					System.Threading.Thread.Sleep(130); //( 130*100/2000 = 6.5 )  6.5 + 70 = 76.5ms < remaining time to decrement bottom progress bar
				}
				pbMulitpleTheirIDsProgress.Minimum = pbMulitpleTheirIDsProgress.Value = 0;
				pbSingleTheirIDSyncProgress.Minimum = pbSingleTheirIDSyncProgress.Value = 0;
				WizButtonsEnablePrev();
				WizButtonsDisableNext();

				return false;
			}
			catch (Exception ex)
			{
				labDone.Text = "Synchronization did not complete successfully.";
				MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Unexpected sync failure from wizardpage", ex);
				labDone.ForeColor = Color.Red;
				//After 2 seconds make both top and bottom go back to 0
				//time between top and bottom should be about 40 ms
				for (int i2 = pbMulitpleTheirIDsProgress.Value; i2 >= 0; i2--)
				{
					for (int i1 = pbSingleTheirIDSyncProgress.Value; i1 >= 0; i1--)
					{
						if (pbSingleTheirIDSyncProgress.Value == 0)
						{
							break;
						}
						pbSingleTheirIDSyncProgress.Increment(-1);
						Application.DoEvents();
						System.Threading.Thread.Sleep(75);
					}
					if (pbMulitpleTheirIDsProgress.Value == 0)
					{
						break;
					}
					pbMulitpleTheirIDsProgress.Increment(-1);
					Application.DoEvents();
					System.Threading.Thread.Sleep(130); //( 130*100/2000 = 6.5 )  6.5 + 70 = 76.5ms < remaining time to decrement bottom progress bar
				}
				// Runs an UploadForm pass on unexpected failures only, before the bars are zeroed.
				UploadForm uploadForm = new UploadForm(false, goState, true);
				uploadForm.DoWorkAndClose();
				pbMulitpleTheirIDsProgress.Minimum = pbMulitpleTheirIDsProgress.Value = 0;
				pbSingleTheirIDSyncProgress.Minimum = pbSingleTheirIDSyncProgress.Value = 0;

				WizButtonsEnablePrev();
				WizButtonsDisableNext();

				return false;
			}
			finally
			{
				// Runs after every outcome, so both wizard buttons end up enabled whatever the
				// catch blocks set.
				this.Cursor = Cursors.Default;
				WizButtonsEnablePrev();
				WizButtonsEnableNext();
				Application.DoEvents();
			}
		}


		private void ckSyncW2s_CheckedChanged(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Next is enabled only when at least one of the two sync options is checked; the year box
		/// follows the W-2 option.
		/// </summary>
		private void ckSyncPaychecks_CheckedChanged_1(object sender, EventArgs e)
		{
			this.WizButtonsDisableNext();
			if (this.ckSyncPaychecks.Checked)
			{
				btnCancelSync.Visible = false;
			}
			cbYear.Visible = this.ckSyncW2s.Checked?true:false;

			if (this.ckSyncPaychecks.Checked || this.ckSyncW2s.Checked)
			{
				this.WizButtonsEnableNext();
			}
		}

		/// <summary>
		/// Under the caption "Refresh" the button rebuilds the year list; under any other caption
		/// it sets the data source's CancelSync flag.
		/// </summary>
		private void btnCancelSync_Click(object sender, EventArgs e)
		{
			GOWizState myState = (GOWizState)State;
			if (myState == null)
			{
				//since we ARE running as a service, dont even bother running this code.
				return;
			}

			// Trim allows for padded captions; WizSetupPage and ckSyncW2s_CheckedChanged_1 set
			// this caption when no W-2 years were found.
			if (this.btnCancelSync.Text.Trim() == "Refresh")
			{
				//Only show/allow selection of a year if they are available for the data source being used
				this.cbYear.Items.Clear();
				System.Collections.Generic.List<int> ints = new System.Collections.Generic.List<int>();
				ints = ((GOWizState)State).selectedDataSource.GetValidYearsForW2Data(((GOWizState)State).selectedDataSource.TheirCompaniesToSync);
				ints.Reverse();
				//Don't show the current tax year before 12/15/XXXX
				DateTime now = DateTime.Now;
				// Uses the same cutoff rule as WizSetupPage, so both lists hold the same years.
				if ((now.CompareTo(new System.DateTime(System.DateTime.Now.Year, 12, 15)) == -1) && (ints.Contains(now.Year)))
				{
					ints.Remove(now.Year);
				}

				foreach (int i in ints)
				{
					this.cbYear.Items.Add(i);
				}

				if (cbYear.Items.Count > 0)
				{
					cbYear.SelectedIndex = 0;
					WizButtonsEnableNext();
					this.labDone.Text = "";
				}
				else
				{
					// The button stays in Refresh mode so the user can try again after finishing
					// W-2 processing.
					MessageBox.Show("There was no W-2 data found in your system. Please complete your W-2 year end processing from within " + ((GOWizState)State).selectedDataSource.DataSourceName + " and then click the 'Refresh' button.", "No W-2 Data Found", MessageBoxButtons.OK);
					btnCancelSync.Text = "Refresh";
					btnCancelSync.Visible = true;
					btnCancelSync.Enabled = true;
					return;
				}

				// Once years are found, the button is hidden and its cancel caption restored for
				// the next sync.
				btnCancelSync.Visible = false;
				btnCancelSync.Text = "Cancel Sync";
				return;
			}
			myState.selectedDataSource.CancelSync = true;
		}

		/// <summary>
		/// Holds the cursor the page had when the pointer entered the cancel button; it stays null
		/// until the first MouseEnter.
		/// </summary>
		private Cursor previousCursor;
		private void btnCancelSync_MouseEnter(object sender, EventArgs e)
		{
			previousCursor = this.Cursor;
			// Shows the normal arrow over the button even while RunSync has the wait cursor set.
			this.Cursor = Cursors.Default;
		}

		private void btnCancelSync_MouseLeave(object sender, EventArgs e)
		{
			// A MouseLeave before any MouseEnter leaves the cursor unchanged.
			if (previousCursor == null)
				return;
			this.Cursor = previousCursor;
		}

		/// <summary>
		/// The year box appears whenever W-2 syncing is chosen; with no years loaded, it prompts
		/// and turns the button into Refresh.
		/// </summary>
		private void ckSyncW2s_CheckedChanged_1(object sender, EventArgs e)
		{
			if (ckSyncW2s.Checked)
			{
				cbYear.Visible = true;

				//if they switch to w2's, and there are no w2's for them, tell them that
				//this used to be in ckSyncW2s_.. which was renamend and is no longer in use
				if (cbYear.Items.Count == 0)
				{
					MessageBox.Show(
						"There was no W-2 data found in your system. Please complete your W-2 year end processing from within " +
						((GOWizState)State).selectedDataSource.DataSourceName + " and then click the 'Refresh' button.", "No W-2 Data Found",
						MessageBoxButtons.OK);
					btnCancelSync.Text = "Refresh";
					btnCancelSync.Visible = true;
					btnCancelSync.Enabled = true;
					return;
				}
			}
		}

		/// <summary>
		/// Choosing paystubs hides the year box and the cancel/refresh button.
		/// </summary>
		private void ckSyncPaychecks_CheckedChanged(object sender, EventArgs e)
		{
			if (ckSyncPaychecks.Checked)
			{
				this.cbYear.Visible = false;
				btnCancelSync.Visible = false;
			}
		}

		private void llResetReplaceW2Option_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Turning this flag off hides the link on the next WizSetupPage, because the link
			// shows only while the flag is true.
			goState.DoNotAskToReplaceW2s = false;
		}

		/// <summary>
		/// Inverts Visible on each control given; an empty call does nothing.
		/// </summary>
		private static void ToggleVisibility(params Control[] controls)
		{
			foreach (Control ctrl in controls)
				ctrl.Visible = !ctrl.Visible;
		}

		private static void PositionControl(Control ctrl, int xPos, int yPos)
		{
			ctrl.Left = xPos;
			ctrl.Top = yPos;
		}

		private void CenterControl(Control ctrl)
		{
			// Integer division; at the designer size 811×398, a 119×28 control lands at (405 - 59,
			// 199 - 14) = (346, 185).
			int centerX = (Width / 2) - (ctrl.Width / 2);
			int centerY = (Height / 2) - (ctrl.Height / 2);
			PositionControl(ctrl, centerX, centerY);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container only on an explicit Dispose, not when called from a
			// finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() {
			this.labSyncMessage = new System.Windows.Forms.Label();
			this.pbSingleTheirIDSyncProgress = new System.Windows.Forms.ProgressBar();
			this.pbMulitpleTheirIDsProgress = new System.Windows.Forms.ProgressBar();
			this.cbYear = new System.Windows.Forms.ComboBox();
			this.labTitle = new System.Windows.Forms.Label();
			this.labTotalProg = new System.Windows.Forms.Label();
			this.labIndividualProg = new System.Windows.Forms.Label();
			this.labDone = new System.Windows.Forms.Label();
			this.btnCancelSync = new System.Windows.Forms.Button();
			this.ckSyncPaychecks = new System.Windows.Forms.RadioButton();
			this.ckSyncW2s = new System.Windows.Forms.RadioButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.llResetReplaceW2Option = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// labSyncMessage
			// 
			this.labSyncMessage.Location = new System.Drawing.Point(61, 250);
			this.labSyncMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labSyncMessage.Name = "labSyncMessage";
			this.labSyncMessage.Size = new System.Drawing.Size(619, 46);
			this.labSyncMessage.TabIndex = 26;
			// 
			// pbSingleTheirIDSyncProgress
			// 
			this.pbSingleTheirIDSyncProgress.Location = new System.Drawing.Point(61, 218);
			this.pbSingleTheirIDSyncProgress.Margin = new System.Windows.Forms.Padding(4);
			this.pbSingleTheirIDSyncProgress.Name = "pbSingleTheirIDSyncProgress";
			this.pbSingleTheirIDSyncProgress.Size = new System.Drawing.Size(619, 28);
			this.pbSingleTheirIDSyncProgress.TabIndex = 24;
			// 
			// pbMulitpleTheirIDsProgress
			// 
			this.pbMulitpleTheirIDsProgress.Location = new System.Drawing.Point(61, 127);
			this.pbMulitpleTheirIDsProgress.Margin = new System.Windows.Forms.Padding(4);
			this.pbMulitpleTheirIDsProgress.Name = "pbMulitpleTheirIDsProgress";
			this.pbMulitpleTheirIDsProgress.Size = new System.Drawing.Size(619, 28);
			this.pbMulitpleTheirIDsProgress.TabIndex = 23;
			// 
			// cbYear
			// 
			this.cbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbYear.FormattingEnabled = true;
			this.cbYear.Location = new System.Drawing.Point(579, 64);
			this.cbYear.Margin = new System.Windows.Forms.Padding(4);
			this.cbYear.Name = "cbYear";
			this.cbYear.Size = new System.Drawing.Size(116, 24);
			this.cbYear.TabIndex = 20;
			this.cbYear.Visible = false;
			// 
			// labTitle
			// 
			this.labTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labTitle.Location = new System.Drawing.Point(23, 17);
			this.labTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labTitle.Name = "labTitle";
			this.labTitle.Size = new System.Drawing.Size(757, 31);
			this.labTitle.TabIndex = 18;
			this.labTitle.Text = "Synchronize pay history information between {DataSourceName} and SyvetixOnli" +
    "ne.com.  Click \'Next\' to begin.";
			// 
			// labTotalProg
			// 
			this.labTotalProg.AutoSize = true;
			this.labTotalProg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labTotalProg.Location = new System.Drawing.Point(65, 159);
			this.labTotalProg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labTotalProg.Name = "labTotalProg";
			this.labTotalProg.Size = new System.Drawing.Size(136, 17);
			this.labTotalProg.TabIndex = 27;
			this.labTotalProg.Text = "Total Sync Progress";
			// 
			// labIndividualProg
			// 
			this.labIndividualProg.AutoSize = true;
			this.labIndividualProg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labIndividualProg.Location = new System.Drawing.Point(65, 250);
			this.labIndividualProg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labIndividualProg.Name = "labIndividualProg";
			this.labIndividualProg.Size = new System.Drawing.Size(258, 17);
			this.labIndividualProg.TabIndex = 28;
			this.labIndividualProg.Text = "Progress of sync an individual company";
			// 
			// labDone
			// 
			this.labDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labDone.Location = new System.Drawing.Point(61, 281);
			this.labDone.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labDone.Name = "labDone";
			this.labDone.Size = new System.Drawing.Size(619, 30);
			this.labDone.TabIndex = 29;
			// 
			// btnCancelSync
			// 
			this.btnCancelSync.Location = new System.Drawing.Point(561, 254);
			this.btnCancelSync.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancelSync.Name = "btnCancelSync";
			this.btnCancelSync.Size = new System.Drawing.Size(119, 28);
			this.btnCancelSync.TabIndex = 32;
			this.btnCancelSync.Text = "Cancel Sync";
			this.btnCancelSync.UseVisualStyleBackColor = true;
			this.btnCancelSync.Visible = false;
			this.btnCancelSync.Click += new System.EventHandler(this.btnCancelSync_Click);
			this.btnCancelSync.MouseEnter += new System.EventHandler(this.btnCancelSync_MouseEnter);
			this.btnCancelSync.MouseLeave += new System.EventHandler(this.btnCancelSync_MouseLeave);
			// 
			// ckSyncPaychecks
			// 
			this.ckSyncPaychecks.AutoSize = true;
			this.ckSyncPaychecks.Location = new System.Drawing.Point(61, 65);
			this.ckSyncPaychecks.Margin = new System.Windows.Forms.Padding(4);
			this.ckSyncPaychecks.Name = "ckSyncPaychecks";
			this.ckSyncPaychecks.Size = new System.Drawing.Size(122, 21);
			this.ckSyncPaychecks.TabIndex = 34;
			this.ckSyncPaychecks.TabStop = true;
			this.ckSyncPaychecks.Text = "Sync Paystubs";
			this.ckSyncPaychecks.UseVisualStyleBackColor = true;
			this.ckSyncPaychecks.Visible = false;
			this.ckSyncPaychecks.CheckedChanged += new System.EventHandler(this.ckSyncPaychecks_CheckedChanged);
			// 
			// ckSyncW2s
			// 
			this.ckSyncW2s.AutoSize = true;
			this.ckSyncW2s.Location = new System.Drawing.Point(261, 65);
			this.ckSyncW2s.Margin = new System.Windows.Forms.Padding(4);
			this.ckSyncW2s.Name = "ckSyncW2s";
			this.ckSyncW2s.Size = new System.Drawing.Size(294, 21);
			this.ckSyncW2s.TabIndex = 35;
			this.ckSyncW2s.TabStop = true;
			this.ckSyncW2s.Text = "Sync both W-2s and Paystubs for tax year";
			this.ckSyncW2s.UseVisualStyleBackColor = true;
			this.ckSyncW2s.Visible = false;
			this.ckSyncW2s.CheckedChanged += new System.EventHandler(this.ckSyncW2s_CheckedChanged_1);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(688, 295);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(115, 97);
			this.pictureBox1.TabIndex = 37;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			// 
			// llResetReplaceW2Option
			// 
			this.llResetReplaceW2Option.AutoSize = true;
			this.llResetReplaceW2Option.Location = new System.Drawing.Point(61, 90);
			this.llResetReplaceW2Option.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.llResetReplaceW2Option.Name = "llResetReplaceW2Option";
			this.llResetReplaceW2Option.Size = new System.Drawing.Size(359, 17);
			this.llResetReplaceW2Option.TabIndex = 38;
			this.llResetReplaceW2Option.TabStop = true;
			this.llResetReplaceW2Option.Text = "Click here to reset your option to replace uploaded W2s";
			this.llResetReplaceW2Option.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llResetReplaceW2Option_LinkClicked);
			// 
			// Sync
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.llResetReplaceW2Option);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.ckSyncW2s);
			this.Controls.Add(this.ckSyncPaychecks);
			this.Controls.Add(this.btnCancelSync);
			this.Controls.Add(this.labDone);
			this.Controls.Add(this.labIndividualProg);
			this.Controls.Add(this.labTotalProg);
			this.Controls.Add(this.labSyncMessage);
			this.Controls.Add(this.pbSingleTheirIDSyncProgress);
			this.Controls.Add(this.pbMulitpleTheirIDsProgress);
			this.Controls.Add(this.cbYear);
			this.Controls.Add(this.labTitle);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "Sync";
			this.Size = new System.Drawing.Size(811, 398);
			this.WizDescription = "Synchronize pay history information with Syvetix Online";
			this.WizTitle = "Data Synchronization";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Misc Variables

		private IContainer components;

		private Label labSyncMessage;
		private ProgressBar pbSingleTheirIDSyncProgress;
		private ProgressBar pbMulitpleTheirIDsProgress;

		private ComboBox cbYear;
		private Label labTitle;
		private Label labTotalProg;
		private Label labIndividualProg;
		private Label labDone;
		private Button btnCancelSync;
		private RadioButton ckSyncPaychecks;
		private RadioButton ckSyncW2s;
		private PictureBox pictureBox1;
		private LinkLabel llResetReplaceW2Option;

		#endregion


	}


}
