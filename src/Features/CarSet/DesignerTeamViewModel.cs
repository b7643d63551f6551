/*
 * Subclass whose parameterless constructor supplies fixed sample names, engine and two drivers
 * numbered 1 and 2.
 */
namespace ArgEditor.Features.CarSet
{
    public class DesignerTeamViewModel : TeamViewModel
    {
        // Allows for easy data bindings in the Designer.
        public DesignerTeamViewModel()
            : base(0, "Team", "Engine",
            new DriverViewModel(1, "Driver One", 1, 1),
            new DriverViewModel(2, "Driver Two", 2, 2))
        {
        }
    }
}
