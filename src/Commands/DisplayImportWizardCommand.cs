/*
 * Opens the import wizard as a modal dialog over the main window. It reuses the view model from
 * the last confirmed import, so its selections carry over.
 */
using System.Windows;
using ArgEditor.Features.ImportExport.ImportFrom;
using ArgEditor.Features.Main;
using ArgEditor.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class DisplayImportWizardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var viewModel = parameter as MainViewModel;

            if (viewModel == null)
            {
                return;
            }

            // A new view model is built only when no import has been confirmed yet.
            var importViewModel = (App.LatestImportViewModel == null) ? new ImportViewModel(viewModel) : App.LatestImportViewModel;

            var importWindow = new ImportWindow
            {
                Owner = Application.Current.MainWindow,
                DataContext = importViewModel
            };

            // Only a true result stores the view model; false or null from a cancelled dialog
            // leaves the remembered one unchanged.
            if (importWindow.ShowDialog() == true)
            {
                App.LatestImportViewModel = importViewModel;
            }
        }
    }
}
