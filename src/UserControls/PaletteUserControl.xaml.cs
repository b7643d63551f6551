/*
 * Lets the palette tool buttons set ActivePaletteTool on the PaletteViewModel in DataContext. The
 * helmet tab reads that value when a polygon is clicked, so the chosen tool stays active until
 * another tool button is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using ArgEditor.Features.CarSet;
using ArgEditor.Features.Palette;

namespace ArgEditor.UserControls
{
    /// <summary>
    /// Interaction logic for PaletteUserControl.xaml
    /// </summary>
    public partial class PaletteUserControl : UserControl
    {
        public PaletteUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when DataContext is not a PaletteViewModel.
        /// </summary>
        PaletteViewModel DataContextViewModel { get { return DataContext as PaletteViewModel; } }


        private void PaletteToolFill_Click(object sender, RoutedEventArgs e)
        {
            DataContextViewModel.ActivePaletteTool = PaletteTool.Paint;
        }

        private void PaletteToolPickup_Click(object sender, RoutedEventArgs e)
        {
            DataContextViewModel.ActivePaletteTool = PaletteTool.PickupColor; 
        }

        private void PaletteToolDarker_Click(object sender, RoutedEventArgs e)
        {
            DataContextViewModel.ActivePaletteTool = PaletteTool.Darker;
        }

        private void PaletteToolBrighter_Click(object sender, RoutedEventArgs e)
        {
            DataContextViewModel.ActivePaletteTool = PaletteTool.Brighter;
        }
    }
}
