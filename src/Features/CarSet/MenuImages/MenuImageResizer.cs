/*
 * Scales bitmaps in two ways. ResizeImage smoothly resamples an imported picture to the 48×48
 * portrait size. MagnifyBitmap enlarges a portrait by whole-pixel blocks, so the palette colors
 * stay exact in the zoomed view.
 */
using System.Drawing;

namespace ArgEditor.Features.CarSet.MenuImages
{
    public static class MenuImageResizer
    {
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            // Copies the source DPI so the result is not drawn at a different physical size.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy writes the source pixels, alpha included, over the destination
                // instead of blending them.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    // Mirroring past the edges gives the bicubic filter real neighbours at the
                    // border, which prevents a faint halo along the rim.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Nearest-neighbour enlargement in which each source pixel becomes a scale×scale block.
        /// With scale 4, source pixel (1, 2) fills x 4 to 7 and y 8 to 11, and a 48×48 portrait
        /// becomes 192×192.
        /// </summary>
        public static Bitmap MagnifyBitmap(Bitmap originalBitmap, int scale)
        {
            // Create a new bitmap object with the scaled-up size
            var magnifiedBitmap = new Bitmap(originalBitmap.Width * scale, originalBitmap.Height * scale);

            // Loop through each pixel in the original bitmap
            for (var y = 0; y < originalBitmap.Height; y++)
            {
                for (var x = 0; x < originalBitmap.Width; x++)
                {
                    // Get the color of the pixel at the current position in the original bitmap
                    var pixelColor = originalBitmap.GetPixel(x, y);

                    // Set the color of the pixels in the magnified bitmap
                    for (var i = 0; i < scale; i++)
                    {
                        for (var j = 0; j < scale; j++)
                        {
                            var magnifiedX = x * scale + j;
                            var magnifiedY = y * scale + i;
                            magnifiedBitmap.SetPixel(magnifiedX, magnifiedY, pixelColor);
                        }
                    }
                }
            }

            return magnifiedBitmap;
        }
    }
}
