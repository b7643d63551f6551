/*
 * Opens the data library's web page through the operating system; the parameter is not used.
 */
using System.Diagnostics;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.Shared
{
    public class OpenArgDataPageCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            Process.Start(@"http://www.gp-utilities.example/argdata");
        }
    }
}
