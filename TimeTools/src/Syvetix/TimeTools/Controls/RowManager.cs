/*
 * Keeps a list of row controls in step with a Timeline and with the FlowLayoutPanel that shows
 * them. Rows are built from the timeline's periods. A new blank row exists only on screen until it
 * is saved, and a delete removes the row from both. Each row's EditStatusChanged drives the Save,
 * Add New and Edit buttons, so while any row is in edit mode no other row can be edited and
 * nothing can be saved. SaveRowToTimeline trims a row's dates to whole days, writes the row into
 * its period and adds that period to the timeline or re-checks it there. SaveAll commits the
 * timeline and closes the owning form, but when a gap prevention method is pending its first call
 * only applies that method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;
using TimeTools.Controls;

namespace Syvetix.TimeTools.Controls
{
    /// <summary>
    /// Manages the addition, editing and removal of rows in the TimelineForm.
    /// Mostly responsible for manipulation of the backing timeline.
    /// </summary>
    /// <typeparam name="T">The type used for the timeline's values.</typeparam>
    public class RowManager<T>
    {
        /// <summary>
        /// Occurs when a row is added to the manager.
        /// </summary>
        public event EventHandler<RowManagerEventArgs<T>> OnRowAdded;

        /// <summary>
        /// Occurs when a row is deleted from the manager.
        /// </summary>
        public event EventHandler<RowManagerEventArgs<T>> OnRowDeleted;

        /// <summary>
        /// Gets the minimum value of the timeline.
        /// </summary>
        public DateTime MinValue { get { return Timeline.MinValue; } }
        /// <summary>
        /// Gets the maximum value of the timeline.
        /// </summary>
        public DateTime MaxValue { get { return Timeline.MaxValue; } }

        /// <summary>
        /// Gets or sets the error title displayed when attempting to add a period, but an error occurs.
        /// </summary>
        public string AddFailedErrorTitle { get; set; } = "Uh-oh!";

        /// <summary>
        /// Gets or sets the error message for when an attempt to add a period fails.
        /// </summary>
        public string AddFailedErrorMessage { get; set; } = "Attempt to add period failed.";
        /// <summary>
        /// Gets or sets the error message for when an attempt is made to save before a required textbox is filled in.
        /// </summary>
        public string ValueBlankErrorMessage { get; set; } = "Please enter a value.";
        /// <summary>
        /// Gets or sets the title of the error prompt shown when a timeline is full.
        /// </summary>
        public string AddFailedTimelineFullTitle { get; set; } = "Can't Add Timeframe";
        /// <summary>
        /// Gets or sets the message shown when a timeline is full.
        /// </summary>
        public string AddFailedTimelineFullMessage { get; set; } = "Timeline already full.";

        /// <summary>
        /// Gets or sets the message asking the user to confirm removal of all rows.
        /// </summary>
        public string RemoveTimelineConfirmation { get; set; } = "Are you sure you wish to remove this?";

        /// <summary>
        /// Gets or sets the list of potential values for a combo box entry, if applicable.
        /// </summary>
        public List<string> ComboBoxValues { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the list of times when a message needs to be displayed.
        /// </summary>
        public List<DisplayMessageTypes> DisplayMessageOn { get; set; } = new List<DisplayMessageTypes>();

        /// <summary>
        /// Gets or sets the manager's <see cref="Timeline{T}" />.
        /// Altering this directly will cause unexpected results.
        /// </summary>
        public Timeline<T> Timeline { get; private set; }
        /// <summary>
        /// Gets or sets the <see cref="TimelineForm{T}" /> that this is managing.
        /// </summary>
        public TimelineForm<T> TimelineForm { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="TimelinePanel{T}" /> that this is managing.
        /// </summary>
        public TimelinePanel<T> TimelinePanel { get; set; }
        /// <summary>
        /// Gets or sets the value indicating whether to display a text box or a combo box.
        /// </summary>
        public RowType SelectedRowType { get; set; }
        /// <summary>
        /// Specifies which controls to use on each <see cref="ITimelineRowUIElement{T}" />.
        /// </summary>
        public enum RowType
        {
            /// <summary>
            /// Display a date range and value box.
            /// </summary>
            Text,
            /// <summary>
            /// Display a date range, a value box and a combo box.
            /// </summary>
            TextAndComboBox
        }

        /// <summary>
        /// A collection containing all the <see cref="ITimelineRowUIElement{T}"/> objects in the TimelinePanel and their associated data.
        /// </summary>
        private List<ITimelineRowUIElement<T>> rows = new List<ITimelineRowUIElement<T>>();
        /// <summary>
        /// The <see cref="FlowLayoutPanel"/> that onscreen display of <see cref="ITimelineRowUIElement{T}"/> objects isContained in.
        /// </summary>
        FlowLayoutPanel panelContents;

        /// <summary>
        /// Constructs a Timeline, <see cref="RowManager{T}"/>, displaying rows based on the passed Timeline.
        /// </summary>
        /// <param name="timeline">The Timeline to start the form off with.</param>
        /// <param name="fillMethodOnSave">Fill method to set and run on save, after creation.</param>
        /// <param name="type">The <see cref="RowType "/> to display each row as.</param>
        public RowManager(Timeline<T> timeline, GapPreventionMethod? fillMethodOnSave = null, RowType type = RowType.Text)
        {
            //initialize mechanisms
            this.Timeline = timeline;
            // The panel is built with this manager so its buttons call back here. Its
            // panelContents is cached because every row is added to and removed from that flow
            // panel.
            TimelinePanel = new TimelinePanel<T>(this);
            SelectedRowType = type;
            panelContents = TimelinePanel.panelContents;
            TimelinePanel.lblError.Visible = false;

            LoadRowsFromTimeline();
            // A missing or None method leaves NeedsToApplyLogic false, so the first SaveAll saves.
            // Any other method makes the first SaveAll apply that method instead of saving.
            if (fillMethodOnSave != null && fillMethodOnSave != GapPreventionMethod.None)
            {
                NeedsToApplyLogic = true;
                LogicToApplyOnSave = fillMethodOnSave;
            }
            // UpdateDisplayToMatchTimeline clears the rows and the panel and loads them again, so
            // the display after construction is the one it builds, with Add New last.
            UpdateDisplayToMatchTimeline(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reuses an existing panel instead of creating one and keeps the object returned by
        /// timeline.Clone() rather than the argument. SelectedRowType is not set here, so rows are
        /// built as Text, the enum's first value. LogicToApplyOnSave stays null, so no method is
        /// ever pending.
        /// </summary>
        public RowManager(Timeline<T> timeline, TimelinePanel<T> timelineForm)
        {
            //initialize mechanisms
            this.Timeline = (Timeline<T>)timeline.Clone();
            TimelinePanel = timelineForm;
            panelContents = timelineForm.panelContents;
            LoadRowsFromTimeline();
            UpdateDisplayToMatchTimeline(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks the user to confirm removal and, if confirmed, closes the <see cref="TimelineForm"/> with <see cref="DialogResult.No"/>.
        /// </summary>
        public void RemoveAll()
        {
            // The confirmation appears before the null check, so it is shown even without a form,
            // and a Yes then does nothing. With a form attached, DialogResult.No is what
            // ShowManager returns.
            if (MessageBox.Show(RemoveTimelineConfirmation, "Confirm removal", MessageBoxButtons.YesNo) == DialogResult.Yes && TimelineForm != null)
            {
                TimelineForm.DialogResult = DialogResult.No;
                TimelineForm.Close();
            }
        }

        /// <summary>
        /// Updates the <see cref="RowManager{T}"/> to display all <see cref="ITimelineRowUIElement{T}"/> created from the current <see cref="Timeline{T}"/>.
        /// </summary>
        public void LoadRowsFromTimeline()
        {
            foreach (TimelinePeriod<T> period in Timeline.TimelinePeriods)
            {
                // Any row already tracked for this period is dropped from the list before a new
                // row is made. When there is none, FirstOrDefault gives null and List.Remove(null)
                // just returns false.
                rows.Remove(rows.FirstOrDefault(x => x.Period == period));
                AddExistingPeriodToDisplay(period);
            }
            // Processes pending window messages so the newly added rows are laid out and painted
            // before the caller goes on.
            Application.DoEvents();
        }

        /// <summary>
        /// Adds a new row to the RowManager and TimelinePanel for an existing TimelinePeriod. 
        /// </summary>
        /// <param name="period">The period.</param>
        /// <returns>ITimelineRowUIElement.</returns>
        public ITimelineRowUIElement<T> AddExistingPeriodToDisplay(TimelinePeriod<T> period)
        {
            ITimelineRowUIElement<T> row;
            // The row control type follows SelectedRowType, and only the combo box row receives
            // ComboBoxValues.
            if (SelectedRowType == RowType.TextAndComboBox) { row = new TimelineOfferAndEnrollment<T>(ComboBoxValues, period, this); }
            else { row = new TimelineRowDecimal<T>(period, this); }
            rows.Add(row);
            // Both handlers run on every edit toggle, so a row entering edit mode locks Save, Add
            // New and every Edit button, and a row leaving it unlocks them.
            row.EditStatusChanged += UpdateEditButtonsStatus;
            row.EditStatusChanged += UpdateSaveButtonStatus;
            // Rows built from existing periods start read-only; CreateBlankRow switches its new
            // row to edit mode afterwards.
            row.EditMode = false;
            panelContents.Controls.Add(row as UserControl);
            // Moving Add New to the last index keeps it below the rows in the flow layout. The
            // count reported next includes that button, so with three rows it is 4.
            panelContents.Controls.SetChildIndex(TimelinePanel.btnAddNew, panelContents.Controls.Count - 1); // Must be a Control for this method
            //report an event listener has fired.
            OnRowAdded?.Invoke(this, new RowManagerEventArgs<T>(panelContents.Controls.Count, row));
            return row;
        }

        /// <summary>
        /// Creates the new blank row.
        /// The new row won't by default be added to the <see cref="Timeline"/>.
        /// To save, use <see cref="SaveAll"/> or <see cref="SaveRowToTimeline"/>.
        /// </summary>
        public void CreateBlankRow()
        {
            // Adding is refused only when the periods already cover all time and overlaps are
            // refused. With any other overlap method, a new row may be added over existing
            // periods.
            if (Timeline.CoversAllTime && Timeline.OverlapPreventionMethod == OverlapPreventionMethod.Refuse)
            {
                MessageBox.Show(AddFailedTimelineFullMessage, AddFailedTimelineFullTitle, MessageBoxButtons.OK);
                return;
            }
            // The blank row spans MinValue to MaxValue with the timeline's default value. It is
            // shown on screen but not added to Timeline until SaveRowToTimeline runs.
            TimelinePeriod<T> period = new TimelinePeriod<T>(Timeline.DefaultValue, Timeline.MinValue, Timeline.MaxValue, true);
            ITimelineRowUIElement<T> row = AddExistingPeriodToDisplay(period); //add it to RowManager
            row.EditMode = true;

            //scroll down 
            panelContents.VerticalScroll.Value = panelContents.VerticalScroll.Maximum;
            panelContents.PerformLayout();
            UpdateSaveButtonStatus(this, new EventArgs()); //in case the last row has not been saved, this will lock save buttons while it has data that doesn't conflict;
            UpdateEditButtonsStatus(this, new EventArgs());
            //report an event listener has fired.
            OnRowAdded?.Invoke(this, new RowManagerEventArgs<T>(panelContents.Controls.Count, row));
        }

        /// <summary>
        /// Deletes the specified <see cref="ITimelineRowUIElement{T}" /> from display and underlying <see cref="Timeline" />.
        /// </summary>
        /// <param name="row">The row to delete.</param>
        public void DeleteRow(ITimelineRowUIElement<T> row)
        {
            // Timeline.Delete is called even for a blank row whose period was never added to the
            // timeline.
            Timeline.Delete(row.Period);
            if (rows.Contains(row)) { rows.Remove(row); }
            TimelinePanel.panelContents.Controls.Remove(row as Control);
            UpdateSaveButtonStatus(this, new EventArgs()); //in case the last row has not been saved, this will lock save buttons while it has data that doesn't conflict;
            UpdateEditButtonsStatus(this, new EventArgs());
            // With TimelineNotFilled enabled, the label shows exactly when the remaining periods
            // leave a gap in time.
            if (DisplayMessageOn.Contains(DisplayMessageTypes.TimelineNotFilled))
            {
                TimelinePanel.lblError.Visible = !Timeline.CoversAllTime;
            }
            //report an event listener has fired.
            OnRowDeleted?.Invoke(this, new RowManagerEventArgs<T>(panelContents.Controls.Count, row));
        }

        /// <summary>
        /// True while a gap prevention method is pending. SaveAll clears it after one pass, and
        /// UpdateDisplayToMatchTimeline sets it again whenever LogicToApplyOnSave is non-null.
        /// </summary>
        private bool NeedsToApplyLogic { get; set; }
        /// <summary>
        /// Null unless the first constructor received a method other than None; nothing in this
        /// class clears it.
        /// </summary>
        private GapPreventionMethod? LogicToApplyOnSave { get; set; }        

        /// <summary>
        /// Saves the contents of all <see cref="ITimelineRowUIElement{T}"/> to <see cref="Timeline.TimelinePeriods"/>.
        /// </summary>
        public void SaveAll()
        {
            // An unsaved row blocks the save and disables the button, which stays disabled until
            // some row's edit status changes.
            if (rows.Any(x => x.EditMode == true))
            {
                TimelinePanel.btnSave.Enabled = false;
                return;
            }
            //TOWR#21452
            if (NeedsToApplyLogic)
            {
                // Nothing is saved on this pass: the method is assigned and reset to None, the
                // flag is cleared and the call returns. With a method pending, the first Save
                // click only applies it (showing the label under Confirm), and a second click
                // reaches Timeline.Save.
                Timeline.GapPreventionMethod = LogicToApplyOnSave.Value;
                Timeline.GapPreventionMethod = GapPreventionMethod.None;
                if (DisplayMessageOn.Contains(DisplayMessageTypes.Confirm))
                {                    
                    TimelinePanel.lblError.Visible = true;
                }
                NeedsToApplyLogic = false;
                return;
            }
            // Reached only when no row is in edit mode and no method is pending. The OK result set
            // below is what ShowManager returns.
            Timeline.Save();
            if(TimelineForm != null)
            {
                TimelineForm.DialogResult = DialogResult.OK;
                TimelineForm.Close();
            }
        }

        /// <summary>
        /// Checks the format of a textBox when leaving it and fixes it if possible.
        /// Does nothing if we can't create a value from the text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateFormat(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null || textBox.Text.Length == 0) { return; }
            // The text is parsed into a timeline value and formatted back, so it appears in the
            // timeline's own format. A parse failure, or a UI value that is not a string, throws
            // and is swallowed, leaving the typed text as it was.
            try { textBox.Text = (string)Timeline.GetUIValueFromTimelineValue(Timeline.GetValueFromUIValue(textBox.Text)); }
            catch { } //no change made, for now
        }

        /// <summary>
        /// Updates the save button to display whether the <see cref="Timeline"/> member is in the process of editing.
        /// </summary>
        private void UpdateSaveButtonStatus(object sender, EventArgs e)
        {
            // Add New is locked along with Save, so only one row can be in edit mode at a time.
            TimelinePanel.btnSave.Enabled = !rows.Any(x => x.EditMode == true);
            TimelinePanel.btnAddNew.Enabled = !rows.Any(x => x.EditMode == true);
        }

        /// <summary>
        /// Updates the edit buttons.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateEditButtonsStatus(object sender, EventArgs e)
        {
            // Goes through the panel's controls rather than the rows list, and OfType skips the
            // Add New button. Each Edit button is disabled while any row, the row itself included,
            // is editing.
            foreach (ITimelineRowUIElement<T> row in TimelinePanel.panelContents.Controls.OfType<ITimelineRowUIElement<T>>())
            {
                row.EditButton.Enabled = !rows.Any(x => x.EditMode == true);
            }

        }

        /// <summary>
        /// Updates the <see cref="TimelinePanel" /> display to match <see cref="Timeline" /> member.
        /// </summary>
        /// <remarks> Should be used to update the displayed <see cref="Timeline" />
        /// after the <see cref="Timeline" /> variable has been changed, or after the form has loaded.
        /// </remarks>
        public void UpdateDisplayToMatchTimeline(object sender, EventArgs e)
        {
            // Both collections are emptied and Add New is put back first, so the rows loaded next
            // are placed before it and AddExistingPeriodToDisplay keeps it last.
            foreach (Control oldRow in panelContents.Controls.OfType<Control>().Where(c => c is ITimelineRowUIElement<T>).ToList())
            {
                oldRow.Dispose();
            }
            rows.Clear();
            panelContents.Controls.Clear();
            panelContents.Controls.Add(TimelinePanel.btnAddNew);
            LoadRowsFromTimeline();
            UpdateSaveButtonStatus(this, new EventArgs());
            // Without a pending method, the label serves as a confirmation prompt when Confirm is
            // enabled. With a method, the next SaveAll applies it again before it will save.
            if (LogicToApplyOnSave == null)
            {
                if (DisplayMessageOn.Contains(DisplayMessageTypes.Confirm))
                {
                    TimelinePanel.lblError.Visible = true;
                }
            }
            else
            {                
                NeedsToApplyLogic = true;
            }

            if (DisplayMessageOn.Contains(DisplayMessageTypes.TimelineNotFilled))
            {
                // The OR keeps a label already shown for Confirm visible even when the timeline
                // covers all time.
                TimelinePanel.lblError.Visible = TimelinePanel.lblError.Visible || !Timeline.CoversAllTime;
            }
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        public void CancelForm()
        {
            // Closes without setting DialogResult, unlike RemoveAll and SaveAll.
            if (TimelineForm != null) { TimelineForm.Close(); }
        }

        /// <summary>
        /// Gets the representation of the specified value as displayed in the UI.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        public object GetUIValuesFromT(T value) { return Timeline.GetUIValueFromTimelineValue(value); }

        /// <summary>
        /// Gets the value from the UI representation of one of its values.
        /// </summary>
        /// <param name="row">The <see cref="ITimelineRowUIElement{T}"/> to extract a type T value from.</param>
        /// <returns>T.</returns>
        public object GetValueFromUI(ITimelineRowUIElement<T> row) { return Timeline.GetValueFromUIValue(SelectedRowType == RowType.Text ? ((TimelineRowDecimal<T>)row).tbValue.Text : (object)row); }

        /// <summary>
        /// Saves the period to <see cref="Timeline"/>.
        /// </summary>
        /// <param name="row">The row.</param>
        public void SaveRowToTimeline(ITimelineRowUIElement<T> row)
        {
            //get the contents of the row and save them to the timeline
            if (row.DtpEndDate.Value.AddSeconds(1).Day == row.DtpEndDate.Value.Day)
            {
                // An end with any time short of the day's last second is moved to that second, so
                // an end at 10:00 becomes 23:59:59 the same day. An end already at 23:59:59 is
                // left as is, because adding one second reaches another day.
                row.DtpEndDate.Value = row.DtpEndDate.Value.Date.AddDays(1).AddSeconds(-1);
            }
            if (row.DtpStartDate.Value.AddSeconds(-1).Day == row.DtpStartDate.Value.Day)
            {
                // Likewise, a start after midnight is cut back to midnight of its day, so each
                // period covers whole days.
                row.DtpStartDate.Value = row.DtpStartDate.Value.Date;
            }
            // The pickers are trimmed before this check, so they stay changed even when the save
            // is refused.
            if (!row.IsGoodToSave)
            {
                MessageBox.Show(ValueBlankErrorMessage, "Error", MessageBoxButtons.OK);
                return;
            }

            // The old bounds are kept so the pickers can be reset if the timeline rejects the new
            // range.
            DateTime oldStart = row.Period.Start;
            DateTime oldEnd = row.Period.End;
            T oldValue = row.Period.Value;
            try
            {
                object obj = GetValueFromUI(row);
                if (row.DtpStartDate.Value != row.Period.Start || row.DtpEndDate.Value != row.Period.End || obj != row.Period)
                {
                    row.Period.Update((T)obj, row.DtpStartDate.Value, row.DtpEndDate.Value);
                }

                //this may conflict under certain features. Code below is an addendum to that
                if (!Timeline.TimelinePeriods.Contains(row.Period))
                {
                    // A blank row's period is not in the timeline yet, so its first save adds it.
                    // A period already present goes to HandleUpdateLogic instead, unless SmartMode
                    // is on.
                    Timeline.Add(row.Period);
                }
                else if (!Timeline.SmartMode)
                {
                    Timeline.HandleUpdateLogic(row.Period);
                }

            }
            catch (ArgumentOutOfRangeException)
            {
                // This catch must stay ahead of the ArgumentException one, since
                // ArgumentOutOfRangeException derives from it. Here the period and the pickers
                // return to the period's value and bounds from before the save.
                row.Period.Update(oldValue, oldStart, oldEnd);
                MessageBox.Show(AddFailedErrorMessage, AddFailedErrorTitle, MessageBoxButtons.OK);
                row.DtpStartDate.Value = oldStart;
                row.DtpEndDate.Value = oldEnd;
                return;
            }
            catch (ArgumentException axe)
            {
                // Other argument errors carry their prompt text in the exception's Data under
                // "message" and "title". The row stays in edit mode.
                MessageBox.Show((string)axe.Data["message"], (string)axe.Data["title"], MessageBoxButtons.OK); //not my favorite, but it helps separate logic from code.
                return;
            }
            if (DisplayMessageOn.Contains(DisplayMessageTypes.TimelineNotFilled))
            {
                TimelinePanel.lblError.Visible = !Timeline.CoversAllTime;
            }
            // Only a successful save ends edit mode and unlocks Add New, Save and the Edit
            // buttons.
            row.EditMode = false;
            TimelinePanel.btnAddNew.Enabled = true;
            UpdateSaveButtonStatus(this, new EventArgs());
            UpdateEditButtonsStatus(this, new EventArgs());
        }

        /// <summary>
        /// Shows the manager. 
        /// </summary>
        public DialogResult ShowManager()
        {
            // Shown modally: the result is OK after SaveAll and No after a confirmed RemoveAll.
            // Abort means no form is attached.
            if (TimelineForm != null)
            {
                return TimelineForm.ShowDialog();
            }
            return DialogResult.Abort;
        }
    }

    /// <summary>
    /// Subclass of <see cref="EventArgs"/> that allows access to <see cref="ITimelineRowUIElement{T}"/>.
    /// </summary>
    /// <typeparam name="T">The type used for the timeline's values.</typeparam>
    public class RowManagerEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Taken from the panel's control count, which includes the Add New button.
        /// </summary>
        public int CurrentRowCount { get; internal set; }
        public ITimelineRowUIElement<T> Row { get; internal set; }
        public RowManagerEventArgs(int currentRowCount, ITimelineRowUIElement<T> row)
        {
            CurrentRowCount = currentRowCount;
            Row = row;
        }
    }
}
