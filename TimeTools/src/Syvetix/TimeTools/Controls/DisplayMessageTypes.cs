namespace Syvetix.TimeTools.Controls
{
    /// <summary>
    /// When the <see cref="TimelinePanel{T}"/> shows its message label.
    /// </summary>
    public enum DisplayMessageTypes
    {
        TimelineNotFilled,
        Confirm
    }
}
