using System;

namespace BriraVo.Common.Data
{
    /// <summary>
    /// One log entry: when it arrived, its text and its kind.
    /// </summary>
    public interface ILogEventData
    {
        DateTime ArrivedTime { get; }

        string Content { get; }

        LogEventStatus Status { get; }
    }
}
