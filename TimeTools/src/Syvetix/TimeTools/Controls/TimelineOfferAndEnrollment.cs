/*
 * A timeline row that adds a plan code combo box before the value box. The UI value it shows is
 * the (plan code, value text, flag) tuple a timeline's GetUIValueFromTimelineValue gives.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TimeTools.Controls;

namespace Syvetix.TimeTools.Controls
{
    public class TimelineOfferAndEnrollment<T> : TimelineRowDecimal<T>
    {
        public ComboBox cbPlanCode = new ComboBox { Location = new Point(300, 5), Size = new Size(90, 21) };

        public TimelineOfferAndEnrollment(List<string> comboValues, TimelinePeriod<T> period, RowManager<T> manager) : base(period, manager)
        {
            cbPlanCode.Items.AddRange(comboValues.ToArray());
            tbValue.Location = new Point(395, 5);
            tbValue.Width = 70;
            Controls.Add(cbPlanCode);
        }

        protected override void ShowValue(object uiValue)
        {
            var values = uiValue as Tuple<string, string, bool>;
            if (values == null) { base.ShowValue(uiValue); return; }
            cbPlanCode.Text = values.Item1;
            tbValue.Text = values.Item2;
        }
    }
}
