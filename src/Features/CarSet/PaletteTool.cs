/*
 * Lists the tool modes that are selectable while editing palette colors.
 */
namespace ArgEditor.Features.CarSet
{
    public enum PaletteTool
    {
        Paint = 0,
        PickupColor = 1,
        Darker = 2,
        Brighter = 3
    }
}
