/*
 * Holds one driver record for the .arged file. Number and grip levels are bytes capped at 255, and
 * helmet colours are a nested object. CarSetSaver sets HelmetColors and MenuImage after the base
 * driver mapping.
 */
namespace ArgEditor.Features.Persistence.Common.CarSets
{
    public class CarSetDriver
    {
        public byte Number
        {
            get; 
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public byte RaceGripLevel
        {
            get;
            set;
        }

        public byte QualifyingGripLevel
        {
            get;
            set;
        }

        public CarSetHelmetColors HelmetColors
        {
            get;
            set;
        }

        public string MenuImage
        {
            get;
            set;
        }
    }
}
