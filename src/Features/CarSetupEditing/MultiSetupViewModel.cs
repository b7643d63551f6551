using System.Collections.Generic;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSetupEditing
{
    /// <summary>
    /// The race and qualifying setups of every circuit, starting from the default setups.
    /// </summary>
    public class MultiSetupViewModel : BaseViewModel
    {
        public List<SetupPairViewModel> SetupPairs { get; } = MultiSetupSetup.SetupList();
    }
}
