/*
 * Converts a boolean binding value into visibility: true shows the element, and false hides it
 * while keeping its layout space.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ArgEditor.Features.CarSetupEditing
{
    public class VisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool) value ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way, so binding a value back from the view is not supported.
            throw new NotSupportedException();
        }
    }
}
