using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// True when the board answers, false when the connection is gone.
    /// </summary>
    public class DeviceOnlineChangedEvent : AsyncPubSubEvent<bool>
    {
    }
}
