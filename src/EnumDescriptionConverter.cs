/*
 * A WPF value converter that turns an enum value into the text of its field's
 * DescriptionAttribute, falling back to the enum name; converting back always yields an empty
 * string.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Data;
using GarteVio.Interfaces.Models.Tests;

public sealed class EnumDescriptionConverter : IValueConverter
{
    /// <summary>
    ///     Get enum`s localized description
    /// </summary>
    private string GetDescription(Enum enumObj)
    {
        FieldInfo fieldInfo = enumObj.GetType().GetField(enumObj.ToString());
        // Only the first attribute on the field is examined.
        object[] attribArray = fieldInfo.GetCustomAttributes(false);
        // A field with no attributes shows as its identifier.
        if (attribArray.Length == 0)
            return enumObj.ToString();
        DescriptionAttribute attrib = attribArray[0] as DescriptionAttribute;
        return attrib.Description;
    }

    object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // The bound value must be an Enum, or this cast throws.
        var valueEnum = (Enum) value;
        var description = GetDescription(valueEnum);
        return description;
    }

    object IValueConverter.ConvertBack(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
    {
        return string.Empty;
    }
}
