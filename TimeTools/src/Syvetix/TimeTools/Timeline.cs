/*
 * Keeps an ordered list of periods and maps any instant to a value. Each period has an inclusive
 * start and end at one-second steps. Add and the PeriodUpdated listener both go through
 * HandleAddLogic: it clamps the period to MinValue/MaxValue, applies the overlap policy, inserts
 * the period, applies the gap policy, then re-sorts and raises TimelineContentsUpdated.
 * Neighbouring periods are meant to touch, with End one second before the next Start.
 * ListeningEnabled is turned off while the class rewrites Start or End itself, so those edits do
 * not re-enter the update path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Syvetix.TimeTools.Controls;

namespace Syvetix.TimeTools {
  public class Timeline<T> : ICloneable {
    /// <summary>
    /// Every sort replaces this list instead of editing it in place, so a list obtained earlier
    /// through TimelinePeriods stops matching the timeline after the next add, delete, update or
    /// gap fill.
    /// </summary>
    private List<TimelinePeriod<T>> timeline = new List<TimelinePeriod<T>>();

    /// <summary>
    /// Checked by UpdateEventListener. The gap and overlap passes set it to false, so the Start/End
    /// changes they make on other periods are not handled as user edits.
    /// </summary>
    public bool ListeningEnabled { get; set; } = true;
    public bool UseDefaultValue { get; set; } = true;
    public DateTime MinValue = new DateTime(1900, 1, 1);
    /// <summary>
    /// Inclusive upper bound, one second before 2100-01-01, which is 2099-12-31 23:59:59.
    /// </summary>
    public DateTime MaxValue = new DateTime(2100, 1, 1).AddSeconds(-1);
    private RowManager<T> manager;
    /// <summary>
    /// Created on first access through the overridable GetRowManager and reused after that.
    /// </summary>
    public RowManager<T> Manager => manager ?? (manager = GetRowManager());
    public List<TimelinePeriod<T>> TimelinePeriods => timeline;
    public bool SmartMode { get; set; } = true;
    public object Tag;

    /// <summary>
    /// Used only by GetValueFromUIValue for decimals, together with the en-US culture below, so
    /// input such as " $1,234.50 " parses to 1234.50.
    /// </summary>
    private NumberStyles style = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite
                                                                | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign
                                                                | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands
                                                                | NumberStyles.AllowCurrencySymbol;
    CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");

    public T DefaultValue { get; set; }

    private GapPreventionMethod _gapPreventionMethod;
    public OverlapPreventionMethod OverlapPreventionMethod { get; set; }
    public GapPreventionMethod GapPreventionMethod {
      get => _gapPreventionMethod;
      // Setting a policy applies it at once to the existing periods and raises
      // TimelineContentsUpdated.
      set {
        _gapPreventionMethod = value;
        HandleGapFilling();
        NotifyTimelineContentsUpdated();
      }
    }



    public void Add(T val, DateTime start, DateTime end, bool isUiEditable = true) {
      var val2 = new TimelinePeriod<T>(val, start, end, isUiEditable);
      Add(val2);
    }

    public void Add(T val, DateTime start, TimeSpan length, bool isUiEditable = true) {
      var val2 = new TimelinePeriod<T>(val, start, length, isUiEditable);
      Add(val2);
    }

    public void Add(TimelinePeriod<T> newVal) {
      HandleAddLogic(newVal);
    }

    public void Delete(TimelinePeriod<T> deleteVal) {
      timeline.Remove(deleteVal);
      HandleGapFilling();
      NotifyTimelineContentsUpdated();
    }

    /// <summary>
    /// Subscribed to each period the timeline adds. When SmartMode is off, edits to a period's
    /// times stay as they are, with no overlap or gap handling.
    /// </summary>
    public void UpdateEventListener(object sender, EventArgs e) {
      var val = sender as TimelinePeriod<T>;
      if(val != null && ListeningEnabled) {
        if(SmartMode) {
          HandleUpdateLogic(val);
        }
      }
    }

    public event EventHandler TimelineContentsUpdated;
    public void NotifyTimelineContentsUpdated() {
      timeline = timeline.OrderBy(x => x.Start).ToList();
      var handler = TimelineContentsUpdated;
      handler?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// A Start before MinValue is raised to MinValue, and an End after MaxValue is lowered to
    /// MaxValue. The period is subscribed last, so this clamping cannot call back into
    /// HandleUpdateLogic.
    /// </summary>
    private void HandleAddLogic(TimelinePeriod<T> newVal) {
      if(newVal.Start < MinValue) {
        newVal.Start = MinValue;
      }

      if(newVal.End > MaxValue) {
        newVal.End = MaxValue;
      }

      // Runs before the new period is in the list, so it is compared only with the others. Under
      // Refuse this throws, and the period is not added.
      HandleAddOverwriteLogic(newVal);
      timeline.Add(newVal);
      HandleGapFilling();
      newVal.PeriodUpdated += UpdateEventListener;
      NotifyTimelineContentsUpdated();
    }

    /// <summary>
    /// The edited period is taken out and unsubscribed, so it is re-inserted like a new one and its
    /// own clamping does not come back here.
    /// </summary>
    public void HandleUpdateLogic(TimelinePeriod<T> updateVal) {
      timeline.Remove(updateVal);
      updateVal.PeriodUpdated -= UpdateEventListener;
      try {
        HandleAddLogic(updateVal);
      }
      catch(ArgumentOutOfRangeException) {
        timeline.Add(updateVal);
        updateVal.PeriodUpdated += UpdateEventListener;
        throw;
      }
    }

    internal void FillGapsForTest() {
      HandleGapFilling();
    }

    /// <summary>
    /// Reapplies the gap policy. With no matching policy it only sorts.
    /// </summary>
    private void HandleGapFilling() {
      ListeningEnabled = false;
      timeline = timeline.OrderBy(x => x.Start).ToList();
      // Under either fill policy, a single period is stretched from MinValue to MaxValue.
      if((GapPreventionMethod == GapPreventionMethod.FillEndsForward || GapPreventionMethod == GapPreventionMethod.FillStartsBackward) && timeline.Count == 1) {
        timeline[0].Start = MinValue;
        timeline[0].End = MaxValue;
        ListeningEnabled = true;
        return;
      }
      switch(GapPreventionMethod) {
        // Each End moves to one second before the next Start, the first period starts at MinValue
        // and the last ends at MaxValue. Example: with periods starting 2000-01-01 and 2000-02-01,
        // the first ends 2000-01-31 23:59:59 whatever its old end was.
        case GapPreventionMethod.FillEndsForward:
          for(int i = 0; i < timeline.Count; i++) {
            if(i == 0) {
              timeline[i].Start = MinValue;
            }
            if(i == timeline.Count - 1) {
              timeline[i].End = MaxValue;
              break;
            }
            timeline[i].End = timeline[i + 1].Start.AddSeconds(-1);
          }
          break;
        // Walks backwards, moving each Start to one second after the previous End. The last period
        // ends at MaxValue and the first starts at MinValue.
        case GapPreventionMethod.FillStartsBackward:
          for(int i = timeline.Count - 1; i != -1; i--) {
            if(i == 0) {
              timeline[i].Start = MinValue;
              break;
            }
            if(i == timeline.Count - 1) {
              timeline[i].End = MaxValue;
            }
            timeline[i].Start = timeline[i - 1].End.AddSeconds(1);
          }
          break;
        // Internal gaps close by extending ends forward, but the outer ends are not stretched.
        // Instead, a copy of the first or last period, value included, is added to cover the space
        // before or after.
        case GapPreventionMethod.CreateNewEndsFillInternalEntriesForward:
          for(int i = 0; i < timeline.Count; i++) {
            if(i == 0) {
              if(timeline[i].Start > MinValue) {
                // After the sort the copy sits at index 0, so the loop continues with it. Its End
                // already equals the next Start minus one second.
                var newVal = timeline[0].Clone() as TimelinePeriod<T>;
                newVal.Start = MinValue;
                newVal.End = timeline[0].Start.AddSeconds(-1);
                timeline.Add(newVal);
                newVal.PeriodUpdated += UpdateEventListener;
                timeline = timeline.OrderBy(x => x.Start).ToList();
              }
            }
            // The trailing copy starts after every other period, so it is appended without a sort,
            // and the loop stops before reaching it.
            if(i == timeline.Count - 1) {
              if(timeline[i].End < MaxValue) {
                var newVal = timeline[i].Clone() as TimelinePeriod<T>;
                newVal.Start = timeline[i].End.AddSeconds(1);
                newVal.End = MaxValue;
                timeline.Add(newVal);
                newVal.PeriodUpdated += UpdateEventListener;
              }
              break;
            }
            timeline[i].End = timeline[i + 1].Start.AddSeconds(-1);
          }

          break;
        // Inserts periods holding DefaultValue into the leading gap, each internal gap and the
        // trailing gap. Existing periods keep their times.
        case GapPreventionMethod.FillWithDefaultValue:
          if(timeline.Count == 0) {
            break;
          }
          // Taken before the leading filler is inserted, so the walk begins from the first
          // original period.
          TimelinePeriod<T> currentPeriod = timeline[0];
          if(timeline[0].Start != MinValue) {
            timeline.Add(new TimelinePeriod<T>(DefaultValue, MinValue, timeline[0].Start.AddSeconds(-1), true));
            timeline[timeline.Count - 1].PeriodUpdated += UpdateEventListener;
            timeline = timeline.OrderBy(x => x.Start).ToList();
          }
          for(int i = 0; i < timeline.Count; i++) {
            var previousPeriod = currentPeriod;
            if(previousPeriod.End >= MaxValue) {
              break;
            }
            // Looks for a period covering the second just after the previous one ends. Example:
            // the previous period ends 2000-01-31 23:59:59 and the next starts 2000-03-01. Nothing
            // covers 2000-02-01 00:00:00, so a default period from 2000-02-01 00:00:00 to
            // 2000-02-29 23:59:59 is added.
            currentPeriod = timeline.FirstOrDefault(x => x.Start <= previousPeriod.End.AddSeconds(1) && 
                                                         x.End >= previousPeriod.End.AddSeconds(1));
            if(currentPeriod == null) {
              // With no later period the filler ends at MaxValue, since MaxValue plus one second
              // minus one second is MaxValue.
              var nextPeriodStart = timeline.Where(x => x.Start >= previousPeriod.End.AddSeconds(1))
                .OrderBy(x => x.Start)
                .FirstOrDefault()?.Start ?? MaxValue.AddSeconds(1);
              currentPeriod = new TimelinePeriod<T>(DefaultValue, previousPeriod.End.AddSeconds(1), 
                nextPeriodStart.AddSeconds(-1), true);
              timeline.Add(currentPeriod);
              currentPeriod.PeriodUpdated += UpdateEventListener;
              timeline = timeline.OrderBy(x => x.Start).ToList();
              // The index follows the filler's position after re-sorting; the walk itself advances
              // through currentPeriod.
              i = timeline.IndexOf(currentPeriod);
            }
          }
          // Adds a trailing default period when the last period ends before MaxValue.
          if(timeline[timeline.Count-1].End != MaxValue) {
            timeline.Add(new TimelinePeriod<T>(DefaultValue, timeline[timeline.Count-1].End.AddSeconds(1), MaxValue, true));
            timeline[timeline.Count - 1].PeriodUpdated += UpdateEventListener;
            timeline = timeline.OrderBy(x => x.Start).ToList();
          }
          break;
        default:
          break;
      }
      ListeningEnabled = true;
    }

    /// <summary>
    /// Fits the other periods around newVal according to OverlapPreventionMethod. Any other policy
    /// adds no check.
    /// </summary>
    private void HandleAddOverwriteLogic(TimelinePeriod<T> newVal) {
      var newStart = newVal.Start;
      var newEnd = newVal.End;
      ListeningEnabled = false;
      if(this.OverlapPreventionMethod == OverlapPreventionMethod.Overwrite) {
        for(int i = 0; i < timeline.Count; i++) {
          var oldVal = timeline[i];
          if(oldVal == newVal) {
            continue;
          }
          var oldStart = oldVal.Start;
          var oldEnd = oldVal.End;

          // An old period that starts inside the new one and runs past its end now starts one
          // second after the new end.
          if(oldEnd > newEnd && oldStart < newEnd && oldStart >= newStart) {
            oldVal.Start = newEnd.AddSeconds(1);
            oldStart = oldVal.Start;
          }
          // An old period that encloses the new one is split. It keeps the part before, and a copy
          // takes the part after. The appended copy starts after newEnd, so when the loop reaches
          // it, none of these checks match.
          if(oldStart < newStart && oldEnd > newEnd) {
            var newPeriod = oldVal.Clone() as TimelinePeriod<T>;
            oldVal.End = newStart.AddSeconds(-1);
            newPeriod.Start = newEnd.AddSeconds(1);
            timeline.Add(newPeriod);
            newPeriod.PeriodUpdated += UpdateEventListener;
          }
          // Any remaining overlap is cut to end one second before newStart. For an old period
          // lying wholly inside the new one, this End falls before its Start and gives a negative
          // Length, so the RemoveAll below drops it.
          if(oldStart < newEnd && oldEnd >= newStart) {
            if(newStart.AddSeconds(-1) <= MinValue) {
              timeline.Remove(oldVal);
              i--;
            }
            oldVal.End = newStart.AddSeconds(-1);
          }
        }
        // Length is End minus Start plus one millisecond. A period whose End is one second before
        // its Start has Length -999 ms and is removed.
        timeline.RemoveAll(x => x.Length <= new TimeSpan(0));
      }
      else if(OverlapPreventionMethod == OverlapPreventionMethod.Refuse) {
        // On the update path the edited period has already been removed, so it cannot clash with
        // itself.
        if(timeline.Any(oldPeriod => 
            newStart <= oldPeriod.End && newEnd >= oldPeriod.Start)) {
          // Restored before throwing; otherwise the timeline would stop reacting to period edits.
          ListeningEnabled = true;
          // Because of the artificial 1-second gap in this timeline datastructure, newStart can be equal to oldVal.End
          throw new ArgumentOutOfRangeException();
        }
      }

      ListeningEnabled = true;
    }

    /// <summary>
    /// Returns the value of the first period in list order whose inclusive bounds contain the
    /// instant. If none does, it returns DefaultValue when UseDefaultValue is set and throws
    /// KeyNotFoundException otherwise.
    /// </summary>
    public T Get(DateTime time) {
      var period = timeline.FirstOrDefault(x => x.Start <= time && x.End >= time);
      if(period != null) {
        return period.Value;
      }
      if(UseDefaultValue) {
        return DefaultValue;
      }
      throw new KeyNotFoundException("This date range has no matching timeline value.");
    }

    public bool HasRange(DateTime time) {
      return timeline.Any(x => x.Start <= time && x.End >= time);
    }

    /// <summary>
    /// Sorts the list as a side effect. It then starts from the period at MinValue and moves on to
    /// whichever period covers the next second. It returns true once a period ends at or after
    /// MaxValue minus one second, and false if any second is uncovered.
    /// </summary>
    public bool CoversAllTime {
      get {
        timeline = timeline.OrderBy(x => x.Start).ToList();
        if(!timeline.Any() || timeline[0].Start != MinValue) {
          return false;
        }
        TimelinePeriod<T> periodToCheck = timeline[0];
        for(int i=0;i<int.MaxValue;i++) {
          if(periodToCheck.End.AddSeconds(1) >= MaxValue) {
            return true;
          }
          periodToCheck = timeline.FirstOrDefault(x => 
            x.Start <= periodToCheck.End.AddSeconds(1) && 
            x.End >= periodToCheck.End.AddSeconds(1));
          if(periodToCheck == null) {
            return false;
          }
        }
        return false;
      }
    }

    public virtual bool Save() { return false; }

    public virtual RowManager<T> GetRowManager() {
      return new RowManager<T>(this, null, RowManager<T>.RowType.Text);
    }

    /// <summary>
    /// Copies the settings and a clone of each period straight into the list, bypassing the add
    /// logic. The GapPreventionMethod setter then runs the gap pass over them and notifies.
    /// ListeningEnabled, Tag and event subscribers are not copied.
    /// </summary>
    public object Clone() {
      var clone = new Timeline<T>();
      clone.MaxValue = MaxValue;
      clone.MinValue = MinValue;
      clone.DefaultValue = DefaultValue;
      clone.UseDefaultValue = UseDefaultValue;
      clone.SmartMode = SmartMode;
      foreach(var period in timeline) {
        var periodClone = period.Clone() as TimelinePeriod<T>;
        periodClone.PeriodUpdated += clone.UpdateEventListener;
        clone.TimelinePeriods.Add(periodClone);
      }
      clone.GapPreventionMethod = GapPreventionMethod;
      clone.OverlapPreventionMethod = OverlapPreventionMethod;
      return clone;
    }

    /// <summary>
    /// For decimal T the input is cast to string and parsed with the styles above; a failed parse
    /// gives default(T), which is 0. Other types are cast directly, giving default(T) if the cast
    /// fails.
    /// </summary>
    public virtual T GetValueFromUIValue(object input) {
      if(typeof(T) == typeof(decimal)) {
        decimal decimalInput;
        if(decimal.TryParse((string)input, style, culture, out decimalInput)) {
          return (T)Convert.ChangeType(decimalInput, typeof(T));
        }
        else {
          return default(T);
        }
      }
      else {
        try {
          return (T)input;
        }
        catch {
          return default(T);
        }
      }
    }

    /// <summary>
    /// Decimals are shown as en-US currency, for example 1234.5 as "$1,234.50".
    /// </summary>
    public virtual object GetUIValueFromTimelineValue(T input) {
      if(typeof(T) == typeof(decimal)) {
        return ((decimal)(object)input).ToString("C", culture);
      }
      return input.ToString();
    }
  }
}
