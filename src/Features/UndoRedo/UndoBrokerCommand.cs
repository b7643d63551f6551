/*
 * Routes undo by the same tab test as the redo broker. Main tab 0 with car-set sub-tab 2 undoes
 * car and pit crew painting, 3 undoes helmet painting and 4 undoes menu image changes. Only one
 * condition can hold at a time. A parameter that is not a MainViewModel, or any other tab, leaves
 * Execute without effect and makes CanExecute false.
 */
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.CarSet.MenuImages;
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.UndoRedo
{
    public class UndoBrokerCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var viewModel = parameter as MainViewModel;
            if (viewModel == null)
            {
                return;
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 2)
            {
                new UndoCarPitCrewPaintingActionCommand().Execute(parameter);
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 3)
            {
                new UndoHelmetPaintingActionCommand().Execute(parameter);
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 4)
            {
                new UndoMenuImageActionCommand().Execute(parameter);
            }
        }

        /// <summary>
        /// Defers to a new instance of the matching undo command, so the button state follows
        /// whether that tab has anything to undo.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            var viewModel = parameter as MainViewModel;
            if (viewModel == null)
            {
                return false;
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 2)
            {
                return new UndoCarPitCrewPaintingActionCommand().CanExecute(parameter);
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 3)
            {
                return new UndoHelmetPaintingActionCommand().CanExecute(parameter);
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 4)
            {
                return new UndoMenuImageActionCommand().CanExecute(parameter);
            }
            return false;
        }
    }
}
