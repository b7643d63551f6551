/*
 * Saves the editor's data to a name file at a path the user picks, through NameFileSaver.
 */
using ArgEditor.Interactors;
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class ExportToNameFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public ExportToNameFileCommand(IFileDialog fileDialog)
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

            var filePath = _fileDialog.SelectNameFileToSave();

            // A null or empty path means the save dialog was cancelled, and nothing is written.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // There is no exception handling here, so a failure in Save propagates out of Execute.
            var saver = new NameFileSaver();
            saver.Save(viewModel, filePath);
        }
    }
}
