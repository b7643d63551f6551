/*
 * Keeps colour edits as batches of ColorChange records on two stacks. ProcessColorChangeStacks
 * takes the newest batch off one stack, restores each recorded old value through reflection, and
 * pushes the batch with old and new values swapped onto the other stack. The same call therefore
 * serves undo (undo stack to redo stack) and redo (the reverse).
 */
using System.Collections.Generic;
using System.Reflection;

namespace ArgEditor.Features.UndoRedo
{
    public static class UndoRedoService
    {
        /// <summary>
        /// Stack.Pop throws InvalidOperationException on an empty stack, so callers must ensure
        /// popStack has a batch. For example, a change with OldValue 5 and NewValue 9 sets the
        /// property to 5 and pushes OldValue 9, NewValue 5, which a later call turns back into 9.
        /// </summary>
        public static void ProcessColorChangeStacks(
            object viewModel, Stack<ColorChangeList> popStack, Stack<ColorChangeList> pushStack)
        {
            var colorChanges = popStack.Pop();
            var reverseColorChanges = new ColorChangeList();

            foreach (var colorChange in colorChanges)
            {
                colorChange.Property.SetValue(viewModel, colorChange.OldValue);
                var reverseColorChange = new ColorChange
                                             {
                                                 NewValue = colorChange.OldValue,
                                                 OldValue = colorChange.NewValue,
                                                 Property = colorChange.Property,
                                                 PaintedElement = colorChange.PaintedElement
                                             };
                reverseColorChanges.Add(reverseColorChange);
            }
            pushStack.Push(reverseColorChanges);
        }
    }

    /// <summary>
    /// Supports only adding and enumerating; changes enumerate in the order they were added.
    /// </summary>
    public class ColorChangeList : IEnumerable<ColorChange>
    {
        private readonly List<ColorChange> _colorChanges;

        public ColorChangeList()
        {
            _colorChanges = new List<ColorChange>();
        }

        public void Add(ColorChange change)
        {
            _colorChanges.Add(change);
        }

        public IEnumerator<ColorChange> GetEnumerator()
        {
            return _colorChanges.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ColorChange
    {
        public byte OldValue { get; set; }
        public byte NewValue { get; set; }
        public ColorPropertyWrapper Property { get; set; }
        public PaintedElement PaintedElement { get; set; }
    }

    public class ColorPropertyWrapper
    {
        private readonly PropertyInfo _propertyInfo;

        public ColorPropertyWrapper(PropertyInfo propertyInfo)
        {
            _propertyInfo = propertyInfo;
        }

        public byte GetValue(object viewModel)
        {
            // The unboxing cast requires the property to be of type byte, or it throws
            // InvalidCastException; viewModel must be an object that has this property.
            return (byte)_propertyInfo.GetValue(viewModel, null);
        }

        public void SetValue(object viewModel, byte value)
        {
            _propertyInfo.SetValue(viewModel, value, null);
        }
    }
}
