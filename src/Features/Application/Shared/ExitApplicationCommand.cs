/*
 * Shuts down the running WPF application when executed; the command parameter is ignored.
 */
using System.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.Shared
{
    public class ExitApplicationCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            System.Windows.Application.Current.Shutdown();
        }
    }
}
