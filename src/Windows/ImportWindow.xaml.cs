/*
 * WPF import dialog whose button gives a new file dialog to the ImportViewModel in DataContext and
 * reports success through DialogResult.
 */
using System.Windows;
using ArgEditor.Features.ImportExport.ImportFrom;
using ArgEditor.Features.Persistence;

namespace ArgEditor.Windows
{
    public partial class ImportWindow : Window
    {
        public ImportWindow()
        {
            InitializeComponent();
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must hold an ImportViewModel, or the cast throws; a false result leaves
            // the window open.
            if (((ImportViewModel)DataContext).Import(new FileDialog()))
            {
                DialogResult = true;
            }
        }
    }
}
