/*
 * Maps a register byte to 0.2 + 0.2 × byte, rounded to one decimal, so 0 shows as 0.2 and 4 shows
 * as 1.0. ConvertBack subtracts 0.2 and multiplies by 5.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class OCMASKConverter : IValueConverter
    {
        private static double Min { get { return 200 / 1000.0; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToByte(value, culture.NumberFormat);
            return Math.Round(Min + 200 / 1000.0 * result, 1);

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToDouble(value, culture.NumberFormat);            
            // Multiplying by 5 is the same as dividing by the 0.2 step, so 1.0 gives 0.8 × 5 = 4.
            return 5 * (result - Min);
        }
    }
}
