using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// True when the board runs the motor (EN high), false in standby.
    /// </summary>
    public class DeviceEnoutStateChangedEvent : AsyncPubSubEvent<bool>
    {
    }
}
