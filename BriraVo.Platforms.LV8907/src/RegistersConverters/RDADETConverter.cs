/*
 * Converts a register byte to a value on two linear segments. Codes 0 to 15 give 500 plus 100 per
 * step (500 to 2000). Higher codes give 2200 plus 200 per step past 16, so 0x3F gives 11600.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class RDADETConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte result = System.Convert.ToByte(value, culture.NumberFormat);
            int baseValue = 0;
            int step = 0;
            int offset = 0;
            if (result <= 0xF)
            {
                baseValue = 500;
                step = 100;
                offset = result;
            }
            else
            {
                baseValue = 2200;
                step = 200;
                offset = result - 0x10;
            }
            return baseValue + step * offset;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: 3000 gives 15 − 11 + 16 = 20, and Convert maps 20 back to 3000. 2100 is a
            // tie that Math.Round rounds to the even value 10, giving 15. 2060 gives 21 − 5 = 16,
            // which Math.Min caps to 15. Entries below 500 return 0.
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            // Each segment is inverted separately, and a value between them (2000 to 2200) goes to
            // the nearer end; 11600 or more is written as 0x3F.
            if (result >= 11600) return 0x3f;
            else if (result >= 2100) return Math.Round(result / 200, 0) - Math.Round(11.0, 0) + 0x10;
            else if (result >= 500) return Math.Min(Math.Round(result / 100, 0) - Math.Round(5.0, 0) + 0, 0xF);
            else return 0;
        }
    }
}
