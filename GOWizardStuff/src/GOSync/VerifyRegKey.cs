/*
 * Wizard page that takes a registration key, checks it on every edit, and on leaving stores the
 * key and settings derived from it in the shared GOWizState. txtRegKey_TextChanged does the work:
 * it filters keys by length or prefix, asks InvisibleFunctions.ValidateRegKey for a company id,
 * loads cloud settings into the state when present, shows the company name, blocks expired
 * registrations, and installs a certificate if none exists for that company. Next is enabled only
 * on the valid, unexpired path, and the other paths leave it disabled. WizPerformPageAction fills
 * the box, which raises TextChanged and so runs that validation, and WizLeavingPage relies on the
 * ParentCompanyID it recorded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using Syvetix.GSUtils;
using System.Data.SqlClient;
using Syvetix.Sync;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace GOSync {
    using Syvetix.WizardControl;
    using System.Windows.Forms;
   public class VerifyRegKey : Syvetix.WizardControl.WizardPage
   {
      /// <summary>
      /// Lets WizSetupPage disable Next only on the first visit, so returning to the page keeps the
      /// button state left by the last validation.
      /// </summary>
      private  bool visitedOnce = false;
      private System.ComponentModel.IContainer components;
      private Label label1;
      private ImageList imagelist;
      private System.Windows.Forms.PictureBox pbReg;
      private System.Windows.Forms.Label lblCompanyName;
      private System.Windows.Forms.Label lblErrorConnecting;
      private Label expiredLabel;
      private Panel expiredPanel;
      private LinkLabel emailLink;
      private LinkLabel linkLabel1;
      private LinkLabel FirewallGuide;
      private TextBox txtRegKey;

      public VerifyRegKey( )
      {

         InitializeComponent();
      }

      public override void WizSetupPage(Syvetix.WizardControl.NavigationDirection nd)
      {
            try
            {
                if (!visitedOnce)
                {
                    WizButtonsDisableNext();
                    this.visitedOnce = true;
                }                
            }
            catch (Exception excp)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error setting up VerifyRegKey page", excp);
            }
      }

      public override void WizPerformPageAction(Syvetix.WizardControl.NavigationDirection nd)
      {
          try
          {
              GOWizState state = (GOWizState)State;
              if ((state.RegistrationKey == null) || (state.RegistrationKey.Length == 0))
              {
                  string regkey = InvisibleFunctions.GetRegKeyFromTORVORIOLogs();
                  state.RegistrationKey = regkey;
              }
              // Setting Text raises TextChanged when the value differs, which runs the full key
              // validation for the pre-filled key.
              this.txtRegKey.Text = state.RegistrationKey;
          }catch (Exception excp){
              MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error setting regkey", excp);
              this.txtRegKey.Text = "";
          }
      }

      public override bool WizLeavingPage(Syvetix.WizardControl.NavigationDirection nd)
      {
            try
            {
                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Leaving VerifyRegKey (entering WizLeavingPage)");
                GOWizState state = (GOWizState)State;

                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Setting RegKey");
                // The key is copied into state before DecryptDataSourceSettings, which receives it
                // together with the ParentCompanyID set during validation.
                state.RegistrationKey = this.txtRegKey.Text;

                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Setting selectedDataSourceSettings");
                state.selectedDataSourceSettings = InvisibleFunctions.DecryptDataSourceSettings(state.ParentCompanyID, state.RegistrationKey);
                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Setting IsBinaryStream");
                state.IsBinaryStream = InvisibleFunctions.IsBinaryStream();
                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Setting IsManyToOne");
                state.IsManyToOne = InvisibleFunctions.IsCombinedCompanies();
                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Setting IsOneToMany");
                state.IsOneToMany = InvisibleFunctions.IsMultiCompany();

                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Saving State");
                // Saved last so the persisted state includes every value set above.
                state.SaveState();
                MultiLogger.WriteToLog(LogFilePaths.MASTER_LOG, "Leaving VerifyRegKey (exiting WizLeavingPage)");
            }
            catch (Exception excp)
            {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error leaving VerifyRegKey page", excp);
            }
         // Leaving is not blocked here: even when a step throws, the error is logged and true is
         // returned.
         return true;
      }

      private void txtRegKey_TextChanged( object sender, EventArgs e )
      {
         try
         {
            // Next is disabled first so that only the valid, unexpired path below turns it back
            // on.
            WizButtonsDisableNext();

            pbReg.Image = null;

            // Only keys of length 16 or 14, or keys starting with MW, go on to validation; for
            // example a 15-character key not starting with MW is rejected here with the stop image
            // and no validation call.
            if (this.txtRegKey.Text.Length != 16 && !this.txtRegKey.Text.StartsWith("MW") && this.txtRegKey.Text.Length != 14)
            {
                this.FirewallGuide.Visible =
                this.lblErrorConnecting.Visible =
                this.lblCompanyName.Visible = false;

                pbReg.Image = imagelist.Images[0];
                return;
            }

            // Shows the wait cursor and pumps messages so it appears before the blocking
            // validation; the finally block restores the default cursor.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            GOWizState gostate = (GOWizState) State;
            int companyId = InvisibleFunctions.ValidateRegKey( this.txtRegKey.Text );
            gostate.CurrentlySyncingTheirCompanyID = "";

            // A non-negative id is treated as valid; negative values fall to the else branch,
            // where -2 alone also shows the connection error and the firewall guide link.
            if ( companyId > -1 )  // valid registration key
            {
               try
               {
                  // since the reg key could be forced to any random thing they want, we need to revalidate it after
                  // checking for cloud settings.
                  Syvetix.Sync.CloudSettingsLoader loader = new CloudSettingsLoader();
                  loader.TryInitLoadInfoFromRegKey( this.txtRegKey.Text );
                  // State is overwritten from cloud settings only when the loader found some for
                  // this key.
                  if( loader.HasSettings() ) 
                     loader.Load<GOWizState>( gostate );
               }
               catch( Exception ex )
               {
                  // Failures while loading cloud settings are logged and ignored, so a valid key
                  // still proceeds with the existing state.
                  MultiLogger.WriteToLog( "MASTER_LOG", "problem with cloud settings loader", ex );
               }

               // Set after the cloud load so the id returned by ValidateRegKey is the value that
               // stays in state.
               gostate.ParentCompanyID = companyId;
               lblCompanyName.Text = InvisibleFunctions.GetCompanyNameFromId(gostate.ParentCompanyID);
               lblCompanyName.Visible = true;
               // An expired registration shows the renewal panel and the stop image, disables
               // Next, and skips the certificate step.
               if (InvisibleFunctions.GetIsRegistrationExpired(gostate.ParentCompanyID))
               {
                  expiredPanel.Visible = true;
                  pbReg.Image = imagelist.Images[0];
                  WizButtonsDisableNext();
                  return;
               }
               else
               {
                  if (expiredPanel.Visible)
                  {
                     expiredPanel.Visible = false;
                  }
               }

               this.FirewallGuide.Visible =
               this.lblErrorConnecting.Visible = false;
               // Next is enabled before the certificate check; if that check throws, the outer
               // catch disables it again.
               this.WizButtonsEnableNext();

               pbReg.Image = imagelist.Images[1];

               bool installedCert = InvisibleFunctions.HasInstalledCertFromPCID( companyId );
               // A certificate is requested only when none is installed for this company id.
               if( !installedCert )
               {
                  try
                  {
                     InvisibleFunctions.CreateCertFromRegKey( this.txtRegKey.Text );
                  }
                  catch( Exception excp )
                  {
                     this.lblErrorConnecting.Text = "Error getting a valid Certificate. Please contact support.";
                     // Rethrowing hands control to the outer catch, which shows the error label
                     // and guide link with the image at index 3 and disables Next.
                     throw new Exception( "Error trying to get the Cert from the Regkey", excp );
                  }                  
               }

            }
            else
            {
               this.FirewallGuide.Visible =
               this.lblErrorConnecting.Visible = false;
               // This check uses the ParentCompanyID already in state, since companyId is not
               // stored on this path.
               if (InvisibleFunctions.GetIsRegistrationExpired(gostate.ParentCompanyID))
               {
                  expiredPanel.Visible = true;
                  pbReg.Image = imagelist.Images[0];
                  WizButtonsDisableNext();
                  return;
               }
               else
               {
                  if (this.expiredPanel.Visible)
                  {
                     this.expiredPanel.Visible = false;
                  }
               }

               pbReg.Image = imagelist.Images[0];
               if (companyId == -2)
               {
                  this.lblErrorConnecting.Text = "";
                  this.FirewallGuide.Visible =
                  this.lblErrorConnecting.Visible = true;
               }
            }
         }
         catch( Exception excp )
         {
                MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error validating registration key", excp);
                pbReg.Image = imagelist.Images[3];
                this.FirewallGuide.Visible =
                this.lblErrorConnecting.Visible = true;
                WizButtonsDisableNext();                
         }
         finally
         {
            // Runs on every path, including the early returns, so the wait cursor is always reset.
            Application.DoEvents();
            Cursor = Cursors.Default;
         }
      }

      private void emailLink_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
      {
         System.Diagnostics.Process.Start( "mailto:customerservice@vendor.example?subject=Renewal" );
      }

      private void linkLabel1_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
      {
         System.Diagnostics.Process.Start( "http://www.vendor.example/portal");
      }

      private void FirewallGuide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
          // The PDF is looked up next to the entry assembly and opened only if it exists.
          string installDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
          string path = System.IO.Path.Combine(installDir, "FirewallGuide.pdf");
          if (System.IO.File.Exists(path))
             System.Diagnostics.Process.Start(path);
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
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
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerifyRegKey));
          this.txtRegKey = new System.Windows.Forms.TextBox();
          this.label1 = new System.Windows.Forms.Label();
          this.imagelist = new System.Windows.Forms.ImageList(this.components);
          this.pbReg = new System.Windows.Forms.PictureBox();
          this.lblCompanyName = new System.Windows.Forms.Label();
          this.lblErrorConnecting = new System.Windows.Forms.Label();
          this.expiredLabel = new System.Windows.Forms.Label();
          this.expiredPanel = new System.Windows.Forms.Panel();
          this.emailLink = new System.Windows.Forms.LinkLabel();
          this.linkLabel1 = new System.Windows.Forms.LinkLabel();
          this.FirewallGuide = new System.Windows.Forms.LinkLabel();
          ((System.ComponentModel.ISupportInitialize)(this.pbReg)).BeginInit();
          this.expiredPanel.SuspendLayout();
          this.SuspendLayout();
          // 
          // txtRegKey
          // 
          this.txtRegKey.Location = new System.Drawing.Point(26, 56);
          this.txtRegKey.Name = "txtRegKey";
          this.txtRegKey.Size = new System.Drawing.Size(252, 20);
          this.txtRegKey.TabIndex = 0;
          this.txtRegKey.TextChanged += new System.EventHandler(this.txtRegKey_TextChanged);
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Location = new System.Drawing.Point(23, 27);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(255, 13);
          this.label1.TabIndex = 1;
          this.label1.Text = "Please enter your registration key into the box below.";
          // 
          // imagelist
          // 
          this.imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist.ImageStream")));
          this.imagelist.TransparentColor = System.Drawing.Color.Transparent;
          this.imagelist.Images.SetKeyName(0, "dontenter.jpg");
          this.imagelist.Images.SetKeyName(1, "outlined check.jpg");
          this.imagelist.Images.SetKeyName(2, "TriangleExclamation.jpg");
          this.imagelist.Images.SetKeyName(3, "Bridge_Out.jpg");
          // 
          // pbReg
          // 
          this.pbReg.Location = new System.Drawing.Point(85, 98);
          this.pbReg.Name = "pbReg";
          this.pbReg.Size = new System.Drawing.Size(96, 96);
          this.pbReg.TabIndex = 2;
          this.pbReg.TabStop = false;
          // 
          // lblCompanyName
          // 
          this.lblCompanyName.AutoSize = true;
          this.lblCompanyName.Font = new System.Drawing.Font("Traditional Arabic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblCompanyName.ForeColor = System.Drawing.Color.DarkOliveGreen;
          this.lblCompanyName.Location = new System.Drawing.Point(29, 216);
          this.lblCompanyName.Name = "lblCompanyName";
          this.lblCompanyName.Size = new System.Drawing.Size(51, 24);
          this.lblCompanyName.TabIndex = 3;
          this.lblCompanyName.Text = "label2";
          this.lblCompanyName.Visible = false;
          // 
          // lblErrorConnecting
          // 
          this.lblErrorConnecting.AutoSize = true;
          this.lblErrorConnecting.Location = new System.Drawing.Point(24, 243);
          this.lblErrorConnecting.Name = "lblErrorConnecting";
          this.lblErrorConnecting.Size = new System.Drawing.Size(454, 39);
          this.lblErrorConnecting.TabIndex = 4;
          this.lblErrorConnecting.Text = resources.GetString("lblErrorConnecting.Text");
          this.lblErrorConnecting.Visible = false;
          // 
          // expiredLabel
          // 
          this.expiredLabel.Location = new System.Drawing.Point(3, 18);
          this.expiredLabel.Name = "expiredLabel";
          this.expiredLabel.Size = new System.Drawing.Size(458, 52);
          this.expiredLabel.TabIndex = 5;
          this.expiredLabel.Text = resources.GetString("expiredLabel.Text");
          // 
          // expiredPanel
          // 
          this.expiredPanel.Controls.Add(this.emailLink);
          this.expiredPanel.Controls.Add(this.linkLabel1);
          this.expiredPanel.Controls.Add(this.expiredLabel);
          this.expiredPanel.Location = new System.Drawing.Point(27, 216);
          this.expiredPanel.Name = "expiredPanel";
          this.expiredPanel.Size = new System.Drawing.Size(464, 119);
          this.expiredPanel.TabIndex = 6;
          this.expiredPanel.Visible = false;
          // 
          // emailLink
          // 
          this.emailLink.AutoSize = true;
          this.emailLink.Location = new System.Drawing.Point(209, 43);
          this.emailLink.Name = "emailLink";
          this.emailLink.Size = new System.Drawing.Size(179, 13);
          this.emailLink.TabIndex = 7;
          this.emailLink.TabStop = true;
          this.emailLink.Text = "customerservice@vendor.example";
          this.emailLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.emailLink_LinkClicked);
          // 
          // linkLabel1
          // 
          this.linkLabel1.Location = new System.Drawing.Point(66, 31);
          this.linkLabel1.Name = "linkLabel1";
          this.linkLabel1.Size = new System.Drawing.Size(87, 12);
          this.linkLabel1.TabIndex = 6;
          this.linkLabel1.TabStop = true;
          this.linkLabel1.Text = "MySyvetix";
          this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);

          // 
          // FirewallGuide
          // 
          this.FirewallGuide.AutoSize = true;
          this.FirewallGuide.Location = new System.Drawing.Point(22, 295);
          this.FirewallGuide.Name = "FirewallGuide";
          this.FirewallGuide.Size = new System.Drawing.Size(73, 13);
          this.FirewallGuide.TabIndex = 8;
          this.FirewallGuide.TabStop = true;
          this.FirewallGuide.Text = "Firewall Guide";
          this.FirewallGuide.Visible = false;
          this.FirewallGuide.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FirewallGuide_LinkClicked);
          // 
          // VerifyRegKey
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.expiredPanel);
          this.Controls.Add(this.FirewallGuide);
          this.Controls.Add(this.lblErrorConnecting);
          this.Controls.Add(this.lblCompanyName);
          this.Controls.Add(this.pbReg);
          this.Controls.Add(this.label1);
          this.Controls.Add(this.txtRegKey);
          this.Name = "VerifyRegKey";
          this.WizDescription = "Enter your registration key to continue";
          this.WizTitle = "Registration Verification";
          ((System.ComponentModel.ISupportInitialize)(this.pbReg)).EndInit();
          this.expiredPanel.ResumeLayout(false);
          this.expiredPanel.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

      }

      #endregion
   }
}
