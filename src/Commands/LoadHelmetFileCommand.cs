/*
 * Loads a legacy helmet file through the ArgData library's LegacyHelmetFiles and maps it onto the
 * helmet passed as the parameter.
 */
using ArgData;
using ArgEditor.Mappers;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;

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

            // An empty path means the dialog was cancelled.
            if (helmetPath == string.Empty)
            {
                return;
            }

            // The helmet view model is written only after the file has been read, so an exception
            // from Load leaves it unchanged and propagates out of Execute.
            var helmet = LegacyHelmetFiles.Load(helmetPath);

            Mapper.MapDataHelmetToViewModelHelmet(helmet, helmetViewModel);
        }
    }
}
