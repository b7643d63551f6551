/*
 * Code-behind for the points tab. Each preset button takes the control's DataContext as a
 * PointsSystemViewModel and calls one preset method. The view model's property notifications then
 * refresh the bound fields and the decompressed-executable message. The hyperlink handler opens a
 * fixed help page in the default browser through Process.Start and does not use the link's own
 * address.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace ArgEditor.Features.CarSet.PointsSystem
{
    public partial class PointsSystemTabUserControl : UserControl
    {
        public PointsSystemTabUserControl()
        {
            InitializeComponent();
        }

        private void ButtonCurrent_Click(object sender, RoutedEventArgs e)
        {
            // Each handler needs DataContext to hold a PointsSystemViewModel, since the cast
            // result is used without a check.
            PointsSystemViewModel pointsSystem = this.DataContext as PointsSystemViewModel;
            pointsSystem.SetF1From2010();
        }

        private void Button2003_Click(System.Object sender, RoutedEventArgs e)
        {
            PointsSystemViewModel pointsSystem = this.DataContext as PointsSystemViewModel;
            pointsSystem.SetFrom2003To2009();
        }

        private void Button1991_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            PointsSystemViewModel pointsSystem = this.DataContext as PointsSystemViewModel;
            pointsSystem.SetFrom1991To2002();
        }

        private void Button1990_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            PointsSystemViewModel pointsSystem = this.DataContext as PointsSystemViewModel;
            pointsSystem.SetFrom1961To1990();
        }

        private void ButtonAll_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            PointsSystemViewModel pointsSystem = this.DataContext as PointsSystemViewModel;
            pointsSystem.SetAll();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.editor-help.example/decompressed-exe/");
        }
    }
}
