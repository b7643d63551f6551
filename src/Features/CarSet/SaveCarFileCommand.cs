using ArgData;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSet
{
    /// <summary>
    /// Saves a team's car colours as a single car file, which LoadCarFileCommand reads back.
    /// </summary>
    public class SaveCarFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public SaveCarFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is TeamViewModel teamViewModel)) { return; }

            var carPath = _fileDialog.SelectLegacyCarFileToSave();
            if (string.IsNullOrEmpty(carPath)) { return; }

            LegacyCarFiles.Save(Mapper.MapViewModelCarToDataCar(teamViewModel.Car), carPath);
        }
    }
}
