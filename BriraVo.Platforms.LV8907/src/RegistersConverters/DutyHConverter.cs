/*
 * Converts a register byte to 50 plus 0.1953125 per step, rounded to three decimals, with 0xFF
 * shown as 99.9. ConvertBack inverts the same formula.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class DutyHConverter : IValueConverter
    {
        private static double Multiplier { get { return 400.0 / 4096.0; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToByte(value, culture.NumberFormat);
            // Example: 128 gives 128 × 0.1953125 + 50 = 75.0, and 254 gives 99.609.
            return result == 0xFF ? 99.9 : Math.Round(Multiplier * 2 * result + 50, 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            // Anything above 99.7 is written back as 255, including the 99.9 shown for 0xFF.
            // Otherwise 75 gives 25 / 0.1953125 = 128.
            return result > 99.7 ? 255 : Math.Round((result - 50) / 2 / Multiplier, 0);
        }
    }
}
