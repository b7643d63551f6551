/*
 * Opens the import wizard for importing game settings, with a fresh view model whose car-set
 * checkboxes all start cleared.
 */
using System.Windows;
using ArgEditor.Features.ImportExport.ImportFrom;
using ArgEditor.Features.Main;
using ArgEditor.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class DisplayGameSettingsImportWizardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var viewModel = parameter as MainViewModel;

            if (viewModel == null)
            {
                return;
            }

            // A new view model is made on each call and never stored in App.LatestImportViewModel,
            // so the regular import wizard's remembered selections stay untouched.
            var importViewModel = new ImportViewModel(viewModel);
            importViewModel.SetAllCarSetCheckBoxes(false);

            var importWindow = new ImportWindow
            {
                Owner = Application.Current.MainWindow,
                DataContext = importViewModel
            };

            importWindow.ShowDialog();
        }
    }
}
