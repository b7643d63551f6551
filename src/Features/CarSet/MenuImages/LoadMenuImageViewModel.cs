/*
 * Backs the image import window: an image file fitted to 48×48 and mapped to the menu palette,
 * shown as a preview until OK applies it.
 */
using ArgEditor.Infrastructure;
using System.Windows.Media.Imaging;

namespace ArgEditor.Features.CarSet.MenuImages
{
    public class LoadMenuImageViewModel : BaseViewModel
    {
        private BitmapImage _image;

        public byte[] PixelData { get; private set; }

        public BitmapImage Image
        {
            get => _image;
            set => SetProperty(ref _image, value, () => Image);
        }

        public void LoadImage(string path)
        {
            PixelData = MenuImageConverter.MapColorsToClosestInPalette(MenuImageConverter.BitmapToColors(path));
            using (var bitmap = MenuImageConverter.BitmapFromPixelData(PixelData))
            {
                Image = MenuImageConverter.BitmapToBitmapImage(bitmap);
            }
        }
    }
}
