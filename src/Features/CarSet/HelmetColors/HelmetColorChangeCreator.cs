/*
 * Builds the undo record for pasting one helmet's colours over another: a ColorChangeList with one
 * ColorChange per colour index property of HelmetViewModel, pairing the value before the paste
 * with the value after. The list covers the visor, the visor surround and stripes 1 to 13, fifteen
 * entries in all. The caller pushes it onto the owning driver's undo stack before the helmet is
 * overwritten, and clears that driver's redo stack.
 */
using ArgEditor.Features.UndoRedo;

namespace ArgEditor.Features.CarSet.HelmetColors
{
    public static class HelmetColorChangeCreator
    {
        /// <summary>
        /// Both helmets are only read. currentHelmet must still hold its old colours when this is
        /// called, because OldValue is taken from it now, while updatedHelmet supplies NewValue.
        /// For example, a visor index of 3 pasted over 7 gives OldValue 7 and NewValue 3.
        /// </summary>
        public static ColorChangeList CreateColorChangeListForHelmetPasteOperation(HelmetViewModel currentHelmet, HelmetViewModel updatedHelmet)
        {
            // Entries follow the order visor, visor surround, then stripe 1 up to stripe 13. A
            // colour property left out of this list gets no undo record, so a new colour index on
            // HelmetViewModel needs its own entry here.
            return new ColorChangeList
            {
                new ColorChange
                {
                    // Each property is found by its name string through reflection.
                    // Type.GetProperty returns null when no public property has that name, so
                    // renaming a HelmetViewModel colour property means renaming its string here
                    // too. ColorPropertyWrapper wraps the resulting PropertyInfo for the undo
                    // stack.
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("VisorColorIndex")),
                    NewValue = updatedHelmet.VisorColorIndex,
                    OldValue = currentHelmet.VisorColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("VisorSurroundColorIndex")),
                    NewValue = updatedHelmet.VisorSurroundColorIndex,
                    OldValue = currentHelmet.VisorSurroundColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe1ColorIndex")),
                    NewValue = updatedHelmet.Stripe1ColorIndex,
                    OldValue = currentHelmet.Stripe1ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe2ColorIndex")),
                    NewValue = updatedHelmet.Stripe2ColorIndex,
                    OldValue = currentHelmet.Stripe2ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe3ColorIndex")),
                    NewValue = updatedHelmet.Stripe3ColorIndex,
                    OldValue = currentHelmet.Stripe3ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe4ColorIndex")),
                    NewValue = updatedHelmet.Stripe4ColorIndex,
                    OldValue = currentHelmet.Stripe4ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe5ColorIndex")),
                    NewValue = updatedHelmet.Stripe5ColorIndex,
                    OldValue = currentHelmet.Stripe5ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe6ColorIndex")),
                    NewValue = updatedHelmet.Stripe6ColorIndex,
                    OldValue = currentHelmet.Stripe6ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe7ColorIndex")),
                    NewValue = updatedHelmet.Stripe7ColorIndex,
                    OldValue = currentHelmet.Stripe7ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe8ColorIndex")),
                    NewValue = updatedHelmet.Stripe8ColorIndex,
                    OldValue = currentHelmet.Stripe8ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe9ColorIndex")),
                    NewValue = updatedHelmet.Stripe9ColorIndex,
                    OldValue = currentHelmet.Stripe9ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe10ColorIndex")),
                    NewValue = updatedHelmet.Stripe10ColorIndex,
                    OldValue = currentHelmet.Stripe10ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe11ColorIndex")),
                    NewValue = updatedHelmet.Stripe11ColorIndex,
                    OldValue = currentHelmet.Stripe11ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe12ColorIndex")),
                    NewValue = updatedHelmet.Stripe12ColorIndex,
                    OldValue = currentHelmet.Stripe12ColorIndex
                },
                new ColorChange
                {
                    Property = new ColorPropertyWrapper(typeof(HelmetViewModel).GetProperty("Stripe13ColorIndex")),
                    NewValue = updatedHelmet.Stripe13ColorIndex,
                    OldValue = currentHelmet.Stripe13ColorIndex
                }
            };
        }
    }
}
