using BriraVo.Common.Infrastructure;

namespace BriraVo.Common.Events
{
    /// <summary>
    /// Asks the console to save its log entries to a file.
    /// </summary>
    public class ExportLogEvent : AsyncPubSubEvent<object>
    {
    }
}
