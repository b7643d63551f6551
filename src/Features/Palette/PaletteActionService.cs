/*
 * Applies the active palette tool to the clicked colour property of a car, pit crew or helmet.
 * Pick-up makes the part's colour the chosen one. Paint, darker and brighter give the part a new
 * colour; a change that alters it is pushed as one undo entry on the team's stack (car and pit
 * crew) or the driver's stack (helmet), and that stack's redo history is cleared.
 */
using System.Linq;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.Main;
using ArgEditor.Features.UndoRedo;

namespace ArgEditor.Features.Palette
{
    public static class PaletteActionService
    {
        public static void PerformPaletteAction(MainViewModel viewModel, PaletteTool tool, ColorPropertyWrapper property, object target, PaintedElement paintedElement)
        {
            if (target == null || property == null)
            {
                return;
            }

            var oldValue = property.GetValue(target);

            if (tool == PaletteTool.PickupColor)
            {
                viewModel.Palette.SelectedColorIndex = oldValue;
                return;
            }

            var newValue = GetNewValue(tool, oldValue, viewModel.Palette.SelectedColorIndex);
            if (newValue == oldValue)
            {
                return;
            }

            var index = paintedElement == PaintedElement.Helmet
                ? viewModel.Drivers.Select(d => d.Helmet).ToList().IndexOf(target as HelmetViewModel)
                : viewModel.Teams.IndexOf(viewModel.SelectedTeam);
            if (index < 0)
            {
                return;
            }

            var undoStacks = paintedElement == PaintedElement.Helmet ? App.HelmetColorUndoStacks : App.CarColorUndoStacks;
            var redoStacks = paintedElement == PaintedElement.Helmet ? App.HelmetColorRedoStacks : App.CarColorRedoStacks;

            undoStacks[index].Push(new ColorChangeList
            {
                new ColorChange { Property = property, OldValue = oldValue, NewValue = newValue, PaintedElement = paintedElement }
            });
            redoStacks[index].Clear();

            property.SetValue(target, newValue);
        }

        public static byte GetNewValue(PaletteTool tool, byte oldValue, byte selectedColorIndex)
        {
            switch (tool)
            {
                case PaletteTool.Paint: return selectedColorIndex;
                case PaletteTool.Darker: return PaletteHelper.Darker(oldValue);
                case PaletteTool.Brighter: return PaletteHelper.Brighter(oldValue);
                default: return oldValue;
            }
        }
    }
}
