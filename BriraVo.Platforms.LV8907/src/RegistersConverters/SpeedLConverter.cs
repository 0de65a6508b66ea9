/*
 * Maps a register byte to a value where 0 stays 0 and other codes follow four linear segments with
 * steps of 10, 20, 50 and 100. ConvertBack picks the segment by threshold and rounds to its step.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class SpeedLConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte val = System.Convert.ToByte(value, culture.NumberFormat);
            int baseValue = 0;
            int step = 0;
            int offset = 0;
            // Only code 0 gives 0. Codes 1–0x53 give 300–1120, 0x54–0x93 give 1140–2400, 0x94–0xCB
            // give 2450–5200, and 0xCC–0xFF give 5300–10400.
            if (val == 0)
            {
                baseValue = 0;
                step = 0;
                offset = 0;
            }
            else if (val <= 0x53)
            {
                baseValue = 300;
                step = 10;
                offset = val - 1;
            }
            else if (val <= 0x93)
            {
                baseValue = 1140;
                step = 20;
                offset = val - 0x54;
            }
            else if (val <= 0xCB)
            {
                baseValue = 2450;
                step = 50;
                offset = val - 0x94;
            }
            else
            {
                baseValue = 5300;
                step = 100;
                offset = val - 0xCC;
            }
            return baseValue + step * offset;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = System.Convert.ToDouble(value, culture.NumberFormat);
            // 5300 × 2 − 250 is 10350, half a step below the 10400 that 0xFF shows. Each other
            // threshold sits half a step below a segment's start. Example: 2000 gives 100 − 57 +
            // 0x54 = 127, which is shown as 2000 again. Entries under 295 give 0.
            if (val >= 5300 * 2 - 250) return 0xff;
            else if (val >= 5300 - 50) return Math.Round(val / 100, 0) - Math.Round(53.0, 0) + 0xCC;
            else if (val >= 2450 - 25) return Math.Round(val / 50, 0) - Math.Round(49.0, 0) + 0x94;
            else if (val >= 1140 - 10) return Math.Round(val / 20, 0) - Math.Round(57.0, 0) + 0x54;
            else if (val >= 300 - 5) return Math.Round(val / 10, 0) - Math.Round(30.0, 0) + 0x01;
            else return 0;
        }
    }
}
