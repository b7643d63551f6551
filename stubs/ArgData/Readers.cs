// Stand-in for the ArgData game-data library (not available from any registry): readers for the
// sections of the stand-in GP.EXE layout described in GpExeFile.cs.
using System;
using System.Collections.Generic;
using ArgData.Entities;
using L = ArgData.GpExeLayout;

namespace ArgData
{
    public class CarColorReader
    {
        private readonly GpExeFile _exe;
        private CarColorReader(GpExeFile exe) { _exe = exe; }
        public static CarColorReader For(GpExeFile exeFile) { return new CarColorReader(exeFile); }

        public IList<Car> ReadCarColors()
        {
            var data = ExeBytes.Read(_exe, L.CarColors, L.CarCount * L.CarBytes);
            var cars = new List<Car>(L.CarCount);
            for (int i = 0; i < L.CarCount; i++) cars.Add(new Car(Slice(data, i * L.CarBytes, L.CarBytes)));
            return cars;
        }

        internal static byte[] Slice(byte[] data, int offset, int count)
        {
            var result = new byte[count];
            Array.Copy(data, offset, result, 0, count);
            return result;
        }
    }

    public class PitCrewColorReader
    {
        private readonly GpExeFile _exe;
        private PitCrewColorReader(GpExeFile exe) { _exe = exe; }
        public static PitCrewColorReader For(GpExeFile exeFile) { return new PitCrewColorReader(exeFile); }

        public IList<PitCrew> ReadPitCrewColors()
        {
            var data = ExeBytes.Read(_exe, L.PitCrewColors, L.CarCount * L.PitCrewBytes);
            var crews = new List<PitCrew>(L.CarCount);
            for (int i = 0; i < L.CarCount; i++)
                crews.Add(new PitCrew(CarColorReader.Slice(data, i * L.PitCrewBytes, L.PitCrewBytes)));
            return crews;
        }
    }

    public class TeamHorsepowerReader
    {
        private readonly GpExeFile _exe;
        private TeamHorsepowerReader(GpExeFile exe) { _exe = exe; }
        public static TeamHorsepowerReader For(GpExeFile exeFile) { return new TeamHorsepowerReader(exeFile); }

        public int ReadTeamHorsepower(int teamIndex)
        {
            return ExeBytes.ReadUInt16(_exe, TeamOffset(teamIndex));
        }

        internal static int TeamOffset(int teamIndex)
        {
            if (teamIndex < 0 || teamIndex >= L.TeamCount)
                throw new ArgumentOutOfRangeException(nameof(teamIndex), "Team index must be 0..17.");
            return L.TeamHorsepower + teamIndex * 2;
        }
    }

    public class DriverNumberReader
    {
        private readonly GpExeFile _exe;
        private DriverNumberReader(GpExeFile exe) { _exe = exe; }
        public static DriverNumberReader For(GpExeFile exeFile) { return new DriverNumberReader(exeFile); }

        public DriverNumberList ReadDriverNumbers()
        {
            return DriverNumberList.FromBytes(ExeBytes.Read(_exe, L.DriverNumbers, L.DriverSlots));
        }
    }

    public class DriverPerformanceReader
    {
        private readonly GpExeFile _exe;
        private DriverPerformanceReader(GpExeFile exe) { _exe = exe; }
        public static DriverPerformanceReader For(GpExeFile exeFile) { return new DriverPerformanceReader(exeFile); }

        public DriverPerformanceList ReadRacePerformanceLevels()
        {
            return DriverPerformanceList.FromBytes(ExeBytes.Read(_exe, L.RacePerformance, L.DriverCount));
        }

        public DriverPerformanceList ReadQualifyingPerformanceLevels()
        {
            return DriverPerformanceList.FromBytes(ExeBytes.Read(_exe, L.QualifyingPerformance, L.DriverCount));
        }

        public int ReadGeneralGripLevel()
        {
            return ExeBytes.Read(_exe, L.GeneralGrip, 1)[0];
        }
    }

    public class HelmetColorReader
    {
        private readonly GpExeFile _exe;
        private HelmetColorReader(GpExeFile exe) { _exe = exe; }
        public static HelmetColorReader For(GpExeFile exeFile) { return new HelmetColorReader(exeFile); }

        public HelmetList ReadHelmetColors()
        {
            var data = ExeBytes.Read(_exe, L.HelmetColors, L.DriverCount * L.HelmetBytes);
            var helmets = new List<Helmet>(L.DriverCount);
            for (int i = 0; i < L.DriverCount; i++)
                helmets.Add(new Helmet(CarColorReader.Slice(data, i * L.HelmetBytes, L.HelmetBytes)));
            return new HelmetList(helmets);
        }
    }

    public class PlayerHorsepowerReader
    {
        private readonly GpExeFile _exe;
        private PlayerHorsepowerReader(GpExeFile exe) { _exe = exe; }
        public static PlayerHorsepowerReader For(GpExeFile exeFile) { return new PlayerHorsepowerReader(exeFile); }

        public int ReadPlayerHorsepower() { return ExeBytes.ReadUInt16(_exe, L.PlayerHorsepower); }
    }

    public class WetWeatherSettingsReader
    {
        private readonly GpExeFile _exe;
        private WetWeatherSettingsReader(GpExeFile exe) { _exe = exe; }
        public static WetWeatherSettingsReader For(GpExeFile exeFile) { return new WetWeatherSettingsReader(exeFile); }

        public WetWeatherSettings ReadSettings()
        {
            var data = ExeBytes.Read(_exe, L.WetWeather, 2);
            return new WetWeatherSettings { ChanceOfRain = data[0], RainAtFirstTrack = data[1] != 0 };
        }
    }

    public class PointsSystemReader
    {
        private readonly GpExeFile _exe;
        private PointsSystemReader(GpExeFile exe) { _exe = exe; }
        public static PointsSystemReader For(GpExeFile exeFile) { return new PointsSystemReader(exeFile); }

        public PointsSystem Read()
        {
            var result = new PointsSystem();
            Array.Copy(ExeBytes.Read(_exe, L.PointsSystem, L.PointsCount), result.Points, L.PointsCount);
            return result;
        }
    }

    public class DamageSettingsReader
    {
        private readonly GpExeFile _exe;
        private DamageSettingsReader(GpExeFile exe) { _exe = exe; }
        public static DamageSettingsReader For(GpExeFile exeFile) { return new DamageSettingsReader(exeFile); }

        public DamageSettings Read()
        {
            var d = ExeBytes.Read(_exe, L.DamageSettings, L.DamageBytes);
            return new DamageSettings
            {
                RetireAfterHittingWall = ReadInt16(d, 0),
                RetireAfterHittingOtherCar = ReadInt16(d, 2),
                DamageAfterHittingWall = ReadInt16(d, 4),
                DamageAfterHittingOtherCar = ReadInt16(d, 6),
                YellowFlagsForStationaryCarsAfterSeconds = d[8],
                RetiredCarsRemovedAfterSeconds = d[9]
            };
        }

        private static short ReadInt16(byte[] d, int i) { return (short)(d[i] | (d[i + 1] << 8)); }
    }
}
