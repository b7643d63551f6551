// Stand-in for the ArgData game-data library (not available from any registry): entities read
// from / written to separate files (car setups, name files, media container images).
using System;
using System.Collections.Generic;

namespace ArgData.Entities
{
    public enum SetupTyreCompound { A, B, C, D }

    public class Setup
    {
        public byte FrontWing { get; set; }
        public byte RearWing { get; set; }
        public sbyte BrakeBalance { get; set; }
        public byte GearRatio1 { get; set; }
        public byte GearRatio2 { get; set; }
        public byte GearRatio3 { get; set; }
        public byte GearRatio4 { get; set; }
        public byte GearRatio5 { get; set; }
        public byte GearRatio6 { get; set; }
        public SetupTyreCompound TyreCompound { get; set; }
    }

    // One race and one qualifying setup per track (16 tracks).
    public class MultiSetup
    {
        public const int TrackCount = 16;

        public Setup[] RaceSetups { get; } = NewSetups();
        public Setup[] QualifyingSetups { get; } = NewSetups();
        public bool[] SeparateSetups { get; } = new bool[TrackCount];

        private static Setup[] NewSetups()
        {
            var setups = new Setup[TrackCount];
            for (int i = 0; i < TrackCount; i++) setups[i] = new Setup();
            return setups;
        }
    }

    public class NameFile
    {
        public const int TeamCount = 18, DriverCount = 36;

        public string[] TeamNames { get; } = Empty(TeamCount);
        public string[] EngineNames { get; } = Empty(TeamCount);
        public string[] DriverNames { get; } = Empty(DriverCount);

        private static string[] Empty(int count)
        {
            var names = new string[count];
            for (int i = 0; i < count; i++) names[i] = string.Empty;
            return names;
        }
    }

    public class MediaContainerFile
    {
        public IList<ImageItem> Items { get; } = new List<ImageItem>();
    }

    public class ImageItem
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    // Image with one palette index per pixel, row by row.
    public class ImageItem1774 : ImageItem
    {
        private readonly byte[] _pixels;

        public ImageItem1774(int width, int height, byte[] pixels)
        {
            if (width < 0 || height < 0) throw new ArgumentOutOfRangeException(nameof(width), "Negative image size.");
            if (pixels == null) throw new ArgumentNullException(nameof(pixels));
            if (pixels.Length != width * height) throw new ArgumentException("Pixel count must be width * height.", nameof(pixels));
            Width = width;
            Height = height;
            _pixels = (byte[])pixels.Clone();
        }

        public byte[] GetPixelData() { return (byte[])_pixels.Clone(); }
    }
}
