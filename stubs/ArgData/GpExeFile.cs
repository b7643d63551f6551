// Stand-in for the ArgData game-data library (not available from any registry): GpExeFile and
// the shared byte-patching helper used by all GP.EXE readers and writers.
//
// GP.EXE layout used by THIS STAND-IN ONLY (its own invented layout, not the real game's):
//   file length: exactly 4096 bytes (GpExeFile.FileLength)
//   0x0000  8 bytes  ASCII signature "ARGEXE01" (GpExeFile.Signature)
//   0x0010  234 bytes car colours, 18 cars x 13 bytes (Car.ToBytes order)
//   0x0100   90 bytes pit crew colours, 18 x 5 bytes (PitCrew.ToBytes order)
//   0x0160   36 bytes team horsepower, 18 x uint16 little endian
//   0x0190   40 bytes driver numbers, slot i = number of the driver in car slot i (0 = empty)
//   0x01C0   40 bytes race performance levels, index = driver number - 1
//   0x01F0   40 bytes qualifying performance levels, index = driver number - 1
//   0x0220    1 byte  general grip level
//   0x0230  600 bytes helmet colours, 40 x 15 bytes (Helmet.ToBytes order), driver numbers 1..40
//   0x0490    2 bytes player horsepower, uint16 little endian
//   0x04A0    2 bytes wet weather: chance of rain, rain at first track (0/1)
//   0x04B0   26 bytes points system (index 0 = points for 1st place)
//   0x04D0   10 bytes damage settings: 4 x int16 LE (retire wall, retire car, damage wall,
//                    damage car), then yellow-flag seconds, retired-cars-removed seconds
//   0x0500   64 bytes name file loaded at start: length byte, then ASCII file name (0 = none)
//   everything else: zero / unused
using System;
using System.IO;
using System.Text;

namespace ArgData
{
    public class GpExeFile
    {
        public const int FileLength = 4096;
        public static readonly byte[] Signature = Encoding.ASCII.GetBytes("ARGEXE01");

        public string ExePath { get; }

        private GpExeFile(string path)
        {
            ExePath = path;
        }

        public static GpExeFile At(string path)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            if (!File.Exists(path)) throw new FileNotFoundException("GP.EXE file not found.", path);

            var info = new FileInfo(path);
            if (info.Length != FileLength)
                throw new InvalidDataException("Not a GP.EXE file of the expected length: " + path);

            var head = new byte[Signature.Length];
            using (var stream = File.OpenRead(path))
            {
                if (stream.Read(head, 0, head.Length) != head.Length)
                    throw new InvalidDataException("GP.EXE file too short: " + path);
            }
            for (int i = 0; i < head.Length; i++)
                if (head[i] != Signature[i])
                    throw new InvalidDataException("GP.EXE signature not found: " + path);

            return new GpExeFile(path);
        }
    }

    // Section offsets of the stand-in layout (see top comment).
    internal static class GpExeLayout
    {
        public const int CarColors = 0x0010, CarCount = 18, CarBytes = 13;
        public const int PitCrewColors = 0x0100, PitCrewBytes = 5;
        public const int TeamHorsepower = 0x0160, TeamCount = 18;
        public const int DriverNumbers = 0x0190, DriverSlots = 40;
        public const int RacePerformance = 0x01C0, QualifyingPerformance = 0x01F0, DriverCount = 40;
        public const int GeneralGrip = 0x0220;
        public const int HelmetColors = 0x0230, HelmetBytes = 15;
        public const int PlayerHorsepower = 0x0490;
        public const int WetWeather = 0x04A0;
        public const int PointsSystem = 0x04B0, PointsCount = 26;
        public const int DamageSettings = 0x04D0, DamageBytes = 10;
        public const int NameFileAutoLoad = 0x0500, NameFileAutoLoadBytes = 64;
    }

    // Whole-file read / patch / write helper shared by every reader and writer.
    internal static class ExeBytes
    {
        public static byte[] Read(GpExeFile exe, int offset, int count)
        {
            var all = File.ReadAllBytes(Check(exe).ExePath);
            if (offset + count > all.Length)
                throw new InvalidDataException("GP.EXE file is shorter than expected.");
            var result = new byte[count];
            Array.Copy(all, offset, result, 0, count);
            return result;
        }

        public static void Write(GpExeFile exe, int offset, byte[] data)
        {
            var all = File.ReadAllBytes(Check(exe).ExePath);
            if (offset + data.Length > all.Length)
                throw new InvalidDataException("GP.EXE file is shorter than expected.");
            Array.Copy(data, 0, all, offset, data.Length);
            File.WriteAllBytes(exe.ExePath, all);
        }

        public static int ReadUInt16(GpExeFile exe, int offset)
        {
            var b = Read(exe, offset, 2);
            return b[0] | (b[1] << 8);
        }

        public static void WriteUInt16(GpExeFile exe, int offset, int value)
        {
            if (value < 0 || value > ushort.MaxValue)
                throw new ArgumentOutOfRangeException(nameof(value), "Value must fit in 16 bits (0..65535).");
            Write(exe, offset, new[] { (byte)value, (byte)(value >> 8) });
        }

        private static GpExeFile Check(GpExeFile exe)
        {
            if (exe == null) throw new ArgumentNullException("exeFile");
            return exe;
        }
    }
}
