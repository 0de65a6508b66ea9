/*
 * Shows the low seven bits of a register byte as steps of 0.175, from 0 to 22.225, ignoring bit 7.
 * An entered number is turned back into a step count from 0 to 127.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class LeadAngleHConverter : IValueConverter
    {
        private static double Multiplier { get { return 0.175; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte val = System.Convert.ToByte(value, culture.NumberFormat);
            // Bit 7 is masked off, so 0x85 and 0x05 both give 5 × 0.175 = 0.875.
            int result = val & 0x7F;
            return Math.Round(Multiplier * result, 3);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {            
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            double val = Math.Round(result / Multiplier, 0);
            // Example: 30 / 0.175 rounds to 171, which is capped to 127. Any negative entry
            // returns 0 instead of the computed step.
            if (val > 127) val = 127;
            if (result < 0) return 0;
            else return val;
        }
    }
}
