/*
 * Markup extension that turns a System.Drawing icon into a WPF bitmap source, so such icons can be
 * used as image sources in XAML.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace ArgEditor.Features.Application
{
    /// <summary>
    /// ContentProperty lets the icon be given as the element's content instead of as an attribute.
    /// </summary>
    [ContentProperty("Icon")]
    public class ImageSourceFromIconExtension : MarkupExtension
    {
        public System.Drawing.Icon Icon { get; set; }

        public ImageSourceFromIconExtension()
        {

        }

        public ImageSourceFromIconExtension(System.Drawing.Icon icon)
        {
            this.Icon = icon;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Int32Rect.Empty converts the whole icon rather than a cropped part of it.
            return Imaging.CreateBitmapSourceFromHIcon(this.Icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
