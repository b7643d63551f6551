/*
 * Code-behind for the helmet tab. It sends clicks on a helmet's polygons to the active palette
 * tool and selects a helmet on a left click. It also handles the helmet context menu's copy,
 * paste, load-file and save-file items and a help hyperlink. Every menu handler finds its helmet
 * through the menu's placement target, so each item's CommandParameter must be its ContextMenu.
 * Paste uses the same undo bookkeeping as the paste command: record the old values, push them on
 * that driver's undo stack, clear its redo stack, then copy.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using ArgEditor.Commands;
using ArgEditor.Features.Main;
using ArgEditor.Features.Palette;
using ArgEditor.Features.Persistence;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    /// <summary>
    /// Interaction logic for HelmetPaintingTabUserControl.xaml
    /// </summary>
    public partial class HelmetPaintingTabUserControl {
        public HelmetPaintingTabUserControl()
        {
            InitializeComponent();
        }

        private void PaintHelmetUserControl_OnClickedPolygon(object sender, RoutedEventArgs e)
        {
            // Only the event raised by HelmetUserControl carries the clicked colour property, so
            // other event args are ignored.
            var polygonEventArgs = e as ClickedPolygonEventArgs;
            if (polygonEventArgs == null) return;
            var helmet = DataContextViewModel.SelectedHelmet;
            var activeTool = DataContextViewModel.Palette.ActivePaletteTool;
            // The active tool decides what happens to the clicked property, and
            // PaintedElement.Helmet marks the target as a helmet.
            PaletteActionService.PerformPaletteAction(DataContextViewModel, activeTool, polygonEventArgs.Property, helmet, PaintedElement.Helmet);
        }

        /// <summary>
        /// Gives null when the DataContext is not a MainViewModel, and the handlers that use it
        /// would then fail.
        /// </summary>
        private MainViewModel DataContextViewModel
        {
            get { return DataContext as MainViewModel; }
        }

        private void SelectHelmet_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The sender is cast directly, so this handler must only be attached to
            // HelmetUserControl instances.
            var helmet = ((HelmetUserControl) sender).DataContext as HelmetViewModel;
            DataContextViewModel.SelectedHelmet = helmet;
        }

        private void HelmetSelectionCopy_Click(object sender, RoutedEventArgs e) {
            var helmet = GetHelmetViewModelForContextMenuItem(sender as MenuItem);
            if (helmet == null) return;

            // The first copy creates a clipboard helmet with no driver, and later copies overwrite
            // its colours. The clipboard therefore holds copied values, not a reference to the
            // source helmet.
            if (App.ClipboardHelmet == null) App.ClipboardHelmet = new HelmetViewModel(null);
            Mapper.MapHelmetViewModel(helmet, App.ClipboardHelmet);
        }

        private void HelmetSelectionPaste_Click(object sender, RoutedEventArgs e) {
            if (App.ClipboardHelmet == null) return;

            var helmet = GetHelmetViewModelForContextMenuItem(sender as MenuItem);
            if (helmet == null) return;

            // The list is built before mapping so that it holds the helmet's colours from before
            // the paste.
            var colorChangeList = HelmetColorChangeCreator.CreateColorChangeListForHelmetPasteOperation(helmet, App.ClipboardHelmet);
            var index = (DataContext as MainViewModel).Drivers.Select(t => t.Helmet).ToList().IndexOf(helmet);
            App.HelmetColorUndoStacks[index].Push(colorChangeList);
            App.HelmetColorRedoStacks[index].Clear();
            Mapper.MapHelmetViewModel(App.ClipboardHelmet, helmet);
        }

        private HelmetViewModel GetHelmetViewModelForContextMenuItem(MenuItem menuItem)
        {
            var contextMenu = menuItem.CommandParameter as ContextMenu;
            // PlacementTarget is the HelmetUserControl the menu was opened on, and its DataContext
            // is the helmet to act on.
            if (contextMenu != null) return (contextMenu.PlacementTarget as HelmetUserControl).DataContext as HelmetViewModel;
            return null;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens a fixed help page with the system's default handler and ignores the Uri
            // carried by the event.
            Process.Start("http://www.gametools.example/editor/decompressed-exe");
        }

        private void HelmetSelectionLoadFile_Click(object sender, RoutedEventArgs e)
        {
            var helmet = GetHelmetViewModelForContextMenuItem(sender as MenuItem);
            if (helmet == null) return;

            // A new FileDialog is made for each use, and the command does the file work for this
            // one helmet.
            new LoadHelmetFileCommand(new FileDialog()).Execute(helmet);
        }

        private void HelmetSelectionSaveFile_Click(object sender, RoutedEventArgs e)
        {
            var helmet = GetHelmetViewModelForContextMenuItem(sender as MenuItem);
            if (helmet == null) return;

            // A new FileDialog is made for each use, and the command does the file work for this
            // one helmet.
            new SaveHelmetFileCommand(new FileDialog()).Execute(helmet);
        }
    }
}
