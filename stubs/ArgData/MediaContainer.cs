// Stand-in for the ArgData game-data library (not available from any registry): reader for
// media container files (e.g. driver portraits). Layout (this stand-in's own, little endian):
//   ASCII "MCF1"
//   int32 item count
//   per item: int16 width, int16 height, then width*height bytes of palette indices, row by row
//   (an item with width or height 0 carries no pixel bytes but is still listed)
// No data may follow the last item. There is no writer; the app only reads these files.
using System;
using System.IO;
using ArgData.Entities;

namespace ArgData
{
    public class MediaContainerFileReader
    {
        public MediaContainerFile Read(string path)
        {
            var data = SignedFile.Read(path, "MCF1");
            var result = new MediaContainerFile();
            int pos = 0;
            int count = ReadInt(data, ref pos, 4, path);
            if (count < 0) throw new InvalidDataException("Negative item count: " + path);

            for (int i = 0; i < count; i++)
            {
                int width = ReadInt(data, ref pos, 2, path);
                int height = ReadInt(data, ref pos, 2, path);
                if (width < 0 || height < 0) throw new InvalidDataException("Negative image size in item " + i + ": " + path);
                int size = width * height;
                if (pos + size > data.Length) throw new InvalidDataException("Media container is truncated: " + path);
                var pixels = new byte[size];
                Array.Copy(data, pos, pixels, 0, size);
                pos += size;
                result.Items.Add(new ImageItem1774(width, height, pixels));
            }
            if (pos != data.Length) throw new InvalidDataException("Unexpected data after the last item: " + path);
            return result;
        }

        // Little-endian signed integer of 2 or 4 bytes.
        private static int ReadInt(byte[] data, ref int pos, int size, string path)
        {
            if (pos + size > data.Length) throw new InvalidDataException("Media container is truncated: " + path);
            int value = size == 2
                ? (short)(data[pos] | (data[pos + 1] << 8))
                : data[pos] | (data[pos + 1] << 8) | (data[pos + 2] << 16) | (data[pos + 3] << 24);
            pos += size;
            return value;
        }
    }
}
