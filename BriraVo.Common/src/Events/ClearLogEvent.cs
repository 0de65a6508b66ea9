using BriraVo.Common.Infrastructure;

namespace BriraVo.Common.Events
{
    /// <summary>
    /// Asks the console to drop every log entry.
    /// </summary>
    public class ClearLogEvent : AsyncPubSubEvent<object>
    {
    }
}
