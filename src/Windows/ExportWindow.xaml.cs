/*
 * WPF export dialog whose button gives a new file dialog to the ExportViewModel in DataContext and
 * reports success through DialogResult.
 */
using System.Windows;
using ArgEditor.Features.ImportExport.ExportTo;
using ArgEditor.Features.Persistence;

namespace ArgEditor.Windows
{
    public partial class ExportWindow : Window
    {
        public ExportWindow()
        {
            InitializeComponent();
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must hold an ExportViewModel, or the cast throws; a false result leaves
            // the window open.
            if (((ExportViewModel)DataContext).Export(new FileDialog()))
            {
                DialogResult = true;
            }
        }
    }
}
