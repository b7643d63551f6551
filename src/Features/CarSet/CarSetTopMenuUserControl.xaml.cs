/*
 * Code-behind that only loads the control's XAML markup when constructed.
 */
using System.Windows.Controls;

namespace ArgEditor.Features.CarSet
{
    public partial class CarSetTopMenuUserControl : UserControl
    {
        public CarSetTopMenuUserControl()
        {
            InitializeComponent();
        }
    }
}
