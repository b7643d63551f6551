/*
 * Sends redo to the command for the car-set sub-tab in view. With the main tab at index 0, sub-tab
 * 2 goes to car and pit crew painting, 3 to helmet painting and 4 to menu images. The tab checks
 * exclude each other, so at most one target runs. On any other tab, or when the parameter is not a
 * MainViewModel, Execute does nothing and CanExecute returns false.
 */
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.CarSet.MenuImages;
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.UndoRedo
{
    public class RedoBrokerCommand : CommandBase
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
                new RedoCarPitCrewPaintingActionCommand().Execute(parameter);
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 3)
            {
                new RedoHelmetPaintingActionCommand().Execute(parameter);
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 4)
            {
                new RedoMenuImageActionCommand().Execute(parameter);
            }
        }

        /// <summary>
        /// Asks a fresh instance of the same target command, so redo is enabled only when that
        /// tab's command reports it can run.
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
                return new RedoCarPitCrewPaintingActionCommand().CanExecute(parameter);
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 3)
            {
                return new RedoHelmetPaintingActionCommand().CanExecute(parameter);
            }

            if (viewModel.SelectedMainTabIndex == 0 && viewModel.SelectedCarSetTabIndex == 4)
            {
                return new RedoMenuImageActionCommand().CanExecute(parameter);
            }
            return false;
        }
    }
}
