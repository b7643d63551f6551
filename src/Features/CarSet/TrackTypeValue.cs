/*
 * Track speed categories, with explicit numeric values starting at Medium.
 */
namespace ArgEditor.Features.CarSet
{
    public enum TrackTypeValue
    {
        Medium = 0,
        Slow = 1,
        Fast = 2
    }
}
