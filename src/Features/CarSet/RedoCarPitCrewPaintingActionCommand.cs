/*
 * Redoes the most recently undone colour change for the selected team, on the car or on the pit
 * crew: the mirror of UndoCarPitCrewPaintingActionCommand, moving the change from the team's redo
 * stack back to its undo stack.
 */
using System.Linq;
using ArgEditor.Features.Main;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet
{
    public class RedoCarPitCrewPaintingActionCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MainViewModel vm)) { return; }

            var currentTeam = vm.Teams.IndexOf(vm.SelectedTeam);
            if (App.CarColorRedoStacks[currentTeam].Count == 0) { return; }

            var colorChanges = App.CarColorRedoStacks[currentTeam].Peek();
            object element;
            if (colorChanges.Any() && colorChanges.First().PaintedElement == PaintedElement.Car)
                element = vm.Teams[currentTeam].Car;
            else
                element = vm.Teams[currentTeam].PitCrew;

            UndoRedoService.ProcessColorChangeStacks(element, App.CarColorRedoStacks[currentTeam],
                App.CarColorUndoStacks[currentTeam]);
        }

        public override bool CanExecute(object parameter)
        {
            if (!(parameter is MainViewModel vm)) { return false; }

            return App.CarColorRedoStacks[vm.Teams.IndexOf(vm.SelectedTeam)].Count > 0;
        }
    }
}
