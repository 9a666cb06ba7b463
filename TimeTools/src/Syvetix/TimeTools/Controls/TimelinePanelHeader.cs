/*
 * Shows column headings for the date range and the value above a subheader label, as one user
 * control placed in TimelinePanel. Its labels are public so that the panel and callers can change
 * their text and visibility; TimelinePanel shows the subheader when leaving slim mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.TimeTools.Controls
{
    public class TimelinePanelHeader : UserControl
    {
        public TimelinePanelHeader()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDateRangeHeader = new System.Windows.Forms.Label();
            this.lblValueHeader = new System.Windows.Forms.Label();
            this.lblSubheader = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDateRangeHeader
            // 
            this.lblDateRangeHeader.AutoSize = true;
            this.lblDateRangeHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateRangeHeader.Location = new System.Drawing.Point(106, 51);
            this.lblDateRangeHeader.Name = "lblDateRangeHeader";
            this.lblDateRangeHeader.Size = new System.Drawing.Size(96, 18);
            this.lblDateRangeHeader.TabIndex = 0;
            this.lblDateRangeHeader.Text = "Date Range";
            // 
            // lblValueHeader
            // 
            this.lblValueHeader.AutoSize = true;
            this.lblValueHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValueHeader.Location = new System.Drawing.Point(362, 51);
            this.lblValueHeader.Name = "lblValueHeader";
            this.lblValueHeader.Size = new System.Drawing.Size(49, 18);
            this.lblValueHeader.TabIndex = 1;
            this.lblValueHeader.Text = "Value";
            // 
            // lblSubheader
            // 
            this.lblSubheader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.lblSubheader.Location = new System.Drawing.Point(-1, 7);
            this.lblSubheader.Name = "lblSubheader";
            this.lblSubheader.Size = new System.Drawing.Size(647, 67);
            this.lblSubheader.TabIndex = 2;
            this.lblSubheader.Text = "This is a subheader.";
            // 
            // TimelinePanelHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblValueHeader);
            this.Controls.Add(this.lblDateRangeHeader);
            this.Controls.Add(this.lblSubheader);
            this.Name = "TimelinePanelHeader";
            this.Size = new System.Drawing.Size(646, 74);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Public so that hosts can set each heading's text after construction.
        /// </summary>
        public Label lblDateRangeHeader;
        public Label lblValueHeader;
        public Label lblSubheader;
    }
}
