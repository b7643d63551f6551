using ArgData;
using ArgEditor.Features.Main;

namespace ArgEditor.Interactors
{
    /// <summary>
    /// Reads the team, engine and driver names of a name file into the car set: the 18 teams in
    /// order, and their 36 drivers in team order.
    /// </summary>
    public class NameFileLoader
    {
        public void Load(MainViewModel viewModel, string path)
        {
            var nameFile = NameFileReader.Read(path);

            for (var i = 0; i < ArgEditorConstants.TeamCountSupported; i++)
            {
                viewModel.Teams[i].Name = nameFile.TeamNames[i];
                viewModel.Teams[i].Engine = nameFile.EngineNames[i];
            }

            for (var i = 0; i < ArgEditorConstants.DriverCountSupported; i++)
            {
                viewModel.Drivers[i].Name = nameFile.DriverNames[i];
            }
        }
    }
}
