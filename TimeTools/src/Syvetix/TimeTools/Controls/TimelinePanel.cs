/*
 * Lays out the timeline editor: a header, a scrolling flow panel of rows ending in the Add New
 * button, an error label, and Save, Cancel and Remove buttons. Every button click is forwarded to
 * the RowManager held in manager, which also reads and writes the public controls directly. Slim
 * mode hides the header and the command buttons and enlarges the row area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.TimeTools.Controls
{
    public class TimelinePanel<T> : UserControl
    {
        public RowManager<T> manager;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimelinePanel" /> class.
        /// </summary>
        /// <param name="timeline">The timeline.</param>
        public TimelinePanel(Timeline<T> timeline)
        {
            InitializeComponent();
            manager = new RowManager<T>(timeline, this);
            lblError.Visible = false;
        }

        public TimelinePanel(RowManager<T> manager)
        {
            InitializeComponent();
            this.manager = manager;
            lblError.Visible = false;
            // Applied here and again on Load, because a Slim value set after construction takes
            // effect only when the control loads.
            ToggleSlimMode(Slim);
            // Disable horizontal scroll
            panelContents.AutoScroll = false;
            panelContents.HorizontalScroll.Enabled = false;
            panelContents.HorizontalScroll.Visible = false;
            panelContents.HorizontalScroll.Maximum = 0;
            // The scroll bars are adjusted while AutoScroll is off, and turning AutoScroll back on
            // restores automatic scrolling for rows that overflow the panel's height.
            panelContents.AutoScroll = true;
        }

        public bool Slim { get; set; } = false;

        public void ToggleSlimMode(bool enabled)
        {
            Slim = enabled;
            if (Slim)
            {
                header.Visible = false;
                pbHelpLink.Visible = false;
                button1.Visible = false;
                btnSave.Visible = false;
                timelinePanelHeader1.Visible = false;
                // In slim mode the row area is fixed at 550 pixels and the error label moves down
                // to 400.
                panelContents.Height = 550;
                lblError.Location = new Point(lblError.Location.X, 400);
            }
            else
            {
                header.Visible = true;
                // The help icon follows ShowHelpButton only when slim mode is switched off, so
                // setting that property alone changes nothing on screen.
                pbHelpLink.Visible = ShowHelpButton;
                button1.Visible = true;
                btnSave.Visible = true;
                timelinePanelHeader1.Visible = true;
                timelinePanelHeader1.lblSubheader.Visible = true;
            }

        }

        public bool ShowRemoveButton
        {
            get { return buttonRemove.Visible; }
            set 
            { 
                buttonRemove.Visible = value;
                // When Remove is shown, Cancel moves to 20 pixels left of Save: with Save at X 620
                // and Cancel 75 wide, Cancel lands at 525. When Remove is hidden, Cancel takes
                // Remove's place.
                if(value)
                { button1.Location = new Point(btnSave.Location.X - button1.Width - 20, btnSave.Location.Y); }
                else { button1.Location = buttonRemove.Location; }
            }
        }

        public bool ShowHelpButton { get; set; } = true;

        private void btnAddNew_Click(object sender, EventArgs e)
        {
            manager.CreateBlankRow();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            manager.SaveAll();
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            manager.CancelForm();
        }

        private void TimelinePanel_Load(object sender, EventArgs e)
        {
            ToggleSlimMode(Slim);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// The manager asks for confirmation and, on Yes, closes the host form with No.
        /// </summary>
        private void buttonRemove_MouseClick(object sender, MouseEventArgs e)
        {
            manager.RemoveAll();
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.header = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelContents = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddNew = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            this.pbHelpLink = new System.Windows.Forms.PictureBox();
            this.timelinePanelHeader1 = new Syvetix.TimeTools.Controls.TimelinePanelHeader();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.panelContents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpLink)).BeginInit();
            this.SuspendLayout();
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.header.Location = new System.Drawing.Point(14, 3);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(99, 29);
            this.header.TabIndex = 0;
            this.header.Text = "Header";
            this.header.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(13, 277);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(620, 277);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelContents
            // 
            this.panelContents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContents.AutoScroll = true;
            this.panelContents.Controls.Add(this.btnAddNew);
            this.panelContents.Location = new System.Drawing.Point(1, 101);
            this.panelContents.Margin = new System.Windows.Forms.Padding(0);
            this.panelContents.Name = "panelContents";
            this.panelContents.Size = new System.Drawing.Size(705, 164);
            this.panelContents.TabIndex = 6;
            // 
            // btnAddNew
            // 
            this.btnAddNew.Location = new System.Drawing.Point(27, 10);
            this.btnAddNew.Margin = new System.Windows.Forms.Padding(27, 10, 10, 10);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(172, 23);
            this.btnAddNew.TabIndex = 7;
            this.btnAddNew.Text = "Add New Offer Dates and Costs";
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // lblError
            // 
            this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Italic);
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(110, 265);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(425, 48);
            this.lblError.TabIndex = 8;
            this.lblError.Text = "Please save all changes above.";
            // 
            // pbHelpLink
            // 
            this.pbHelpLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbHelpLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHelpLink.Image = global::TimeTools.Properties.Resources.Info_16;
            this.pbHelpLink.Location = new System.Drawing.Point(668, 12);
            this.pbHelpLink.Name = "pbHelpLink";
            this.pbHelpLink.Size = new System.Drawing.Size(27, 28);
            this.pbHelpLink.TabIndex = 9;
            this.pbHelpLink.TabStop = false;
            this.pbHelpLink.Visible = false;
            // 
            // timelinePanelHeader1
            // 
            this.timelinePanelHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timelinePanelHeader1.Location = new System.Drawing.Point(17, 30);
            this.timelinePanelHeader1.Margin = new System.Windows.Forms.Padding(4);
            this.timelinePanelHeader1.Name = "timelinePanelHeader1";
            this.timelinePanelHeader1.Size = new System.Drawing.Size(667, 74);
            this.timelinePanelHeader1.TabIndex = 3;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(13, 277);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 10;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Visible = false;
            this.buttonRemove.Click += delegate (object s, System.EventArgs ev) { this.buttonRemove_MouseClick(s, ev as System.Windows.Forms.MouseEventArgs); };
            // 
            // TimelinePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pbHelpLink);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.header);
            this.Controls.Add(this.panelContents);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.timelinePanelHeader1);
            this.Controls.Add(this.buttonRemove);
            this.Name = "TimelinePanel";
            this.Size = new System.Drawing.Size(705, 312);
            this.Load += new System.EventHandler(this.TimelinePanel_Load);
            this.panelContents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpLink)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public TimelinePanelHeader timelinePanelHeader1;
        private Button button1;
        public FlowLayoutPanel panelContents;
        public Button btnAddNew;
        public Label lblError;
        public Button btnSave;
        public Label header;
        public PictureBox pbHelpLink;
        private Button buttonRemove;
        #endregion
    }

}
