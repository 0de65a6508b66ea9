/*
 * Maps a register byte to 2.9 + 2.933 × byte, rounded to one decimal. ConvertBack turns an entered
 * number back into a step clamped to the range 0 to 15.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class SSWConverter : IValueConverter
    {
        private static double Multiplier { get { return 2.933; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToByte(value, culture.NumberFormat);
            // Example: 0 gives 2.9, and 15 gives 46.895, shown as 46.9.
            return Math.Round((Multiplier * result) + 2.9, 1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            double mult = Math.Round((result - 2.9) / Multiplier, 0);
            // Example: 46.9 gives 44 / 2.933 ≈ 15.0017, so 15. Larger entries stay at 15, and any
            // entry that rounds below 0 returns 0.
            if (mult < 0) return 0;
            else if (mult > 15) return 15;
            else return mult;
        }
    }
}
