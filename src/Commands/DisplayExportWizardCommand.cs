/*
 * Opens the export wizard as a modal dialog over the main window. It reuses the view model from
 * the last confirmed export, so its choices carry over.
 */
using System.Windows;
using ArgEditor.Features.ImportExport.ExportTo;
using ArgEditor.Features.Main;
using ArgEditor.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class DisplayExportWizardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var viewModel = parameter as MainViewModel;

            if (viewModel == null)
            {
                return;
            }

            // A new view model is built only when no export has been confirmed yet.
            var exportViewModel = (App.LatestExportViewModel == null) ? new ExportViewModel(viewModel) : App.LatestExportViewModel;

            var exportWindow = new ExportWindow
            {
                Owner = Application.Current.MainWindow,
                DataContext = exportViewModel
            };

            // ShowDialog returns a nullable bool, so a cancelled or closed dialog (false or null)
            // leaves the remembered view model as it was.
            if (exportWindow.ShowDialog() == true)
            {
                App.LatestExportViewModel = exportViewModel;
            }
        }
    }
}
