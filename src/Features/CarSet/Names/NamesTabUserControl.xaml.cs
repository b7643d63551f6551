/*
 * Code-behind with no logic; its constructor only loads the control's XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace ArgEditor.Features.CarSet.Names
{
    public partial class TeamDriverNamesTabUserControl : UserControl
    {
        public TeamDriverNamesTabUserControl()
        {
            InitializeComponent();
        }
    }
}
