/*
 * Code-behind for one entry of the car list; it only loads its XAML.
 */
using System.Windows.Controls;

namespace ArgEditor.Features.CarSet
{
    public partial class CarSelectionItemUserControl : UserControl
    {
        public CarSelectionItemUserControl()
        {
            InitializeComponent();
        }
    }
}
