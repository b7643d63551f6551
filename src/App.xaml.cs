/*
 * Static state shared by the editor's commands and windows: clipboards for copy and paste, the
 * undo and redo stacks, and the wizard and browse view models used last. Each stack list is built
 * during type initialisation with one empty stack per team or driver slot, so any valid index
 * finds a stack without a null check. Undo and redo lists of the same kind share a count, so an
 * index that is valid in one is valid in its partner.
 */
using System.Collections.Generic;
using System.Linq;
using ArgEditor.Features.CarSet.CarColors;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.CarSet.MenuImages;
using ArgEditor.Features.CarSetupEditing;
using ArgEditor.Features.ImportExport.ExportTo;
using ArgEditor.Features.ImportExport.ImportFrom;
using ArgEditor.Features.Main;
using ArgEditor.Features.UndoRedo;

namespace ArgEditor
{
    /// <summary>
    /// The program's shared state: the clipboards, the undo and redo stacks (one per team for car
    /// and pit crew colours, one per driver for helmets and menu images, indexed like
    /// MainViewModel.Teams and MainViewModel.Drivers) and the last wizard and browse states.
    /// </summary>
    public partial class App
    {
        public static CarEditingViewModel ClipboardCar { get; set; }
        public static HelmetViewModel ClipboardHelmet { get; set; }
        /// <summary>
        /// Unlike the other clipboards, the menu image is held as raw pixel bytes rather than as a
        /// view model.
        /// </summary>
        public static byte[] ClipboardMenuImage { get; set; }
        public static SetupViewModel ClipboardSetup { get; set; }

        public static List<Stack<ColorChangeList>> CarColorUndoStacks { get; } = CreateStacks<ColorChangeList>(ArgEditorConstants.TeamCount);
        public static List<Stack<ColorChangeList>> CarColorRedoStacks { get; } = CreateStacks<ColorChangeList>(ArgEditorConstants.TeamCount);
        public static List<Stack<ColorChangeList>> HelmetColorUndoStacks { get; } = CreateStacks<ColorChangeList>(ArgEditorConstants.DriverNumberMax);
        public static List<Stack<ColorChangeList>> HelmetColorRedoStacks { get; } = CreateStacks<ColorChangeList>(ArgEditorConstants.DriverNumberMax);
        public static List<Stack<PixelDataChange>> MenuImageUndoStacks { get; } = CreateStacks<PixelDataChange>(ArgEditorConstants.DriverNumberMax);
        public static List<Stack<PixelDataChange>> MenuImageRedoStacks { get; } = CreateStacks<PixelDataChange>(ArgEditorConstants.DriverNumberMax);

        public static ExportViewModel LatestExportViewModel { get; set; }
        public static ImportViewModel LatestImportViewModel { get; set; }
        public static BrowseHelmetColorsViewModel LatestBrowseHelmetColorsViewModel { get; set; }

        private static List<Stack<T>> CreateStacks<T>(int count)
        {
            // Each element is its own new Stack, so a push onto one never appears in another; a
            // count of 3 gives three empty stacks, and a count of 0 gives an empty list.
            return Enumerable.Range(0, count).Select(i => new Stack<T>()).ToList();
        }
    }
}
