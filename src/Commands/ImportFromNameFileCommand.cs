/*
 * Loads a file chosen by the user into the main view model through NameFileLoader and reports a
 * failed load in a message box.
 */
using System;
using System.Windows;
using ArgEditor.Interactors;
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class ImportFromNameFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public ImportFromNameFileCommand(IFileDialog fileDialog)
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

            var filePath = _fileDialog.SelectAnyFileToOpen();

            // A null or empty path means the open dialog was cancelled, and nothing is loaded.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            var loader = new NameFileLoader();

            // Any exception from Load is caught and shown as one fixed message with a stop icon.
            // The message box is shown directly rather than through the view model's message
            // commands, and the exception itself is dropped.
            try
            {
                loader.Load(viewModel, filePath);
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to load the specified file. Make sure it is of the correct type and try again!",
                                "ArgEditor", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
