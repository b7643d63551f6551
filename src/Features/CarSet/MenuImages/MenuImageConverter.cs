/*
 * Converts between the menu-portrait pixel format, a 48×48 row-major array of palette indices, and
 * displayable images. BitmapFromPixelData paints indices through the game's menu palette.
 * BitmapToColors loads an image file, fits it to 48×48 and flattens it in the same row-major
 * order, and MapColorsToClosestInPalette then turns each color back into a palette index.
 * BitmapToBitmapImage hands any of these bitmaps to WPF as a frozen, PNG-backed image.
 */
using ColorMine.ColorSpaces;
using ColorMine.ColorSpaces.Comparisons;
using System.Collections.Generic;
using System.Drawing;

namespace ArgEditor.Features.CarSet.MenuImages
{
    public static class MenuImageConverter
    {
        /// <summary>
        /// Index i lands at x = i % 48, y = i / 48, so index 100 paints pixel (4, 2).
        /// </summary>
        public static Bitmap BitmapFromPixelData(byte[] pixelData)
        {
            var bitmap = new Bitmap(48, 48);
            var menuPalette = ArgData.Palette.CreateMenuPalette();

            for (int i = 0; i < pixelData.Length; i++)
            {
                var x = i % 48;
                var y = i / 48;
                var pixelDataByte = pixelData[i];
                var color = menuPalette.GetColor(pixelDataByte);
                bitmap.SetPixel(x, y, color);
            }

            return bitmap;
        }

        /// <summary>
        /// Produces one index per color in list order, so the result lines up with the order
        /// BitmapToColors returns. Distance is measured as CIE 1976 Delta E from the ColorMine
        /// library.
        /// </summary>
        public static byte[] MapColorsToClosestInPalette(List<Color> colors)
        {
            var pixelData = new byte[colors.Count];
            var menuPalette = ArgData.Palette.CreateMenuPalette();
            var comparer = new Cie1976Comparison();
            for (int i = 0; i < colors.Count; i++)
            {
                var color = colors[i];
                pixelData[i] = GetClosestColorIndex(color, menuPalette, comparer);
            }
            return pixelData;
        }

        private static byte GetClosestColorIndex(Color color, ArgData.Palette menuPalette, IColorSpaceComparison comparison)
        {
            // Any pixel that is not fully opaque maps to 0xDC, the same value as
            // MenuImageViewModel.DefaultColor, without searching the palette.
            if (color.A < 255)
            {
                return MenuImageViewModel.DefaultColor;
            }

            var rgbA = new Rgb {R = color.R, G = color.G, B = color.B};

            // All 256 palette entries are scored, and only a strictly smaller score replaces the
            // candidate, so on a tie the lowest index wins.
            byte closestIndex = 0;
            var closestScore = 999.0;
            for (int i = 0; i <= 0xFF; i++)
            {
                var rgbColor = menuPalette.GetColor((byte)i);
                var rgbB = new Rgb { R = rgbColor.R, G = rgbColor.G, B = rgbColor.B };
                var score = rgbA.Compare(rgbB, comparison);
                if (score < closestScore)
                {
                    closestScore = score;
                    closestIndex = (byte)i;
                }
            }
            return closestIndex;
        }

        /// <summary>
        /// Loads the file at path and always returns 2304 colors, row by row. Any other size is
        /// resampled to 48×48 first, which stretches images whose aspect ratio differs.
        /// </summary>
        public static List<Color> BitmapToColors(string path)
        {
            using (var bitmap = new Bitmap(path))
            {
                Bitmap resized;
                if (bitmap.Width != 48 || bitmap.Height != 48)
                {
                    resized = MenuImageResizer.ResizeImage(bitmap, 48, 48);
                }
                else
                {
                    resized = bitmap;
                }
                var colors = new List<Color>();
                for (int y = 0; y < resized.Height; y++)
                {
                    for (int x = 0; x < resized.Width; x++)
                    {
                        colors.Add(resized.GetPixel(x, y));
                    }
                }
                if (resized != bitmap)
                {
                    resized.Dispose();
                }

                return colors;
            }
        }

        public static System.Windows.Media.Imaging.BitmapImage BitmapToBitmapImage(System.Drawing.Bitmap bitmap)
        {
            using (var memoryStream = new System.IO.MemoryStream())
            {
                bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                // Saving leaves the stream position at the end, so it is rewound before WPF reads
                // it.
                memoryStream.Position = 0;

                var bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memoryStream;
                // OnLoad makes EndInit read the whole stream, which is what lets the using block
                // dispose it before the image is returned.
                bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                bitmapImage.Freeze(); // Ensure thread safety and finalize object state

                return bitmapImage;
            }
        }

    }
}
