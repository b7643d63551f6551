/*
 * Shows the parameter's text in a modal error box with the application name as title and an OK
 * button.
 */
using System.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.Shared
{
    public class ShowErrorMessageCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            MessageBox.Show(parameter.ToString(), @"ArgEditor", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
