/*
 * Shows a register byte as 0.102 × (byte + 1), rounded to three decimals, with 0x3F shown as 6.55.
 * ConvertBack turns a number back into a step by the inverse formula.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class SSTTConverter : IValueConverter
    {
        private static double Multiplier { get { return 0.102; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte val = System.Convert.ToByte(value, culture.NumberFormat);
            // Example: 0 gives 0.102, and 62 gives 6.426.
            return val == 0x3f ? 6.55 : Math.Round(Multiplier * (1 + val), 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = System.Convert.ToDouble(value, culture.NumberFormat);
            // Through the formula, 6.55 gives 6.448 / 0.102 ≈ 63.2, which rounds to 63, so the
            // 0x3F display round-trips.
            return val == 0x3f ? 0x3f: Math.Round((val - Multiplier) / Multiplier, 0);
        }
    }
}
