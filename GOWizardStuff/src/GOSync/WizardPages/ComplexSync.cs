/*
 * Hosts the selected data source's own sync control inside panel1 and runs a manual sync from it.
 * WizSetupPage must run first: it moves that control into the panel, sorts its child controls into
 * lists by type and sets the right button to "Start". WizLeavingPage then passes those lists and
 * the image list to InvisibleFunctions.PerformSync, whose result decides the outcome. On error the
 * page stays put with a "Restart" button. On success the wizard moves on. ppState carries
 * hasErrors forward to later pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IGOConnector;
using Syvetix.WizardControl;
using Syvetix.GSUtils;

namespace GOSync.WizardPages
{
    public partial class ComplexSync : WizardPage
    {
        #region member variables

        /// <summary>
        /// Wizard state cast from base.State in WizSetupPage; it supplies the data source and
        /// receives hasErrors.
        /// </summary>
        GOWizState ppState;

        private List<ProgressBar> progs = null;
        private List<LinkLabel> links = null;
        private List<Label> labels = null;  
        private List<PictureBox> pics = null;  
        Label startLabel = null;

        /// <summary>
        /// Set only for the span of PerformSync and cleared in the finally block.
        /// </summary>
        private bool isSyncing = false; //used to prevent next/previous during a sync
        private bool errored = true;
        #endregion

        public ComplexSync()
        {
            InitializeComponent();
        }

        public override void WizSetupPage(NavigationDirection nd)
        {
            base.WizSetupPage(nd);

            // Without this flag, moving Back would not call WizLeavingPage, and the reset in the
            // Back branch would never run.
            this.NotifyOnBackwards = true; //we use this to be notified of a backwards move
            errorLabel.Visible = false;

            try
            {
                // The lists are rebuilt on each setup so controls from an earlier visit are not
                // collected twice.
                progs = new List<ProgressBar>();
                links = new List<LinkLabel>();
                labels = new List<Label>();
                pics = new List<PictureBox>();
                // A placeholder so startLabel is never null; if no child is named "startLabel",
                // showing or hiding it changes nothing on screen.
                startLabel = new Label();

                ppState = (GOWizState)base.State;
                panel1.Controls.Add(ppState.selectedDataSource.ComplexSync);
                // LinkLabel derives from Label, so it must be tested before Label; otherwise link
                // labels would fall into the labels list and stay visible.
                foreach (Control c in ppState.selectedDataSource.ComplexSync.Controls)
                {
                    if (c is ProgressBar)
                    {
                        progs.Add(c as ProgressBar);
                        (c as ProgressBar).Value = 0;
                    }
                    else if (c is LinkLabel)
                    {
                        links.Add(c as LinkLabel);
                        c.Visible = false;
                    }
                    else if (c is Label)
                    {
                        labels.Add(c as Label);
                        if (c.Name == "startLabel")
                        {
                            startLabel = c as Label;
                        }
                    }
                    else if (c is PictureBox)
                    {
                        pics.Add(c as PictureBox);
                    }
                }
                base.WizardControl.ChangeButton(WizardButton.Right, new WizardButtonState(true, "Start"));
            }
            catch (Exception ex)
            {
                // Logs whether State was null, then disables Next so a sync cannot start from a
                // half-built page.
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, string.Format("Exception Occurred setting up ComplexSync.  Is State null?: {0}, More info on exception: ", base.State == null), ex);
                base.WizButtonsDisableNext();
            }
        }

        //this is the Next Button.  Performs the synchronization
        public override bool WizLeavingPage(NavigationDirection nd)
        {
            errorLabel.Visible = false;
            PictureBox validatingpb = null;
            // If more than one picture box has this name, the last one found is used.
            foreach (PictureBox pb in pics)
            {
                if (pb.Name == "validatingPictureBox")
                {
                    validatingpb = pb;
                }
            }

            #region do we reverse
            // Refuses any navigation while a sync is running.
            if (isSyncing) return false; //never allow nav while syncing
            if (nd == NavigationDirection.Back)
            {
                // Going Back resets the button text, picture boxes and start label, so a later
                // return starts from a clean look.
                base.WizardControl.ChangeButton(WizardButton.Right, new WizardButtonState(true, "Next"));
                foreach (PictureBox pb in pics)
                {
                    pb.Visible = false;
                }
                startLabel.Visible = true;
                return true;
            }
            #endregion
            // Passed to PerformSync for it to fill.
            List<QuaraNo.GOSyncWebSecureService.SyncValidationError> syncErrors = new List<QuaraNo.GOSyncWebSecureService.SyncValidationError>();
            isSyncing = true;
            // Both buttons stay disabled until the sync ends; Back is re-enabled in finally, and
            // Next only on success.
            base.WizButtonsDisablePrev();
            base.WizButtonsDisableNext();
            startLabel.Visible = false;
            
            try
            {
                
                // The return value is true when the sync failed; it drives the branch below.
                errored = InvisibleFunctions.PerformSync(ppState, ppState.selectedDataSource, progs.ToArray(), labels.ToArray(), links.ToArray(), pics.ToArray(), syncErrors, imageList1);


            }
            catch (PPSyncException ppsEx)
            {
                // Only PPSyncException is handled here. It shows its user-friendly message and
                // sets every visible picture box to the warning image, index 0.
                errorLabel.Text = ppsEx.UserFriendlyErrorMessage;
                errorLabel.Visible = true;
                errored = true;
                foreach (PictureBox pb in pics)
                {
                    if (pb.Visible)
                    {
                        pb.Image = imageList1.Images[0];
                    }
                }
            }
            finally
            {
                isSyncing = false;
                base.WizButtonsEnablePrev();
            }

            // Returning false keeps the wizard on this page. The right button now reads "Restart",
            // so pressing it runs the sync again.
            if (errored)
            {
                ppState.hasErrors = true;
                base.WizardControl.ChangeButton(WizardButton.Right, new WizardButtonState(true, "Restart"));
                validatingpb.Image = imageList1.Images[0];

                // Lets the new image and button text paint before control returns.
                Application.DoEvents();
                return false;
            }
            ppState.hasErrors = false;
            base.WizardControl.ChangeButton(WizardButton.Right, new WizardButtonState(true, "Next"));
            // Index 1 is the green check image.
            validatingpb.Image = imageList1.Images[1];
            Application.DoEvents();

            base.WizButtonsEnableNext();
            errorLabel.Visible = false;
            return true;
        }

    }
}
