namespace BriraVo.Common.Data
{
    /// <summary>
    /// Kind of a log entry; the console picks the entry's colour from it.
    /// </summary>
    public enum LogEventStatus
    {
        Common,
        Info,
        Information,
        Message,
        Talk,
        Debug,
        Success,
        Failed,
        Warning,
        Error,
        ConsoleCommand
    }
}
