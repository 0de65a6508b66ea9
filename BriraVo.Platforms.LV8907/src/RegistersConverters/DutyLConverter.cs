/*
 * Converts a register byte b to 0.09765625 × (2b + 1), rounded to three decimals, so the 256 codes
 * run from about 0.098 to 49.902. ConvertBack solves the same formula for b.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class DutyLConverter : IValueConverter
    {
        private static double Multiplier { get { return 400.0 / 4096.0; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToByte(value, culture.NumberFormat);
            return Math.Round(Multiplier * (2 * result + 1), 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            // Example: 49.902 / 0.09765625 is about 511.0, and subtracting 1 and halving gives
            // 254.998, which rounds to 255.
            return Math.Round((result / Multiplier - 1) * 0.5, 0);
        }
    }
}
