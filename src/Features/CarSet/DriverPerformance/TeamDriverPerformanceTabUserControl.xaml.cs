/*
 * Turns the checked button in the qualifying/race radio group into a PerformanceMetric value and
 * writes it to the MainViewModel held as DataContext.
 */
using ArgEditor.Features.Main;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ArgEditor.Features.CarSet.DriverPerformance
{
    /// <summary>
    /// Interaction logic for TeamDriverPerformanceTabUserControl.xaml
    /// </summary>
    public partial class TeamDriverPerformanceTabUserControl : UserControl
    {
        public TeamDriverPerformanceTabUserControl()
        {
            InitializeComponent();
        }

        private void PerformanceViewToggle(object sender, RoutedEventArgs e)
        {
            // With no DataContext, the check is ignored and the stored metric stays as it was.
            if (DataContext == null)
                return;
            // Both buttons share this handler, so any sender not named as the qualifying button
            // selects Race.
            if ((sender as RadioButton).Name.Equals("PerformanceToggleShowQualifying"))
                (DataContext as MainViewModel).DriverPerformanceMetric = PerformanceMetric.Qualifying;
            else
                (DataContext as MainViewModel).DriverPerformanceMetric = PerformanceMetric.Race;
        }
    }
}
