using BriraVo.Common.Data;
using BriraVo.Common.Infrastructure;

namespace BriraVo.Common.Events
{
    /// <summary>
    /// A log entry for the console.
    /// </summary>
    public class LogEvent : AsyncPubSubEvent<LogEventData>
    {
    }
}
