namespace Syvetix.TimeTools {
  public enum GapPreventionMethod {
    None,
    DoNothing = None,
    FillEndsForward,
    FillStartsBackward,
    CreateNewEndsFillInternalEntriesForward,
    FillWithDefaultValue
  }
}
