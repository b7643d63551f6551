/*
 * Opens the helmet browse dialog for the helmet passed as the parameter. When the user confirms a
 * selection, it copies that helmet's colours onto the target and records an undo entry for the
 * owning driver. The dialog's view model is kept in App once a file has been loaded, so the next
 * browse shows the same file and helmets.
 */
using System.Windows;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    public class BrowseHelmetColorsCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;

        public BrowseHelmetColorsCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            var currentHelmet = parameter as HelmetViewModel;

            if (currentHelmet == null)
            {
                return;
            }

            var vm = new BrowseHelmetColorsViewModel(_fileDialog);

            // A reused view model keeps its loaded helmets but drops the previous selection.
            if (App.LatestBrowseHelmetColorsViewModel != null)
            {
                vm = App.LatestBrowseHelmetColorsViewModel;
                vm.SelectedHelmet = null;
            }

            var window = new BrowseHelmetColorsWindow
            {
                Owner = System.Windows.Application.Current.MainWindow,
                DataContext = vm
            };

            var result = window.ShowDialog();

            if (result == true && vm.SelectedHelmet != null)
            {
                // Built before the mapper copies the colours, because the old values are read from
                // currentHelmet at this moment.
                var colorChangeList = HelmetColorChangeCreator.CreateColorChangeListForHelmetPasteOperation(currentHelmet, vm.SelectedHelmet);

                // We need to find which driver this helmet belongs to for the undo stack.
                var i = -1;
                foreach (var driver in Main.MainViewModelPasserArounder.MainViewModel.Drivers)
                {
                    if (currentHelmet == driver.Helmet)
                    {
                        i = Main.MainViewModelPasserArounder.MainViewModel.Drivers.IndexOf(driver);
                    }
                }

                // A helmet not found among the drivers gets no undo entry, but its colours are
                // still copied below. A new entry clears that driver's redo stack.
                if (i > -1)
                {
                    App.HelmetColorUndoStacks[i].Push(colorChangeList);
                    App.HelmetColorRedoStacks[i].Clear();
                }

                Mapper.MapHelmetViewModel(vm.SelectedHelmet, currentHelmet);
            }

            if (!string.IsNullOrEmpty(vm.FilePath))
            {
                // Remember our latest values.
                App.LatestBrowseHelmetColorsViewModel = vm;
            }
        }
    }
}
