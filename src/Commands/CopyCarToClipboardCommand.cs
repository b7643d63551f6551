/*
 * Copies the data of a team's car into one app-wide clipboard car, which
 * PasteCarFromClipboardCommand later reads.
 */
using ArgEditor.Mappers;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.CarColors;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class CopyCarToClipboardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var teamViewModel = parameter as TeamViewModel;

            if (teamViewModel == null)
            {
                return;
            }

            var car = teamViewModel.Car;

            // The clipboard car is created on the first copy and reused afterwards. Values are
            // mapped into it, so it is never the same instance as the team's car.
            if (App.ClipboardCar == null)
            {
                App.ClipboardCar = new CarEditingViewModel();
            }

            Mapper.MapCarEditingViewModel(car, App.ClipboardCar);
        }
    }
}
