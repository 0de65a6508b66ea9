/*
 * Maps a one-byte register value to a bound number: the byte times 0.392, rounded to one decimal.
 * ConvertBack divides an entered number by 0.392 and rounds it to the nearest step.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class DutyConverter : IValueConverter
    {
        private static double Multiplier { get { return 0.392; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToByte(value, culture.NumberFormat);
            // Example: 128 gives 50.176, shown as 50.2, and 255 gives 99.96, shown as 100.0.
            return Math.Round(Multiplier * result, 1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            // Example: 50.2 / 0.392 is about 128.06, which rounds back to 128.
            return Math.Round(result / Multiplier, 0);
        }
    }
}
