namespace Syvetix.TimeTools {
  public enum OverlapPreventionMethod {
    Overwrite,
    Refuse
  }
}
