/*
 * Holds five byte colour values for a team's pit crew, stored in CarSetTeam.PitCrewColors.
 */
namespace ArgEditor.Features.Persistence.Common.CarSets
{
    public class CarSetPitCrewColors
    {
        public byte ShirtPrimary { get; set; }
        public byte ShirtSecondary { get; set; }
        public byte PantsPrimary { get; set; }
        public byte PantsSecondary { get; set; }
        public byte Socks { get; set; }
    }
}
