/*
 * Converts a register count to a percentage of 1024 with one decimal, and converts a percentage
 * back to the count.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class PWMDTINDutyConverter : IValueConverter
    {
        private static double Multiplier { get { return 1.0 / 1024.0 * 100; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToUInt32(value, culture.NumberFormat);
            // 1023 is shown as 1024, so the top code reads 100.0 rather than 99.9. Example: 512
            // reads 50.0.
            if (result == 1023) result = 1024;
            return Math.Round(result * Multiplier, 1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double result = System.Convert.ToDouble(value, culture.NumberFormat);
            // Entries are capped at 100 − 0.09765625 = 99.90234375. So 100 maps to 1023, which
            // Convert shows as 100.0 again.
            if (result > 100 - Multiplier) result = 100 - Multiplier;
            return Math.Round(result / Multiplier, 0);
        }
    }
}
