/*
 * Converts between a raw register byte and a display value of 1.024 per step, so byte n shows as
 * 1.024 × (n + 1) and typing that value back gives n.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class STOSCConverter : IValueConverter
    {
        private static double Multiplier => 1.024;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = System.Convert.ToByte(value, culture.NumberFormat);
            // Byte 255 is special-cased to 262.14; any other byte follows the formula, e.g. 9
            // gives 1.024 × 10 = 10.24.
            return val == 255 ? 262.14 : Math.Round(Multiplier * (1 + val), 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = System.Convert.ToDouble(value, culture.NumberFormat);
            return val == 255 ? 255 : Math.Round((val - Multiplier) / Multiplier, 0);
        }
    }
}
