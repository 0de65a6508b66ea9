using System;

namespace BriraVo.Common.Data
{
    /// <summary>
    /// A log entry stamped with the time it was made; without a status it is an Info entry.
    /// </summary>
    public class LogEventData : ILogEventData
    {
        public LogEventData(string content)
            : this(content, LogEventStatus.Info)
        {
        }

        public LogEventData(string content, LogEventStatus status)
        {
            ArrivedTime = DateTime.Now;
            Content = content;
            Status = status;
        }

        public DateTime ArrivedTime { get; private set; }

        public string Content { get; private set; }

        public LogEventStatus Status { get; private set; }
    }
}
