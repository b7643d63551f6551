/*
 * Pairs a TrackTypeValue with the text shown for it, for use as a selectable list item.
 */
namespace ArgEditor.Features.CarSet
{
    public class TrackType
    {
        public TrackType(string displayValue, TrackTypeValue value)
        {
            DisplayValue = displayValue;
            Value = value;
        }
        public TrackTypeValue Value { get; set; }
        public string DisplayValue { get; set; }
    }
}
