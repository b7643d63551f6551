/*
 * Loads a car set chosen by the user: an .arged file through CarSetLoader, anything else as a
 * legacy .1ed file. The performance ranking is rebuilt once, after the whole file is in.
 */
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;
using ArgEditor.Interactors.CarSets;

namespace ArgEditor.Features.Persistence.LoadCarSet
{
    public class LoadCarSetCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public LoadCarSetCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is MainViewModel viewModel))
            {
                return;
            }

            var path = _fileDialog.SelectCarSetFileToOpen();
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            viewModel.IsLoading = true;
            try
            {
                if (path.ToLowerInvariant().EndsWith(".arged"))
                {
                    new CarSetLoader().Load(viewModel, path);
                }
                else
                {
                    LegacyCarSetLoader.IntoViewModel(viewModel, path);
                }
            }
            catch (System.Exception)
            {
                viewModel.ShowErrorMessageCommand.Execute("Failed to load the car set. Make sure it is of the correct type and try again!");
            }
            finally
            {
                viewModel.IsLoading = false;
            }

            viewModel.UpdateDriverPerformanceList();
        }
    }
}
