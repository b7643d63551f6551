using System.Diagnostics;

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
