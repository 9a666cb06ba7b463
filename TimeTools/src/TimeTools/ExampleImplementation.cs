/*
 * Defines a timeline of Decimal amounts bounded by fixed dates, and sets up the RowManager that
 * displays and edits it. Instances come only from the static factory, because the constructor is
 * private. A caller first gets a timeline from GetExampleImplementationTimeline and then calls
 * GetRowManager. That method sets the panel's labels, error texts and help link, then syncs the
 * display with this timeline. Converting values between the UI and the timeline is left entirely
 * to the base class.
 */
using System;
using Syvetix.TimeTools;
using Syvetix.TimeTools.Controls;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace TimeTools
{
    public class ExampleImplementation : Timeline<Decimal>
    {
        public String StringTag { get { return Tag as String; } set { Tag = value; } }

        enum TimelineType { OverwriteOnly, OverwriteWithFillForward, OverwriteWithCreateNew }

        /// <summary>
        /// Private, so GetExampleImplementationTimeline is the only way to create an instance.
        /// </summary>
        private ExampleImplementation() : base()
        {
            //Minimum value of the Timeline is Jan 1, 1900
            MinValue = new DateTime(1900, 1, 1);

            //Maximum value of the Timeline is Jan 1, 2100 - 1 Second
            MaxValue = new DateTime(2100, 1, 1).AddSeconds(-1);
        }
        /// <summary>
        /// Returns true without doing any work, so every save reports success.
        /// </summary>
        public override bool Save()
        {
            return true;
        }

        public bool EnableAutomaticUpdates { get; set; }

        /// <summary>
        /// Both conversions defer to the base Timeline, unlike the tuple variant, which parses
        /// control text itself.
        /// </summary>
        public override object GetUIValueFromTimelineValue(Decimal input)
        {
            return base.GetUIValueFromTimelineValue(input);
        }
        public override Decimal GetValueFromUIValue(object input)
        {
            return base.GetValueFromUIValue(input);

        }

        /// <summary>
        /// Tag holds the name so StringTag can read it back. Every other setting is the same for
        /// all instances, so only the name and the default amount differ between timelines.
        /// </summary>
        public static ExampleImplementation GetExampleImplementationTimeline(String nameOfImplementation, Decimal defaultPrice)
        {
            return new ExampleImplementation()
            {
                Tag = nameOfImplementation,
                DefaultValue = defaultPrice,
                OverlapPreventionMethod = OverlapPreventionMethod.Refuse,
                GapPreventionMethod = GapPreventionMethod.None,
                SmartMode = false,
                UseDefaultValue = true
            };
        }

        public override RowManager<Decimal> GetRowManager()
        {
            // The Text row type fits a single Decimal value, while the tuple variant uses
            // TextAndComboBox.
            var returnVal = new RowManager<Decimal>(this, null, RowManager<Decimal>.RowType.Text);
            returnVal.TimelinePanel.header.Text = returnVal.TimelinePanel.Text = "Historical Monthly Cost Management";
            returnVal.TimelinePanel.timelinePanelHeader1.lblSubheader.Text = "Employee Only costs may change or require adjustments over time.  Use the\r\nsection below to manage your historical costs for the selected Deduction Code.";
            // Registering TimelineNotFilled adds that case to the manager's message triggers.
            // lblError is then reused for an informational note, which is why its color is set to
            // black.
            returnVal.DisplayMessageOn.Add(DisplayMessageTypes.TimelineNotFilled);
            returnVal.TimelinePanel.lblError.Text = "Note:  Any dates unaccounted for above will default to the GP Deduction's default cost and frequency.  This default cost will be updated accordingly, if changed in GP.";
            returnVal.TimelinePanel.lblError.ForeColor = Color.Black;
            returnVal.TimelinePanel.timelinePanelHeader1.lblDateRangeHeader.Text = "Historical Date Range";
            returnVal.TimelinePanel.timelinePanelHeader1.lblValueHeader.Text = "Monthly Employee Only Cost";
            returnVal.AddFailedErrorTitle = "Offer Effective Date Entry";
            returnVal.AddFailedErrorMessage = "The date you entered is already included in another date range.\nPlease change the date or adjust the other date range(s) accordingly.";
            returnVal.ValueBlankErrorMessage = "You must enter a Monthly Employee Only Cost for the associated date range to Save.";
            returnVal.AddFailedTimelineFullTitle = "Could not add new historical cost entry.";
            returnVal.AddFailedTimelineFullMessage = "There is already a timeframe that covers all time.  Please delete or modify an existing row before adding a new row.";
            returnVal.TimelinePanel.pbHelpLink.Visible = true;
            // Each call to GetRowManager attaches a new handler to this panel's help image, which
            // opens the setup guide through the shell.
            returnVal.TimelinePanel.pbHelpLink.Click += (sender, args) => Process.Start("http://docs.example/pub/downloads/Historic%20Employee%20Only%20Costs%20Setup%20Guide.htm");

            // Runs after every label and message is set, with event-handler style arguments, so
            // the display reflects the finished configuration.
            returnVal.UpdateDisplayToMatchTimeline(this, EventArgs.Empty);
            return returnVal;
        }
    }
}
