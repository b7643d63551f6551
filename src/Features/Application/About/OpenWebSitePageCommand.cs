/*
 * Opens a page address fixed at construction, so one command class can serve any link.
 */
using System.Diagnostics;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.Application.About
{
    public class OpenWebSitePageCommand : CommandBase
    {
        public OpenWebSitePageCommand(string url)
        {
            this._url = url;
        }

        private readonly string _url;
        public override void Execute(object parameter)
        {
            // A null or empty address makes the command do nothing.
            if (string.IsNullOrEmpty(this._url))
            {
                return;
            }

            Process.Start(this._url);
        }
    }
}
