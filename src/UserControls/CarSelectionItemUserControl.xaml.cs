/*
 * Code-behind for one entry in the team list; it only loads its markup.
 */
namespace ArgEditor.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CarSelectionItemUserControl.xaml.
    /// </summary>
    public partial class CarSelectionItemUserControl : UserControl
    {
        public CarSelectionItemUserControl()
            => this.InitializeComponent();
    }
}
