/*
 * Hosts a RowManager's TimelinePanel in a fixed-size dialog window. Both constructors end in
 * AddPanel, which places the manager's panel at the origin, sizes it to the form and keeps a
 * reference. The Shown handler then docks the panel to fill the window. RowManager closes the form
 * and sets its result only through its TimelineForm property, which AddPanel points at this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.TimeTools.Controls
{
    public class TimelineForm<T> : Form
    {
        public RowManager<T> manager;
        public TimelinePanel<T> TimelinePanel;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimelineForm" /> class.
        /// </summary>
        /// <param name="timeline">The timeline.</param>
        public TimelineForm(Timeline<T> timeline)
        {
            InitializeComponent();
            // RowManager builds its own panel here, and AddPanel then places that panel on the
            // form.
            manager = new RowManager<T>(timeline);
            AddPanel();
        }

        public TimelineForm(RowManager<T> manager)
        {
            InitializeComponent();
            this.manager = manager;
            AddPanel();
        }


        /// <summary>
        /// Must run after InitializeComponent so that Width and Height hold the designer size. The
        /// panel keeps that size until Shown docks it.
        /// </summary>
        public void AddPanel()
        {
            TimelinePanel<T> panel = manager.TimelinePanel;
            Controls.Add(panel);
            panel.Location = new Point(0, 0);
            panel.Size = new Size(Width, Height);
            TimelinePanel = panel;
            manager.TimelineForm = this;
        }


        private System.ComponentModel.IContainer components = null;
        private void TimelineForm_Shown(object sender, EventArgs e)
        {
            if (this.TimelinePanel != null)
            {
                this.TimelinePanel.Dock = DockStyle.Fill;
                this.TimelinePanel.Visible = true;
            }
        }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TimelineForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(769, 312);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "TimelineForm";
            this.Text = "Timeline";
            this.Shown += new System.EventHandler(this.TimelineForm_Shown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
