// Stand-in for the ArgData game-data library (not available from any registry): colour entities
// (car, pit crew, helmet), per-driver lists and the GP.EXE game-setting entities.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ArgData.Entities
{
    internal static class Bytes
    {
        public static byte[] Checked(byte[] data, int length, string name)
        {
            if (data == null) throw new ArgumentNullException(name);
            if (data.Length != length)
                throw new ArgumentException("Expected " + length + " bytes but got " + data.Length + ".", name);
            return data;
        }
    }

    public class Car
    {
        public const int ByteLength = 13;

        public byte EngineCover { get; set; }
        public byte CockpitFront { get; set; }
        public byte FrontWingEndplate { get; set; }
        public byte RearWingSide { get; set; }
        public byte NoseSide { get; set; }
        public byte Sidepod { get; set; }
        public byte FrontAndRearWing { get; set; }
        public byte NoseTop { get; set; }
        public byte NoseAngle { get; set; }
        public byte CockpitSide { get; set; }
        public byte EngineCoverSide { get; set; }
        public byte EngineCoverRear { get; set; }
        public byte SidepodTop { get; set; }

        public Car() { }

        public Car(byte[] colors)
        {
            var c = Bytes.Checked(colors, ByteLength, nameof(colors));
            EngineCover = c[0]; CockpitFront = c[1]; FrontWingEndplate = c[2]; RearWingSide = c[3];
            NoseSide = c[4]; Sidepod = c[5]; FrontAndRearWing = c[6]; NoseTop = c[7]; NoseAngle = c[8];
            CockpitSide = c[9]; EngineCoverSide = c[10]; EngineCoverRear = c[11]; SidepodTop = c[12];
        }

        public byte[] ToBytes()
        {
            return new[]
            {
                EngineCover, CockpitFront, FrontWingEndplate, RearWingSide, NoseSide, Sidepod,
                FrontAndRearWing, NoseTop, NoseAngle, CockpitSide, EngineCoverSide, EngineCoverRear, SidepodTop
            };
        }
    }

    public class PitCrew
    {
        public const int ByteLength = 5;

        public byte ShirtPrimary { get; set; }
        public byte ShirtSecondary { get; set; }
        public byte PantsPrimary { get; set; }
        public byte PantsSecondary { get; set; }
        public byte Socks { get; set; }

        public PitCrew() { }

        public PitCrew(byte[] colors)
        {
            var c = Bytes.Checked(colors, ByteLength, nameof(colors));
            ShirtPrimary = c[0]; ShirtSecondary = c[1]; PantsPrimary = c[2]; PantsSecondary = c[3]; Socks = c[4];
        }

        public byte[] ToBytes()
        {
            return new[] { ShirtPrimary, ShirtSecondary, PantsPrimary, PantsSecondary, Socks };
        }
    }

    public class Helmet
    {
        public const int ByteLength = 15;
        public const int StripeCount = 13;

        public byte Visor { get; set; }
        public byte VisorSurround { get; set; }
        public byte[] Stripes { get; } = new byte[StripeCount];

        public Helmet() { }

        // Visor, VisorSurround, then the 13 stripes.
        public Helmet(byte[] colors)
        {
            var c = Bytes.Checked(colors, ByteLength, nameof(colors));
            Visor = c[0];
            VisorSurround = c[1];
            Array.Copy(c, 2, Stripes, 0, StripeCount);
        }

        public byte[] ToBytes()
        {
            var result = new byte[ByteLength];
            result[0] = Visor;
            result[1] = VisorSurround;
            Array.Copy(Stripes, 0, result, 2, StripeCount);
            return result;
        }
    }

    // 40 helmets in driver-number order 1..40.
    public class HelmetList : IEnumerable<Helmet>
    {
        public const int Count = 40;
        private readonly Helmet[] _helmets = new Helmet[Count];

        public HelmetList()
        {
            for (int i = 0; i < Count; i++) _helmets[i] = new Helmet();
        }

        internal HelmetList(IList<Helmet> helmets)
        {
            if (helmets.Count != Count) throw new ArgumentException("Expected " + Count + " helmets.");
            for (int i = 0; i < Count; i++) _helmets[i] = helmets[i] ?? new Helmet();
        }

        public Helmet GetByDriverNumber(byte number)
        {
            if (number < 1 || number > Count)
                throw new ArgumentOutOfRangeException(nameof(number), "Driver number must be 1..40.");
            return _helmets[number - 1];
        }

        public IEnumerator<Helmet> GetEnumerator() { return ((IEnumerable<Helmet>)_helmets).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // Slot i (0..39) holds the number of the driver in car slot i; 0 = empty.
    public class DriverNumberList
    {
        public const int SlotCount = 40;
        private readonly byte[] _numbers = new byte[SlotCount];

        public byte this[byte slot]
        {
            get { return _numbers[CheckSlot(slot)]; }
            set { _numbers[CheckSlot(slot)] = value; }
        }

        internal byte[] ToBytes() { return (byte[])_numbers.Clone(); }

        internal static DriverNumberList FromBytes(byte[] data)
        {
            var list = new DriverNumberList();
            Array.Copy(data, list._numbers, SlotCount);
            return list;
        }

        private static int CheckSlot(byte slot)
        {
            if (slot >= SlotCount) throw new ArgumentOutOfRangeException(nameof(slot), "Slot must be 0..39.");
            return slot;
        }
    }

    // Performance level per driver number 1..40; other numbers read as 0 and are ignored on set.
    public class DriverPerformanceList
    {
        public const int DriverCount = 40;
        private readonly byte[] _levels = new byte[DriverCount];

        public byte GetByDriverNumber(byte number)
        {
            return number >= 1 && number <= DriverCount ? _levels[number - 1] : (byte)0;
        }

        public void SetByDriverNumber(byte number, byte level)
        {
            if (number >= 1 && number <= DriverCount) _levels[number - 1] = level;
        }

        internal byte[] ToBytes() { return (byte[])_levels.Clone(); }

        internal static DriverPerformanceList FromBytes(byte[] data)
        {
            var list = new DriverPerformanceList();
            Array.Copy(data, list._levels, DriverCount);
            return list;
        }
    }

    public class WetWeatherSettings
    {
        public byte ChanceOfRain { get; set; }
        public bool RainAtFirstTrack { get; set; }
    }

    public class PointsSystem
    {
        public const int PositionCount = 26;

        // Index 0 = points for 1st place.
        public byte[] Points { get; } = new byte[PositionCount];
    }

    public class DamageSettings
    {
        public short RetireAfterHittingWall { get; set; }
        public short RetireAfterHittingOtherCar { get; set; }
        public short DamageAfterHittingWall { get; set; }
        public short DamageAfterHittingOtherCar { get; set; }
        public byte YellowFlagsForStationaryCarsAfterSeconds { get; set; }
        public byte RetiredCarsRemovedAfterSeconds { get; set; }
    }
}
