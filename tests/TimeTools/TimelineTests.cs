using System;
using System.Linq;
using Syvetix.TimeTools;
using Xunit;

namespace Syvetix.Tests.TimeTools {
  public class TimelineTests {
    static readonly DateTime Mid2019 = new DateTime(2019, 6, 1);

    static Timeline<decimal> TwoYears(OverlapPreventionMethod overlap) {
      var t = new Timeline<decimal> { UseDefaultValue = false, DefaultValue = 9, OverlapPreventionMethod = overlap };
      t.Add(1m, new DateTime(2018, 1, 1), new DateTime(2018, 12, 31, 23, 59, 59));
      t.Add(2m, new DateTime(2020, 1, 1), new DateTime(2020, 12, 31, 23, 59, 59));
      return t;
    }

    [Theory]
    [InlineData(GapPreventionMethod.None, null)]
    [InlineData(GapPreventionMethod.FillEndsForward, 1)]
    [InlineData(GapPreventionMethod.FillStartsBackward, 2)]
    [InlineData(GapPreventionMethod.CreateNewEndsFillInternalEntriesForward, 1)]
    [InlineData(GapPreventionMethod.FillWithDefaultValue, 9)]
    public void GapPreventionFillsTheGap(GapPreventionMethod method, int? expected) {
      var t = TwoYears(OverlapPreventionMethod.Refuse);
      t.GapPreventionMethod = method;
      Assert.Equal(expected != null, t.HasRange(Mid2019));
      Assert.Equal(expected != null, t.CoversAllTime);
      if(expected != null) Assert.Equal(expected.Value, t.Get(Mid2019));
    }

    [Theory]
    [InlineData(GapPreventionMethod.FillWithDefaultValue, 9)]
    [InlineData(GapPreventionMethod.CreateNewEndsFillInternalEntriesForward, 1)]
    public void ASinglePeriodGetsEndPeriodsAroundIt(GapPreventionMethod method, int outside) {
      var t = new Timeline<decimal> { DefaultValue = 9, GapPreventionMethod = method };
      t.Add(1m, new DateTime(2018, 1, 1), new DateTime(2018, 12, 31, 23, 59, 59));
      Assert.Equal(new[] { outside, 1m, outside }, t.TimelinePeriods.Select(p => p.Value));
      Assert.Equal(new DateTime(2018, 1, 1), t.TimelinePeriods[1].Start);
      Assert.True(t.CoversAllTime);
    }

    [Fact]
    public void AnEditedFilledPeriodOverwritesTheNextPeriod() {
      var t = TwoYears(OverlapPreventionMethod.Overwrite);
      t.GapPreventionMethod = GapPreventionMethod.FillWithDefaultValue;
      var filled = t.TimelinePeriods.Single(p => p.Start == new DateTime(2019, 1, 1));
      filled.Update(9m, filled.Start, new DateTime(2020, 6, 30, 23, 59, 59));
      Assert.Equal(new DateTime(2020, 7, 1), t.TimelinePeriods.Single(p => p.Value == 2m).Start);
    }

    [Fact]
    public void ACloneKeepsTheDefaultValueAndSmartModeSettings() {
      var t = TwoYears(OverlapPreventionMethod.Refuse);
      t.SmartMode = false;
      var c = (Timeline<decimal>)t.Clone();
      Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => c.Get(Mid2019));
      c.TimelinePeriods[1].Update(2m, new DateTime(2018, 6, 1), c.TimelinePeriods[1].End);
      c.TimelinePeriods[1].Update(2m, new DateTime(2020, 1, 1), c.TimelinePeriods[1].End);
      c.GapPreventionMethod = GapPreventionMethod.FillWithDefaultValue;
      Assert.Equal(9m, c.Get(Mid2019));
    }

    [Fact]
    public void OverwriteSplitsTheOverlappedPeriod() {
      var t = TwoYears(OverlapPreventionMethod.Overwrite);
      t.Add(3m, new DateTime(2018, 6, 1), new DateTime(2018, 6, 30, 23, 59, 59));
      Assert.Equal(new[] { 1m, 3m, 1m, 2m }, t.TimelinePeriods.Select(p => p.Value));
    }

    [Fact]
    public void RefusedAddOrUpdateLeavesTimelineAsItWas() {
      var t = TwoYears(OverlapPreventionMethod.Refuse);
      t.SmartMode = false;
      Assert.Throws<ArgumentOutOfRangeException>(() => t.Add(3m, new DateTime(2018, 6, 1), new DateTime(2018, 6, 30)));
      var second = t.TimelinePeriods[1];
      second.Update(2m, new DateTime(2018, 6, 1), second.End);
      Assert.Throws<ArgumentOutOfRangeException>(() => t.HandleUpdateLogic(second));
      Assert.Equal(2, t.TimelinePeriods.Count);
      Assert.Contains(second, t.TimelinePeriods);
    }
  }
}
