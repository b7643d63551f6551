/*
 * Opens the export wizard for exporting game settings. It uses a fresh view model that starts with
 * every car-set option cleared and the name-file options off.
 */
using System.Windows;
using ArgEditor.Features.ImportExport.ExportTo;
using ArgEditor.Features.Main;
using ArgEditor.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class DisplayGameSettingsExportWizardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var viewModel = parameter as MainViewModel;

            if (viewModel == null)
            {
                return;
            }

            // This view model is never taken from or stored in App.LatestExportViewModel, so this
            // variant does not change what the regular export wizard remembers; the dialog result
            // is ignored.
            var exportViewModel = new ExportViewModel(viewModel);
            exportViewModel.SetAllCarSetCheckBoxes(false);
            exportViewModel.ApplyNameFile = false;
            exportViewModel.SelectedNameFilePath = string.Empty;
            exportViewModel.AutoLoadNameFile = false;

            var exportWindow = new ExportWindow
            {
                Owner = Application.Current.MainWindow,
                DataContext = exportViewModel
            };

            exportWindow.ShowDialog();
        }
    }
}
