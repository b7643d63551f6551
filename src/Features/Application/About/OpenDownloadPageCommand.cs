/*
 * Opens the editor's download page through the operating system and ignores the command parameter.
 */
using System.Diagnostics;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.About
{
    public class OpenDownloadPageCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            Process.Start(@"http://www.gp-utilities.example/argeditor/download");
        }
    }
}
