// Stand-in for the ArgData game-data library (not available from any registry): name file
// reader and writer. Layout (this stand-in's own): ASCII "NAM1", then 18 team names,
// 18 engine names and 36 driver names, each stored as one length byte (0..255) followed by
// that many Latin-1 bytes. Characters above U+00FF are written as '?', names longer than
// 255 characters are cut. No data may follow the last name.
using System;
using System.IO;
using ArgData.Entities;

namespace ArgData
{
    internal static class NameFileFormat
    {
        public const string Signature = "NAM1";
    }

    public static class NameFileReader
    {
        public static NameFile Read(string path)
        {
            var data = SignedFile.Read(path, NameFileFormat.Signature);
            var result = new NameFile();
            int pos = 0;
            ReadNames(data, ref pos, result.TeamNames, path);
            ReadNames(data, ref pos, result.EngineNames, path);
            ReadNames(data, ref pos, result.DriverNames, path);
            if (pos != data.Length) throw new InvalidDataException("Unexpected data after the names: " + path);
            return result;
        }

        private static void ReadNames(byte[] data, ref int pos, string[] names, string path)
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (pos >= data.Length || pos + 1 + data[pos] > data.Length)
                    throw new InvalidDataException("Name file is truncated: " + path);
                int length = data[pos++];
                var chars = new char[length];
                for (int c = 0; c < length; c++) chars[c] = (char)data[pos + c]; // Latin-1
                names[i] = new string(chars);
                pos += length;
            }
        }
    }

    public static class NameFileWriter
    {
        public static void Write(NameFile nameFile, string path)
        {
            if (nameFile == null) throw new ArgumentNullException(nameof(nameFile));
            using (var buffer = new MemoryStream())
            {
                WriteNames(buffer, nameFile.TeamNames);
                WriteNames(buffer, nameFile.EngineNames);
                WriteNames(buffer, nameFile.DriverNames);
                SignedFile.Write(path, NameFileFormat.Signature, buffer.ToArray());
            }
        }

        private static void WriteNames(Stream buffer, string[] names)
        {
            foreach (var name in names)
            {
                var text = name ?? string.Empty;
                int length = Math.Min(text.Length, byte.MaxValue);
                buffer.WriteByte((byte)length);
                for (int c = 0; c < length; c++)
                    buffer.WriteByte(text[c] <= '\u00FF' ? (byte)text[c] : (byte)'?');
            }
        }
    }
}
