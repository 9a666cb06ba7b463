/*
 * Defines a timeline whose values pair a text code with a Decimal amount, edited through rows that
 * each hold a combo box and a text box. GetValueFromUIValue reads the combo text and parses the
 * text box as an en-US currency amount. GetUIValueFromTimelineValue turns a stored pair back into
 * the code, a currency string and a true flag. Instances come only from the static factory, and a
 * caller then asks the instance for its RowManager. That method sets labels, messages, the two
 * combo choices and a 750-pixel form around the panel.
 */
using System;
using System.Collections.Generic;
using Syvetix.TimeTools;
using Syvetix.TimeTools.Controls;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Diagnostics;

namespace TimeTools
{
    public class ExampleImplementationComplex : Timeline<Tuple<String, Decimal>>
    {
        public String StringTag { get { return Tag as String; } set { Tag = value; } }

        /// <summary>
        /// Lets Decimal.Parse accept input such as " $1,234.50 ", which gives 1234.50, or "12.00-",
        /// which gives -12.00.
        /// </summary>
        NumberStyles style = NumberStyles.AllowCurrencySymbol | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign |
                                            NumberStyles.AllowLeadingWhite | NumberStyles.AllowThousands | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite;

        /// <summary>
        /// A fixed en-US culture makes currency formatting and parsing use "$" and comma thousands
        /// separators whatever the machine's culture is.
        /// </summary>
        CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");

        enum TimelineType { OverwriteOnly, OverwriteWithFillForward, OverwriteWithCreateNew }

        private ExampleImplementationComplex() : base()
        {
            //Minimum value of the Timeline is Jan 1, 1900
            MinValue = new DateTime(1900, 1, 1);

            //Maximum value of the Timeline is Jan 1, 2100 - 1 Second
            MaxValue = new DateTime(2100, 1, 1).AddSeconds(-1);
        }
        public override bool Save()
        {
            return true;
        }

        public bool EnableAutomaticUpdates { get; set; }

        /// <summary>
        /// Formats the amount as en-US currency, so 1234.5m becomes "$1,234.50", and always sets
        /// the third item to true. A null input throws when Item1 is read.
        /// </summary>
        public override object GetUIValueFromTimelineValue(Tuple<String, Decimal> input)
        {
            return new Tuple<String, String, Boolean>(input.Item1, input.Item2.ToString("c", culture), true);
        }
        public override Tuple<String, Decimal> GetValueFromUIValue(object input)
        {
            // Only a TimelineOfferAndEnrollment row can supply a value. Any other object, or null,
            // yields null instead of an exception.
            var classInput = input as TimelineOfferAndEnrollment<Tuple<String, Decimal>>;
            if (classInput == null) return null;

            // The combo text is taken as it is, even when empty. Decimal.Parse throws
            // FormatException for blank or non-numeric amount text, so callers must deal with an
            // empty value box.
            return new Tuple<String, Decimal>(classInput.cbPlanCode.Text, Decimal.Parse(classInput.tbValue.Text, style, culture));
        }

        public static ExampleImplementationComplex GetExampleImplementationTimeline(String nameOfImplementation, Tuple<String, Decimal> defaultValue)
        {
            // Uses the same fixed settings as the Decimal version. Here the default value is a
            // whole code-and-amount pair.
            return new ExampleImplementationComplex()
            {
                Tag = nameOfImplementation,
                DefaultValue = defaultValue,
                OverlapPreventionMethod = OverlapPreventionMethod.Refuse,
                GapPreventionMethod = GapPreventionMethod.None,
                SmartMode = false,
                UseDefaultValue = true
            };
        }

        public override RowManager<Tuple<String, Decimal>> GetRowManager()
        {

            // TextAndComboBox gives each row both the combo box and the text box that
            // GetValueFromUIValue reads.
            var returnVal = new RowManager<Tuple<String, Decimal>>(this, null, RowManager<Tuple<String, Decimal>>.RowType.TextAndComboBox);
            returnVal.TimelinePanel.header.Text = returnVal.TimelinePanel.Text = "Historical Monthly Cost Management";
            returnVal.TimelinePanel.timelinePanelHeader1.lblSubheader.Text = "Employee Only costs may change or require adjustments over time.  Use the\r\nsection below to manage your historical costs for the selected Deduction Code.";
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
            returnVal.TimelinePanel.pbHelpLink.Click += (sender, args) => Process.Start("http://docs.example/pub/downloads/Historic%20Employee%20Only%20Costs%20Setup%20Guide.htm");
            // Supplies the two entries for the rows' combo boxes. The chosen cbPlanCode text
            // becomes Item1 of a stored value.
            returnVal.ComboBoxValues = new List<string> { "Option 1", "Option 2" };

            returnVal.UpdateDisplayToMatchTimeline(this, EventArgs.Empty);

            // The form is created only after the manager is configured and synced, and it receives
            // the manager itself.
            returnVal.TimelineForm = new TimelineForm<Tuple<String, Decimal>>(returnVal);

            returnVal.TimelineForm.Width = 750;
            // The panel is made 10 pixels narrower than the form (740 for 750) and is then docked
            // to fill it.
            returnVal.TimelinePanel.Width = returnVal.TimelineForm.Width - 10;
            returnVal.TimelinePanel.Dock = DockStyle.Fill;

            return returnVal;

        }
    }
}
