// Stand-in for the ArgData game-data library (not available from any registry): single helmet
// and single car colour files, plus the small "signature + payload" helper used by the other
// stand-in file formats. Layouts (this stand-in's own):
//   helmet file: ASCII "HEL1" + 15 bytes (Helmet.ToBytes order), 19 bytes total
//   car file:    ASCII "CAR1" + 13 bytes (Car.ToBytes order), 17 bytes total
using System;
using System.IO;
using System.Text;
using ArgData.Entities;

namespace ArgData
{
    public static class LegacyHelmetFiles
    {
        private const string Sig = "HEL1";

        public static Helmet Load(string path)
        {
            return new Helmet(SignedFile.Read(path, Sig, Helmet.ByteLength));
        }

        public static void Save(Helmet helmet, string path)
        {
            if (helmet == null) throw new ArgumentNullException(nameof(helmet));
            SignedFile.Write(path, Sig, helmet.ToBytes());
        }
    }

    public static class LegacyCarFiles
    {
        private const string Sig = "CAR1";

        public static Car Load(string path)
        {
            return new Car(SignedFile.Read(path, Sig, Car.ByteLength));
        }

        public static void Save(Car car, string path)
        {
            if (car == null) throw new ArgumentNullException(nameof(car));
            SignedFile.Write(path, Sig, car.ToBytes());
        }
    }

    // A file made of a 4-byte ASCII signature followed by a payload.
    internal static class SignedFile
    {
        // Returns the payload; checks the signature and (when expectedLength >= 0) the payload length.
        public static byte[] Read(string path, string signature, int expectedLength = -1)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            var all = File.ReadAllBytes(path);
            var sig = Encoding.ASCII.GetBytes(signature);
            bool ok = all.Length >= sig.Length && (expectedLength < 0 || all.Length == sig.Length + expectedLength);
            for (int i = 0; ok && i < sig.Length; i++) ok = all[i] == sig[i];
            if (!ok) throw new InvalidDataException("Not a '" + signature + "' file: " + path);

            var payload = new byte[all.Length - sig.Length];
            Array.Copy(all, sig.Length, payload, 0, payload.Length);
            return payload;
        }

        public static void Write(string path, string signature, byte[] payload)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            var sig = Encoding.ASCII.GetBytes(signature);
            var all = new byte[sig.Length + payload.Length];
            Array.Copy(sig, all, sig.Length);
            Array.Copy(payload, 0, all, sig.Length, payload.Length);
            File.WriteAllBytes(path, all);
        }
    }
}
