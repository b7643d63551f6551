/*
 * Code-behind that only builds the setup control's XAML content when constructed.
 */
using System.Windows.Controls;

namespace ArgEditor.Features.CarSetupEditing
{
    public partial class SetupUserControl : UserControl
    {
        public SetupUserControl()
        {
            InitializeComponent();
        }
    }
}
