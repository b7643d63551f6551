/*
 * Saves a HelmetViewModel passed as the parameter to the path the injected dialog returns. Any
 * other parameter, or a null or empty path, returns without writing. Exceptions from mapping or
 * saving are not caught here.
 */
using ArgData;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    /// <summary>
    /// Saves one helmet's colours as a single helmet file, which LoadHelmetFileCommand reads back.
    /// </summary>
    public class SaveHelmetFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public SaveHelmetFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is HelmetViewModel helmetViewModel)) { return; }

            var helmetPath = _fileDialog.SelectLegacyHelmetFileToSave();
            if (string.IsNullOrEmpty(helmetPath)) { return; }

            LegacyHelmetFiles.Save(Mapper.MapViewModelHelmetToDataHelmet(helmetViewModel), helmetPath);
        }
    }
}
