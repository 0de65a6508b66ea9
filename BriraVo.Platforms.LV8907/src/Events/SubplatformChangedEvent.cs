using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Events
{
    /// <summary>
    /// Another board profile has been applied.
    /// </summary>
    public class SubplatformChangedEvent : AsyncPubSubEvent<object>
    {
    }
}
