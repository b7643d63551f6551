/*
 * Code-behind only loads the XAML-defined content and has no handlers or state of its own.
 */
using System.Windows.Controls;

namespace ArgEditor.UserControls
{
    /// <summary>
    /// Interaction logic for NamesTabUserControl.xaml
    /// </summary>
    public partial class TeamDriverNamesTabUserControl : UserControl
    {
        public TeamDriverNamesTabUserControl()
        {
            InitializeComponent();
        }
    }
}
