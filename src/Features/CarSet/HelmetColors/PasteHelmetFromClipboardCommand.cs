/*
 * Pastes the colours held in App.ClipboardHelmet onto one helmet as a single undoable step.
 * Execute first records the target's current colour indexes next to the clipboard's indexes in a
 * ColorChangeList. It pushes that list on the owning driver's undo stack, clears the same driver's
 * redo stack, and only then has Mapper copy the clipboard colours onto the helmet. The stacks are
 * static lists on App, chosen by the driver's position in MainViewModel.Drivers, so the target
 * helmet must be one of those drivers' helmets.
 */
using System.Linq;
using ArgEditor.Features.Main;
using ArgEditor.Features.UndoRedo;
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    public class PasteHelmetFromClipboardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            var helmet = parameter as HelmetViewModel;
            // Anything that is not a HelmetViewModel, including null, makes the command do
            // nothing.
            if (helmet == null) return;

            // The old values must be read here, before the mapper overwrites the helmet, or undo
            // would have nothing to restore.
            var colorChangeList = CreateColorChangeListForHelmetPasteOperation(helmet, App.ClipboardHelmet);
            // The driver's position picks the stacks; for example, the third driver's helmet gives
            // 2. A helmet that belongs to none of the drivers gives -1.
            var index = MainViewModelPasserArounder.MainViewModel.Drivers.Select(t => t.Helmet).ToList().IndexOf(helmet);
            App.HelmetColorUndoStacks[index].Push(colorChangeList);
            // A new action starts a new history branch, so changes undone earlier can no longer be
            // redone.
            App.HelmetColorRedoStacks[index].Clear();
            // The clipboard is the source and the helmet is the target, the reverse of the order
            // used when copying.
            Mapper.MapHelmetViewModel(App.ClipboardHelmet, helmet);
        }

        /// <summary>
        /// Builds fifteen entries: visor, visor surround and stripes 1 to 13, each holding the
        /// property, the clipboard value as NewValue and the current value as OldValue. The tab
        /// control's paste handler builds its list through HelmetColorChangeCreator instead.
        /// </summary>
        private ColorChangeList CreateColorChangeListForHelmetPasteOperation(HelmetViewModel helmet, HelmetViewModel sourceHelmet)
        {
            return new ColorChangeList
                {
                    new ColorChange
                    {
                        // The property is looked up by its name as a string, so renaming a
                        // HelmetViewModel property makes GetProperty return null here without a
                        // compile error.
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("VisorColorIndex")),
                        NewValue = sourceHelmet.VisorColorIndex,
                        OldValue = helmet.VisorColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("VisorSurroundColorIndex")),
                        NewValue = sourceHelmet.VisorSurroundColorIndex,
                        OldValue = helmet.VisorSurroundColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe1ColorIndex")),
                        NewValue = sourceHelmet.Stripe1ColorIndex,
                        OldValue = helmet.Stripe1ColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe2ColorIndex")),
                        NewValue = sourceHelmet.Stripe2ColorIndex,
                        OldValue = helmet.Stripe2ColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe3ColorIndex")),
                        NewValue = sourceHelmet.Stripe3ColorIndex,
                        OldValue = helmet.Stripe3ColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe4ColorIndex")),
                        NewValue = sourceHelmet.Stripe4ColorIndex,
                        OldValue = helmet.Stripe4ColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe5ColorIndex")),
                        NewValue = sourceHelmet.Stripe5ColorIndex,
                        OldValue = helmet.Stripe5ColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe6ColorIndex")),
                        NewValue = sourceHelmet.Stripe6ColorIndex,
                        OldValue = helmet.Stripe6ColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe7ColorIndex")),
                        NewValue = sourceHelmet.Stripe7ColorIndex,
                        OldValue = helmet.Stripe7ColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe8ColorIndex")),
                        NewValue = sourceHelmet.Stripe8ColorIndex,
                        OldValue = helmet.Stripe8ColorIndex
                    },
                    new ColorChange
                    {
                        Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe9ColorIndex")),
                        NewValue = sourceHelmet.Stripe9ColorIndex,
                        OldValue = helmet.Stripe9ColorIndex
                    },
                    new ColorChange
                    {
                            Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe10ColorIndex")),
                            NewValue = sourceHelmet.Stripe10ColorIndex,
                            OldValue = helmet.Stripe10ColorIndex
                    },
                    new ColorChange
                    {
                            Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe11ColorIndex")),
                            NewValue = sourceHelmet.Stripe11ColorIndex,
                            OldValue = helmet.Stripe11ColorIndex
                    },
                    new ColorChange
                    {
                            Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe12ColorIndex")),
                            NewValue = sourceHelmet.Stripe12ColorIndex,
                            OldValue = helmet.Stripe12ColorIndex
                    },
                    new ColorChange
                    {
                            Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe13ColorIndex")),
                            NewValue = sourceHelmet.Stripe13ColorIndex,
                            OldValue = helmet.Stripe13ColorIndex
                    }
                };
        }

        /// <summary>
        /// Paste is enabled once any helmet has been copied, because the clipboard helmet is only
        /// created on the first copy.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return App.ClipboardHelmet != null;
        }
    }
}
