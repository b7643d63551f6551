/*
 * Loads a legacy car file picked by the user and maps its data onto the car of the team passed as
 * the parameter.
 */
using ArgEditor.Interactors;
using ArgEditor.Mappers;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class LoadCarFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public LoadCarFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            var teamViewModel = parameter as TeamViewModel;

            if (teamViewModel == null)
            {
                return;
            }

            var carViewModel = teamViewModel.Car;

            var carPath = _fileDialog.SelectLegacyCarFileToOpen();

            // An empty path means the dialog was cancelled.
            if (carPath == string.Empty)
            {
                return;
            }

            // The file is read into a data object before anything is mapped, so an exception from
            // Load leaves the team's car unchanged and propagates out of Execute.
            var car = LegacyCarFileLoader.Load(carPath);

            Mapper.MapDataCarToViewModelCar(car, carViewModel);
        }
    }
}
