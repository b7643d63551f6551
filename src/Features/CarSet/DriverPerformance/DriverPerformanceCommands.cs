/*
 * Two commands that copy every driver's grip level between the qualifying and race values in one
 * direction, overwriting the target value for all drivers at once.
 */
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;
// ReSharper disable ArrangeMethodOrOperatorBody

namespace ArgEditor.Features.CarSet.DriverPerformance
{
    public class PerformanceCopyQualifyingToRaceCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            // Does nothing unless given the MainViewModel.
            if (!(parameter is MainViewModel viewModel)) { return; }

            foreach (var driverViewModel in viewModel.Drivers)
            {
                driverViewModel.RaceGripLevel = driverViewModel.QualifyingGripLevel;
            }
        }
    }

    public class PerformanceCopyRaceToQualifyingCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MainViewModel viewModel)) { return; }

            foreach (var driverViewModel in viewModel.Drivers)
            {
                driverViewModel.QualifyingGripLevel = driverViewModel.RaceGripLevel;
            }
        }
    }
}
