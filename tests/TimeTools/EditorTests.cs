using System;
using System.Linq;
using Syvetix.TimeTools;
using Syvetix.TimeTools.Controls;
using TimeTools;
using TimeTools.Controls;
using Xunit;

namespace Syvetix.Tests.TimeTools {
  public class EditorTests {
    [Fact]
    public void EditorOpensOnExampleAndSavesEditedCost() {
      var timeline = ExampleImplementation.GetExampleImplementationTimeline("DEDMED", 100m);
      timeline.Add(95.50m, new DateTime(2018, 1, 1), new DateTime(2018, 12, 31, 23, 59, 59));
      timeline.Add(110m, new DateTime(2019, 1, 1), new DateTime(2019, 12, 31, 23, 59, 59));
      using(var form = new TimelineForm<decimal>(timeline.Manager)) {
        timeline.Manager.TimelineForm = form;
        form.Show();
        var rows = form.TimelinePanel.panelContents.Controls.OfType<TimelineRowDecimal<decimal>>().ToList();
        Assert.Equal(new[] { "$95.50", "$110.00" }, rows.Select(r => r.tbValue.Text));
        rows[0].EditMode = true;
        rows[0].tbValue.Text = "$120.00";
        timeline.Manager.SaveRowToTimeline(rows[0]);
        Assert.False(rows[0].EditMode);
        Assert.Equal(120m, timeline.Get(new DateTime(2018, 6, 1)));
        Assert.Equal(100m, timeline.Get(new DateTime(2020, 6, 1)));
      }
    }

    [Fact]
    public void APanelBuiltOnATimelineShowsItsRowsAndAddsNewOnes() {
      var timeline = new Timeline<decimal>();
      timeline.Add(95.50m, new DateTime(2018, 1, 1), new DateTime(2018, 12, 31, 23, 59, 59));
      using(var form = new System.Windows.Forms.Form()) {
        var panel = new TimelinePanel<decimal>(timeline);
        form.Controls.Add(panel);
        form.Show();
        Assert.Equal(new[] { "$95.50" }, panel.panelContents.Controls.OfType<TimelineRowDecimal<decimal>>().Select(r => r.tbValue.Text));
        panel.btnAddNew.PerformClick();
        Assert.Equal(2, panel.panelContents.Controls.OfType<TimelineRowDecimal<decimal>>().Count());
      }
    }

    [Fact]
    public void ComplexEditorShowsPlanCodeRows() {
      var timeline = ExampleImplementationComplex.GetExampleImplementationTimeline("Plans", Tuple.Create("Option 1", 0m));
      timeline.Add(Tuple.Create("Option 2", 110m), new DateTime(2019, 1, 1), new DateTime(2019, 12, 31, 23, 59, 59));
      var form = timeline.Manager.TimelineForm;
      form.Show();
      var row = form.TimelinePanel.panelContents.Controls.OfType<TimelineOfferAndEnrollment<Tuple<string, decimal>>>().Single();
      Assert.Equal("Option 2", row.cbPlanCode.Text);
      Assert.Equal(Tuple.Create("Option 2", 110m), timeline.GetValueFromUIValue(row));
      form.Close();
    }
  }
}
