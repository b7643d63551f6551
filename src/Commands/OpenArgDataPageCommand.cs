/*
 * Opens the ArgData library's web page with the default handler through Process.Start and ignores
 * the command parameter.
 */
using System.Diagnostics;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class OpenArgDataPageCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            Process.Start("http://www.talteren.example/argdata");
        }
    }
}
