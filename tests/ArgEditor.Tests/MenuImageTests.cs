/*
 * Checks the menu image pipeline: a picture file is read into 48 by 48 colours and each is mapped
 * to the nearest menu palette index, a transparent pixel maps to the default colour, and 48 by 48
 * pixel data is drawn row by row and enlarged.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ArgEditor.Features.CarSet.MenuImages;
using Xunit;

namespace ArgEditor.Tests
{
    public class MenuImageTests
    {
        [Fact]
        public void ImportedImageIsFittedTo48By48AndMappedToTheMenuPalette()
        {
            var path = Path.GetTempFileName();
            // Menu palette index 100 is (102, 204, 204), a colour no other entry has.
            var colour = ArgData.Palette.CreateMenuPalette().GetColor(100);
            try
            {
                // A 96 by 96 image of one colour stays that colour however it is scaled down, so
                // every fitted pixel must map to index 100.
                using (var image = new Bitmap(96, 96))
                {
                    using (var graphics = Graphics.FromImage(image))
                    {
                        graphics.Clear(colour);
                    }
                    image.Save(path, ImageFormat.Png);
                }

                var colours = MenuImageConverter.BitmapToColors(path);

                // 48 * 48 = 2304 colours are expected, whatever the source size.
                Assert.Equal(48 * 48, colours.Count);
                Assert.All(MenuImageConverter.MapColorsToClosestInPalette(colours), index => Assert.Equal(100, index));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TransparentPixelMapsToTheDefaultColour()
        {
            // Same RGB as palette index 100 but alpha 0, so getting DefaultColor shows
            // transparency is handled before any nearest-colour search.
            var pixels = MenuImageConverter.MapColorsToClosestInPalette(new List<Color> { Color.FromArgb(0, 102, 204, 204) });

            Assert.Equal(new[] { MenuImageViewModel.DefaultColor }, pixels);
        }

        [Fact]
        public void PixelDataIsDrawnRowByRowAndMagnifiedInWholeBlocks()
        {
            var palette = ArgData.Palette.CreateMenuPalette();
            // Each pixel holds its own position modulo 200, so the value at column x and row y is
            // y*48+x.
            var pixelData = Enumerable.Range(0, 48 * 48).Select(i => (byte)(i % 200)).ToArray();

            using (var bitmap = MenuImageConverter.BitmapFromPixelData(pixelData))
            using (var magnified = MenuImageResizer.MagnifyBitmap(bitmap, 4))
            {
                // Pixel (1, 2) is entry 2*48+1 = 97 in row-major order, so it must show palette
                // colour 97.
                var source = palette.GetColor(2 * 48 + 1).ToArgb();
                Assert.Equal(source, bitmap.GetPixel(1, 2).ToArgb());
                Assert.Equal(new Size(192, 192), magnified.Size);
                // With factor 4 source pixel (1, 2) covers x 4 to 7 and y 8 to 11.
                for (var y = 8; y <= 11; y++)
                {
                    for (var x = 4; x <= 7; x++)
                    {
                        Assert.Equal(source, magnified.GetPixel(x, y).ToArgb());
                    }
                }
                // These two points belong to the neighbouring pixels 98 and 145, so the block
                // stops exactly at its four-pixel edge.
                Assert.NotEqual(source, magnified.GetPixel(8, 8).ToArgb());
                Assert.NotEqual(source, magnified.GetPixel(4, 12).ToArgb());
            }
        }
    }
}
