/*
 * Turns a sequence of objects into CSV text, with one column per public property of T found by
 * reflection and an optional header row of property names. Build turns the chosen separator into a
 * string and stores it in a field, then writes each property value through PrepareCSVValue.
 * PrepareCSVValue reads that field for its quoting check, so it depends on Build having set the
 * separator first. Dates, bytes and uints get fixed formats, and every other value uses ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BriraVo.Core.CSVBuilder
{
    public class CSVBuilder<T> where T : class
    {
        private readonly IEnumerable<T> _objects;
        private string _separator;

        public bool IncludeMilliseconds { get; set; }

        public CSVBuilder(IEnumerable<T> objects, bool includeMilliseconds = false)
        {
            _objects = objects;
            IncludeMilliseconds = includeMilliseconds;
        }

        public string Build(bool includeHeaderLine = true, CSVSeparatorType separator = CSVSeparatorType.Comma)
        {
            _separator = PrepareSeparator(separator);

            var sb = new StringBuilder();
            var properties = typeof(T).GetProperties();

            if (includeHeaderLine)
            {
                foreach (var prop in properties)
                {
                    sb.Append(prop.Name).Append(_separator);
                }

                // Each separator is one character, so removing the last character drops the
                // trailing separator before the line break.
                sb.Remove(sb.Length - 1, 1).AppendLine();
            }

            // The property list is read once and reused for every row, so row columns follow the
            // same order as the header.
            foreach (var obj in _objects.ToList())
            {
                foreach (var prop in properties)
                {
                    sb.Append(PrepareCSVValue(prop.GetValue(obj))).Append(_separator);
                }

                sb.Remove(sb.Length - 1, 1).AppendLine();
            }

            return sb.ToString();
        }

        private string PrepareCSVValue(object value)
        {
            if (value == null)
                return string.Empty;

            string outputValue;

            if (value is DateTime)
            {
                // A value exactly at midnight is written as a date only. Any other time adds
                // hours, minutes and seconds, plus milliseconds when IncludeMilliseconds is set.
                var format = ((DateTime)value).TimeOfDay.TotalSeconds == 0
                    ? "yyyy-MM-dd"
                    : IncludeMilliseconds ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss";
                outputValue = ((DateTime)value).ToString(format);
            }
            else if (value is byte)
            {
                // A byte becomes two uppercase hex digits with a prefix, so 10 is written as 0x0A.
                outputValue = $"0x{((byte)value).ToString("X2")}";
            }
            else if (value is uint)
            {
                // X4 pads to at least four hex digits but allows more, so 255 gives 0x00FF and
                // 70000 gives 0x11170.
                outputValue = $"0x{((uint)value).ToString("X4")}";
            }
            else
            {
                outputValue = value.ToString();
            }

            // Values holding the separator, a quote, a space or a line break are quoted, with
            // inner quotes doubled: a"b becomes "a""b".
            if (outputValue.Contains(_separator) || outputValue.Contains("\"") || outputValue.Contains(" ") || outputValue.Contains("\n") || outputValue.Contains("\r"))
                outputValue = $"\"{outputValue.Replace("\"", "\"\"")}\"";

            return outputValue;
        }

        /// <summary>
        /// Any enum value other than Semicolon or Tabulator falls back to a comma.
        /// </summary>
        private static string PrepareSeparator(CSVSeparatorType separatorType)
        {
            switch (separatorType)
            {
                case CSVSeparatorType.Semicolon:
                    return ";";
                case CSVSeparatorType.Tabulator:
                    return "\t";
                default:
                    return ",";
            }
        }
    }
}
