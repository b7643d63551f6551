/*
 * Copies between a circuit's race and qualifying setups, for one circuit or for all of them, and
 * pastes the setup copied to the clipboard into another.
 */
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSetupEditing
{
    /// <summary>
    /// Overwrites the pair's qualifying setup with its race setup, using the Mapper's (source,
    /// target) order. The pair's SeparateSetups flag is left unchanged.
    /// </summary>
    public class CopyRaceSetupToQualifyingCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is SetupPairViewModel setupPair)) { return; }

            Mapper.MapCarSetupViewModel(setupPair.RaceSetup, setupPair.QualifyingSetup);
        }
    }

    public class CopyQualifyingSetupToRaceCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is SetupPairViewModel setupPair)) { return; }

            Mapper.MapCarSetupViewModel(setupPair.QualifyingSetup, setupPair.RaceSetup);
        }
    }

    public class CopyAllRaceToQualifyingSetupsCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MultiSetupViewModel model)) { return; }

            // Copies pair by pair in list order; with no pairs nothing happens.
            foreach (var setupPair in model.SetupPairs)
            {
                Mapper.MapCarSetupViewModel(setupPair.RaceSetup, setupPair.QualifyingSetup);
            }
        }
    }

    public class PasteSetupFromClipboardCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            // Execute repeats the clipboard check, so calling it directly with an empty clipboard
            // does nothing. The clipboard is read and not cleared, so one copied setup can be
            // pasted any number of times.
            if (!(parameter is SetupViewModel setup) || App.ClipboardSetup == null) { return; }

            Mapper.MapCarSetupViewModel(App.ClipboardSetup, setup);
        }

        public override bool CanExecute(object parameter)
        {
            // Ignores the parameter, so the command is enabled even for a non-setup parameter, and
            // Execute then returns without making a change.
            return App.ClipboardSetup != null;
        }
    }
}
