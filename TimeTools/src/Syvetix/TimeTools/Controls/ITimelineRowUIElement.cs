using System;
using System.Windows.Forms;

namespace Syvetix.TimeTools.Controls
{
    /// <summary>
    /// A row control showing one <see cref="TimelinePeriod{T}"/> in a <see cref="TimelinePanel{T}"/>.
    /// </summary>
    public interface ITimelineRowUIElement<T>
    {
        TimelinePeriod<T> Period { get; }
        bool EditMode { get; set; }
        event EventHandler EditStatusChanged;
        Button EditButton { get; }
        DateTimePicker DtpStartDate { get; }
        DateTimePicker DtpEndDate { get; }
        bool IsGoodToSave { get; }
    }
}
