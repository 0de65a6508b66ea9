using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;

namespace BriraVo.Common.Attributes
{
    /// <summary>
    /// Reads the EnumDescription texts for the views. Given an enum type it provides that type's
    /// values paired with their texts (Key is the value, Value the text), for a ComboBox with
    /// SelectedValuePath="Key" and DisplayMemberPath="Value"; given no type it is a converter from
    /// one enum value to its text. A member with no attribute shows its name, null shows nothing.
    /// </summary>
    public class EnumDescriptionsExtension : MarkupExtension, IValueConverter
    {
        public EnumDescriptionsExtension()
        {
        }

        public EnumDescriptionsExtension(Type enumType)
        {
            EnumType = enumType;
        }

        public Type EnumType { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (EnumType == null)
                return this;

            return Enum.GetValues(EnumType).Cast<object>()
                .Select(value => new KeyValuePair<object, string>(value, GetDescription(value)))
                .ToList();
        }

        public static string GetDescription(object value)
        {
            if (value == null)
                return string.Empty;

            var attribute = value.GetType().GetField(value.ToString())?.GetCustomAttribute<EnumDescriptionAttribute>();
            return attribute == null ? value.ToString() : attribute.Description;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetDescription(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
