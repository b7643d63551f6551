/*
 * Reads a media container file with ArgData and writes each portrait into the matching driver: the
 * raw indices into PixelData, plus the 48×48 image and its 4× magnified copy.
 */
using ArgData;
using ArgEditor.Features.Main;
using System.Linq;

namespace ArgEditor.Features.CarSet.MenuImages
{
    public class MenuImageLoader
    {
        public void Import(MainViewModel viewModel, string path)
        {
            var mediaReader = new MediaContainerFileReader();
            var binFile = mediaReader.Read(path);

            MediaContainerToViewModel(binFile, viewModel);
        }

        private void MediaContainerToViewModel(ArgData.Entities.MediaContainerFile binFile, MainViewModel viewModel)
        {
            // i counts only items that carry an image, so the n-th non-empty item goes to the
            // driver numbered n.
            var i = 0;
            foreach (var item in binFile.Items)
            {
                // Items with zero height are skipped without advancing i.
                if (item.Height == 0)
                    continue;

                var menuImageItem = item as ArgData.Entities.ImageItem1774;
                var pixelData = menuImageItem.GetPixelData();
                
                var driverViewModel = viewModel.Drivers.FirstOrDefault(d => d.Number == i + 1);

                // An image with no driver of that number is read but discarded.
                if (driverViewModel != null)
                {
                    driverViewModel.MenuImage.SetFromPixelData(pixelData);
                }

                i++;
            }
        }
    }
}
