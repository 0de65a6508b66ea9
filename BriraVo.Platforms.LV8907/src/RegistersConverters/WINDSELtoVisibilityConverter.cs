/*
 * Multi-value converter that shows an element only when its first two bound values, read as bytes,
 * are equal, and collapses it otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BriraVo.Platforms.LV8907.RegistersConverters
{
    public class WINDSELtoVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToByte(values[0]) == System.Convert.ToByte(values[1]) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Conversion back is not supported, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
