/*
 * The constructor only calls InitializeComponent to build the control from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace ArgEditor.Features.CarSet.Names
{
    public partial class TeamDriverNamesUserControl : UserControl
    {
        public TeamDriverNamesUserControl()
        {
            InitializeComponent();
        }
    }
}
