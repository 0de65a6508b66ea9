using BriraVo.Common.Data;

namespace BriraVo.Console.Formatter
{
    /// <summary>
    /// Interface for concated log items for visual representation
    /// </summary>
    public interface ILogFormatter
    {
        /// <summary>
        /// Provides log item to concated view string representation.
        /// </summary>
        /// <param name="logEventData">Log item to be formatted.</param>
        /// <returns>A formatted log string.</returns>
        string Format(ILogEventData logEventData);
    }
}
