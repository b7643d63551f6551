/*
 * Opens the community discussion forum with the default handler through Process.Start and ignores
 * the command parameter.
 */
using System.Diagnostics;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class OpenGoogleGroupsWebSiteCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            Process.Start("https://groups.google.com/forum/#!forum/f1gpwc");
        }
    }
}
