/*
 * Writes a car set in the legacy .1ed form that LegacyCarSetLoader reads: sections of
 * "index=values" lines for teams, car colours, pit crew colours, drivers and helmet colours, and
 * "name=value" game settings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArgEditor.Features.Persistence.Common.LegacyCarSets;

namespace ArgEditor.Features.Persistence.SaveCarSet
{
    public static class LegacyCarSetSaver
    {
        /// <summary>
        /// Builds every line in memory and writes them in one call, replacing any existing file at
        /// path. The sections always come in this order: teams, car colours, pit colours, drivers,
        /// helmet colours, settings.
        /// </summary>
        public static void Save(LegacyCarSet legacyCarSet, string path)
        {
            var lines = new List<string> { "[Teams]" };
            // Team lines are keyed by Index and driver lines by Number, and each colour section
            // repeats the same key. Team 1's car colour line therefore starts "1=", followed by
            // its colour bytes joined with commas.
            lines.AddRange(legacyCarSet.Teams.Select(t => $"{t.Index}={t.Name},{t.Engine},{t.Horsepower},{t.Driver1Number},{t.Driver2Number}"));

            lines.Add("[CarColours]");
            lines.AddRange(legacyCarSet.Teams.Select(t => $"{t.Index}={string.Join(",", t.CarColors)}"));

            lines.Add("[PitColours]");
            lines.AddRange(legacyCarSet.Teams.Select(t => $"{t.Index}={string.Join(",", t.PitCrewColors)}"));

            lines.Add("[Drivers]");
            lines.AddRange(legacyCarSet.Drivers.Select(d => $"{d.Number}={d.Name},{d.QualifyingPerformance},{d.RacePerformance}"));

            lines.Add("[HelmetColours]");
            lines.AddRange(legacyCarSet.Drivers.Select(d => $"{d.Number}={string.Join(",", d.HelmetColors)}"));

            var settings = legacyCarSet.Settings;
            lines.Add("[Settings]");
            lines.Add($"AIGrip={settings.GeneralGripLevel}");
            lines.Add($"HumanBHP={settings.PlayerHorsepower}");
            lines.Add($"WetRace={settings.ChanceOfRain}");
            // The bool is written as 1 or 0, never as True or False.
            lines.Add($"WetRacePhoenix={(settings.RainAtFirstTrack ? 1 : 0)}");
            // The four damage values go out in a fixed order as Damage1 to Damage4: retire after
            // hitting a wall, retire after hitting a car, damage after hitting a wall, damage
            // after hitting a car.
            lines.Add($"Damage1={settings.RetireHitWall}");
            lines.Add($"Damage2={settings.RetireHitCar}");
            lines.Add($"Damage3={settings.DamageHitWall}");
            lines.Add($"Damage4={settings.DamageHitCar}");
            lines.Add($"YellowFlag={settings.YellowFlags}");
            lines.Add($"RemoveCrashedCar={settings.RemoveCars}");

            File.WriteAllLines(path, lines);
        }
    }
}
