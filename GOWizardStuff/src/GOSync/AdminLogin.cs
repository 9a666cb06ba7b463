/*
 * Wizard page that collects an account email and password, keeps the Next button enabled only
 * while both boxes hold text, and on leaving checks the pair with InvisibleFunctions before
 * creating a certificate from them. The wizard calls WizSetupPage on entry, which sets the Next
 * state for any text already present, and each keystroke in either box repeats that check.
 * WizLeavingPage returns false to keep the user on the page, with the returned message shown in
 * the red error label. The link labels open a mail client, a web page, or a local PDF guide.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.GSUtils;
using Syvetix.WizardControl;

namespace GOSync
{
   public class AdminLogin : Syvetix.WizardControl.WizardPage
   {
      private System.ComponentModel.IContainer components;
      private TextBox tbxUname;
      private Label label1;
      private ImageList imagelist;
      private LinkLabel emailLink;
      private LinkLabel FirewallGuide;
      private TextBox tbxPass;
      private Label label2;
      private Label label3;
      private LinkLabel lblSSO;
      private Label label4;
      private Label lblError;

      public AdminLogin( )
      {
         InitializeComponent();
      }

      /// <summary>
      /// Runs on entry so that text kept from an earlier visit enables Next at once; a failure is
      /// logged rather than stopping the wizard.
      /// </summary>
      public override void WizSetupPage(Syvetix.WizardControl.NavigationDirection nd)
      {
          try
          {
              checkUnameAndPasswordForText();
          }
          catch (Exception excp)
          {
              MultiLogger.WriteToLog(LogFilePaths.ABRIDGED_LOG, "Error setting up Admin Login page", excp);
          }   
      }

      public override void WizPerformPageAction(Syvetix.WizardControl.NavigationDirection nd)
      {
      }

      public override bool WizLeavingPage(Syvetix.WizardControl.NavigationDirection nd)
      {
         this.lblError.Visible = false;
         // Pumps pending messages so the hidden error label is repainted before the validation
         // call blocks the UI thread.
         Application.DoEvents();
         // At this point we need to validate the email and password.

         string message = InvisibleFunctions.ValidateMySyvetixLogin(this.tbxUname.Text, this.tbxPass.Text);
         // Any non-empty message counts as a failed login; returning false keeps the wizard on
         // this page with that message shown.
         if (!string.IsNullOrEmpty(message))
         {
            this.lblError.Text = message;
            this.lblError.Visible = true;            
            return false;
         }

         // Runs only after validation passes; an exception here is not caught in this method and
         // passes to the caller.
         InvisibleFunctions.CreateCertFromMyGS(this.tbxUname.Text, this.tbxPass.Text);
         this.lblError.Visible = false;
         return true;
      }

      private void tbxUname_TextChanged( object sender, EventArgs e )
      {
         checkUnameAndPasswordForText();
      }

      private void tbxPass_TextChanged( object sender, EventArgs e )
      {
         checkUnameAndPasswordForText();
      }

      private void checkUnameAndPasswordForText( )
      {
         // Both boxes must be non-empty: an email typed with an empty password leaves Next
         // disabled.
         if( this.tbxUname.Text.Length > 0 && this.tbxPass.Text.Length > 0 )
            this.WizButtonsEnableNext();
         else
            this.WizButtonsDisableNext();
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
          string installDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
          string path = System.IO.Path.Combine(installDir, "FirewallGuide.pdf");
          // If the PDF is absent from the entry assembly's folder, the click does nothing.
          if (System.IO.File.Exists(path))
             System.Diagnostics.Process.Start(path);
      }

      private void lblSSO_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
      {
         System.Diagnostics.Process.Start( "https://sso.vendor.example/SSO/admin/default.aspx#password-reset-request" );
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
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminLogin));
          this.tbxUname = new System.Windows.Forms.TextBox();
          this.label1 = new System.Windows.Forms.Label();
          this.imagelist = new System.Windows.Forms.ImageList(this.components);
          this.emailLink = new System.Windows.Forms.LinkLabel();
          this.FirewallGuide = new System.Windows.Forms.LinkLabel();
          this.tbxPass = new System.Windows.Forms.TextBox();
          this.label2 = new System.Windows.Forms.Label();
          this.label3 = new System.Windows.Forms.Label();
          this.lblSSO = new System.Windows.Forms.LinkLabel();
          this.label4 = new System.Windows.Forms.Label();
          this.lblError = new System.Windows.Forms.Label();
          this.SuspendLayout();
          // 
          // tbxUname
          // 
          this.tbxUname.Location = new System.Drawing.Point(82, 77);
          this.tbxUname.Name = "tbxUname";
          this.tbxUname.Size = new System.Drawing.Size(252, 20);
          this.tbxUname.TabIndex = 0;
          this.tbxUname.TextChanged += new System.EventHandler(this.tbxUname_TextChanged);
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Location = new System.Drawing.Point(23, 34);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(257, 13);
          this.label1.TabIndex = 1;
          this.label1.Text = "Please enter your MySyvetix credentials below.";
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
          // emailLink
          // 
          this.emailLink.AutoSize = true;
          this.emailLink.Location = new System.Drawing.Point(310, 307);
          this.emailLink.Name = "emailLink";
          this.emailLink.Size = new System.Drawing.Size(179, 13);
          this.emailLink.TabIndex = 4;
          this.emailLink.TabStop = true;
          this.emailLink.Text = "customerservice@vendor.example";
          this.emailLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.emailLink_LinkClicked);

          // 
          // FirewallGuide
          // 
          this.FirewallGuide.AutoSize = true;
          this.FirewallGuide.Location = new System.Drawing.Point(23, 309);
          this.FirewallGuide.Name = "FirewallGuide";
          this.FirewallGuide.Size = new System.Drawing.Size(73, 13);
          this.FirewallGuide.TabIndex = 3;
          this.FirewallGuide.TabStop = true;
          this.FirewallGuide.Text = "Firewall Guide";
          this.FirewallGuide.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FirewallGuide_LinkClicked);
          // 
          // tbxPass
          // 
          this.tbxPass.Location = new System.Drawing.Point(82, 112);
          this.tbxPass.Name = "tbxPass";
          this.tbxPass.Size = new System.Drawing.Size(252, 20);
          this.tbxPass.TabIndex = 1;
          this.tbxPass.UseSystemPasswordChar = true;
          this.tbxPass.TextChanged += new System.EventHandler(this.tbxPass_TextChanged);
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Location = new System.Drawing.Point(44, 80);
          this.label2.Name = "label2";
          this.label2.Size = new System.Drawing.Size(32, 13);
          this.label2.TabIndex = 10;
          this.label2.Text = "Email";
          // 
          // label3
          // 
          this.label3.AutoSize = true;
          this.label3.Location = new System.Drawing.Point(23, 115);
          this.label3.Name = "label3";
          this.label3.Size = new System.Drawing.Size(53, 13);
          this.label3.TabIndex = 11;
          this.label3.Text = "Password";
          // 
          // lblSSO
          // 
          this.lblSSO.AutoSize = true;
          this.lblSSO.Location = new System.Drawing.Point(79, 135);
          this.lblSSO.Name = "lblSSO";
          this.lblSSO.Size = new System.Drawing.Size(188, 13);
          this.lblSSO.TabIndex = 2;
          this.lblSSO.TabStop = true;
          this.lblSSO.Text = "First time here or need password help?";
          this.lblSSO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSSO_LinkClicked);
          // 
          // label4
          // 
          this.label4.Location = new System.Drawing.Point(208, 295);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(227, 37);
          this.label4.TabIndex = 14;
          this.label4.Text = "Syvetix Software Customer Service at 1.555.555.0100x3 or ";
          // 
          // lblError
          // 
          this.lblError.ForeColor = System.Drawing.Color.Red;
          this.lblError.Location = new System.Drawing.Point(79, 156);
          this.lblError.Name = "lblError";
          this.lblError.Size = new System.Drawing.Size(227, 37);
          this.lblError.TabIndex = 15;
          this.lblError.Text = "The e-mail address or password was incorrect. Please try entering them again.";
          this.lblError.Visible = false;
          // 
          // AdminLogin
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.lblSSO);
          this.Controls.Add(this.emailLink);
          this.Controls.Add(this.lblError);
          this.Controls.Add(this.label4);
          this.Controls.Add(this.label3);
          this.Controls.Add(this.label2);
          this.Controls.Add(this.tbxPass);
          this.Controls.Add(this.FirewallGuide);
          this.Controls.Add(this.label1);
          this.Controls.Add(this.tbxUname);
          this.Name = "AdminLogin";
          this.WizDescription = "Enter your MySyvetix Credentials to continue";
          this.WizTitle = "MySyvetix Login Verification";
          this.ResumeLayout(false);
          this.PerformLayout();

      }
      #endregion

   }
}
