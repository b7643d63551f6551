// Stand-in for the ArgData game-data library (not available from any registry): writers that
// patch the sections of the stand-in GP.EXE layout described in GpExeFile.cs.
using System;
using System.Collections.Generic;
using System.Text;
using ArgData.Entities;
using L = ArgData.GpExeLayout;

namespace ArgData
{
    public class CarColorWriter
    {
        private readonly GpExeFile _exe;
        private CarColorWriter(GpExeFile exe) { _exe = exe; }
        public static CarColorWriter For(GpExeFile exeFile) { return new CarColorWriter(exeFile); }

        // Writes the first 18 cars.
        public void WriteCarColors(IList<Car> cars)
        {
            ExeBytes.Write(_exe, L.CarColors, Concat(cars, L.CarCount, L.CarBytes, c => c.ToBytes(), nameof(cars)));
        }

        // Joins the ToBytes() of the first `count` items into one block.
        internal static byte[] Concat<T>(IList<T> items, int count, int size, Func<T, byte[]> toBytes, string name)
            where T : class
        {
            if (items == null) throw new ArgumentNullException(name);
            if (items.Count < count) throw new ArgumentException("Expected at least " + count + " items.", name);
            var result = new byte[count * size];
            for (int i = 0; i < count; i++)
            {
                if (items[i] == null) throw new ArgumentException("Item " + i + " is null.", name);
                Array.Copy(toBytes(items[i]), 0, result, i * size, size);
            }
            return result;
        }
    }

    public class PitCrewColorWriter
    {
        private readonly GpExeFile _exe;
        private PitCrewColorWriter(GpExeFile exe) { _exe = exe; }
        public static PitCrewColorWriter For(GpExeFile exeFile) { return new PitCrewColorWriter(exeFile); }

        // Writes the first 18 pit crews.
        public void WritePitCrewColors(IList<PitCrew> pitCrews)
        {
            ExeBytes.Write(_exe, L.PitCrewColors,
                CarColorWriter.Concat(pitCrews, L.CarCount, L.PitCrewBytes, p => p.ToBytes(), nameof(pitCrews)));
        }
    }

    public class TeamHorsepowerWriter
    {
        private readonly GpExeFile _exe;
        private TeamHorsepowerWriter(GpExeFile exe) { _exe = exe; }
        public static TeamHorsepowerWriter For(GpExeFile exeFile) { return new TeamHorsepowerWriter(exeFile); }

        public void WriteTeamHorsepower(int teamIndex, int horsepower)
        {
            ExeBytes.WriteUInt16(_exe, TeamHorsepowerReader.TeamOffset(teamIndex), horsepower);
        }
    }

    public class DriverNumberWriter
    {
        private readonly GpExeFile _exe;
        private DriverNumberWriter(GpExeFile exe) { _exe = exe; }
        public static DriverNumberWriter For(GpExeFile exeFile) { return new DriverNumberWriter(exeFile); }

        public void WriteDriverNumbers(DriverNumberList driverNumbers)
        {
            if (driverNumbers == null) throw new ArgumentNullException(nameof(driverNumbers));
            ExeBytes.Write(_exe, L.DriverNumbers, driverNumbers.ToBytes());
        }
    }

    public class DriverPerformanceWriter
    {
        private readonly GpExeFile _exe;
        private DriverPerformanceWriter(GpExeFile exe) { _exe = exe; }
        public static DriverPerformanceWriter For(GpExeFile exeFile) { return new DriverPerformanceWriter(exeFile); }

        public void WriteRacePerformanceLevels(DriverPerformanceList levels) { WriteList(L.RacePerformance, levels); }

        public void WriteQualifyingPerformanceLevels(DriverPerformanceList levels) { WriteList(L.QualifyingPerformance, levels); }

        public void WriteGeneralGripLevel(int level)
        {
            if (level < 0 || level > byte.MaxValue)
                throw new ArgumentOutOfRangeException(nameof(level), "Grip level must be 0..255.");
            ExeBytes.Write(_exe, L.GeneralGrip, new[] { (byte)level });
        }

        private void WriteList(int offset, DriverPerformanceList levels)
        {
            if (levels == null) throw new ArgumentNullException(nameof(levels));
            ExeBytes.Write(_exe, offset, levels.ToBytes());
        }
    }

    public class HelmetColorWriter
    {
        private readonly GpExeFile _exe;
        private HelmetColorWriter(GpExeFile exe) { _exe = exe; }
        public static HelmetColorWriter For(GpExeFile exeFile) { return new HelmetColorWriter(exeFile); }

        public void WriteHelmetColors(HelmetList helmets)
        {
            if (helmets == null) throw new ArgumentNullException(nameof(helmets));
            var list = new List<Helmet>(helmets);
            ExeBytes.Write(_exe, L.HelmetColors,
                CarColorWriter.Concat(list, L.DriverCount, L.HelmetBytes, h => h.ToBytes(), nameof(helmets)));
        }
    }

    public class PlayerHorsepowerWriter
    {
        private readonly GpExeFile _exe;
        private PlayerHorsepowerWriter(GpExeFile exe) { _exe = exe; }
        public static PlayerHorsepowerWriter For(GpExeFile exeFile) { return new PlayerHorsepowerWriter(exeFile); }

        public void WritePlayerHorsepower(int horsepower) { ExeBytes.WriteUInt16(_exe, L.PlayerHorsepower, horsepower); }
    }

    public class WetWeatherSettingsWriter
    {
        private readonly GpExeFile _exe;
        private WetWeatherSettingsWriter(GpExeFile exe) { _exe = exe; }
        public static WetWeatherSettingsWriter For(GpExeFile exeFile) { return new WetWeatherSettingsWriter(exeFile); }

        public void WriteSettings(WetWeatherSettings settings)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings));
            ExeBytes.Write(_exe, L.WetWeather, new[] { settings.ChanceOfRain, (byte)(settings.RainAtFirstTrack ? 1 : 0) });
        }
    }

    public class PointsSystemWriter
    {
        private readonly GpExeFile _exe;
        private PointsSystemWriter(GpExeFile exe) { _exe = exe; }
        public static PointsSystemWriter For(GpExeFile exeFile) { return new PointsSystemWriter(exeFile); }

        public void Write(PointsSystem pointsSystem)
        {
            if (pointsSystem == null) throw new ArgumentNullException(nameof(pointsSystem));
            ExeBytes.Write(_exe, L.PointsSystem, pointsSystem.Points);
        }
    }

    public class DamageSettingsWriter
    {
        private readonly GpExeFile _exe;
        private DamageSettingsWriter(GpExeFile exe) { _exe = exe; }
        public static DamageSettingsWriter For(GpExeFile exeFile) { return new DamageSettingsWriter(exeFile); }

        public void Write(DamageSettings settings)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings));
            var d = new byte[L.DamageBytes];
            Put(d, 0, settings.RetireAfterHittingWall);
            Put(d, 2, settings.RetireAfterHittingOtherCar);
            Put(d, 4, settings.DamageAfterHittingWall);
            Put(d, 6, settings.DamageAfterHittingOtherCar);
            d[8] = settings.YellowFlagsForStationaryCarsAfterSeconds;
            d[9] = settings.RetiredCarsRemovedAfterSeconds;
            ExeBytes.Write(_exe, L.DamageSettings, d);
        }

        private static void Put(byte[] d, int i, short value) { d[i] = (byte)value; d[i + 1] = (byte)(value >> 8); }
    }

    public class NameFileAutoLoadWriter
    {
        private readonly GpExeFile _exe;
        private NameFileAutoLoadWriter(GpExeFile exe) { _exe = exe; }
        public static NameFileAutoLoadWriter For(GpExeFile exeFile) { return new NameFileAutoLoadWriter(exeFile); }

        // The game loads this name file (a name beside GP.EXE) when it starts.
        public void WriteNameFile(string fileName)
        {
            var name = Encoding.ASCII.GetBytes(fileName ?? string.Empty);
            if (name.Length >= L.NameFileAutoLoadBytes) throw new ArgumentException("Name file name too long.", nameof(fileName));
            var d = new byte[L.NameFileAutoLoadBytes];
            d[0] = (byte)name.Length;
            Array.Copy(name, 0, d, 1, name.Length);
            ExeBytes.Write(_exe, L.NameFileAutoLoad, d);
        }
    }
}
