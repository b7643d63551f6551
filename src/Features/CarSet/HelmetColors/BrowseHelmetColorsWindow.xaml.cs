/*
 * Code-behind for the helmet browse dialog: OK closes it with a true result, and a left click
 * inside a helmet selects that helmet in the dialog's view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ArgEditor.Features.Application;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    public partial class BrowseHelmetColorsWindow : Window
    {
        public BrowseHelmetColorsWindow()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and makes ShowDialog return true.
            DialogResult = true;
        }

        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click starts on a polygon inside a helmet; the helmet is found above it.
            var source = WpfUtils.FindParent<HelmetUserControl>((DependencyObject)e.OriginalSource);

            if (source != null)
            {
                // Clicks on a helmet control whose DataContext isn't a HelmetViewModel are
                // ignored.
                var vm = source.DataContext as HelmetViewModel;
                if (vm != null)
                {
                    ((BrowseHelmetColorsViewModel)DataContext).SelectedHelmet = vm;
                }
            }
        }
    }
}
