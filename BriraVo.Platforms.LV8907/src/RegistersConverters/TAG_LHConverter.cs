/*
 * Converts between a signed 16-bit register value and a displayed value: the register is doubled
 * and divided by half the configured motor pole count. Each call reads the pole count through the
 * service locator.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using CommonServiceLocator;
using BriraVo.Common.Interfaces;


namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class TAG_LHConverter : IValueConverter
    {
        private static double Multiplier { get { return 2; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var platformConfiguration = ServiceLocator.Current.GetInstance<IPlatformConfiguration>();
            int numberOfPole = platformConfiguration.Subplatform.MotorParameters.NumberOfPoles;
            // A pole count below two is treated as two, so the divisor is never below 1.
            if (numberOfPole < 2)
            {
                numberOfPole = 2;
            }
            double divide = numberOfPole / 2.0;
            Int16 result = System.Convert.ToInt16(value, culture.NumberFormat);
            // All register values of 20000 and above are shown as 40000 / divide. Example: with 4
            // poles, 1500 gives 2 × 1500 / 2 = 1500; with 8 poles it gives 750.
            return result >= 20000 ? Math.Round(40000 / divide, 0) : Math.Round(Multiplier * result / divide, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var platformConfiguration = ServiceLocator.Current.GetInstance<IPlatformConfiguration>();
            int numberOfPole = platformConfiguration.Subplatform.MotorParameters.NumberOfPoles;
            if (numberOfPole < 2)
            {
                numberOfPole = 2;
            }
            double divide = numberOfPole / 2.0;
            double result = System.Convert.ToDouble(value, culture.NumberFormat);
            result = result * divide;
            // The display value is first multiplied back by half the pole count. Example: with 4
            // poles, 20000 becomes 40000 and is written as 32767, which Convert shows as 20000
            // again.
            return result >= 40000 ? 32767 : Math.Round(result * 0.5, 0);
        }
    }
}
