using System;
using System.Net;
using BriraVo.Common.Data;

namespace BriraVo.Console.Formatter
{
    public class LogFormatter : ILogFormatter
    {
        /// <summary>
        /// Formats event log data with HTML markup.
        /// </summary>
        /// <param name="logEventData">Log event to be formatted.</param>
        /// <returns>Log formatted as string with HTML markup.</returns>
        public string Format(ILogEventData logEventData)
        {
            string color;
            // Maps status to text colour: warnings yellow, errors red, console commands light
            // cyan, and every other status white.
            switch (logEventData.Status)
            {
                case LogEventStatus.Warning:
                    color = "#FF0";
                    break;
                case LogEventStatus.Error:
                    color = "#F11";
                    break;
                case LogEventStatus.ConsoleCommand:
                    color = "#85E6E6";
                    break;
                default:
                    color = "#FFF";
                    break;
            }
            // One zero-margin paragraph per item, so lines stack without gaps. The arrival time
            // comes first in grey. The content is HTML-encoded, so it shows as typed.
            return string.Format("<p style=\"color: {0}; font: consolas; font-size: 9pt; margin: 0pt 0pt 0pt 0pt;\"><span style=\"color: #AAA;\">{1}</span> <span>{2}</span></p>", color, logEventData.ArrivedTime, WebUtility.HtmlEncode(logEventData.Content));
        }
    }
}
