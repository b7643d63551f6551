/*
 * Ends the application through the WPF Shutdown call and ignores the command parameter.
 */
using System.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class ExitApplicationCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            Application.Current.Shutdown();
        }
    }
}
