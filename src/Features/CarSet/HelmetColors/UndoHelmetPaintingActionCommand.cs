/*
 * Reverts the most recent colour change on the selected helmet. It passes the undo stack as source
 * and the redo stack as destination to UndoRedoService.ProcessColorChangeStacks, so an undone
 * change can later be redone. CanExecute enables it only while that driver's undo stack has
 * entries.
 */
using ArgEditor.Features.Main;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    public class UndoHelmetPaintingActionCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var viewModel = parameter as MainViewModel;
            if (viewModel == null) return;

            var index = GetIndex(viewModel);

            if (App.HelmetColorUndoStacks[index].Count == 0) return;

            UndoRedoService.ProcessColorChangeStacks(viewModel.SelectedHelmet, App.HelmetColorUndoStacks[index], App.HelmetColorRedoStacks[index]);
        }

        public override bool CanExecute(object parameter)
        {
            var viewModel = parameter as MainViewModel;
            if (viewModel == null) return false;

            var index = GetIndex(viewModel);

            if (App.HelmetColorUndoStacks[index].Count == 0) return false;

            return true;
        }

        private int GetIndex(MainViewModel viewModel)
        {
            var index = -1;

            // Checks exactly 36 drivers, so Drivers must hold at least 36. If none match, the
            // result stays -1. If several match, the last one wins.
            for (var i = 0; i < ArgEditorConstants.DriverCountSupported; i++)
            {
                if (viewModel.Drivers[i].Helmet == viewModel.SelectedHelmet) index = i;
            }

            return index;
        }
    }
}
