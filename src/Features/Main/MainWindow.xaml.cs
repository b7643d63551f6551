/*
 * Creates the single main view model when the window starts, publishes it for classes without a
 * reference, binds it, then builds the first ranking.
 */
using System.Windows;

namespace ArgEditor.Features.Main
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            var viewModel = new MainViewModel();
            MainViewModelPasserArounder.MainViewModel = viewModel;
            DataContext = viewModel;
            viewModel.UpdateDriverPerformanceList();
        }
    }
}
