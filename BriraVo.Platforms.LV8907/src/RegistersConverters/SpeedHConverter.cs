/*
 * Maps a register byte to a value on four linear segments whose step widens from 20 to 40, 100 and
 * 200. ConvertBack picks the segment by threshold and rounds the value to that segment's step.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class SpeedHConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte val = System.Convert.ToByte(value, culture.NumberFormat);
            int baseValue = 0;
            int step = 0;
            int offset = 0;
            // Code ranges: 0x00–0x29 give 300–1120, 0x2A–0x49 give 1160–2400, 0x4A–0x65 give
            // 2500–5200, and 0x66–0xFF give 5400–36000.
            if (val <= 0x29)
            {
                baseValue = 300;
                step = 20;
                offset = val;
            }
            else if (val <= 0x49)
            {
                baseValue = 1160;
                step = 40;
                offset = val - 0x2A;
            }
            else if (val <= 0x65)
            {
                baseValue = 2500;
                step = 100;
                offset = val - 0x4A;
            }
            else
            {
                baseValue = 5400;
                step = 200;
                offset = val - 0x66;
            }
            return baseValue + step * offset;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = System.Convert.ToDouble(value, culture.NumberFormat);
            // Each threshold sits half a step below a segment's first value, and each subtracted
            // constant is that first value divided by the step. Example: 3000 gives 30 − 25 + 0x4A
            // = 79, which converts back to 3000. Entries of 35900 or more give 0xFF (36000), and
            // entries under 290 give 0.
            if (val >= 35900) return 0xff;
            else if (val >= 5400 - 100) return Math.Round(val / 200, 0) - Math.Round(27.0, 0) + 0x66;
            else if (val >= 2500 - 50) return Math.Round(val / 100, 0) - Math.Round(25.0, 0) + 0x4A;
            else if (val >= 1160 - 20) return Math.Round(val / 40, 0) - Math.Round(29.0, 0) + 0x2A;
            else if (val >= 300 - 10) return Math.Round(val / 20, 0) - Math.Round(15.0, 0) + 0x00;
            else return 0;
        }
    }
}
