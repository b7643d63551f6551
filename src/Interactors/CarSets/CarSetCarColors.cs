/*
 * Holds one byte colour index per painted car part for the JSON car-set file. CarSetSaver fills it
 * from a team's car, and Json.NET writes each value under its property name, so each index ranges
 * from 0 to 255.
 */
namespace ArgEditor.Interactors.CarSets
{
    public class CarSetCarColors
    {
        public byte EngineCover { get; set; }
        public byte CockpitFront { get; set; }
        public byte FrontWingEndplate { get; set; }
        public byte RearWingSide { get; set; }
        public byte NoseSide { get; set; }
        public byte Sidepod { get; set; }
        public byte FrontAndRearWing { get; set; }
        public byte NoseTop { get; set; }
        public byte NoseAngle { get; set; }
        public byte CockpitSide { get; set; }
        public byte EngineCoverSide { get; set; }
        public byte EngineCoverRear { get; set; }
        public byte SidepodTop { get; set; }
    }
}
