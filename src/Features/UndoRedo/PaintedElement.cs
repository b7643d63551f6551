/*
 * Identifies which element a paint action applied to for undo and redo.
 */
namespace ArgEditor.Features.UndoRedo
{
    public enum PaintedElement { Car, PitCrew, Helmet }
}
