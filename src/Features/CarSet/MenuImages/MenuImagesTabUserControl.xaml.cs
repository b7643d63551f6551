/*
 * Code-behind for the portrait grid. A left click makes a driver's portrait the MainViewModel's
 * SelectedMenuImage, which the undo and redo commands act on. The context menu copies or pastes
 * raw pixel data through App.ClipboardMenuImage.
 */
using System.Windows.Controls;
using System.Windows.Input;
using ArgEditor.Features.Main;
using Image = System.Windows.Controls.Image;

namespace ArgEditor.Features.CarSet.MenuImages
{
    /// <summary>
    /// Interaction logic for MenuImagesTabUserControl.xaml
    /// </summary>
    public partial class MenuImagesTabUserControl
    {
        public MenuImagesTabUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null if the control's DataContext is not a MainViewModel.
        /// </summary>
        private MainViewModel DataContextViewModel => DataContext as MainViewModel;

        private void SelectMenuImage_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var menuImage = sender as Image;
            var driverViewModel = menuImage.DataContext as DriverViewModel;
            DataContextViewModel.SelectedMenuImage = driverViewModel.MenuImage;
        }

        private void MenuImageSelectionCopy_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var menuImageViewModel = GetMenuImageViewModelForContextMenuItem(sender as MenuItem);
            if (menuImageViewModel == null) { return; }

            // Copy stores the pixel array itself; no images are rebuilt until a paste.
            App.ClipboardMenuImage = menuImageViewModel.PixelData;
        }

        private void MenuImageSelectionPaste_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (App.ClipboardMenuImage == null) { return; }

            var menuImageViewModel = GetMenuImageViewModelForContextMenuItem(sender as MenuItem);
            if (menuImageViewModel == null) { return; }

            // Paste goes through the command so that the change is recorded on that driver's undo
            // stack.
            var command = new PasteMenuImageFromClipboardCommand();
            command.Execute(menuImageViewModel);
        }

        /// <summary>
        /// The XAML binds each MenuItem's CommandParameter to its ContextMenu, because the menu
        /// opens in its own popup outside the control's visual tree. PlacementTarget then leads
        /// back to the Image it opened on, whose DataContext is the templated DriverViewModel.
        /// </summary>
        private MenuImageViewModel GetMenuImageViewModelForContextMenuItem(MenuItem menuItem)
        {
            var contextMenu = menuItem.CommandParameter as ContextMenu;
            
            if (contextMenu is null) { return null; }

            var menuImage = contextMenu.PlacementTarget as Image;
            var driverViewModel = menuImage.DataContext as DriverViewModel;
            return driverViewModel?.MenuImage;
        }
    }
}
