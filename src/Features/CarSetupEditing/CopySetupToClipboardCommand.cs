/*
 * Copies a setup's values into the application-wide App.ClipboardSetup instance.
 */
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSetupEditing
{
    public class CopySetupToClipboardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is SetupViewModel setup))
            {
                return;
            }

            // The clipboard setup is created on the first copy and reused after that, so later
            // copies overwrite its values instead of replacing the object.
            if (App.ClipboardSetup == null)
            {
                App.ClipboardSetup = new SetupViewModel();
            }

            Mapper.MapCarSetupViewModel(setup, App.ClipboardSetup);
        }
    }
}
