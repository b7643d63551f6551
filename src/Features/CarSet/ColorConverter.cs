/*
 * Turns a bound palette index into a SolidColorBrush of PaletteHelper's colour, for one-way
 * bindings only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using ArgEditor.Features.Palette;

namespace ArgEditor.Features.CarSet
{
    public class ColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed byte; unboxing an int or any other type throws.
            return new SolidColorBrush(PaletteHelper.GetColor((byte) value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
