/*
 * Copies each qualifying setup over its race setup for every pair in a multi-setup view model,
 * using the shared mapper; other parameters are ignored.
 */
using ArgEditor.Infrastructure;
using ArgEditor.Mappers;

namespace ArgEditor.Features.CarSetupEditing
{
    public class CopyAllQualifyingToRaceSetupsCommand : CommandBase
    {
        public override void Execute(object parameter)
        {
            if (!(parameter is MultiSetupViewModel model))
            {
                return;
            }

            foreach (var setupPair in model.SetupPairs)
            {
                // The qualifying setup is passed first as the source, so the race setup's values
                // are overwritten.
                Mapper.MapCarSetupViewModel(setupPair.QualifyingSetup,setupPair.RaceSetup);
            }
        }
    }
}
