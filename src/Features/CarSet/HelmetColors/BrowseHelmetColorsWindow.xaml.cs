using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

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
            DialogResult = true;
        }

        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var source = e.Source as HelmetUserControl;

            if (source != null)
            {
                var vm = source.DataContext as HelmetViewModel;
                if (vm != null)
                {
                    ((BrowseHelmetColorsViewModel)DataContext).SelectedHelmet = vm;
                }
            }
        }
    }
}
