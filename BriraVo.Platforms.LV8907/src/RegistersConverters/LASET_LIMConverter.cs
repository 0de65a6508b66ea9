/*
 * Converts between a register byte and byte × 1.875 (three decimals). The reverse path divides by
 * 1.875 and rounds with Math.Round's default round-half-to-even rule.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class LASET_LIMConverter : IValueConverter
    {
        private static double Multiplier { get { return 15.0 / 8; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToByte(value, culture.NumberFormat);
            return Math.Round(Multiplier * result, 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            // Example: 2.8125 / 1.875 is exactly 1.5, which rounds to the even value 2.
            return Math.Round(result / Multiplier, 0);
        }
    }
}
