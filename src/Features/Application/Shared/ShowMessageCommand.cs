/*
 * Shows the parameter's text in a plain modal message box with no title or icon.
 */
using System.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.Shared
{
    public class ShowMessageCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            MessageBox.Show(parameter.ToString());
        }
    }
}
