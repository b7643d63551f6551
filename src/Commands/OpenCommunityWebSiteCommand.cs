/*
 * Opens the community web site with the default handler through Process.Start and ignores the
 * command parameter.
 */
using System.Diagnostics;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class OpenCommunityWebSiteCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            Process.Start("https://sites.google.com/view/f1gpwc/");
        }
    }
}
