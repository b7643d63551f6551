/*
 * Code-behind that only builds the setup tab's XAML content when constructed.
 */
using System.Windows.Controls;

namespace ArgEditor.Features.CarSetupEditing
{
    public partial class SetupTabUserControl : UserControl
    {
        public SetupTabUserControl()
        {
            InitializeComponent();
        }
    }
}
