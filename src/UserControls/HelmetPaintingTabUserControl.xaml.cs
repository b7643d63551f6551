/*
 * Runs the helmet-painting tab. It passes polygon clicks that bubble up from helmet views to the
 * palette action service, together with the active tool and the selected helmet. It also tracks
 * which helmet is selected and handles the helmet context menu's copy, paste and load-from-file
 * items. Copy fills one shared clipboard helmet on App. Paste first records every colour index it
 * will overwrite as one ColorChangeList on that driver's undo stack, then copies the clipboard
 * colours in. Every handler reaches the data by casting DataContext to MainViewModel.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using ArgData;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Features.Main;
using ArgEditor.Features.Palette;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Mappers;
using FileDialog = ArgEditor.Features.Persistence.FileDialog;

namespace ArgEditor.UserControls
{
    /// <summary>
    /// Interaction logic for HelmetPaintingTabUserControl.xaml
    /// </summary>
    public partial class HelmetPaintingTabUserControl : UserControl
    {
        public HelmetPaintingTabUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the bubbled ClickedPolygon routed event and ignores any event not carrying
        /// ClickedPolygonEventArgs. The change goes to DataContextViewModel.SelectedHelmet,
        /// whichever helmet view the clicked polygon sits in.
        /// </summary>
        private void PaintHelmetUserControl_OnClickedPolygon(object sender, RoutedEventArgs e)
        {
            var eventArgs = e as ClickedPolygonEventArgs;
            if (eventArgs == null)
            {
                return; 
            }

            var helmetViewModel = DataContextViewModel.SelectedHelmet;
            var tool = DataContextViewModel.Palette.ActivePaletteTool;
            // PaintedElement.Helmet tells the service that the wrapped property belongs to a
            // helmet rather than a pit crew.
            PaletteActionService.PerformPaletteAction(DataContextViewModel, tool, eventArgs.Property, helmetViewModel, PaintedElement.Helmet);
        }

        /// <summary>
        /// Null when DataContext is not a MainViewModel; the handlers here use it without checking.
        /// </summary>
        private MainViewModel DataContextViewModel { get { return DataContext as MainViewModel; } }

        /// <summary>
        /// Each helmet view's DataContext is its HelmetViewModel, so a left click makes that helmet
        /// the target of later palette actions. The sender is cast directly, so this handler must
        /// only be attached to a HelmetUserControl.
        /// </summary>
        private void SelectHelmet_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var helmetViewModel = ((HelmetUserControl) sender).DataContext as HelmetViewModel;
            DataContextViewModel.SelectedHelmet = helmetViewModel;
        }

        /// <summary>
        /// The clipboard helmet is created once and then overwritten in place on every copy, so the
        /// latest copy replaces earlier ones.
        /// </summary>
        private void HelmetSelectionCopy_Click(object sender, RoutedEventArgs e)
        {
            var helmetViewModel = GetHelmetViewModelForContextMenuItem(sender as MenuItem);
            if (helmetViewModel == null)
            {
                return;
            }
            if (App.ClipboardHelmet == null)
            {
                // Constructed with null and used here only as the target and source of Mapper
                // calls.
                App.ClipboardHelmet = new HelmetViewModel(null);
            }
            Mapper.MapHelmetViewModel(helmetViewModel, App.ClipboardHelmet);
        }

        private void HelmetSelectionPaste_Click(object sender, RoutedEventArgs e)
        {
            var helmet = GetHelmetViewModelForContextMenuItem(sender as MenuItem);
            if (helmet == null || App.ClipboardHelmet == null)
            {
                return;
            }
            // The undo record must be built before the mapping below, because OldValue reads the
            // target helmet's current indices.
            var pasteList = CreateColorChangeListForHelmetPasteOperation(helmet, App.ClipboardHelmet);
            // The helmet's position in the Drivers list selects its undo stack, so
            // App.HelmetColorUndoStacks must be kept in the same order as Drivers.
            var index = (DataContext as MainViewModel).Drivers.Select(t=>t.Helmet).ToList().IndexOf(helmet);
            App.HelmetColorUndoStacks[index].Push(pasteList);
            Mapper.MapHelmetViewModel(App.ClipboardHelmet, helmet);
        }

        /// <summary>
        /// Builds one ColorChange per colour property: visor, visor surround and stripes 1 to 13,
        /// which makes 15 entries. Each entry pairs the property wrapper with the source value
        /// (new) and the target value (old), so a single undo restores all 15. Properties are
        /// looked up by name strings, so renaming one on HelmetViewModel makes GetProperty return
        /// null for it.
        /// </summary>
        private ColorChangeList CreateColorChangeListForHelmetPasteOperation(HelmetViewModel helmet, HelmetViewModel sourceHelmet)
        {
            return new ColorChangeList()
                   {
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("VisorColorIndex")),
                           NewValue = sourceHelmet.VisorColorIndex,
                           OldValue = helmet.VisorColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("VisorSurroundColorIndex")),
                           NewValue = sourceHelmet.VisorSurroundColorIndex,
                           OldValue = helmet.VisorSurroundColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe1ColorIndex")),
                           NewValue = sourceHelmet.Stripe1ColorIndex,
                           OldValue = helmet.Stripe1ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe2ColorIndex")),
                           NewValue = sourceHelmet.Stripe2ColorIndex,
                           OldValue = helmet.Stripe2ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe3ColorIndex")),
                           NewValue = sourceHelmet.Stripe3ColorIndex,
                           OldValue = helmet.Stripe3ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe4ColorIndex")),
                           NewValue = sourceHelmet.Stripe4ColorIndex,
                           OldValue = helmet.Stripe4ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe5ColorIndex")),
                           NewValue = sourceHelmet.Stripe5ColorIndex,
                           OldValue = helmet.Stripe5ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe6ColorIndex")),
                           NewValue = sourceHelmet.Stripe6ColorIndex,
                           OldValue = helmet.Stripe6ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe7ColorIndex")),
                           NewValue = sourceHelmet.Stripe7ColorIndex,
                           OldValue = helmet.Stripe7ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe8ColorIndex")),
                           NewValue = sourceHelmet.Stripe8ColorIndex,
                           OldValue = helmet.Stripe8ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe9ColorIndex")),
                           NewValue = sourceHelmet.Stripe9ColorIndex,
                           OldValue = helmet.Stripe9ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe10ColorIndex")),
                           NewValue = sourceHelmet.Stripe10ColorIndex,
                           OldValue = helmet.Stripe10ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe11ColorIndex")),
                           NewValue = sourceHelmet.Stripe11ColorIndex,
                           OldValue = helmet.Stripe11ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe12ColorIndex")),
                           NewValue = sourceHelmet.Stripe12ColorIndex,
                           OldValue = helmet.Stripe12ColorIndex,
                       },
                       new ColorChange()
                       {
                           Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe13ColorIndex")),
                           NewValue = sourceHelmet.Stripe13ColorIndex,
                           OldValue = helmet.Stripe13ColorIndex,
                       },
                   };
        }

        /// <summary>
        /// Expects the menu item's CommandParameter to hold its ContextMenu. The menu's
        /// PlacementTarget is the helmet view it was opened on, and that view's DataContext is the
        /// helmet. Returns null when the parameter is not a ContextMenu.
        /// </summary>
        private HelmetViewModel GetHelmetViewModelForContextMenuItem(MenuItem menuItem)
        {
            var contextMenu = menuItem.CommandParameter as ContextMenu;
            if (contextMenu != null)
            {
                return (contextMenu.PlacementTarget as HelmetUserControl).DataContext as HelmetViewModel;
            }
            return null;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts a fixed web address through the shell so the default browser opens it; the
            // event's own Uri is not used.
            System.Diagnostics.Process.Start("http://www.tools-site.example/editor/decompressed-exe");
        }

        /// <summary>
        /// Replaces the colours of the helmet the context menu was opened on. Unlike paste, this
        /// pushes nothing onto an undo stack.
        /// </summary>
        private void HelmetSelectionLoadFile_Click(object sender, RoutedEventArgs e)
        {
            var helmetViewModel = GetHelmetViewModelForContextMenuItem(sender as MenuItem);

            var path = new FileDialog().SelectLegacyHelmetFileToOpen();
            // An empty path from the dialog is taken as a cancel, so nothing is loaded.
            if (path == String.Empty)
            {
                return;
            }
            var helmet = LegacyHelmetFiles.Load(path);
            Mapper.MapDataHelmetToViewModelHelmet(helmet, helmetViewModel);
        }
    }
}
