/*
 * Small dialog that lets the user pick an image file and passes its path to the
 * LoadMenuImageViewModel set as its DataContext, then closes with a true result on OK.
 */
using ArgEditor.Infrastructure;
using ArgEditor.Features.Persistence;
using System.Windows;
using System.Windows.Input;

namespace ArgEditor.Features.CarSet.MenuImages
{
    /// <summary>
    /// Interaction logic for MenuImageImportWindow.xaml
    /// </summary>
    public partial class MenuImageImportWindow : Window
    {
        public MenuImageImportWindow()
        {
            InitializeComponent();
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new FileDialog();
            var path = fileDialog.SelectImageFileToOpen();
            
            // An empty path means the file dialog was cancelled.
            if (string.IsNullOrEmpty(path)) { return; }

            Mouse.OverrideCursor = Cursors.Wait;
            // Any exception from loading is shown as a warning and the window stays open. The
            // finally block always restores the normal cursor.
            try
            {
                var viewModel = this.DataContext as LoadMenuImageViewModel;
                viewModel.LoadImage(path);
            }
            catch
            {
                MessageBox.Show("An error occurred when loading the selected image. Please make sure that it is a valid image file.", "ArgEditor", MessageBoxButton.OK, MessageBoxImage.Warning);   
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            this.DialogResult = true;
        }
    }
}
