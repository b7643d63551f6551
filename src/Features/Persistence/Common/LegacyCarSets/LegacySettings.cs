/*
 * Game-wide options for a legacy car set, held once in LegacyCarSet.Settings. All are plain ints
 * except the rain-at-first-track flag, and no ranges are checked here.
 */
namespace ArgEditor.Features.Persistence.Common.LegacyCarSets
{
    public class LegacySettings
    {
        public int GeneralGripLevel { get; set; }
        public int PlayerHorsepower { get; set; }
        public bool RainAtFirstTrack { get; set; }
        public int ChanceOfRain { get; set; }
        public int RetireHitWall { get; set; }
        public int RetireHitCar { get; set; }
        public int DamageHitWall { get; set; }
        public int DamageHitCar { get; set; }
        public int YellowFlags { get; set; }
        public int RemoveCars { get; set; }
    }
}
