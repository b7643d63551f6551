/*
 * Reads data from a game executable chosen by the user into the main view model through
 * GpExeFileReader.
 */
using ArgEditor.Interactors;
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class ImportFromExeCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public ImportFromExeCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            var viewModel = parameter as MainViewModel;

            if (viewModel == null)
            {
                return;
            }

            var exeFilePath = _fileDialog.SelectGpExeFile();

            // A null or empty path means the dialog was cancelled, and the view model stays
            // untouched.
            if (string.IsNullOrEmpty(exeFilePath))
            {
                return;
            }

            // There is no exception handling here, so a failure while reading propagates out of
            // Execute.
            var reader = new GpExeFileReader();
            reader.UpdateViewModelFromExe(viewModel, exeFilePath);
        }
    }
}
