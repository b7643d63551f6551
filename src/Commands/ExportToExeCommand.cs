/*
 * Writes the editor's data into a game executable chosen by the user. The data is validated first,
 * then a file is picked, then GpExeFileWriter does the write.
 */
using System;
using ArgEditor.Features.ImportExport;
using ArgEditor.Features.ImportExport.ExportTo;
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class ExportToExeCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public ExportToExeCommand(IFileDialog fileDialog)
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

            // Validation runs before the file dialog, so the user is never asked for a file when
            // the export would be refused; a failed status is turned into a warning text.
            var canExportToExeStatus = ExportValidator.CanExportToExe(viewModel);

            if (canExportToExeStatus != CanExportToExeStatus.OK)
            {
                var message = ExportValidator.GetMessageForStatus(canExportToExeStatus);

                viewModel.ShowWarningMessageCommand.Execute(message);
                return;
            }

            var exeFilePath = _fileDialog.SelectGpExeFile();

            // A null or empty path means the dialog was cancelled, and nothing is written.
            if (string.IsNullOrEmpty(exeFilePath))
            {
                return;
            }

            var writer = new GpExeFileWriter();

            // Any exception from the write is caught and replaced by one generic error message,
            // and its details are not shown.
            try
            {
                writer.WriteViewModelToExe(viewModel, exeFilePath);
            }
            catch (Exception)
            {
                viewModel.ShowErrorMessageCommand.Execute("An error occurred when exporting data. Please try again!");
            }
        }
    }
}
