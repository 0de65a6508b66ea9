/*
 * Maps a percentage to an MRSPCTSelector value by rounding it to the nearest multiple of 12.5.
 * ConvertBack maps a selector back to a percentage, shifted by 3.125 for the value 0 and for
 * MinusPhase.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BriraVo.Platforms.LV8907.Enumerators;

namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class PercentageToMRSPCTConverter : IValueConverter
    {
        private static double Divisor { get { return 100.0 / 8; } }
        private static double Shift { get { return 100.0 / 8 / 2; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = System.Convert.ToDouble(value, culture.NumberFormat);
            // Adding half a step before the int cast puts the cut halfway between steps. Example:
            // 50 gives 56.25 / 12.5 = 4.5, truncated to 4, while 7 gives 1.06, truncated to 1.
            return (MRSPCTSelector)(int)((result + Shift) / Divisor);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = System.Convert.ToByte(value);
            double result = Math.Round(val * Divisor, 3);

            // Example: selector 4 gives 50.0, and 0 gives 3.125 rather than 0. MinusPhase gives
            // its value times 12.5 minus 3.125, and every other value gives its exact multiple.
            switch (val)
            {
                case 0:
                    return result + Shift / 2;                            
                case (int)MRSPCTSelector.MinusPhase:
                    return result - Shift / 2;                    
                default:
                    return result;                    
            }
        }
    }
}
