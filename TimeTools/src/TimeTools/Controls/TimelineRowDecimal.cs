/*
 * A row of the timeline editor: the period's start and end dates and its value, with Edit, Save
 * and Delete buttons that call back to the RowManager. Outside edit mode the inputs are locked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.TimeTools;
using Syvetix.TimeTools.Controls;

namespace TimeTools.Controls
{
    public class TimelineRowDecimal<T> : UserControl, ITimelineRowUIElement<T>
    {
        protected RowManager<T> manager;
        private bool editMode;

        public TimelineRowDecimal(TimelinePeriod<T> period, RowManager<T> manager)
        {
            InitializeComponent();
            Period = period;
            this.manager = manager;
            dtpStart.Value = period.Start;
            dtpEnd.Value = period.End;
            ShowValue(manager.GetUIValuesFromT(period.Value));
            btnEdit.Visible = btnDelete.Visible = period.CanBeEditedViaUserInterface;
        }

        protected virtual void ShowValue(object uiValue)
        {
            tbValue.Text = uiValue?.ToString();
        }

        public TimelinePeriod<T> Period { get; private set; }
        public Button EditButton { get { return btnEdit; } }
        public DateTimePicker DtpStartDate { get { return dtpStart; } }
        public DateTimePicker DtpEndDate { get { return dtpEnd; } }
        public virtual bool IsGoodToSave { get { return tbValue.Text.Trim().Length > 0; } }
        public event EventHandler EditStatusChanged;

        public bool EditMode
        {
            get { return editMode; }
            set
            {
                editMode = value;
                foreach (Control c in Controls) { if (!(c is Button)) { c.Enabled = value; } }
                btnSave.Visible = value;
                EditStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e) { EditMode = true; }
        private void btnSave_Click(object sender, EventArgs e) { manager.SaveRowToTimeline(this); }
        private void btnDelete_Click(object sender, EventArgs e) { manager.DeleteRow(this); }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStart.Location = new System.Drawing.Point(20, 5);
            this.dtpStart.Size = new System.Drawing.Size(120, 20);
            this.lblTo.Location = new System.Drawing.Point(143, 8);
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.Text = "to";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEnd.Location = new System.Drawing.Point(165, 5);
            this.dtpEnd.Size = new System.Drawing.Size(120, 20);
            this.tbValue.Location = new System.Drawing.Point(345, 5);
            this.tbValue.Size = new System.Drawing.Size(100, 20);
            this.btnEdit.Location = new System.Drawing.Point(470, 4);
            this.btnEdit.Size = new System.Drawing.Size(60, 23);
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnSave.Location = new System.Drawing.Point(535, 4);
            this.btnSave.Size = new System.Drawing.Size(60, 23);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnDelete.Location = new System.Drawing.Point(600, 4);
            this.btnDelete.Size = new System.Drawing.Size(60, 23);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.dtpStart, this.lblTo, this.dtpEnd, this.tbValue, this.btnEdit, this.btnSave, this.btnDelete });
            this.Name = "TimelineRowDecimal";
            this.Size = new System.Drawing.Size(670, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public DateTimePicker dtpStart;
        private Label lblTo;
        public DateTimePicker dtpEnd;
        public TextBox tbValue;
        public Button btnEdit;
        public Button btnSave;
        public Button btnDelete;
    }
}
