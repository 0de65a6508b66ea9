/*
 * Converts between a raw register byte and a display value of 1.6 per step, so byte n shows as 1.6
 * × (n + 1).
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class WDTConverter : IValueConverter
    {
        private static double Multiplier => 1.6;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = System.Convert.ToByte(value, culture.NumberFormat);
            return Math.Round(Multiplier * (1 + val), 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = System.Convert.ToDouble(value, culture.NumberFormat);
            // Inverse of Convert, rounded to a whole step: 8.0 gives (8.0 − 1.6) / 1.6 = 4, the
            // byte that Convert shows as 8.0.
            return Math.Round((val - Multiplier) / Multiplier, 0);
        }
    }
}
