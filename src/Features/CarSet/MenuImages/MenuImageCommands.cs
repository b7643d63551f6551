/*
 * Commands for editing portraits with per-driver undo history. An edit records a PixelDataChange
 * holding the old and new arrays, pushes it on App.MenuImageUndoStacks at the driver's position in
 * Drivers, and empties that driver's redo stack. Undo and redo then move the same change between
 * the two stacks and reapply one side through SetFromPixelData. Undo and redo find the driver from
 * MainViewModel.SelectedMenuImage.
 */
using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence;
using ArgEditor.Infrastructure;
using System.Drawing.Imaging;
using System.Linq;
// ReSharper disable ArrangeAccessorOwnerBody

namespace ArgEditor.Features.CarSet.MenuImages
{
    public class ClearMenuImageCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MenuImageViewModel menuImageViewModel)) { return; }

            // The stacks are indexed by the portrait's position in Drivers, matched by reference.
            var driverIndex = MainViewModelPasserArounder.MainViewModel.Drivers
                .Select(t => t.MenuImage)
                .ToList()
                .IndexOf(menuImageViewModel);

            var change = new PixelDataChange { OldValue = menuImageViewModel.PixelData, NewValue = menuImageViewModel.GetDefault()};
            App.MenuImageUndoStacks[driverIndex].Push(change);
            // A new edit discards anything that could be redone, since the redo history no longer
            // follows from the current image.
            App.MenuImageRedoStacks[driverIndex].Clear();

            menuImageViewModel.SetDefault();
        }
    }

    public class PasteMenuImageFromClipboardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MenuImageViewModel menuImageViewModel)) { return; }

            // NewValue is the clipboard array itself, and SetFromPixelData stores that same
            // reference, so every portrait pasted from one copy shares its array with the
            // clipboard.
            var change = new PixelDataChange { OldValue = menuImageViewModel.PixelData, NewValue = App.ClipboardMenuImage };

            var driverIndex = MainViewModelPasserArounder.MainViewModel.Drivers
                .Select(t => t.MenuImage)
                .ToList()
                .IndexOf(menuImageViewModel);

            App.MenuImageUndoStacks[driverIndex].Push(change);
            App.MenuImageRedoStacks[driverIndex].Clear();

            menuImageViewModel.SetFromPixelData(App.ClipboardMenuImage);
        }

        /// <summary>
        /// Keeps paste disabled until something has been copied.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return App.ClipboardMenuImage != null;
        }
    }

    /// <summary>
    /// Reapplies the most recently undone change: its NewValue is shown again and the change
    /// returns to the undo stack.
    /// </summary>
    public class RedoMenuImageActionCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MainViewModel viewModel)) { return; }

            var index = GetIndex(viewModel);

            // With nothing to redo, the image is left unchanged.
            if (App.MenuImageRedoStacks[index].Count == 0) { return; }

            var change = App.MenuImageRedoStacks[index].Pop();
            viewModel.SelectedMenuImage.SetFromPixelData(change.NewValue);
            App.MenuImageUndoStacks[index].Push(change);
        }

        public override bool CanExecute(object parameter)
        {
            if (!(parameter is MainViewModel viewModel)) { return false; }

            var index = GetIndex(viewModel);

            if (App.MenuImageRedoStacks[index].Count == 0) { return false; }

            return true;
        }

        /// <summary>
        /// Scans the first 36 drivers for the one whose portrait is SelectedMenuImage, and returns
        /// -1 when none matches.
        /// </summary>
        private int GetIndex(MainViewModel viewModel)
        {
            var index = -1;
            for (int i = 0; i < ArgEditorConstants.DriverCountSupported; i++)
            {
                if (viewModel.Drivers[i].MenuImage == viewModel.SelectedMenuImage)
                {
                    index = i;
                }
            }

            return index;
        }
    }

    /// <summary>
    /// Writes the portrait at its native 48×48 size as PNG, in palette colors, rather than the
    /// magnified view.
    /// </summary>
    public class SaveMenuImageToFileCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;
        public SaveMenuImageToFileCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is MenuImageViewModel menuImageViewModel)) { return; }

            var filePath = _fileDialog.SelectImageFileToSave();
            // An empty path means the save dialog was cancelled.
            if (string.IsNullOrEmpty(filePath)) { return; }

            using (var bitmap = MenuImageConverter.BitmapFromPixelData(menuImageViewModel.PixelData))
            {
                bitmap.Save(filePath, ImageFormat.Png);
            }
        }
    }

    /// <summary>
    /// Imports every portrait of a menu-image DAT file, each to the driver with the matching
    /// number.
    /// </summary>
    public class SelectedMenuImageFromDatCommand : CommandBase
    {
        private readonly IFileDialog _fileDialog;
        public SelectedMenuImageFromDatCommand(IFileDialog fileDialog)
        {
            _fileDialog = fileDialog;
        }

        public override void Execute(object parameter)
        {
            if (!(parameter is MainViewModel viewModel)) { return; }

            var filePath = _fileDialog.SelectDatFileToOpen();
            if (string.IsNullOrEmpty(filePath)) { return; }

            try
            {
                new MenuImageLoader().Import(viewModel, filePath);
            }
            catch (System.Exception)
            {
                viewModel.ShowErrorMessageCommand.Execute("Failed to load the specified file. Make sure it is of the correct type and try again!");
            }
        }
    }

    /// <summary>
    /// Opens the image import window and applies the chosen image to the selected portrait as one
    /// undoable edit.
    /// </summary>
    public class LoadMenuImageFromFileCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MainViewModel viewModel) || viewModel.SelectedMenuImage == null) { return; }

            var loadViewModel = new LoadMenuImageViewModel();
            var window = new MenuImageImportWindow
            {
                Owner = System.Windows.Application.Current.MainWindow,
                DataContext = loadViewModel
            };

            if (window.ShowDialog() != true || loadViewModel.PixelData == null) { return; }

            var menuImageViewModel = viewModel.SelectedMenuImage;
            var driverIndex = viewModel.Drivers.Select(t => t.MenuImage).ToList().IndexOf(menuImageViewModel);

            App.MenuImageUndoStacks[driverIndex].Push(new PixelDataChange { OldValue = menuImageViewModel.PixelData, NewValue = loadViewModel.PixelData });
            App.MenuImageRedoStacks[driverIndex].Clear();

            menuImageViewModel.SetFromPixelData(loadViewModel.PixelData);
        }
    }

    /// <summary>
    /// Mirror of redo: pops the latest change, shows its OldValue and moves the change to the redo
    /// stack, so an undo followed by a redo returns to the same array.
    /// </summary>
    public class UndoMenuImageActionCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MainViewModel viewModel)) { return; }

            var index = GetIndex(viewModel);

            if (App.MenuImageUndoStacks[index].Count == 0) { return; }

            var change = App.MenuImageUndoStacks[index].Pop();
            viewModel.SelectedMenuImage.SetFromPixelData(change.OldValue);
            App.MenuImageRedoStacks[index].Push(change);
        }

        public override bool CanExecute(object parameter)
        {
            if (!(parameter is MainViewModel viewModel)) { return false; }

            var index = GetIndex(viewModel);

            if (App.MenuImageUndoStacks[index].Count == 0) { return false; }

            return true;
        }

        private int GetIndex(MainViewModel viewModel)
        {
            var index = -1;
            for (int i = 0; i < ArgEditorConstants.DriverCountSupported; i++)
            {
                if (viewModel.Drivers[i].MenuImage == viewModel.SelectedMenuImage)
                {
                    index = i;
                }
            }

            return index;
        }
    }

    /// <summary>
    /// One edit's before and after pixel arrays; undo applies OldValue and redo applies NewValue.
    /// </summary>
    public class PixelDataChange
    {
        public byte[] OldValue { get; set; }
        public byte[] NewValue { get; set; }
    }
}
