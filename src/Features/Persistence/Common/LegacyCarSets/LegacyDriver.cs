/*
 * Legacy driver record that uses int fields and a raw byte array for helmet colours instead of
 * named properties.
 */
namespace ArgEditor.Features.Persistence.Common.LegacyCarSets
{
    public class LegacyDriver
    {
        public int Number { get; set; }

        public string Name { get; set; }

        public int RacePerformance { get; set; }
        public int QualifyingPerformance { get; set; }

        public byte[] HelmetColors { get; set; }
    }
}
