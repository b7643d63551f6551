/*
 * Reads a car set stored in a line-based text format and copies it into the main view model. Load
 * finds each section header such as [Teams] by exact line match, then parses a fixed number of
 * following lines of the form key=value,value. Team and driver rows become LegacyTeam and
 * LegacyDriver objects, and colour rows are attached to them by index or number, so [Teams] and
 * [Drivers] must be parsed before their colour sections. Single settings are found anywhere in the
 * file by key. IntoViewModel then clears driver names and numbers and maps teams by position,
 * drivers by number and settings one by one.
 */
using System;
using System.IO;
using System.Linq;

using ArgData.Entities;

using ArgEditor.Features.Main;
using ArgEditor.Features.Persistence.Common.LegacyCarSets;
using ArgEditor.Mappers;

namespace ArgEditor.Features.Persistence.LoadCarSet
{
    public static class LegacyCarSetLoader
    {
        /// <summary>
        /// Throws on malformed input rather than skipping it. A missing header makes
        /// FindLineMatching return -1, so lines[-1] is read and throws; a non-numeric key or value
        /// makes Convert.ToInt32 or byte.Parse throw.
        /// </summary>
        public static LegacyCarSet Load(string path)
        {
            var legacyCarSet = new LegacyCarSet();

            var lines = File.ReadAllLines(path);
            
            #region Teams

            var teamsIndex = FindLineMatching(lines, "[Teams]");
            // The inclusive bound reads TeamCountSupported + 1 lines after the header and skips
            // any whose index is above TeamCountSupported. Every line read must start with a
            // number, so a section with fewer lines reaches the next header or a blank line and
            // throws.
            for (var i = teamsIndex; i <= teamsIndex + ArgEditorConstants.TeamCountSupported; i++)
            {
                var line = lines[i];
                var teamIndex = Convert.ToInt32(line.Split('=')[0]);
                if (teamIndex > ArgEditorConstants.TeamCountSupported)
                {
                    continue;
                }
                
                var team = new LegacyTeam() { Index = Convert.ToInt32(line.Split('=')[0]) };
                // The text after the first '=' is split by commas into name, engine, horsepower,
                // driver 1 number and driver 2 number.
                var words = line.Split('=')[1].Split(',');

                team.Name = words[0];
                team.Engine = words[1];
                team.Horsepower = Convert.ToInt32(words[2]);
                team.Driver1Number = Convert.ToInt32(words[3]);
                team.Driver2Number = Convert.ToInt32(words[4]);

                legacyCarSet.Teams.Add(team);
            }

            #endregion

            #region CarColors

            var carColorsIndex = FindLineMatching(lines, "[CarColours]");
            for (var i = carColorsIndex; i <= carColorsIndex + ArgEditorConstants.TeamCountSupported; i++)
            {
                var line = lines[i];
                var teamIndex = Convert.ToInt32(line.Split('=')[0]);
                if (teamIndex > ArgEditorConstants.TeamCountSupported)
                {
                    continue;
                }
                
                // Colour rows attach to teams already parsed, matched by Index. A row for an index
                // with no team gives null, and the assignment below then throws
                // NullReferenceException.
                var team = legacyCarSet.Teams.FirstOrDefault(t => t.Index == teamIndex);
                // Each comma-separated value must parse as a byte from 0 to 255; the array is as
                // long as the row.
                var colors = line.Split('=')[1].Split(',').Select(byte.Parse).ToArray();
                team.CarColors = colors;
            }

            #endregion

            #region PitCrewColors

            var pitColorsIndex = FindLineMatching(lines, "[PitColours]");
            for (var i = pitColorsIndex; i <= pitColorsIndex + ArgEditorConstants.TeamCountSupported; i++)
            {
                var line = lines[i];
                var teamIndex = Convert.ToInt32(line.Split('=')[0]);
                if (teamIndex > ArgEditorConstants.TeamCountSupported)
                {
                    continue;
                }
                
                var team = legacyCarSet.Teams.FirstOrDefault(t => t.Index == teamIndex);
                var colors = line.Split('=')[1].Split(',').Select(byte.Parse).ToArray();
                team.PitCrewColors = colors;
            }

            #endregion

            #region Drivers

            var driversIndex = FindLineMatching(lines, "[Drivers]");
            // This bound is exclusive: exactly DriverNumberMax lines are read after the header,
            // each as number=name,qualifying,race. Qualifying comes before race in the row.
            for (var i = driversIndex; i < driversIndex + ArgEditorConstants.DriverNumberMax; i++)
            {
                var line = lines[i];
                var driver = new LegacyDriver() { Number = Convert.ToInt32(line.Split('=')[0]) };
                if (driver.Number > ArgEditorConstants.DriverNumberMax)
                {
                    continue;
                }

                var words = line.Split('=')[1].Split(',');

                driver.Name = words[0];
                driver.QualifyingPerformance = Convert.ToInt32(words[1]);
                driver.RacePerformance = Convert.ToInt32(words[2]);

                legacyCarSet.Drivers.Add(driver);
            }

            #endregion

            #region HelmetColors

            var helmetColorsIndex = FindLineMatching(lines, "[HelmetColours]");
            for (var i = helmetColorsIndex; i < helmetColorsIndex + ArgEditorConstants.DriverNumberMax; i++)
            {
                var line = lines[i];
                var driverNumber = Convert.ToInt32(line.Split('=')[0]);
                if (driverNumber > ArgEditorConstants.DriverNumberMax)
                {
                    continue;
                }
                
                // Matches helmet rows to drivers already parsed, by number, in the same way car
                // colours match teams.
                var driver = legacyCarSet.Drivers.FirstOrDefault(d => d.Number == driverNumber);
                var colors = line.Split('=')[1].Split(',').Select(byte.Parse).ToArray();
                driver.HelmetColors = colors;
            }

            #endregion

            #region Settings

            // A missing key gives -1, which the later steps handle setting by setting.
            legacyCarSet.Settings.GeneralGripLevel = GetValueForProperty(lines, "AIGrip");
            legacyCarSet.Settings.PlayerHorsepower = GetValueForProperty(lines, "HumanBHP");
            legacyCarSet.Settings.ChanceOfRain = GetValueForProperty(lines, "WetRace");
            // Convert.ToBoolean on an int gives false only for 0, so any other value, including
            // the -1 returned for a missing key, gives true.
            legacyCarSet.Settings.RainAtFirstTrack = Convert.ToBoolean(GetValueForProperty(lines, "WetRacePhoenix"));
            legacyCarSet.Settings.RetireHitWall = GetValueForProperty(lines, "Damage1");
            legacyCarSet.Settings.RetireHitCar = GetValueForProperty(lines, "Damage2");
            legacyCarSet.Settings.DamageHitWall = GetValueForProperty(lines, "Damage3");
            legacyCarSet.Settings.DamageHitCar = GetValueForProperty(lines, "Damage4");
            legacyCarSet.Settings.YellowFlags = GetValueForProperty(lines, "YellowFlag");
            legacyCarSet.Settings.RemoveCars = GetValueForProperty(lines, "RemoveCrashedCar");

            #endregion

            return legacyCarSet;
        }

        /// <summary>
        /// Returns the index of the line after the first exact match, which is the first data line,
        /// or -1 when there is none. The match is case-sensitive and does not ignore surrounding
        /// spaces.
        /// </summary>
        private static int FindLineMatching(string[] lines, string matching)
        {
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (line == matching)
                {
                    return i + 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Matches the first line that starts with the name plus '=', so "WetRace" does not pick up
        /// a WetRacePhoenix line. The value is the text between the first and second '=' parsed as
        /// an int, and -1 means the key was absent.
        /// </summary>
        private static int GetValueForProperty(string[] lines, string name)
        {
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (line.StartsWith(name + "="))
                {
                    return Convert.ToInt32(line.Split('=')[1]);
                }
            }
            return -1;
        }

        /// <summary>
        /// Teams are mapped by list position, so the kept team rows fill view-model teams 0 onward
        /// in file order.
        /// </summary>
        public static void IntoViewModel(MainViewModel mainViewModel, string path)
        {
            var legacyCarSet = Load(path);

            // Runs before the mapping, so any driver that no team row assigns is left with number
            // 0 and an empty name.
            ClearAll(mainViewModel);

            for (var i = 0; i < ArgEditorConstants.TeamCountSupported; i++)
            {
                var team = mainViewModel.Teams[i];
                var legacyTeam = legacyCarSet.Teams[i];
                
                team.Name = legacyTeam.Name;
                team.Engine = legacyTeam.Engine;
                team.Horsepower = legacyTeam.Horsepower;
                // A team with no driver on either seat gets a blank name and engine, while its
                // horsepower and colours still load.
                if (legacyTeam.Driver1Number == 0 && legacyTeam.Driver2Number == 0)
                {
                    team.Name = "";
                    team.Engine = "";
                }

                Mapper.MapDataCarToViewModelCar(new Car(legacyTeam.CarColors), team.Car);
                Mapper.MapDataPitCrewToViewModelPitCrew(new PitCrew(legacyTeam.PitCrewColors), team.PitCrew);

                // A driver number of 0 leaves that seat as ClearAll left it. A nonzero number with
                // no matching [Drivers] row gives null, and reading its HelmetColors then throws.
                if (legacyTeam.Driver1Number > 0)
                {
                    var driver = legacyCarSet.Drivers.FirstOrDefault(
                        d => d.Number == legacyTeam.Driver1Number);
                    Mapper.MapLegacyDriverToViewModelDriver(driver, team.Drivers[0]);
                    Mapper.MapDataHelmetToViewModelHelmet(new Helmet(driver.HelmetColors), team.Drivers[0].Helmet);
                }
                if (legacyTeam.Driver2Number > 0)
                {
                    var driver = legacyCarSet.Drivers.FirstOrDefault(
                        d => d.Number == legacyTeam.Driver2Number);
                    Mapper.MapLegacyDriverToViewModelDriver(driver, team.Drivers[1]);
                    Mapper.MapDataHelmetToViewModelHelmet(new Helmet(driver.HelmetColors), team.Drivers[1].Helmet);
                }
            }

            mainViewModel.PlayerHorsepower = legacyCarSet.Settings.PlayerHorsepower;
            mainViewModel.GeneralGripLevel = legacyCarSet.Settings.GeneralGripLevel;
            mainViewModel.ChanceOfRainPercent = legacyCarSet.Settings.ChanceOfRain;
            mainViewModel.RainAtFirstTrack = legacyCarSet.Settings.RainAtFirstTrack;
            // Damage values are converted to Int16 without a missing-key check, so a missing key
            // stores -1.
            mainViewModel.DamageSettings.RetireAfterHittingWall = Convert.ToInt16(legacyCarSet.Settings.RetireHitWall);
            mainViewModel.DamageSettings.RetireAfterHittingOtherCar = Convert.ToInt16(legacyCarSet.Settings.RetireHitCar);
            mainViewModel.DamageSettings.DamageAfterHittingWall = Convert.ToInt16(legacyCarSet.Settings.DamageHitWall);
            mainViewModel.DamageSettings.DamageAfterHittingOtherCar = Convert.ToInt16(legacyCarSet.Settings.DamageHitCar);
            // The yellow flag and removal times keep their current view-model value when the key
            // is missing (-1). Otherwise Convert.ToByte throws OverflowException for values above
            // 255.
            mainViewModel.DamageSettings.YellowFlagsAfterSeconds = legacyCarSet.Settings.YellowFlags < 0 ? mainViewModel.DamageSettings.YellowFlagsAfterSeconds : Convert.ToByte(legacyCarSet.Settings.YellowFlags);
            mainViewModel.DamageSettings.RemoveCarsAfterSeconds = legacyCarSet.Settings.RemoveCars < 0 ? mainViewModel.DamageSettings.RemoveCarsAfterSeconds : Convert.ToByte(legacyCarSet.Settings.RemoveCars);

            // Load reads no points data, so every import through this method resets the points
            // system to this preset.
            mainViewModel.PointsSystem.SetFrom1991To2002();
        }

        private static void ClearAll(MainViewModel viewModel)
        {
            foreach (var driver in viewModel.Drivers)
            {
                driver.Number = 0;
                driver.Name = "";
            }
        }
    }
}
