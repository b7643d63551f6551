/*
 * One team as stored in the car-set JSON; CarSetSaver maps name, engine and horsepower first, then
 * sets the car and pit crew colours.
 */
using ArgEditor.Features.Persistence.Common.CarSets;

namespace ArgEditor.Interactors.CarSets
{
    public class CarSetTeam
    {
        public string Name { get; set; }
        public string Engine { get; set; }
        public int Horsepower { get; set; }
        public CarSetCarColors CarColors { get; set; }
        public CarSetPitCrewColors PitCrewColors { get; set; }
    }
}
