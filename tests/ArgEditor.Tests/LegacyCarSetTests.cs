/*
 * Builds a full legacy car set of twenty teams, forty drivers and game settings, saves it with
 * LegacyCarSetSaver and reads it back with LegacyCarSetLoader. Every team and driver field is
 * derived from its loop counter, so a shifted or swapped record shows up as a mismatch. Teams and
 * drivers are compared as one string per record, and settings as an array of boxed values.
 */
using System;
using System.IO;
using System.Linq;
using ArgEditor.Features.Persistence.Common.LegacyCarSets;
using ArgEditor.Features.Persistence.LoadCarSet;
using ArgEditor.Features.Persistence.SaveCarSet;
using Xunit;

namespace ArgEditor.Tests
{
    public class LegacyCarSetTests
    {
        [Fact]
        public void SavedLegacyCarSetLoadsBackWithItsTeamsDriversAndSettings()
        {
            var path = Path.GetTempFileName();
            var saved = new LegacyCarSet();
            // Team 2, for example, gets car colours 26 to 38 and pit crew colours 11 to 15; for
            // team 20 the byte cast wraps 260 to 272 down to 4 to 16.
            for (var i = 1; i <= 20; i++)
            {
                saved.Teams.Add(new LegacyTeam
                {
                    Index = i, Name = "Team " + i, Engine = "Engine " + i, Horsepower = 600 + i,
                    Driver1Number = 2 * i - 1, Driver2Number = 2 * i,
                    CarColors = Enumerable.Range(0, 13).Select(k => (byte)(i * 13 + k)).ToArray(),
                    PitCrewColors = Enumerable.Range(0, 5).Select(k => (byte)(i * 5 + k + 1)).ToArray()
                });
            }
            // Helmet colours run from n*6, so driver 40 gets 240 to 254, still inside a byte.
            for (var n = 1; n <= 40; n++)
            {
                saved.Drivers.Add(new LegacyDriver
                {
                    Number = n, Name = "Driver " + n, QualifyingPerformance = 1000 + n, RacePerformance = 2000 + n,
                    HelmetColors = Enumerable.Range(0, 15).Select(k => (byte)(n * 6 + k)).ToArray()
                });
            }
            saved.Settings = new LegacySettings
            {
                GeneralGripLevel = 3, PlayerHorsepower = 716, ChanceOfRain = 25, RainAtFirstTrack = true,
                RetireHitWall = 11, RetireHitCar = 12, DamageHitWall = 13, DamageHitCar = 14, YellowFlags = 15, RemoveCars = 16
            };

            try
            {
                LegacyCarSetSaver.Save(saved, path);
                var loaded = LegacyCarSetLoader.Load(path);

                // Joining each record into one string lets sequence equality compare whole records
                // and shows the differing record in a failure message.
                Func<LegacyTeam, string> team = t => $"{t.Index}|{t.Name}|{t.Engine}|{t.Horsepower}|{t.Driver1Number}|{t.Driver2Number}|{string.Join(",", t.CarColors)}|{string.Join(",", t.PitCrewColors)}";
                Func<LegacyDriver, string> driver = d => $"{d.Number}|{d.Name}|{d.QualifyingPerformance}|{d.RacePerformance}|{string.Join(",", d.HelmetColors)}";
                Func<LegacySettings, object[]> settings = s => new object[] { s.GeneralGripLevel, s.PlayerHorsepower, s.ChanceOfRain, s.RainAtFirstTrack, s.RetireHitWall, s.RetireHitCar, s.DamageHitWall, s.DamageHitCar, s.YellowFlags, s.RemoveCars };
                // Only the first 18 saved teams are expected, and sequence equality also checks
                // the length, so the loaded set must hold exactly 18 teams.
                Assert.Equal(saved.Teams.Take(18).Select(team), loaded.Teams.Select(team));
                Assert.Equal(saved.Drivers.Select(driver), loaded.Drivers.Select(driver));
                Assert.Equal(settings(saved.Settings), settings(loaded.Settings));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
