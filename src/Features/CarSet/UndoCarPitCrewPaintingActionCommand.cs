/*
 * Undoes the most recent colour change for the selected team, whether it was made on the car or on
 * the pit crew, using that team's slot in the per-team undo and redo stacks on App. Execute peeks
 * at the top change list only to choose the target object, then leaves popping and applying to
 * UndoRedoService. CanExecute repeats the same empty-stack check.
 */
using System.Linq;
using ArgEditor.Features.Main;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet
{
    public class UndoCarPitCrewPaintingActionCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var vm = parameter as MainViewModel;
            if (vm is null)
                return;
            var currentTeam = vm.Teams.IndexOf(vm.SelectedTeam);
            if (App.CarColorUndoStacks[currentTeam].Count == 0)
                return;
            var colorChanges = App.CarColorUndoStacks[currentTeam].Peek();
            object element;
            // Only a non-empty list whose first change has PaintedElement.Car targets the car; an
            // empty list or any other value targets the pit crew.
            if (colorChanges.Any() && colorChanges.First().PaintedElement == PaintedElement.Car)
                element = vm.Teams[currentTeam].Car;
            else
                element = vm.Teams[currentTeam].PitCrew;

            UndoRedoService.ProcessColorChangeStacks(element, App.CarColorUndoStacks[currentTeam],
                App.CarColorRedoStacks[currentTeam]);
        }

        public override bool CanExecute(object parameter)
        {
            var vm = parameter as MainViewModel;
            if (vm is null)
                return false;
            var currentTeam = vm.Teams.IndexOf(vm.SelectedTeam);
            if (App.CarColorUndoStacks[currentTeam].Count == 0)
                return false;
            return true;
        }
    }
}
