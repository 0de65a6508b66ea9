/*
 * Checks that LogFormatter gives each log entry a colour that depends on its status, and keeps the
 * entry's text as it was typed.
 */
using BriraVo.Common.Data;
using BriraVo.Console.Formatter;
using Xunit;

namespace BriraVo.Tests
{
    public class ConsoleTests
    {
        [Fact]
        public void LogFormatter_colours_each_entry_by_its_status_and_shows_its_text_as_typed()
        {
            var formatter = new LogFormatter();

            Assert.Contains("color: #FF0;", formatter.Format(new LogEventData("w", LogEventStatus.Warning)));
            Assert.Contains("color: #F11;", formatter.Format(new LogEventData("e", LogEventStatus.Error)));
            Assert.Contains("color: #85E6E6;", formatter.Format(new LogEventData("c", LogEventStatus.ConsoleCommand)));
            // An entry built without a status is expected in white (#FFF).
            var info = formatter.Format(new LogEventData("board online"));
            Assert.Contains("color: #FFF;", info);
            Assert.Contains("<span>board online</span>", info);
            // Angle brackets come out as &lt; and &gt;, so a typed command is displayed as text
            // instead of being read as markup.
            Assert.Contains("<span>registerread &lt;b&gt;</span>", formatter.Format(new LogEventData("registerread <b>")));
        }
    }
}
