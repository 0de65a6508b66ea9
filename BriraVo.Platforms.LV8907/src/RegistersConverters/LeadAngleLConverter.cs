/*
 * Treats a register byte as a signed value: the low seven bits give the magnitude in steps of
 * 0.175, and bit 7 gives the sign. ConvertBack rebuilds the byte from a signed number.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class LeadAngleLConverter : IValueConverter
    {
        private static double Multiplier { get { return 0.175; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte val = System.Convert.ToByte(value, culture.NumberFormat);
            var result = val & 0x7F;
            // A clear bit 7 gives a negative value, so 0x05 shows as -0.875 and 0x85 shows as
            // 0.875.
            return (val & 0x80) == 0 ? Math.Round(Multiplier * result, 3) * -1 : Math.Round(Multiplier * result, 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            double absResult = Math.Abs(result);            
            // The magnitude is capped at 127 steps, which is 22.225. As in Convert, bit 7 is set
            // for a value that is not negative.
            double val = Math.Round(absResult / Multiplier, 0);
            if (val > 127) val = 127;
            // Example: -0.875 returns 5, 0.875 returns 133, and 0 returns 128.
            if (result < 0) return val;
            else return val + 128;
        }
    }
}
