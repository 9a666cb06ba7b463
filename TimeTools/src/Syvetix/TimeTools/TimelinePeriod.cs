/*
 * Holds one value with an inclusive start and end. It raises PeriodUpdated whenever either bound
 * actually changes, which is how a Timeline learns of edits, and it recomputes Length on each
 * change.
 */
using System;

namespace Syvetix.TimeTools {
  public class TimelinePeriod<T> : ICloneable {
    public T Value { get; set; }

    private DateTime _start;
    private DateTime _end;

    public DateTime Start {
      get { return _start; }
      set {
        // Assigning the same time again raises no event.
        if(_start != value) {
          _start = value;
          CalculateLength();
          Notify();
        }
      }
    }

    public DateTime End {
      get { return _end; }
      set {
        if(_end != value) {
          _end = value;
          CalculateLength();
          Notify();
        }
      }
    }

    public TimeSpan Length { get; private set; }

    public event EventHandler PeriodUpdated;

    private void Notify() {
      // Passes null as the event arguments.
      EventHandler handler = PeriodUpdated;
      if(handler != null) {
        handler(this, null);
      }
    }

    private void CalculateLength() {
      // Adds one millisecond, so a period whose End equals its Start has a Length of 1 ms.
      Length = (End - Start).Add(TimeSpan.FromMilliseconds(1));
    }

    public bool CanBeEditedViaUserInterface {
      get; set;
    } = true;

    public TimelinePeriod(T value, DateTime start, DateTime end, bool isUiEditable = true) {
      Value = value;
      Start = start;
      End = end;
      CanBeEditedViaUserInterface = isUiEditable;
      CalculateLength();
    }

    /// <summary>
    /// Sets the fields directly, so the value and both bounds change together with one notification
    /// instead of one per bound.
    /// </summary>
    public void Update(T value, DateTime start, DateTime end) {
      _start = start;
      _end = end;
      Value = value;
      CalculateLength();
      Notify();
    }

    /// <summary>
    /// End is one second before start plus length. When End changes, its setter recomputes Length
    /// from the bounds, so a one-hour length is stored as 59 min 59.001 s.
    /// </summary>
    public TimelinePeriod(T value, DateTime start, TimeSpan length, bool isUiEditable) {
      Value = value;
      Start = start;
      Length = length;
      End = (start + length).AddSeconds(-1);
      CanBeEditedViaUserInterface = isUiEditable;
    }

    /// <summary>
    /// Deep-copies Value when it implements ICloneable and shares it otherwise. The copy is always
    /// UI-editable and has no PeriodUpdated subscribers.
    /// </summary>
    public object Clone() {
      object value2;
      if(Value is ICloneable) {
        value2 = (T)(Value as ICloneable).Clone();
      }
      else {
        value2 = Value;
      }
      return new TimelinePeriod<T>((T)value2, Start, End, true);
    }
    public override string ToString() {
      return Value?.ToString() + " : " + Start + " - " + End;
    }
  }
}
