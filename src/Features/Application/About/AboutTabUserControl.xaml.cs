/*
 * Code-behind for the about tab view; it only loads the layout defined in markup.
 */
using System.Windows.Controls;

namespace ArgEditor.Features.Application.About
{
    public partial class AboutTabUserControl : UserControl
    {
        public AboutTabUserControl()
        {
            this.InitializeComponent();
        }
    }
}
