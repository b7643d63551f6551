using ArgEditor.Interactors;
using ArgEditor.Mappers;
using ArgEditor.ViewModels;

namespace ArgEditor.Commands
{
    public class LoadHelmetFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public LoadHelmetFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            var helmetViewModel = parameter as HelmetViewModel;

            if (helmetViewModel == null)
            {
                return;
            }

            var helmetPath = _fileDialog.SelectLegacyHelmetFileToOpen();

            if (helmetPath == string.Empty)
            {
                return;
            }

            var helmet = LegacyHelmetFileLoader.Load(helmetPath);

            Mapper.MapDataHelmetToViewModelHelmet(helmet, helmetViewModel);
        }
    }
}
