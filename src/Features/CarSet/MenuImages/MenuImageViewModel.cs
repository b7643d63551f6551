/*
 * Holds one driver's portrait as 48×48 palette indices, together with two WPF images derived from
 * them: plain size and 4× magnified. SetFromPixelData keeps all three consistent, while assigning
 * PixelData alone updates neither image and raises no change notification.
 */
using ArgEditor.Features.Main;
using ArgEditor.Infrastructure;
using System.Linq;
using System.Windows.Media.Imaging;

namespace ArgEditor.Features.CarSet.MenuImages
{
    public class MenuImageViewModel : BaseViewModel
    {
        private BitmapImage _image;
        private BitmapImage _magnifiedImage;
        private bool _isSelected;

        /// <summary>
        /// Palette index for an empty portrait; the converter also maps transparent pixels to it.
        /// </summary>
        public const byte DefaultColor = 0xDC;

        public MenuImageViewModel(DriverViewModel parentDriverViewModel)
        {
            Parent = parentDriverViewModel;
        }

        public DriverViewModel Parent { get; }

        public byte[] PixelData { get; set; }

        public BitmapImage Image
        {
            get => _image;
            set => SetProperty(ref _image, value, () => Image);
        }

        public BitmapImage MagnifiedImage
        {
            get => _magnifiedImage;
            set => SetProperty(ref _magnifiedImage, value, () => MagnifiedImage);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value, () => IsSelected);
        }

        /// <summary>
        /// A portrait with no data yet also counts as default.
        /// </summary>
        public bool IsDefault()
        {
            if (PixelData is null) { return true; }

            return PixelData.All(b => b == DefaultColor);
        }

        /// <summary>
        /// Returns a fresh 2304-byte array on each call, so callers such as the clear command get
        /// their own array.
        /// </summary>
        public byte[] GetDefault()
        {
            var pixelData = new byte[48 * 48];
            for (int i = 0; i < 48 * 48; i++) { pixelData[i] = DefaultColor; }
            return pixelData;
        }

        public void SetDefault()
        {
            SetFromPixelData(GetDefault());   
        }

        /// <summary>
        /// The array is kept by reference, not copied.
        /// </summary>
        public void SetFromPixelData(byte[] pixelData)
        {
            PixelData = pixelData;
            using (var bitmap = MenuImageConverter.BitmapFromPixelData(pixelData))
            using (var magnifiedBitmap = MenuImageResizer.MagnifyBitmap(bitmap, 4))
            {
                Image = MenuImageConverter.BitmapToBitmapImage(bitmap);
                MagnifiedImage = MenuImageConverter.BitmapToBitmapImage(magnifiedBitmap);
            }
        }
    }
}
