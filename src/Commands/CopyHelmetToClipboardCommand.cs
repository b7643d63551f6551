/*
 * Copies a helmet into the app-wide clipboard helmet, creating that holder on first use and
 * mapping the values into it on every copy.
 */
using ArgEditor.Mappers;
using ArgEditor.Features.CarSet.HelmetColors;
using ArgEditor.Infrastructure;

namespace ArgEditor.Commands
{
    public class CopyHelmetToClipboardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            // Any parameter that is not a HelmetViewModel makes the command do nothing.
            var helmetViewModel = parameter as HelmetViewModel;

            if (helmetViewModel == null)
            {
                return;
            }

            if (App.ClipboardHelmet == null)
            {
                App.ClipboardHelmet = new HelmetViewModel(null);
            }

            Mapper.MapHelmetViewModel(helmetViewModel, App.ClipboardHelmet);
        }
    }
}
