// Stand-in for the ArgData game-data library (not available from any registry): car setup files.
// Layouts (this stand-in's own); one setup = 10 bytes: FrontWing, RearWing, BrakeBalance (signed),
// GearRatio1..6, TyreCompound (0=A..3=D).
//   single setup file: ASCII "SET1" + 10 bytes, 14 bytes total
//   multi setup file:  ASCII "SETM" + 16 tracks x (race setup 10 bytes, qualifying setup
//                      10 bytes, separate-setups flag 1 byte), 4 + 336 = 340 bytes total
using System;
using System.IO;
using ArgData.Entities;

namespace ArgData
{
    public static class SetupFiles
    {
        private const string SingleSig = "SET1", MultiSig = "SETM";
        private const int SetupBytes = 10, TrackBytes = 2 * SetupBytes + 1;

        public static Setup ReadSingle(string path)
        {
            return FromBytes(SignedFile.Read(path, SingleSig, SetupBytes), 0);
        }

        public static void WriteSingle(Setup setup, string path)
        {
            if (setup == null) throw new ArgumentNullException(nameof(setup));
            var data = new byte[SetupBytes];
            ToBytes(setup, data, 0);
            SignedFile.Write(path, SingleSig, data);
        }

        public static MultiSetup ReadMulti(string path)
        {
            var data = SignedFile.Read(path, MultiSig, MultiSetup.TrackCount * TrackBytes);
            var result = new MultiSetup();
            for (int t = 0; t < MultiSetup.TrackCount; t++)
            {
                int o = t * TrackBytes;
                result.RaceSetups[t] = FromBytes(data, o);
                result.QualifyingSetups[t] = FromBytes(data, o + SetupBytes);
                result.SeparateSetups[t] = data[o + 2 * SetupBytes] != 0;
            }
            return result;
        }

        public static void WriteMulti(MultiSetup multiSetup, string path)
        {
            if (multiSetup == null) throw new ArgumentNullException(nameof(multiSetup));
            var data = new byte[MultiSetup.TrackCount * TrackBytes];
            for (int t = 0; t < MultiSetup.TrackCount; t++)
            {
                int o = t * TrackBytes;
                ToBytes(multiSetup.RaceSetups[t] ?? new Setup(), data, o);
                ToBytes(multiSetup.QualifyingSetups[t] ?? new Setup(), data, o + SetupBytes);
                data[o + 2 * SetupBytes] = (byte)(multiSetup.SeparateSetups[t] ? 1 : 0);
            }
            SignedFile.Write(path, MultiSig, data);
        }

        private static Setup FromBytes(byte[] d, int o)
        {
            if (d[o + 9] > (byte)SetupTyreCompound.D) throw new InvalidDataException("Unknown tyre compound " + d[o + 9] + ".");
            return new Setup
            {
                FrontWing = d[o], RearWing = d[o + 1], BrakeBalance = unchecked((sbyte)d[o + 2]),
                GearRatio1 = d[o + 3], GearRatio2 = d[o + 4], GearRatio3 = d[o + 5],
                GearRatio4 = d[o + 6], GearRatio5 = d[o + 7], GearRatio6 = d[o + 8],
                TyreCompound = (SetupTyreCompound)d[o + 9]
            };
        }

        private static void ToBytes(Setup s, byte[] d, int o)
        {
            if (s.TyreCompound < SetupTyreCompound.A || s.TyreCompound > SetupTyreCompound.D)
                throw new ArgumentException("Unknown tyre compound " + s.TyreCompound + ".");
            d[o] = s.FrontWing; d[o + 1] = s.RearWing; d[o + 2] = unchecked((byte)s.BrakeBalance);
            d[o + 3] = s.GearRatio1; d[o + 4] = s.GearRatio2; d[o + 5] = s.GearRatio3;
            d[o + 6] = s.GearRatio4; d[o + 7] = s.GearRatio5; d[o + 8] = s.GearRatio6;
            d[o + 9] = (byte)s.TyreCompound;
        }
    }
}
