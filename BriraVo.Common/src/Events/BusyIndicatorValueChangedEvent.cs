using BriraVo.Common.Data;
using BriraVo.Common.Infrastructure;

namespace BriraVo.Common.Events
{
    /// <summary>
    /// Shows or hides the busy indicator of the main window.
    /// </summary>
    public class BusyIndicatorValueChangedEvent : AsyncPubSubEvent<BusyIndicatorData>
    {
    }
}
