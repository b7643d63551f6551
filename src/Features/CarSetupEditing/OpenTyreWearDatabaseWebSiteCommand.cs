/*
 * Opens a fixed web page through Process.Start; the command ignores its parameter.
 */
using System.Diagnostics;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSetupEditing
{
    public class OpenTyreWearDatabaseWebSiteCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            Process.Start(@"https://www.gp-utilities.example/tyre-wear-database/");
        }
    }
}
