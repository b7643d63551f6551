/*
 * Holds the championship points for each of 26 finishing positions, one byte per place. CarSetFile
 * creates an empty instance, and Mapper.MapPointsSystemViewModelToCarSet fills that same instance
 * in place before serialization.
 */
namespace ArgEditor.Features.Persistence.Common.CarSets
{
    public class CarSetPointsSystem
    {
        /// <summary>
        /// A byte limits each award to the range 0–255, so no value above 255 can be stored here.
        /// Every position starts at 0 until the mapper writes it.
        /// </summary>
        public byte PointsFor1st { get; set; }
        public byte PointsFor2nd { get; set; }
        public byte PointsFor3rd { get; set; }
        public byte PointsFor4th { get; set; }
        public byte PointsFor5th { get; set; }
        public byte PointsFor6th { get; set; }
        public byte PointsFor7th { get; set; }
        public byte PointsFor8th { get; set; }
        public byte PointsFor9th { get; set; }
        public byte PointsFor10th { get; set; }
        public byte PointsFor11th { get; set; }
        public byte PointsFor12th { get; set; }
        public byte PointsFor13th { get; set; }
        public byte PointsFor14th { get; set; }
        public byte PointsFor15th { get; set; }
        public byte PointsFor16th { get; set; }
        public byte PointsFor17th { get; set; }
        public byte PointsFor18th { get; set; }
        public byte PointsFor19th { get; set; }
        public byte PointsFor20th { get; set; }
        public byte PointsFor21st { get; set; }
        public byte PointsFor22nd { get; set; }
        public byte PointsFor23rd { get; set; }
        public byte PointsFor24th { get; set; }
        public byte PointsFor25th { get; set; }
        public byte PointsFor26th { get; set; }
    }
}
