using ArgData;
using ArgData.Entities;
using ArgEditor.Features.Main;

namespace ArgEditor.Interactors
{
    /// <summary>
    /// Writes the team, engine and driver names of the car set to a name file, in the order that
    /// NameFileLoader reads them.
    /// </summary>
    public class NameFileSaver
    {
        public void Save(MainViewModel viewModel, string path)
        {
            var nameFile = new NameFile();

            for (var i = 0; i < ArgEditorConstants.TeamCountSupported; i++)
            {
                nameFile.TeamNames[i] = viewModel.Teams[i].Name;
                nameFile.EngineNames[i] = viewModel.Teams[i].Engine;
            }

            for (var i = 0; i < ArgEditorConstants.DriverCountSupported; i++)
            {
                nameFile.DriverNames[i] = viewModel.Drivers[i].Name;
            }

            NameFileWriter.Write(nameFile, path);
        }
    }
}
