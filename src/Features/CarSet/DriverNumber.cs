/*
 * Pairs a byte driver number with its display text, as used for the number choice list.
 */
namespace ArgEditor.Features.CarSet
{
    public class DriverNumber
    {
        public DriverNumber(byte value, string displayValue)
        {
            Value = value; 
            DisplayValue = displayValue;
        }
        public byte Value { get; set; }
        public string DisplayValue { get; set; }
    }
}
